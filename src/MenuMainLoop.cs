/*
 * Runs the menu side. Awake takes the edition and game flags from the loading screen's
 * LoadMainLoop, and the menu UI by tag. Start shows the menu. Its buttons pass through to the
 * game's MainLoop for play, closing options and controls. It also saves option choices to
 * PlayerPrefs, shows or hides the banner ads, and pauses and resumes audio around rewarded videos.
 */
using UnityEngine;

public class MenuMainLoop : MonoBehaviour
{
	[Header("Versions")]
	public bool FreeVersion;
	public bool AllUnlockedVersion;
	public bool AmazonTVVersion;
	public bool AmazonUnderVersion;
	public bool AmazonVersion;
	public bool AndroidTVVersion;
	public bool AndroidVersion;
	public bool KindleVersion;

	[Header("Games")]
	public bool AssassinGame;
	public bool Dino2Game;
	public bool DinoSafariGame;
	public bool IceAgeGame;
	public bool Safari2Game;
	public bool Safari4x4Game;
	public bool TrophyHuntGame;
	public bool ZombieDinoGame;
	public bool ZombieFortress;
	public bool ZombieIceAgeGame;
	public bool ZombieSafariGame;
	public bool ZombieTrophyGame;

	[Header("Menu")]
	public GameObject MenuUIObj;
	public GameObject HelpObj;
	public GameObject[] ShopBuyChoiceObj;
	public bool MenuCharacterOnce;
	public bool LoadScreenUpdate;
	public bool UpgradesRewarded;

	[Header("Ads")]
	public int AdHideCount;
	public GameObject AdBannerTopObj;
	public GameObject AdBannerBottomObj;

	[Header("Music")]
	public bool MusicOn = true;
	public AudioSource MusicTheme;

	[Header("Fade")]
	public GameObject FadeCanvasObj;
	public FadeScript FadeScript;

	[Header("Outside Scripts")]
	public LoadMainLoop LoadMainLoop;
	public MainLoop OurDinoMainLoop;
	public ChartboostManager ChartboostManager;
	public GameADCAdManager GameADCAdManager;
	public TVControls TVControls;

	/// <summary>
	/// Awake runs before Start, so these values are in place for MenuRestart. If no active object
	/// carries the LoadingMainLoop tag, FindWithTag gives null and the GetComponent call on it
	/// fails. MenuUIObj is always replaced here, whatever the inspector held.
	/// </summary>
	public void Awake()
	{
		LoadMainLoop = GameObject.FindWithTag("LoadingMainLoop").GetComponent<LoadMainLoop>();
		MenuUIObj = GameObject.FindWithTag("Menu UI");
		FreeVersion = LoadMainLoop.FreeVersion;
		AllUnlockedVersion = LoadMainLoop.AllUnlockedVersion;
		AmazonTVVersion = LoadMainLoop.AmazonTVVersion;
		AmazonUnderVersion = LoadMainLoop.AmazonUnderVersion;
		AmazonVersion = LoadMainLoop.AmazonVersion;
		AndroidTVVersion = LoadMainLoop.AndroidTVVersion;
		AndroidVersion = LoadMainLoop.AndroidVersion;
		KindleVersion = LoadMainLoop.KindleVersion;
		AssassinGame = LoadMainLoop.AssassinGame;
		Dino2Game = LoadMainLoop.Dino2Game;
		DinoSafariGame = LoadMainLoop.DinoSafariGame;
		IceAgeGame = LoadMainLoop.IceAgeGame;
		Safari2Game = LoadMainLoop.Safari2Game;
		Safari4x4Game = LoadMainLoop.Safari4x4Game;
		TrophyHuntGame = LoadMainLoop.TrophyHuntGame;
		ZombieDinoGame = LoadMainLoop.ZombieDinoGame;
		ZombieFortress = LoadMainLoop.ZombieFortress;
		ZombieIceAgeGame = LoadMainLoop.ZombieIceAgeGame;
		ZombieSafariGame = LoadMainLoop.ZombieSafariGame;
		ZombieTrophyGame = LoadMainLoop.ZombieTrophyGame;
	}

	public void Start()
	{
		MenuRestart();
	}

	//the Play button: what the game scene leaves to the menu
	public void Play()
	{
		// Play only asks MainLoop to find its parts and set up the character maps and tutorial
		// trees. Hiding the menu is left to MenuToGame.
		OurDinoMainLoop.FindParts();
		OurDinoMainLoop.BeginCharacterMaps();
		OurDinoMainLoop.FindTutorialTrees();
	}

