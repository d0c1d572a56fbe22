/*
 * Drives a built game scene through the jeep's features and asserts on the car, the ranger and the
 * saved prefs: getting in and out, burning gas, the mounted rifle and its bullet camera, the
 * driver's route, windscreen hits, and the pond and mines. Each test calls Play first, which fills
 * the scene, car and human fields that the assertions read. WalkUpToTheJeep then places the ranger
 * beside the jeep. Later steps advance the engine by counted frames between inputs. Gas and XP
 * values are written to PlayerPrefs, some before Play and some after it, and read back at the end.
 */
using UnityEngine;
using Xunit;

public class RideTests : TestScene
{
	/// <summary>
	/// These three fields are set by Play and stay null until it runs, so every test calls Play
	/// before touching them.
	/// </summary>
	GameScene scene;
	CarMain car;
	AIHumanCharacterController human;

	// A session with the jeep bought (as a completed purchase leaves it).
	void Play(string game = "Dino2Game", bool bought = true)
	{
		// Returning(6) marks the tutorial done and shop item 6 bought, while the bare Returning()
		// only marks the tutorial done, which is the case AnUnboughtJeepIsHiddenAndTakesNobody
		// uses.
		if (bought) Returning(6);
		else Returning();
		// Start builds a fresh GameScene for the named game, and the menu's Play button then
		// begins a session in it.
		scene = Start(game);
		scene.Click("MenuMainLoop.Play");
		// Paused and resumed: whatever opened on the first frame (the bottle by him) is closed.
		scene.Click("NGUIMessages.PauseClicked");
		scene.Frames(35);
		scene.Click("NGUIMessages.PauseResumeClicked");
		scene.Frames(35);
		// The components are looked up only after the session is running, so they belong to the
		// live scene.
		car = scene.Get<CarMain>();
		human = scene.Get<AIHumanCharacterController>();
	}

	void WalkUpToTheJeep()
	{
		// The ranger is set down 5 m on the negative x side of the jeep's start, 0.1 m up, and
		// walked to 1.9 m short of it on x at the same z. For example, with JeepStart.x = 10 he
		// starts at x = 5 and stops at x = 8.1.
		scene.RangerObj.transform.position = GameScene.JeepStart + new Vector3(-5f, 0.1f, 0f);
		// The walk command takes the target's x and z as space-separated numbers in one string.
		scene.Command("walk " + (GameScene.JeepStart.x - 1.9f) + " " + GameScene.JeepStart.z);
		scene.Frames(35);
	}

