/*
 * Each test builds a session with Play, which ends the tutorial and walks the ranger to a known
 * spot so that map positions can be checked. It then clicks named handlers, sends commands and
 * counts frames before asserting. Die is shared by the death, ad and remote tests, and Remote
 * spaces inputs so the TV remote reads each one. Tests switch the VideosServed flags of Chartboost
 * and AdColony to choose which video path the death screen offers.
 */
using UnityEngine;
using Xunit;

// The pause map, options, tracker, death and continue screens, the ad services and the TV remote.
public class ScreenTests : TestScene
{
	GameScene scene;
	MainLoop main;

	// A session past the tutorial, the ranger (respawned at a random spawn point) set down near 6 8 and walked there.
	void Play(string game = "Dino2Game", params string[] flags)
	{
		// Extra flags pass edition names to the build, as the TV test does with AmazonTVVersion
		// and TVVersion.
		scene = Start(game, flags);
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
		scene.Click("MainLoop.TutorialEnd");
		scene.RangerObj.transform.position = new Vector3(6f, 0f, 5f);
		scene.Command("walk 6 8");
		// main is fetched after the walk. Tests use it both for MainLoop state and for its
		// references to the camera, controllers and screens.
		main = scene.Get<MainLoop>();
	}

	void Die()
	{
		// A 200-point HealthMinus click kills the ranger. Waiting TweenFrames + 1 frames lets the
		// death screen's tween finish before the caller asserts.
		scene.Click("MainLoop.HealthMinus", "200");
		scene.Frames(GameScene.TweenFrames + 1);
	}

	[Fact]
	public void PauseMapPausesAnimalsShowsTheIconsThenResumesOrOpensTheQuest()
	{
		Play();
		NGUIMessages map = scene.Get<NGUIMessages>();
		AIBrontosaurusController animal = scene.Get<AIBrontosaurusController>();
		// AnimalQuestNo is set to 2 before the map opens, and the T. rex icon is then expected to
		// show.
		scene.Get<Quest>().AnimalQuestNo = 2;
		// B pauses the game and the animal on the next frame while the scroll shows. The map
		// itself appears only after 46 more frames.
		scene.Player.Press("B");
		scene.Frames(1);
		Assert.True(main.OurSceneController.GamePaused);
		Assert.True(animal.AnimalPause);
		Assert.True(map.MapScrollObj.activeSelf);
		Assert.False(map.MapObj.activeSelf);
		scene.Frames(46);
		Assert.True(map.MapObj.activeSelf);
		// Map icons follow world positions: the ranger's at 6, 8 where Play walked him, and the
		// jeep's matching the jeep's x.
		Assert.Equal(6f, map.MapGCRangerTransform.position.x, 3);
		Assert.Equal(8f, map.MapGCRangerTransform.position.z, 3);
		Assert.Equal(main.CarMain.JeepTransform.position.x, map.MapGCJeepTransform.position.x);
		Assert.True(map.MapGCTRexTransform.gameObject.activeSelf);
		// Resume needs 31 frames to close the scroll. Afterwards the weapons GUI is back, and the
		// TV remote component stays disabled in this non-TV build.
		scene.Click("NGUIMessages.PauseResumeClicked");
		scene.Frames(31);
		Assert.False(map.MapScrollObj.activeSelf);
		Assert.False(main.OurSceneController.GamePaused);
		Assert.False(animal.AnimalPause);
		Assert.True(map.WeaponsGUIObj.activeSelf);
		Assert.False(scene.Get<TVControlsGame>().enabled);

		// Escape reopens the map, and the quest button then starts closing the scroll and hides
		// the map at once.
		scene.Command("key Escape");
		scene.Frames(46);
		scene.Click("NGUIMessages.QuestClicked");
		Assert.True(map.MapScrollClosing);
		Assert.False(map.MapObj.activeSelf);
	}

