using UnityEngine;

public class MenuMainLoop : MonoBehaviour
{
	public int AdHideCount;
	public bool AllUnlockedVersion;
	public bool AmazonTVVersion;
	public bool AmazonUnderVersion;
	public bool AmazonVersion;
	public bool AndroidTVVersion;
	public bool AndroidVersion;
	public bool AssassinGame;
	public ChartboostManager ChartboostManager;
	public bool Dino2Game;
	public bool DinoSafariGame;
	public GameObject FadeCanvasObj;
	public FadeScript FadeScript;
	public bool FreeVersion;
	public GameADCAdManager GameADCAdManager;
	public bool IceAgeGame;
	public bool KindleVersion;
	public bool LoadScreenUpdate;
	public bool MenuCharacterOnce;
	public bool MusicOn;
	public AudioSource MusicTheme;
	public MainLoop OurDinoMainLoop;
	public bool Safari2Game;
	public bool Safari4x4Game;
	public GameObject[] ShopBuyChoiceObj;
	public TVControls TVControls;
	public bool TrophyHuntGame;
	public bool ZombieDinoGame;
	public bool ZombieFortress;
	public bool ZombieIceAgeGame;
	public bool ZombieSafariGame;
	public bool ZombieTrophyGame;

	public void BuyGoldenTicket()
	{
	}

	public void HelpOn()
	{
	}

	public void HideAds()
	{
	}

	public void MenuRestart()
	{
	}

	public void MenuToGame()
	{
	}

	public void PauseVideoListener()
	{
	}

	public void SetControls()
	{
	}

	public void ShowAds()
	{
	}

	public void ShowAdsBottom()
	{
	}

	public void UpgradeVideoFailed()
	{
	}

	public void UpgradeVideoSucuess()
	{
	}

	public void UpgradesRewardReset()
	{
	}
}
