/*
 * Wires a Unity scene to the Chartboost SDK for two rewarded-video slots: the MainMenu location
 * serves the upgrades video and the GameOver location serves the die video. OnEnable and OnDisable
 * attach and detach SDK event handlers. Start reads the unlock flag from PlayerPrefs, picks an app
 * id and signature from the build flags on MenuMainLoop, initializes the SDK with them and
 * requests both videos. The Show and Check methods are called from game code. The completion,
 * load-failure and dismiss callbacks report results back to MenuMainLoop or its OurDinoMainLoop,
 * keyed on the same two locations.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;


/// <summary>
/// Each instance keeps its SDK subscriptions only while enabled, and all video routing depends on
/// two CBLocation values: MainMenu means upgrades and GameOver means die. Changing the location a
/// Show method uses without changing the matching callbacks would send rewards to the wrong
/// handler.
/// </summary>
public class ChartboostManager : MonoBehaviour
{

	//App Id and AppSignature values should be set FROM the Chartboost website
	public string AppId;
	/// <summary>
	/// ConfigureChartboost overwrites AppId and AppSignature only when a store flag and a game flag
	/// it checks are both true. Otherwise the values set in the inspector are the ones passed to
	/// CreateWithAppId.
	/// </summary>
	public string AppSignature ;


	/// <summary>
	/// Holds the last result of hasRewardedVideo for GameOver. It is refreshed only by ShowDieVideo
	/// and DieVideoAvailableCheck, so it can be stale between those calls.
	/// </summary>
	public bool DieRewardedVideoAvailable;
	/// <summary>
	/// Holds the last result of hasRewardedVideo for MainMenu. It is refreshed only by
	/// ShowUpgradesVideo and UpgradesVideoAvailableCheck.
	/// </summary>
	public bool UpgradesRewardedVideoAvailable;

	/// <summary>
	/// Raw integer read from the "AllUnlockedVersion" PlayerPrefs key in Start.
	/// </summary>
	private int PrefAm;

	/// <summary>
	/// True only when the stored preference is exactly 1. In ConfigureChartboost it selects the
	/// unlocked credentials for non-free builds, together with MenuMainLoop.AllUnlockedVersion.
	/// </summary>
	private bool Unlocked;
	
	public Text ReadyText;

	/// <summary>
	/// Source of the build flags read by ConfigureChartboost, of the music and pause hooks used
	/// before showing videos, and of the success and failure callbacks. Almost every method
	/// dereferences it.
	/// </summary>
	public MenuMainLoop MenuMainLoop;
	/// <summary>
	/// Receives PauseVideoListener before the die video is shown. Start replaces it with
	/// MenuMainLoop.OurDinoMainLoop whenever MenuMainLoop is set, so the inspector value matters
	/// only when MenuMainLoop is null.
	/// </summary>
	public MainLoop MainLoop;

	/// <summary>
	/// Subscribes on every enable, and OnDisable removes exactly the same set. Repeated enable and
	/// disable cycles therefore never stack duplicate handlers. A handler added here without a
	/// matching removal there would keep firing on a disabled object.
	/// </summary>
	void OnEnable()
	{
		//Listen to Chartboost events


		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToRecordClick += didFailToRecordClick;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;

		// Dismiss, close, click and cache events for rewarded videos. Only dismiss leads to any
		// game action, and it reports failure.
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;

		// Completion is the only event that grants the reward. It also carries a reward amount,
		// which the handler does not use.
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		Chartboost.willDisplayVideo += willDisplayVideo; 
	}

	/// <summary>
	/// Mirrors OnEnable one-for-one, so the static SDK events do not keep calling into this
	/// component after it is disabled or destroyed.
	/// </summary>
	void OnDisable()
	{
		Chartboost.didInitialize -= didInitialize;
		Chartboost.didFailToRecordClick -= didFailToRecordClick;
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;

		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;

		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}

	// Use this for initialization
	void Start()
	{


		// With pausing turned off, ad clicks go ahead without waiting for the app to confirm them.
		Chartboost.setShouldPauseClickForConfirmation(false);


		// Reports AdMob to the SDK as the mediation layer, with the given version string.
		Chartboost.setMediation(CBMediation.AdMob, "1.0");
		



		// MainLoop is copied from the menu loop here, before any video can be shown. ShowDieVideo
		// calls PauseVideoListener on it.
		if (MenuMainLoop != null) {
			
			MainLoop = MenuMainLoop.OurDinoMainLoop;
			
		}


		// GetInt returns 0 when the key has never been written, so a fresh install reads as
		// locked.
		PrefAm = PlayerPrefs.GetInt("AllUnlockedVersion");

		// Only the exact value 1 unlocks. For example, a stored 2 or 0 both leave Unlocked false.
		if (PrefAm == 1)
		{
			Unlocked = true;
		}
		else
		{
			Unlocked = false;
		}



		// The SDK is created with the chosen credentials before any cache request below. The cache
		// calls therefore run on a session that has already been configured.
		ConfigureChartboost ();
		Chartboost.hasRewardedVideo(CBLocation.MainMenu);
		Chartboost.hasRewardedVideo(CBLocation.GameOver);

		// Both locations are requested at startup, so a video may already be cached by the time a
		// Show method checks availability.
		CacheDieVideo ();
		CacheUpgradesVideo ();
	}
		
	/// <summary>
	/// Chooses credentials through three nested selections: product tier (free, unlocked or paid),
	/// then store flag, then game flag, and finally initializes the SDK with the result. Every test
	/// is an independent if, not an else-if. When several flags are true, the last matching block
	/// wins. For example, with AndroidVersion and KindleVersion both true and ZombieFortress set,
	/// the Kindle pair overwrites the Android pair. If no store or game flag matches, the fields
	/// keep whatever value they held before the call.
	/// </summary>
	public void ConfigureChartboost() {
		
		// The free tier is tested first, so FreeVersion takes precedence over both the stored
		// unlock flag and AllUnlockedVersion.
		if (MenuMainLoop.FreeVersion) {
			
			// Within each store block, the same twelve game flags are checked in the same order.
			// If two game flags are true, the later one in this order (for example Safari4x4Game
			// over ZombieFortress) decides the credentials.
			if (MenuMainLoop.AndroidVersion) {
				
				if(MenuMainLoop.ZombieFortress == true)
				{
					AppId = "FREE_ANDROID_ZOMBIE_FORTRESS_APP_ID";
					AppSignature = "FREE_ANDROID_ZOMBIE_FORTRESS_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieDinoGame == true)
				{
					AppId = "FREE_ANDROID_ZOMBIE_DINO_APP_ID";
					AppSignature = "FREE_ANDROID_ZOMBIE_DINO_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieIceAgeGame == true)
				{
					AppId = "FREE_ANDROID_ZOMBIE_ICE_AGE_APP_ID";
					AppSignature = "FREE_ANDROID_ZOMBIE_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieSafariGame == true)
				{
					AppId = "FREE_ANDROID_ZOMBIE_SAFARI_APP_ID";
					AppSignature = "FREE_ANDROID_ZOMBIE_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieTrophyGame == true)
				{
					AppId = "FREE_ANDROID_ZOMBIE_TROPHY_APP_ID";
					AppSignature = "FREE_ANDROID_ZOMBIE_TROPHY_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.AssassinGame == true)
				{
					AppId = "FREE_ANDROID_ASSASSIN_APP_ID";
					AppSignature = "FREE_ANDROID_ASSASSIN_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.IceAgeGame == true)
				{
					AppId = "FREE_ANDROID_ICE_AGE_APP_ID";
					AppSignature = "FREE_ANDROID_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari2Game == true)
				{
					AppId = "FREE_ANDROID_SAFARI2_APP_ID";
					AppSignature = "FREE_ANDROID_SAFARI2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Dino2Game == true)
				{
					AppId = "FREE_ANDROID_DINO2_APP_ID";
					AppSignature = "FREE_ANDROID_DINO2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.TrophyHuntGame == true)
				{
					AppId = "FREE_ANDROID_TROPHY_HUNT_APP_ID";
					AppSignature = "FREE_ANDROID_TROPHY_HUNT_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.DinoSafariGame == true)
				{
					AppId = "FREE_ANDROID_DINO_SAFARI_APP_ID";
					AppSignature = "FREE_ANDROID_DINO_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari4x4Game == true)
				{
					AppId = "FREE_ANDROID_SAFARI_4X4_APP_ID";
					AppSignature = "FREE_ANDROID_SAFARI_4X4_APP_SIGNATURE";
				}

			}
			
			// This block runs after the Android block. If a build sets both AndroidVersion and
			// AmazonVersion, any match here replaces the Android assignment.
			if (MenuMainLoop.AmazonVersion) {
				
				if(MenuMainLoop.ZombieFortress == true)
				{
					AppId = "";
					AppSignature = "";
				}
				
				if(MenuMainLoop.ZombieDinoGame == true)
				{
					AppId = "";
					AppSignature = "";
				}
				
				if(MenuMainLoop.ZombieIceAgeGame == true)
				{
					AppId = "";
					AppSignature = "";
				}
				
				if(MenuMainLoop.ZombieSafariGame == true)
				{
					AppId = "";
					AppSignature = "";
				}
				
				if(MenuMainLoop.ZombieTrophyGame == true)
				{
					AppId = "";
					AppSignature = "";
				}
				
				if(MenuMainLoop.AssassinGame == true)
				{
					AppId = "FREE_AMAZON_ASSASSIN_APP_ID";
					AppSignature = "FREE_AMAZON_ASSASSIN_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.IceAgeGame == true)
				{
					AppId = "FREE_AMAZON_ICE_AGE_APP_ID";
					AppSignature = "FREE_AMAZON_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari2Game == true)
				{
					AppId = "FREE_AMAZON_SAFARI2_APP_ID";
					AppSignature = "FREE_AMAZON_SAFARI2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Dino2Game == true)
				{
					AppId = "FREE_AMAZON_DINO2_APP_ID";
					AppSignature = "FREE_AMAZON_DINO2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.TrophyHuntGame == true)
				{
					AppId = "FREE_AMAZON_TROPHY_HUNT_APP_ID";
					AppSignature = "FREE_AMAZON_TROPHY_HUNT_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.DinoSafariGame == true)
				{
					AppId = "FREE_AMAZON_DINO_SAFARI_APP_ID";
					AppSignature = "FREE_AMAZON_DINO_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari4x4Game == true)
				{
					AppId = "FREE_AMAZON_SAFARI_4X4_APP_ID";
					AppSignature = "FREE_AMAZON_SAFARI_4X4_APP_SIGNATURE";
				}
				
			}
			
			// The free tier checks five store flags: AndroidVersion, AmazonVersion, KindleVersion,
			// AmazonTVVersion and AndroidTVVersion. AmazonUnderVersion is not among them, so that
			// flag alone leaves the free tier's fields unchanged.
			if (MenuMainLoop.KindleVersion) {
				
				if(MenuMainLoop.ZombieFortress == true)
				{
					AppId = "FREE_KINDLE_ZOMBIE_FORTRESS_APP_ID";
					AppSignature = "FREE_KINDLE_ZOMBIE_FORTRESS_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieDinoGame == true)
				{
					AppId = "FREE_KINDLE_ZOMBIE_DINO_APP_ID";
					AppSignature = "FREE_KINDLE_ZOMBIE_DINO_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieIceAgeGame == true)
				{
					AppId = "FREE_KINDLE_ZOMBIE_ICE_AGE_APP_ID";
					AppSignature = "FREE_KINDLE_ZOMBIE_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieSafariGame == true)
				{
					AppId = "FREE_KINDLE_ZOMBIE_SAFARI_APP_ID";
					AppSignature = "FREE_KINDLE_ZOMBIE_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieTrophyGame == true)
				{
					AppId = "FREE_KINDLE_ZOMBIE_TROPHY_APP_ID";
					AppSignature = "FREE_KINDLE_ZOMBIE_TROPHY_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.AssassinGame == true)
				{
					AppId = "FREE_KINDLE_ASSASSIN_APP_ID";
					AppSignature = "FREE_KINDLE_ASSASSIN_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.IceAgeGame == true)
				{
					AppId = "FREE_KINDLE_ICE_AGE_APP_ID";
					AppSignature = "FREE_KINDLE_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari2Game == true)
				{
					AppId = "FREE_KINDLE_SAFARI2_APP_ID";
					AppSignature = "FREE_KINDLE_SAFARI2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Dino2Game == true)
				{
					AppId = "FREE_KINDLE_DINO2_APP_ID";
					AppSignature = "FREE_KINDLE_DINO2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.TrophyHuntGame == true)
				{
					AppId = "FREE_KINDLE_TROPHY_HUNT_APP_ID";
					AppSignature = "FREE_KINDLE_TROPHY_HUNT_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.DinoSafariGame == true)
				{
					AppId = "FREE_KINDLE_DINO_SAFARI_APP_ID";
					AppSignature = "FREE_KINDLE_DINO_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari4x4Game == true)
				{
					AppId = "FREE_KINDLE_SAFARI_4X4_APP_ID";
					AppSignature = "FREE_KINDLE_SAFARI_4X4_APP_SIGNATURE";
				}

			}
			
			// This block comes after the Kindle and Amazon blocks. A build with AmazonTVVersion
			// and KindleVersion both set therefore ends up with the TV credentials, as long as the
			// game flag matches here.
			if (MenuMainLoop.AmazonTVVersion) {
				
				if(MenuMainLoop.ZombieFortress == true)
				{
					AppId = "FREE_AMAZON_TV_ZOMBIE_FORTRESS_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ZOMBIE_FORTRESS_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieDinoGame == true)
				{
					AppId = "FREE_AMAZON_TV_ZOMBIE_DINO_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ZOMBIE_DINO_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieIceAgeGame == true)
				{
					AppId = "FREE_AMAZON_TV_ZOMBIE_ICE_AGE_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ZOMBIE_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieSafariGame == true)
				{
					AppId = "FREE_AMAZON_TV_ZOMBIE_SAFARI_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ZOMBIE_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieTrophyGame == true)
				{
					AppId = "FREE_AMAZON_TV_ZOMBIE_TROPHY_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ZOMBIE_TROPHY_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.AssassinGame == true)
				{
					AppId = "FREE_AMAZON_TV_ASSASSIN_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ASSASSIN_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.IceAgeGame == true)
				{
					AppId = "FREE_AMAZON_TV_ICE_AGE_APP_ID";
					AppSignature = "FREE_AMAZON_TV_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari2Game == true)
				{
					AppId = "FREE_AMAZON_TV_SAFARI2_APP_ID";
					AppSignature = "FREE_AMAZON_TV_SAFARI2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Dino2Game == true)
				{
					AppId = "FREE_AMAZON_TV_DINO2_APP_ID";
					AppSignature = "FREE_AMAZON_TV_DINO2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.TrophyHuntGame == true)
				{
					AppId = "FREE_AMAZON_TV_TROPHY_HUNT_APP_ID";
					AppSignature = "FREE_AMAZON_TV_TROPHY_HUNT_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.DinoSafariGame == true)
				{
					AppId = "FREE_AMAZON_TV_DINO_SAFARI_APP_ID";
					AppSignature = "FREE_AMAZON_TV_DINO_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari4x4Game == true)
				{
					AppId = "FREE_AMAZON_TV_SAFARI_4X4_APP_ID";
					AppSignature = "FREE_AMAZON_TV_SAFARI_4X4_APP_SIGNATURE";
				}

			}
			
			// This is the last store block of the free tier, so for any matching game flag it
			// overrides every earlier store block.
			if (MenuMainLoop.AndroidTVVersion) {
				
				if(MenuMainLoop.ZombieFortress == true)
				{
					AppId = "FREE_ANDROID_TV_ZOMBIE_FORTRESS_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ZOMBIE_FORTRESS_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieDinoGame == true)
				{
					AppId = "FREE_ANDROID_TV_ZOMBIE_DINO_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ZOMBIE_DINO_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieIceAgeGame == true)
				{
					AppId = "FREE_ANDROID_TV_ZOMBIE_ICE_AGE_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ZOMBIE_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieSafariGame == true)
				{
					AppId = "FREE_ANDROID_TV_ZOMBIE_SAFARI_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ZOMBIE_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.ZombieTrophyGame == true)
				{
					AppId = "FREE_ANDROID_TV_ZOMBIE_TROPHY_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ZOMBIE_TROPHY_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.AssassinGame == true)
				{
					AppId = "FREE_ANDROID_TV_ASSASSIN_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ASSASSIN_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.IceAgeGame == true)
				{
					AppId = "FREE_ANDROID_TV_ICE_AGE_APP_ID";
					AppSignature = "FREE_ANDROID_TV_ICE_AGE_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari2Game == true)
				{
					AppId = "FREE_ANDROID_TV_SAFARI2_APP_ID";
					AppSignature = "FREE_ANDROID_TV_SAFARI2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Dino2Game == true)
				{
					AppId = "FREE_ANDROID_TV_DINO2_APP_ID";
					AppSignature = "FREE_ANDROID_TV_DINO2_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.TrophyHuntGame == true)
				{
					AppId = "FREE_ANDROID_TV_TROPHY_HUNT_APP_ID";
					AppSignature = "FREE_ANDROID_TV_TROPHY_HUNT_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.DinoSafariGame == true)
				{
					AppId = "FREE_ANDROID_TV_DINO_SAFARI_APP_ID";
					AppSignature = "FREE_ANDROID_TV_DINO_SAFARI_APP_SIGNATURE";
				}
				
				if(MenuMainLoop.Safari4x4Game == true)
				{
					AppId = "FREE_ANDROID_TV_SAFARI_4X4_APP_ID";
					AppSignature = "FREE_ANDROID_TV_SAFARI_4X4_APP_SIGNATURE";
				}

			}



		} else {
			
			// Reached only when FreeVersion is false. Either the saved preference or the
			// AllUnlockedVersion build flag selects the unlocked credential set. Both must be
			// false to fall through to the paid set.
			if (Unlocked || MenuMainLoop.AllUnlockedVersion) {
				
				// The unlocked tier checks AndroidVersion, KindleVersion, AmazonUnderVersion,
				// AmazonTVVersion and AndroidTVVersion, in that order. It has no AmazonVersion
				// block, so that flag alone leaves the fields as they were.
				if (MenuMainLoop.AndroidVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "UNLOCKED_ANDROID_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "UNLOCKED_ANDROID_ZOMBIE_DINO_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "UNLOCKED_ANDROID_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "UNLOCKED_ANDROID_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "UNLOCKED_ANDROID_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "UNLOCKED_ANDROID_ASSASSIN_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "UNLOCKED_ANDROID_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "UNLOCKED_ANDROID_SAFARI2_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "UNLOCKED_ANDROID_DINO2_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TROPHY_HUNT_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "UNLOCKED_ANDROID_DINO_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "UNLOCKED_ANDROID_SAFARI_4X4_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_SAFARI_4X4_APP_SIGNATURE";
					}

				}
		
				// This block follows the Android block, so a Kindle match replaces any unlocked
				// Android values chosen just above.
				if (MenuMainLoop.KindleVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "UNLOCKED_KINDLE_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "UNLOCKED_KINDLE_ZOMBIE_DINO_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "UNLOCKED_KINDLE_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "UNLOCKED_KINDLE_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "UNLOCKED_KINDLE_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "UNLOCKED_KINDLE_ASSASSIN_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "UNLOCKED_KINDLE_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "UNLOCKED_KINDLE_SAFARI2_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "UNLOCKED_KINDLE_DINO2_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "UNLOCKED_KINDLE_TROPHY_HUNT_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "UNLOCKED_KINDLE_DINO_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "UNLOCKED_KINDLE_SAFARI_4X4_APP_ID";
						AppSignature = "UNLOCKED_KINDLE_SAFARI_4X4_APP_SIGNATURE";
					}

				}
				
				// AmazonUnderVersion appears only in the unlocked tier. In free or paid builds
				// this flag has no effect on the credentials.
				if (MenuMainLoop.AmazonUnderVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ZOMBIE_DINO_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ASSASSIN_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_SAFARI2_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_DINO2_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_TROPHY_HUNT_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_DINO_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "UNLOCKED_AMAZON_UNDER_SAFARI_4X4_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_UNDER_SAFARI_4X4_APP_SIGNATURE";
					}
		
				}
		
				// This block runs after AmazonUnderVersion. When both flags are set, the TV
				// credentials win for any matching game flag.
				if (MenuMainLoop.AmazonTVVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ZOMBIE_DINO_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ASSASSIN_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_SAFARI2_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_DINO2_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_TROPHY_HUNT_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_DINO_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "UNLOCKED_AMAZON_TV_SAFARI_4X4_APP_ID";
						AppSignature = "UNLOCKED_AMAZON_TV_SAFARI_4X4_APP_SIGNATURE";
					}
		
				}
		
				// This is the last store block in the unlocked tier, so an AndroidTVVersion match
				// overrides any earlier store block here.
				if (MenuMainLoop.AndroidTVVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ZOMBIE_DINO_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ASSASSIN_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_ICE_AGE_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_SAFARI2_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_DINO2_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_TROPHY_HUNT_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_DINO_SAFARI_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "UNLOCKED_ANDROID_TV_SAFARI_4X4_APP_ID";
						AppSignature = "UNLOCKED_ANDROID_TV_SAFARI_4X4_APP_SIGNATURE";
					}
		
				}
				
			} else {
				
				// The paid set is used when FreeVersion, Unlocked and AllUnlockedVersion are all
				// false. It checks only AndroidVersion, AmazonVersion and KindleVersion. A build
				// marked only as AmazonTVVersion or AndroidTVVersion keeps its prior AppId and
				// AppSignature.
				if (MenuMainLoop.AndroidVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "PAID_ANDROID_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "PAID_ANDROID_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "PAID_ANDROID_ZOMBIE_DINO_APP_ID";
						AppSignature = "PAID_ANDROID_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "PAID_ANDROID_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "PAID_ANDROID_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "PAID_ANDROID_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "PAID_ANDROID_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "PAID_ANDROID_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "PAID_ANDROID_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "PAID_ANDROID_ASSASSIN_APP_ID";
						AppSignature = "PAID_ANDROID_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "PAID_ANDROID_ICE_AGE_APP_ID";
						AppSignature = "PAID_ANDROID_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "PAID_ANDROID_SAFARI2_APP_ID";
						AppSignature = "PAID_ANDROID_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "PAID_ANDROID_DINO2_APP_ID";
						AppSignature = "PAID_ANDROID_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "PAID_ANDROID_TROPHY_HUNT_APP_ID";
						AppSignature = "PAID_ANDROID_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "PAID_ANDROID_DINO_SAFARI_APP_ID";
						AppSignature = "PAID_ANDROID_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "PAID_ANDROID_SAFARI_4X4_APP_ID";
						AppSignature = "PAID_ANDROID_SAFARI_4X4_APP_SIGNATURE";
					}

				}
				
				// This block follows the Android block, so with both store flags set an Amazon
				// match replaces the paid Android values.
				if (MenuMainLoop.AmazonVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "";
						AppSignature = "";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "";
						AppSignature = "";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "";
						AppSignature = "";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "";
						AppSignature = "";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "";
						AppSignature = "";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "PAID_AMAZON_ASSASSIN_APP_ID";
						AppSignature = "PAID_AMAZON_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "PAID_AMAZON_ICE_AGE_APP_ID";
						AppSignature = "PAID_AMAZON_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "PAID_AMAZON_SAFARI2_APP_ID";
						AppSignature = "PAID_AMAZON_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "PAID_AMAZON_DINO2_APP_ID";
						AppSignature = "PAID_AMAZON_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "PAID_AMAZON_TROPHY_HUNT_APP_ID";
						AppSignature = "PAID_AMAZON_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "PAID_AMAZON_DINO_SAFARI_APP_ID";
						AppSignature = "PAID_AMAZON_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "PAID_AMAZON_SAFARI_4X4_APP_ID";
						AppSignature = "PAID_AMAZON_SAFARI_4X4_APP_SIGNATURE";
					}
		
				}
		
				// This is the last paid store block, so a KindleVersion match overrides the
				// Android and Amazon blocks above.
				if (MenuMainLoop.KindleVersion) {
					
					if(MenuMainLoop.ZombieFortress == true)
					{
						AppId = "PAID_KINDLE_ZOMBIE_FORTRESS_APP_ID";
						AppSignature = "PAID_KINDLE_ZOMBIE_FORTRESS_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieDinoGame == true)
					{
						AppId = "PAID_KINDLE_ZOMBIE_DINO_APP_ID";
						AppSignature = "PAID_KINDLE_ZOMBIE_DINO_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieIceAgeGame == true)
					{
						AppId = "PAID_KINDLE_ZOMBIE_ICE_AGE_APP_ID";
						AppSignature = "PAID_KINDLE_ZOMBIE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieSafariGame == true)
					{
						AppId = "PAID_KINDLE_ZOMBIE_SAFARI_APP_ID";
						AppSignature = "PAID_KINDLE_ZOMBIE_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.ZombieTrophyGame == true)
					{
						AppId = "PAID_KINDLE_ZOMBIE_TROPHY_APP_ID";
						AppSignature = "PAID_KINDLE_ZOMBIE_TROPHY_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.AssassinGame == true)
					{
						AppId = "PAID_KINDLE_ASSASSIN_APP_ID";
						AppSignature = "PAID_KINDLE_ASSASSIN_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.IceAgeGame == true)
					{
						AppId = "PAID_KINDLE_ICE_AGE_APP_ID";
						AppSignature = "PAID_KINDLE_ICE_AGE_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari2Game == true)
					{
						AppId = "PAID_KINDLE_SAFARI2_APP_ID";
						AppSignature = "PAID_KINDLE_SAFARI2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Dino2Game == true)
					{
						AppId = "PAID_KINDLE_DINO2_APP_ID";
						AppSignature = "PAID_KINDLE_DINO2_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.TrophyHuntGame == true)
					{
						AppId = "PAID_KINDLE_TROPHY_HUNT_APP_ID";
						AppSignature = "PAID_KINDLE_TROPHY_HUNT_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.DinoSafariGame == true)
					{
						AppId = "PAID_KINDLE_DINO_SAFARI_APP_ID";
						AppSignature = "PAID_KINDLE_DINO_SAFARI_APP_SIGNATURE";
					}
					
					if(MenuMainLoop.Safari4x4Game == true)
					{
						AppId = "PAID_KINDLE_SAFARI_4X4_APP_ID";
						AppSignature = "PAID_KINDLE_SAFARI_4X4_APP_SIGNATURE";
					}
		
				}
			}

		}

		
		
		// Receives whatever the selection above left in the two fields. That is either a matched
		// pair or the values assigned before this call.
		Chartboost.CreateWithAppId(AppId, AppSignature);
	}
	
	/// <summary>
	/// Asks the SDK to preload the upgrades video, which is tied to the MainMenu location. It is
	/// called at startup and by UpgradesVideoAvailableCheck.
	/// </summary>
	public void CacheUpgradesVideo()
	{

		
		Chartboost.cacheRewardedVideo(CBLocation.MainMenu);
	}
	
	/// <summary>
	/// Preloads the die video at the GameOver location. It is called at startup and by
	/// DieVideoAvailableCheck.
	/// </summary>
	public void CacheDieVideo()
	{

		
		Chartboost.cacheRewardedVideo(CBLocation.GameOver);
	}
	
	/// <summary>
	/// Shows the upgrades video only if one is already cached. When none is ready, it silently does
	/// nothing and does not trigger a new cache request. Callers wanting a retry should call
	/// UpgradesVideoAvailableCheck.
	/// </summary>
	public void ShowUpgradesVideo()
	{
		

		// Availability is rechecked at the moment of showing, rather than trusting the earlier
		// flag, because the cached video may have been used up or may never have loaded.
		UpgradesRewardedVideoAvailable = Chartboost.hasRewardedVideo(CBLocation.MainMenu);
		if (UpgradesRewardedVideoAvailable)
		{
			// The menu music is muted and stopped before playback. The video's audio then plays
			// alone, and the game must restart the theme itself after the success or failure
			// callback.
			MenuMainLoop.MusicTheme.volume = 0f;
			MenuMainLoop.MusicTheme.Stop ();
			// The menu loop is told a video is starting before showRewardedVideo is called. Its
			// state is therefore already paused when the SDK display events arrive.
			MenuMainLoop.PauseVideoListener();
			// The outcome arrives later and asynchronously, through didCompleteRewardedVideo,
			// didDismissRewardedVideo or didFailToLoadRewardedVideo, for MainMenu.
			Chartboost.showRewardedVideo(CBLocation.MainMenu);
		}
	}
	
	/// <summary>
	/// This is the die-video counterpart of ShowUpgradesVideo, using the GameOver location. As
	/// there, nothing is shown or cached when no video is ready.
	/// </summary>
	public void ShowDieVideo()
	{
		

		// The availability flag is refreshed from the SDK before deciding whether to show.
		DieRewardedVideoAvailable = Chartboost.hasRewardedVideo(CBLocation.GameOver);
		if (DieRewardedVideoAvailable)
		{
			// The music is still silenced through MenuMainLoop, so this method needs MenuMainLoop
			// assigned even though it pauses the game loop.
			MenuMainLoop.MusicTheme.volume = 0f;
			MenuMainLoop.MusicTheme.Stop ();
			// The pause goes to the MainLoop field, which Start copies from
			// MenuMainLoop.OurDinoMainLoop. The completion and failure callbacks, however, read
			// OurDinoMainLoop directly.
			MainLoop.PauseVideoListener();
			Chartboost.showRewardedVideo(CBLocation.GameOver);
		}
	}

	/// <summary>
	/// Subscribed in OnEnable for the cache event. Both location branches have no statements, so
	/// caching triggers no game action.
	/// </summary>
	void didCacheRewardedVideo(CBLocation location)
	{

		if (location == CBLocation.MainMenu) {

		}
		
		if (location == CBLocation.GameOver) {

		}
		
	}
	
	/// <summary>
	/// Refreshes the upgrades availability flag and requests a new MainMenu video only when none is
	/// cached. Calling it repeatedly while a video is ready issues no extra cache requests.
	/// </summary>
	public void UpgradesVideoAvailableCheck()
	{

		UpgradesRewardedVideoAvailable = Chartboost.hasRewardedVideo(CBLocation.MainMenu);
		if (!UpgradesRewardedVideoAvailable)
		{
			CacheUpgradesVideo();
		}
	}
	
	/// <summary>
	/// Refreshes the die availability flag and caches a GameOver video only when the SDK reports
	/// none ready.
	/// </summary>
	public void DieVideoAvailableCheck()
	{

		DieRewardedVideoAvailable = Chartboost.hasRewardedVideo(CBLocation.GameOver);
		if (!DieRewardedVideoAvailable)
		{
			CacheDieVideo();
		}
	}
	
	/// <summary>
	/// Routes a finished video to the success handler for its location. The reward argument is
	/// ignored, so the game decides what the reward is. A location other than MainMenu or GameOver
	/// produces no call.
	/// </summary>
	public void didCompleteRewardedVideo(CBLocation location, int reward)
	{
		// MainMenu completion grants the upgrades reward through the menu loop.
		if (location == CBLocation.MainMenu)
		{
			MenuMainLoop.UpgradeVideoSucuess();
		}
		
		// GameOver completion goes to OurDinoMainLoop read from MenuMainLoop at this moment, not
		// to the MainLoop field used when pausing.
		if (location == CBLocation.GameOver)
		{
			MenuMainLoop.OurDinoMainLoop.DieVideoSuccuess();
		}
	}
	
	/// <summary>
	/// These handlers for initialization, click-record failure and click confirmation have no
	/// statements. They exist so the subscriptions in OnEnable and OnDisable have targets.
	/// </summary>
	void didInitialize(bool status)
	{
		
	}
	
	void didFailToRecordClick(CBLocation location, CBClickError error)
	{
		
	}
	
	void didPauseClickForConfirmation()
	{
		
	}
	
	/// <summary>
	/// A load failure is reported as a failed video for the matching location. As with completion,
	/// any other location is ignored.
	/// </summary>
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error)
	{
		if (location == CBLocation.MainMenu)
		{
			MenuMainLoop.UpgradeVideoFailed();
		}
		
		if (location == CBLocation.GameOver)
		{
			MenuMainLoop.OurDinoMainLoop.DieVideoFailed();
		}
	}
	
	/// <summary>
	/// Dismissing the video is reported through the same failure handlers as a load failure. Game
	/// code therefore cannot tell a dismissal from a failed load.
	/// </summary>
	void didDismissRewardedVideo(CBLocation location)
	{
		if (location == CBLocation.MainMenu)
		{
			MenuMainLoop.UpgradeVideoFailed();
		}
		
		if (location == CBLocation.GameOver)
		{
			MenuMainLoop.OurDinoMainLoop.DieVideoFailed();
		}
	}
	
	/// <summary>
	/// The close, click, display and will-display handlers have no statements. Completion and
	/// dismissal, handled above, are the only events that drive game state.
	/// </summary>
	void didCloseRewardedVideo(CBLocation location)
	{
		
	}
	
	void didClickRewardedVideo(CBLocation location)
	{
		
	}
	
	void didDisplayRewardedVideo(CBLocation location)
	{
		
	}
	
	void willDisplayVideo(CBLocation location)
	{
		
	}

}