	[Fact]
	public void OptionsOpenAndTheirCloseButtonAppliesQualitySensitivityAndGyro()
	{
		Play();
		// Options show the help panel and hide the game canvas. The quality and gyro choices are
		// checked only after HelpOff closes the panel.
		scene.Click("MainLoop.OptionsClicked");
		Assert.True(scene.Get<MenuMainLoop>().HelpObj.activeSelf);
		Assert.False(main.CanvasGUIObj.activeSelf);
		scene.Click("MenuMainLoop.QualityChoice", "2");
		scene.Click("MenuMainLoop.GyroChoice", "1");
		// The slider set to 0.95 is stored as 0.9 by the change handler, not as the raw value.
		main.SensitivitySliderUI.value = 0.95f;
		scene.Click("MainLoop.TutorialOnSliderChange");
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("ControlsSlider"));
		scene.Click("MenuMainLoop.HelpOff");
		Assert.False(scene.Get<MenuMainLoop>().HelpObj.activeSelf);
		Assert.True(main.CanvasGUIObj.activeSelf);
		Assert.True(main.OurCamera.enabled);
		// Quality 2 gives a far clip of 100 with shadows and rain on, while quality 0 below gives
		// 60 with both off.
		Assert.Equal(100f, main.OurCamera.farClipPlane);
		Assert.True(main.OurSceneController.ShadowsOn);
		Assert.True(main.RainObj.activeSelf);
		Assert.True(main.GyroOn);
		// The gyro turns the aim, and the right joystick no longer does.
		Assert.Equal(0f, Turned(scene, "stick LookHorizontal 1").y, 1);
		// A gyro input of 0 -1 0 held for 30 frames turns the view by 162 degrees.
		Assert.Equal(162f, Turned(scene, "gyro 0 -1 0").y, 1);