	public void MenuToGame()
	{
		MenuUIObj.SetActive(false);
		HelpObj.SetActive(false);
		MenuCharacterOnce = true;
		LoadScreenUpdate = true;
	}

	public void MenuRestart()
	{
		MenuUIObj.SetActive(true);
		HelpObj.SetActive(false);
		// With music off, the theme is neither started nor silenced here.
		if (MusicOn)
		{
			MusicTheme.volume = 1f;
			MusicTheme.Play();
		}
		ShowAdsBottom();
	}

	public void HelpOn()
	{
		HelpObj.SetActive(true);
	}

	//the options close button: back to the menu, or to the game
	public void HelpOff()
	{
		HelpObj.SetActive(false);
		// InMenu tells whether options were opened from the menu. Only when they were opened from
		// the game does closing them hand control back through OptionsClosed.
		if (!OurDinoMainLoop.InMenu)
		{
			OurDinoMainLoop.OptionsClosed();
		}
	}

	//the options' quality, language, gyro and invert Y buttons: each saves its choice, which OptionsClosed and the next session start apply
	public void QualityChoice(int QualityNo)
	{
		SaveOption("AndroidQuality", QualityNo);
	}

	public void LanguageChoice(int LanguageNo)
	{
		SaveOption("LanguageNo", LanguageNo);
	}

	public void GyroChoice(int GyroOn)
	{
		SaveOption("ControlsGyroOn", GyroOn);
	}

	public void InvertYChoice(int InvertYOn)
	{
		SaveOption("ControlsInvertYOn", InvertYOn);
	}

	void SaveOption(string Key, int Value)
	{
		PlayerPrefs.SetInt(Key, Value);
		// Save writes the value to disk at once instead of waiting for the application to quit.
		PlayerPrefs.Save();
	}

	public void SetControls()
	{
		// Each flag is true only when its key holds exactly 1; a missing key reads as 0, which
		// gives false. MainLoop.SetControls runs after all three are copied, so it sees them
		// together.
		OurDinoMainLoop.EasyControls = PlayerPrefs.GetInt("EasyControls") == 1;
		OurDinoMainLoop.EasyPadControls = PlayerPrefs.GetInt("EasyPadControls") == 1;
		OurDinoMainLoop.ExpertPadControls = PlayerPrefs.GetInt("ExpertPadControls") == 1;
		OurDinoMainLoop.SetControls();
	}

	//banner ads: only the free version shows them
	public void ShowAds()
	{
		// A true result shows the banner and a false one hides it, so this also hides it once
		// AdRemove is set.
		AdBannerTopObj.SetActive(FreeVersion && !OurDinoMainLoop.AdRemove);
	}

	public void ShowAdsBottom()
	{
		AdBannerBottomObj.SetActive(FreeVersion && !OurDinoMainLoop.AdRemove);
	}

	public void HideAds()
	{
		// AdHideCount only counts calls. Both banners go off whatever the edition.
		AdHideCount++;
		AdBannerTopObj.SetActive(false);
		AdBannerBottomObj.SetActive(false);
	}

	public void BuyGoldenTicket()
	{
		// Only a false return from Purchase is acted on here, by telling MainLoop the ticket
		// failed.
		if (!InAppStore.Purchase("GoldenTicket"))
		{
			OurDinoMainLoop.GoldenTicketFailed();
		}
	}

	public void UpgradesRewardReset()
	{
		UpgradesRewarded = false;
		// Clears the reward and asks the Chartboost manager to check for a new upgrades video.
		ChartboostManager.UpgradesVideoAvailableCheck();
	}

	/// <summary>
	/// Pauses all audio for the video. VideoClosed undoes this whether the video succeeded or
	/// failed.
	/// </summary>
	public void PauseVideoListener()
	{
		AudioListener.pause = true;
	}

	public void UpgradeVideoSucuess()
	{
		// The reward flag stays set until UpgradesRewardReset clears it.
		UpgradesRewarded = true;
		VideoClosed();
	}

	public void UpgradeVideoFailed()
	{
		VideoClosed();
	}

	void VideoClosed()
	{
		// Unpauses the listener, then restarts the theme from the beginning at full volume, but
		// only if music is on.
		AudioListener.pause = false;
		if (MusicOn)
		{
			MusicTheme.volume = 1f;
			MusicTheme.Play();
		}
	}
}