	[Fact]
	public void WalkingUpGetsInWhenThereIsGasElseTheGasNoticeShows()
	{
		// With no gas level and no cans, walking up shows the gas-cans notice and leaves him on
		// foot.
		Play();
		PlayerPrefs.SetInt("GasLevelNo", 0);
		PlayerPrefs.SetInt("GasCansNo", 0);
		WalkUpToTheJeep();
		Assert.True(car.GasCansGUIObj.activeSelf);
		Assert.False(human.RangerInJeep);
		Assert.True(scene.RangerObj.activeSelf);

		// The cans are added while he still stands beside the jeep, and the next 35 frames alone
		// are enough for him to get in, with no second walk. The labels then read two cans and a
		// 0% level.
		PlayerPrefs.SetInt("GasCansNo", 2);
		scene.Frames(35);
		Assert.True(car.CanJeepDrive);
		Assert.True(human.RangerInJeep);
		Assert.True(car.HumanSubObj.activeSelf);
		Assert.Equal("x2", car.GasCansNoLabel.text);
		Assert.Equal("0%", car.GasCansPercentLabel.text);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnUnboughtJeepIsHiddenAndTakesNobody()
	{
		// Without item 6 the jeep's whole object is inactive, so walking to its spot does not seat
		// him.
		Play(bought: false);
		WalkUpToTheJeep();
		Assert.False(car.JeepAllObj.activeSelf);
		Assert.False(human.RangerInJeep);
	}

	[Fact]
	public void TheAxesDriveTheJeepAndItBurnsGasThenACan()
	{
		// This starts with gas level 1 and one can. After driving and 100 idle frames the level
		// reads 100 with no cans left, so the single can was used up and the level set to 100.
		PlayerPrefs.SetInt("GasLevelNo", 1);
		PlayerPrefs.SetInt("GasCansNo", 1);
		Play();
		PlayerPrefs.SetInt("GasLevelNo", 1);
		WalkUpToTheJeep();
		Vector3 start = car.JeepTransform.position;
		// Forward on the ETCInput vertical axis must carry the jeep more than 5 m along +z in 30
		// frames.
		ETCInput.SetAxis("Vertical", 1f);
		scene.Frames(30);
		Assert.True(car.JeepTransform.position.z - start.z > 5f);
		ETCInput.SetAxis("Vertical", 0f);
		// The ETC axis is zeroed first, so only the Player axes act here. Holding horizontal with
		// vertical must turn the jeep's yaw past 10 degrees.
		scene.Player.SetAxis("Vertical", 1f);
		scene.Player.SetAxis("Horizontal", 1f);
		scene.Frames(30);
		Assert.True(car.JeepTransform.eulerAngles.y > 10f);
		scene.Player.SetAxis("Vertical", 0f);
		scene.Player.SetAxis("Horizontal", 0f);
		scene.Frames(100);
		Assert.Equal(100, PlayerPrefs.GetInt("GasLevelNo"));
		Assert.Equal(0, PlayerPrefs.GetInt("GasCansNo"));
		Assert.Equal("x0", car.GasCansNoLabel.text);
	}

	[Fact]
	public void WithTheLastGasGoneHeGetsOut()
	{
		// Gas is set after Play with no spare can, and 200 frames in the jeep use up the last
		// level so he ends up on foot again.
		Play();
		PlayerPrefs.SetInt("GasLevelNo", 1);
		PlayerPrefs.SetInt("GasCansNo", 0);
		WalkUpToTheJeep();
		scene.Frames(200);
		Assert.False(human.RangerInJeep);
		Assert.True(scene.RangerObj.activeSelf);
	}

	[Fact]
	public void AGetsHimOutBesideTheJeepPistolOutAndTheCountdownKeepsHimOut()
	{
		Play();
		WalkUpToTheJeep();
		// Pressing A while seated gets him out. After 35 frames he stands about 1.6 m to the
		// negative x side of the jeep at height 0.2, to one and two decimals, with the pistol out
		// and the re-entry countdown at 5.
		scene.Command("press A");
		scene.Frames(35);
		Vector3 jeep = car.JeepTransform.position, ranger = scene.RangerObj.transform.position;
		Assert.True(scene.RangerObj.activeSelf);
		Assert.False(human.RangerInJeep);
		Assert.Equal(-1.6f, ranger.x - jeep.x, 1);
		Assert.Equal(0.2f, ranger.y, 2);
		Assert.True(scene.Get<WeaponStateController>().gunOn);
		Assert.True(car.JeepEnterCounterObj.activeSelf);
		Assert.Equal(5, car.JeepEnterCounterNo);

		// The countdown still shows after 75 frames and is gone by 140. He is then back in the
		// jeep without walking again.
		scene.Frames(75);
		Assert.True(car.JeepEnterCounterObj.activeSelf);
		Assert.False(human.RangerInJeep);
		scene.Frames(65);
		Assert.False(car.JeepEnterCounterObj.activeSelf);
		Assert.True(human.RangerInJeep);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void YTakesTheRifleZoomsAndAFiresThreeRoundsNearFarAndPast95Metres()
	{
		Play();
		WalkUpToTheJeep();
		// The AITestBox's rigidbody is moved to place the target at a chosen distance along the
		// jeep's forward.
		Transform box = scene.Get<AITestBox>().AnimalRigidbody.transform;
		// Y brings up the scope and the rifle camera. Holding Vertical for 30 frames then narrows
		// the field of view into 40 to 44 degrees.
		scene.Command("press Y");
		scene.Frames(35);
		Assert.True(car.DisplayScope);
		Assert.True(scene.Get<ShooterGameCamera>().InJeepRifleCam);
		Assert.True(car.ZoomScopeImage.activeSelf);
		scene.Command("axis Vertical 1");
		scene.Frames(30);
		scene.Command("axis Vertical 0");
		Assert.InRange(scene.CameraObj.GetComponent<Camera>().fieldOfView, 40f, 44f);

		// An animal 20 m ahead: hit at once.
		box.position = scene.CameraObj.transform.position + car.JeepTransform.forward * 20f;
		// The hit is logged in the same step as the press, with no bullet in flight, and one of
		// the three rounds is spent.
		scene.Command("press A");
		Assert.Contains("Hit Animal ------------------------------", Log);
		Assert.False(car.BulletFiring);
		Assert.Equal(2, car.JeepRifleBulletsNo);

		// 60 m ahead: the bullet camera rides to it.
		Log.Clear();
		box.position = scene.CameraObj.transform.position + car.JeepTransform.forward * 60f;
		scene.Frames(15);
		scene.Command("press A");
		// At 60 m the shot becomes a bullet flight: the main camera is off until the hit 30 frames
		// later turns it back on. A hit at this range leaves trophy 7's count at zero.
		Assert.True(car.BulletFiring);
		Assert.False(scene.CameraObj.activeSelf);
		scene.Frames(30);
		Assert.Contains("Hit Animal ------------------------------", Log);
		Assert.True(scene.CameraObj.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("TrophyEmblemDataAmount7"));

		// Nothing ahead: it flies to 175 m, and past 95 m counts trophy 7; the rifle reloads.
		box.position = new Vector3(0f, -50f, 0f);
		// Moving the box 50 m below the origin leaves nothing in the line of fire.
		scene.Frames(15);
		scene.Command("press A");
		// The third press refills the rifle to 3 at once, and the 80-frame flight past 95 m adds
		// one to trophy 7.
		Assert.Equal(3, car.JeepRifleBulletsNo);
		scene.Frames(80);
		Assert.False(car.BulletFiring);
		Assert.Equal(1, PlayerPrefs.GetInt("TrophyEmblemDataAmount7"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void InTheRifleViewTheLookInputTurnsTheViewThatTheShotFollows()
	{
		Play();
		WalkUpToTheJeep();
		scene.Command("press Y");
		scene.Frames(35);
		// Held left for a second, the look stick turns the rifle view by -18 degrees on y. A
		// target placed 20 m along the view's new forward is then hit, so the shot follows the
		// turned view.
		Assert.Equal(-18f, Turned(scene, "stick LookHorizontal -1").y, 1);
		Transform view = scene.CameraObj.transform;
		scene.Get<AITestBox>().AnimalRigidbody.transform.position = view.position + view.forward * 20f;
		scene.Command("press A");
		Assert.Contains("Hit Animal ------------------------------", Log);
	}

	[Theory]
	[InlineData("DinoSafariGame")]
	[InlineData("Safari4x4Game")]
	public void TheDriverDrivesFromSpawnToSpawnUntilStoppedOrPaused(string game)
	{
		// There is no walk here: in both games the driver-steer control shows after 35 frames.
		Play(game);
		scene.Frames(35);
		Assert.True(car.DriverSteerGUIObj.activeSelf);
		// The first X sets DriverSteer and shows the go button. The second shows the stop button
		// and starts the jeep toward a NavMesh destination at least 40 m away, covering 7 to 9 m
		// in 30 frames.
		scene.Command("press X");
		Assert.True(car.DriverSteer);
		Assert.True(car.BrakeGoGUIObj.activeSelf);
		scene.Command("press X");
		Assert.True(car.BrakeStopGUIObj.activeSelf);
		Vector3 start = car.JeepTransform.position;
		Vector3 goal = car.JeepNavMeshAgent.destination;
		Assert.True(Vector3.Distance(start, goal) >= 40f);
		scene.Frames(30);
		Assert.InRange(Vector3.Distance(start, car.JeepTransform.position), 7f, 9f);

		// A third X brakes, and the position stays exactly the same over 30 frames.
		scene.Command("press X");
		Assert.True(car.BrakeGoGUIObj.activeSelf);
		Vector3 stopped = car.JeepTransform.position;
		scene.Frames(30);
		Assert.Equal(stopped, car.JeepTransform.position);

		// X drives on again, and the pause click straight after it freezes the jeep as well.
		scene.Command("press X");
		scene.Click("NGUIMessages.PauseClicked");
		stopped = car.JeepTransform.position;
		scene.Frames(30);
		Assert.Equal(stopped, car.JeepTransform.position);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FromTheBackSeatAShotSmashesTheWindscreenAndCosts5XP()
	{
		// XP starts at 20 as both the bar's float and the saved amount. The -5XP label shows at
		// once, and the bar's float reads 15 after 35 frames.
		PlayerPrefs.SetFloat("XPBarFloatNo", 20f);
		PlayerPrefs.SetInt("XPBarNoAmount", 20);
		Play("DinoSafariGame");
		scene.Frames(35);
		// In DinoSafariGame, X followed at once by A fires from the back seat, and that shot
		// breaks the windscreen.
		scene.Command("press X");
		scene.Command("press A");
		Assert.False(car.JeepWindScreenObj.activeSelf);
		Assert.Equal("-5XP", scene.Get<MainLoop>().SungaAwayLabel.text);
		scene.Frames(35);
		Assert.Equal(15f, scene.Get<MainLoop>().XPBarFloatNo);
	}

	[Fact]
	public void APistolShotOnTheFrontGlassSmashesItAndCosts5XP()
	{
		PlayerPrefs.SetFloat("XPBarFloatNo", 20f);
		PlayerPrefs.SetInt("XPBarNoAmount", 20);
		Play();
		// The ranger stands 10 m along +z from the jeep's start and aims at the front glass's
		// rigidbody before firing the pistol.
		scene.RangerObj.transform.position = GameScene.JeepStart + new Vector3(0f, 0f, 10f);
		scene.Aim(car.JeepGlassFrontRigidBody.transform.position);
		scene.Command("press A");
		Assert.False(car.JeepWindScreenObj.activeSelf);
		Assert.Equal("-5XP", scene.Get<MainLoop>().SungaAwayLabel.text);
		scene.Frames(35);
		Assert.Equal(15f, scene.Get<MainLoop>().XPBarFloatNo);
	}

	[Fact]
	public void ThePondSplashesAndAMineByTheJeepKillsTheRanger()
	{
		Play();
		WalkUpToTheJeep();
		// Reversing for 60 frames and coasting 25 more takes the jeep far enough to show the water
		// splash.
		ETCInput.SetAxis("Vertical", -1f);
		scene.Frames(60);
		ETCInput.SetAxis("Vertical", 0f);
		scene.Frames(25);
		Assert.True(car.WaterSplash.activeSelf);

		// Mine 2 is armed and set 3 m along +x from the jeep. Within 95 frames it is used up and
		// the ranger is dead.
		human.ProxMineActive[2] = true;
		human.ProxMineTransform[2].position = car.JeepTransform.position + new Vector3(3f, 0f, 0f);
		scene.Frames(95);
		Assert.False(human.ProxMineActive[2]);
		Assert.True(human.RangerDead);
	}
}
