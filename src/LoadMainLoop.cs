/*
 * Holds inspector-set flags only, with no code: which store edition and which game this build is.
 * MenuMainLoop.Awake finds it by the LoadingMainLoop tag and copies most of these flags, though
 * not TVVersion, LowVersion or ZombieGame.
 */
using UnityEngine;

//the loading screen: the edition and game flags that every other scene reads
public class LoadMainLoop : MonoBehaviour
{
	[Header("Versions")]
	public bool FreeVersion;
	public bool AllUnlockedVersion;
	public bool AmazonUnderVersion;
	public bool AndroidVersion;
	public bool KindleVersion;
	public bool AmazonVersion;
	public bool AmazonTVVersion;
	public bool AndroidTVVersion;
	public bool TVVersion;
	public bool LowVersion;

	[Header("Games")]
	public bool ZombieGame;
	public bool ZombieFortress;
	public bool ZombieDinoGame;
	public bool ZombieIceAgeGame;
	public bool ZombieSafariGame;
	public bool ZombieTrophyGame;
	public bool AssassinGame;
	public bool IceAgeGame;
	public bool Safari2Game;
	public bool Dino2Game;
	public bool TrophyHuntGame;
	public bool DinoSafariGame;
	public bool Safari4x4Game;
}
