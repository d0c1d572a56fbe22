using UnityEngine;

public class LoadMainLoop : MonoBehaviour
{
	public bool AllUnlockedVersion;
	public bool AmazonTVVersion;
	public bool AmazonUnderVersion;
	public bool AmazonVersion;
	public bool AndroidTVVersion;
	public bool AndroidVersion;
	public bool AssassinGame;
	public bool Dino2Game;
	public bool DinoSafariGame;
	public bool FreeVersion;
	public bool IceAgeGame;
	public bool KindleVersion;
	public bool LowVersion;
	public bool Safari2Game;
	public bool Safari4x4Game;
	public bool TVVersion;
	public bool TrophyHuntGame;
	public bool ZombieDinoGame;
	public bool ZombieFortress;
	public bool ZombieGame;
	public bool ZombieIceAgeGame;
	public bool ZombieSafariGame;
	public bool ZombieTrophyGame;
}