		scene.Click("MainLoop.OptionsClicked");
		scene.Click("MenuMainLoop.QualityChoice", "0");
		scene.Click("MenuMainLoop.HelpOff");
		Assert.Equal(60f, main.OurCamera.farClipPlane);
		Assert.False(main.OurSceneController.ShadowsOn);
		Assert.False(main.RainObj.activeSelf);
	}

	[Fact]
	public void LanguageAndInvertYChosenInTheOptionsApplyFromTheNextSession()
	{
		Play();
		scene.Click("MainLoop.OptionsClicked");
		scene.Click("MenuMainLoop.LanguageChoice", "2");
		scene.Click("MenuMainLoop.InvertYChoice", "1");
		scene.Click("MenuMainLoop.HelpOff");
		// In this session the held stick still tilts the view by -18 degrees. After going home and
		// playing again, the same input gives +18 and the completion speech comes in the chosen
		// language.
		Assert.Equal(-18f, Turned(scene, "stick LookVertical 1").x, 1);

		scene.Click("MainLoop.GameFadeOut");
		scene.Frames(60);
		scene.Click("MenuMainLoop.Play");
		Assert.Equal(18f, Turned(scene, "stick LookVertical 1").x, 1);
		Assert.Equal("Tutoriel terminé - bravo, ranger !", scene.Get<StarBurstController>().SpeechCompleteObj.GetComponent<UnityEngine.UI.Text>().text);
		AIHumanCharacterController human = scene.Get<AIHumanCharacterController>();
		// The ranger is placed 3 m short of the bottle on z and walked to it so its message shows.
		// The label must start with the first entry of PostMessages2String.
		scene.RangerObj.transform.position = human.BottleTransform.position + new Vector3(0f, 0f, -3f);
		scene.Walk(human.BottleTransform.position);
		Assert.StartsWith(human.PostMessages2String[0], human.TweetMessageLabel.text);
	}

	[Fact]
	public void EasyAndExpertPanelsSaveTheControlsAndTogglePadOnASecondTap()
	{
		Play();
		// Each panel's first tap sets EasyControls (0 for expert, 1 for easy), and a second tap
		// flips that panel's pad pref, checked as 1 - pad. The camera's PadControls ends up equal
		// to the easy pad setting.
		scene.Click("MainLoop.TutorialChangeControlsExpert");
		Assert.Equal(0, PlayerPrefs.GetInt("EasyControls"));
		int pad = PlayerPrefs.GetInt("ExpertPadControls");
		scene.Click("MainLoop.TutorialChangeControlsExpert");
		Assert.Equal(1 - pad, PlayerPrefs.GetInt("ExpertPadControls"));
		scene.Click("MainLoop.TutorialChangeControlsEasy");
		Assert.Equal(1, PlayerPrefs.GetInt("EasyControls"));
		Assert.True(main.EasyControls);
		pad = PlayerPrefs.GetInt("EasyPadControls");
		scene.Click("MainLoop.TutorialChangeControlsEasy");
		Assert.Equal(1 - pad, PlayerPrefs.GetInt("EasyPadControls"));
		Assert.Equal(main.EasyPadControls, main.OurShooterGameCamera.PadControls);
	}

	[Fact]
	public void BoughtTrackerSendsTheStarFromTheRangerTowardItsTarget()
	{
		// Shop item 63 bought is what makes the tracker button show; TrackerNotBoughtHasNoButton
		// checks the reverse.
		PlayerPrefs.SetInt("ShopSQBought63", 1);
		Play();
		Assert.True(main.TrackerButtonObj.activeSelf);
		scene.Click("MainLoop.TrackerToggle");
		Assert.True(main.StarBurstObj.activeSelf);
		Assert.True(main.TrackerSymbolOn.activeSelf);
		// The star starts within 1 m of the ranger. After 30 frames its distance to TrackerTarget
		// has dropped by StarBurstSpeed, to one decimal place.
		float start = Vector3.Distance(main.StarBurstTransform.position, GameScene.TrackerTarget);
		Assert.True(Vector3.Distance(main.StarBurstTransform.position, scene.RangerObj.transform.position) < 1f);
		scene.Frames(30);
		Assert.Equal(start - GameScene.StarBurstSpeed, Vector3.Distance(main.StarBurstTransform.position, GameScene.TrackerTarget), 1);
		// A second toggle hides the star and shows the off symbol.
		scene.Click("MainLoop.TrackerToggle");
		Assert.False(main.StarBurstObj.activeInHierarchy);
		Assert.True(main.TrackerSymbolOff.activeSelf);
	}

	[Fact]
	public void TrackerNotBoughtHasNoButton()
	{
		Play();
		Assert.False(main.TrackerButtonObj.activeSelf);
	}

	[Fact]
	public void DeathOffersTheCachedVideoWhichRestartsTheSessionAndWithoutOneNoGoesToTheMenu()
	{
		// With a cached video the death screen offers the ad. Playing it leaves XPBarNoAmount at
		// 20, closes the continue screen, revives the ranger and unpauses audio.
		Play();
		Die();
		Assert.True(main.ContinueAdObj.activeSelf);
		Assert.False(main.ContinueDieObj.activeSelf);
		scene.Click("MainLoop.PlayDieAd");
		Assert.Equal(20, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.False(main.ContinueObj.activeSelf);
		Assert.False(main.OurAIHumanCharController.RangerDead);
		Assert.False(AudioListener.pause);
		Assert.Empty(Engine.Errors);

		// With Chartboost serving no videos, the second death shows the plain continue screen.
		// GameToMenu then returns to the menu with its theme playing.
		ChartboostSDK.Chartboost.VideosServed = false;
		Die();
		Assert.True(main.ContinueDieObj.activeSelf);
		Assert.False(main.ContinueAdObj.activeSelf);
		scene.Click("MainLoop.GameToMenu");
		Assert.True(main.InMenu);
		Assert.True(GameObject.FindWithTag("Menu UI").activeSelf);
		Assert.True(main.MenuMainLoop.MusicTheme.isPlaying);
	}

	[Fact]
	public void AdColonyVideoComesFirstAndItsCompletionContinues()
	{
		Play();
		// With AdColony also serving, the ad continue still grants the 20 XP, and Chartboost's
		// game-over video stays cached afterwards.
		AdColony.VideosServed = true;
		Die();
		Assert.True(main.ContinueAdObj.activeSelf);
		scene.Click("MainLoop.PlayDieAd");
		Assert.Equal(20, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.True(ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.GameOver));
	}

	[Fact]
	public void UpgradesVideoReportsSuccessOrFailureToTheMenu()
	{
		Play();
		MenuMainLoop menu = scene.Get<MenuMainLoop>();
		// A served upgrades video sets UpgradesRewarded and leaves audio and the menu theme
		// playing. Once videos stop being served, the reset clears the reward and the manager
		// reports no upgrades video.
		scene.Click("ChartboostManager.ShowUpgradesVideo");
		Assert.True(menu.UpgradesRewarded);
		Assert.False(AudioListener.pause);
		Assert.True(menu.MusicTheme.isPlaying);
		ChartboostSDK.Chartboost.VideosServed = false;
		scene.Click("MenuMainLoop.UpgradesRewardReset");
		Assert.False(menu.UpgradesRewarded);
		Assert.False(scene.Get<ChartboostManager>().UpgradesRewardedVideoAvailable);
	}

	[Theory]
	[InlineData("Dino2Game", "FreeVersion", "AndroidVersion", "FREE_ANDROID_DINO2_APP_ID")]
	[InlineData("IceAgeGame", "KindleVersion", "LowVersion", "PAID_KINDLE_ICE_AGE_APP_ID")]
	public void ChartboostPicksItsAppIdByEditionAndGameAndCachesBothVideos(string game, string edition, string other, string appId)
	{
		// The app id depends on the game and the two edition flags together. Both rewarded
		// locations must be cached right after the build.
		scene = Start(game, edition, other);
		Assert.Equal(appId, ChartboostSDK.Chartboost.AppId);
		Assert.True(ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.MainMenu));
		Assert.True(ChartboostSDK.Chartboost.hasRewardedVideo(ChartboostSDK.CBLocation.GameOver));
	}

	[Fact]
	public void AnUnlockedAndroidDinoSafariBuildStartsChartboostWithItsOwnAppId()
	{
		scene = Start("DinoSafariGame", "AndroidVersion");
		// AllUnlockedVersion is set after the build, so ConfigureChartboost is clicked again to
		// pick the unlocked id.
		scene.Get<MenuMainLoop>().AllUnlockedVersion = true;
		scene.Click("ChartboostManager.ConfigureChartboost");
		Assert.Equal("UNLOCKED_ANDROID_DINO_SAFARI_APP_ID", ChartboostSDK.Chartboost.AppId);
	}

	// A remote press: the remote answers one press each ResponseTimeCountMax frames.
	void Remote(string action, float axis = 0f)
	{
		// An axis is held for one frame and then zeroed so the remote sees a single move, while a
		// button is simply pressed.
		if (axis != 0f)
		{
			scene.Player.SetAxis(action, axis);
			scene.Frames(1);
			scene.Player.SetAxis(action, 0f);
		}
		else scene.Player.Press(action);
		// Each input is followed by 14 frames before the next one.
		scene.Frames(14);
	}

	[Fact]
	public void TvRemoteDrivesThePauseScreenTheItemBarAndTheDeathAndBoneOffers()
	{
		// With shop item 49 bought and both TV flags set, TVControlsGame is enabled on the game
		// screen.
		PlayerPrefs.SetInt("ShopSQBought49", 1);
		Play("Dino2Game", "AmazonTVVersion", "TVVersion");
		TVControlsGame remote = scene.Get<TVControlsGame>();
		Assert.True(remote.enabled);
		Assert.True(remote.TVGameScreen);
		// The shoulder buttons move the item-bar selection: left goes to 1, Y there turns the
		// pistol crossbow on, and right returns to 0.
		Remote("LeftTopShoulder");
		Assert.Equal(1, remote.SelectionNo);
		Remote("Y");
		Assert.True(main.OurWeaponStateController.PistolCrossbowOn);
		Remote("RightTopShoulder");
		Assert.Equal(0, remote.SelectionNo);

		// B opens the pause screen at selection 1. Down moves to 2, and up then right lands on 4,
		// where A turns the tracker on.
		Remote("B");
		Assert.True(remote.TVPauseScreen);
		Assert.True(scene.Get<NGUIMessages>().MapScrollOpening);
		Assert.Equal(1, remote.SelectionNo);
		Remote("Vertical", -1f);
		Assert.Equal(2, remote.SelectionNo);
		Remote("Vertical", 1f);
		Remote("Horizontal", 1f);
		Assert.Equal(4, remote.SelectionNo);
		Remote("A");
		Assert.True(main.StarBurstTrackerOn);
		// From 4, down goes to 3 and up back to 4, but left from 4 goes to 0, where A closes the
		// pause screen and starts closing the scroll.
		Remote("Vertical", -1f);
		Assert.Equal(3, remote.SelectionNo);
		Remote("Vertical", 1f);
		Assert.Equal(4, remote.SelectionNo);
		Remote("Horizontal", -1f);
		Assert.Equal(0, remote.SelectionNo);
		Remote("A");
		Assert.False(remote.TVPauseScreen);
		Assert.True(scene.Get<NGUIMessages>().MapScrollClosing);
		scene.Frames(30);

		// The golden bone offer is shown directly, and right then A dismisses it and hides its
		// message.
		scene.Click("TVControlsGame.GoldenBoneYesButtonActivate");
		Remote("Horizontal", 1f);
		Remote("A");
		Assert.False(remote.TVGoldenBoneScreen);
		Assert.False(main.OurAIHumanCharController.GoldenBoneMessageObj.activeSelf);

		// After death, right, left and A on the remote take the ad continue, leaving XP at 20 and
		// closing the die screen.
		Die();
		Assert.True(remote.TVDieScreen);
		Remote("Horizontal", 1f);
		Remote("Horizontal", -1f);
		Remote("A");
		Assert.Equal(20, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.False(remote.TVDieScreen);
	}
}
