/*
 * Checks the ranger's weapons, aim and camera in Dino2Game, facing the test box. Play closes the
 * daily bottle's scroll, runs 35 frames and walks the ranger from (10, 0, 16) to (10, 20). Shots
 * are judged by counting the game's "Hit Animal" and "Missed Animal" log lines, and by bullets,
 * PlayerPrefs and angles. Target moves objects from other areas up to the test box so that they
 * can be shot.
 */
using UnityEngine;
using Xunit;

// The ranger on foot: his weapons, his aim and the camera behind him.
public class RangerTests : TestScene
{
	GameScene scene;
	AIHumanCharacterController human;
	WeaponStateController weapons;

	// A game past the tutorial, the ranger 10 m in front of the test box.
	void Play(params int[] bought)
	{
		Returning(bought);
		scene = Start("Dino2Game");
		human = scene.Get<AIHumanCharacterController>();
		weapons = scene.Get<WeaponStateController>();
		scene.Click("MenuMainLoop.Play");
		// The placeholder spawn is where the daily bottle lies: close its scroll.
		scene.Click("AIHumanCharacterController.TweetCloseClicked");
		scene.Frames(35);
		scene.RangerObj.transform.position = new Vector3(10f, 0f, 16f);
		// The walk ends at (10, 20), 10 m short of the box the shots aim at along z = 30.
		scene.Command("walk 10 20");
	}

	void Shoot(string pressed)
	{
		// The release comes in the same frame as the press, so this is a tap and not the long
		// press that holsters.
		scene.Click("AIHumanCharacterController." + pressed);
		scene.Click("AIHumanCharacterController.FireReleased");
	}

	/// <summary>
	/// Count matches whole lines over everything logged so far in the test. Later assertions
	/// therefore compare running totals.
	/// </summary>
	int Count(string line) { return Log.FindAll(l => l == line).Count; }

	/// <summary>
	/// The trailing dashes are part of the logged line and must match it exactly.
	/// </summary>
	const string Hit = "Hit Animal ------------------------------";
	const string Missed = "Missed Animal ------------------------------";

	[Fact]
	public void PistolShotsHitWhatTheAimIsOnAndUseABulletEach()
	{
		Play();
		int bullets = weapons.bullets;
		scene.Command("aim 10 1 30");
		Shoot("FirePressed");
		Assert.Equal(1, Count(Hit));
		Assert.Equal(bullets - 1, weapons.bullets);
		// Each shot spends one bullet, and the count is mirrored into PlayerPrefs.
		Assert.Equal(bullets - 1, PlayerPrefs.GetInt("bullets"));
		// The ray must strike the test box's own rigidbody.
		Assert.Same(scene.Get<AITestBox>().AnimalRigidbody, scene.Get<GunAimer>().RayHitSomething.rigidbody);

		scene.Command("aim 14 0 24");
		// "press A" fires the pistol just as the FirePressed button does. Aimed at (14, 0, 24), it
		// misses.
		scene.Command("press A");
		Assert.Equal(1, Count(Missed));
		Assert.Equal(bullets - 2, weapons.bullets);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheRightJoystickTurnsTheRangerAndTiltsTheAimThatTheShotFollows()
	{
		Play();
		scene.Command("aim 10 1 30");
		// Unset, the sensitivity is the slider's lowest, 0.1: 18 degrees a second.
		Assert.Equal(18f, Turned(scene, "stick LookHorizontal 1").y, 1);
		Assert.Equal(18f, scene.RangerObj.transform.eulerAngles.y, 1);
		// Turned 18° off the box, the shot misses. Turned back, it hits, so the shot follows the
		// aim.
		Shoot("FirePressed");
		Assert.Equal(1, Count(Missed));
		Assert.Equal(-18f, Turned(scene, "stick LookHorizontal -1").y, 1);
		Shoot("FirePressed");
		Assert.Equal(1, Count(Hit));
		// Pushing the stick up tilts the aim to -18° on x.
		Assert.Equal(-18f, Turned(scene, "stick LookVertical 1").x, 1);
	}

	[Fact]
	public void AHigherSensitivityTurnsFurtherAndThePadControlsTakeThePadsLookStick()
	{
		Play();
		// 0.5 gives 90°/s where 0.1 gave 18°, which is 180° a second times the slider value.
		scene.Get<MainLoop>().SensitivitySliderUI.value = 0.5f;
		scene.Click("MainLoop.TutorialOnSliderChange");
		Assert.Equal(90f, Turned(scene, "stick LookHorizontal 1").y, 1);
		// While stick controls are on, the pad's axis turns nothing.
		Assert.Equal(0f, Turned(scene, "axis LookHorizontal 1").y, 1);
		scene.Click("MainLoop.TutorialChangeControlsExpert");
		// The second click is made only if the first left pad controls off, so pad controls end up
		// on either way.
		if (!scene.Get<ShooterGameCamera>().PadControls) scene.Click("MainLoop.TutorialChangeControlsExpert");
		// With pad controls, the axis at -0.5 gives -45°, which is 90 × -0.5. The on-screen stick
		// is then ignored.
		Assert.Equal(-45f, Turned(scene, "axis LookHorizontal -0.5").y, 1);
		Assert.Equal(0f, Turned(scene, "stick LookHorizontal 1").y, 1);
	}

	[Fact]
	public void AnEmptyMagazineReloadsFromAClipAndWithNoneLeftNothingIsFired()
	{
		Play();
		scene.Command("aim 10 1 30");
		weapons.bullets = 0;
		weapons.GunClipsNo = 2;
		scene.Command("press A");
		// One press both reloads and fires: the hit is counted, 6 bullets read afterwards, and one
		// clip is spent, in PlayerPrefs too.
		Assert.Equal(6, weapons.bullets);
		Assert.Equal(1, weapons.GunClipsNo);
		Assert.Equal(1, PlayerPrefs.GetInt("GunClipsNo"));
		Assert.Equal(1, Count(Hit));

		weapons.bullets = 0;
		// With no clips and an empty magazine, A fires nothing and the hit total stays 1.
		weapons.GunClipsNo = 0;
		scene.Command("press A");
		Assert.Equal(1, Count(Hit));
		Assert.Equal(0, weapons.bullets);

		// Unlimited clips: the empty magazine reloads with no clip left, and no clip is used.
		weapons.UnlimitedClips = true;
		scene.Command("press A");
		// The hit total is cumulative, so the reload without a clip makes it 2.
		Assert.Equal(2, Count(Hit));
		Assert.Equal(6, weapons.bullets);
		Assert.Equal(0, weapons.GunClipsNo);
	}

	[Fact]
	public void TheBowsArrowFliesAndItsHitIsBroadcast()
	{
		Play();
		scene.Click("AIHumanCharacterController.UseCompoundBow");
		// Drawing the bow sets the camera's z offset to 0.
		Assert.Equal(0f, scene.Get<ShooterGameCamera>().camOffset.z);
		scene.Command("aim 10 1 30");
		Shoot("CompoundFirePressed");
		// The arrow is in flight at first. After 15 frames it has hit and is no longer released,
		// and no pistol bullet was spent.
		Assert.True(human.ArrowReleased);
		scene.Frames(15);
		Assert.Equal(1, Count(Hit));
		Assert.False(human.ArrowReleased);
		Assert.Equal(weapons.bullets, PlayerPrefs.GetInt("bullets"));
	}

	[Fact]
	public void TheCrossbowFiresAnArrowThenReloads()
	{
		Play(49);
		PlayerPrefs.SetInt("CrossbowArrowsNo", 5);
		scene.Click("AIHumanCharacterController.UsePistolCrossbow");
		Assert.True(weapons.PistolCrossbowOn);
		scene.Command("aim 10 1 30");
		Shoot("CrossbowFirePressed");
		Assert.Equal(1, Count(Hit));
		// One arrow is used from the 5, and the label shows the new count.
		Assert.Equal(4, PlayerPrefs.GetInt("CrossbowArrowsNo"));
		Assert.Equal("4", human.CrossbowArrowsNoLabel.text);

		// Not yet reloaded; the pistol's A does not fire it either.
		Shoot("CrossbowFirePressed");
		scene.Command("press A");
		Assert.Equal(1, Count(Hit));
		// The crossbow fires again only after waiting its full reload frames.
		scene.Frames(weapons.CrossbowReloadFrames);
		Shoot("CrossbowFirePressed");
		Assert.Equal(2, Count(Hit));

		// No arrows left, no shot.
		scene.Frames(weapons.CrossbowReloadFrames);
		// The arrows are emptied only after a full reload wait, so the missing arrows alone stop
		// this shot.
		PlayerPrefs.SetInt("CrossbowArrowsNo", 0);
		Shoot("CrossbowFirePressed");
		Assert.Equal(2, Count(Hit));
	}

	[Fact]
	public void ALongPressHolstersAndOpensTheItemsTheNextPressDrawsThePistol()
	{
		Play();
		// The ranger controller's weapon state reads the gun off, while the scene's
		// WeaponStateController reads it on. These tests use the latter.
		Assert.False(scene.Get<AIRangerCharacterControllerJS>().OurWeaponStateController.gunOn);
		Assert.True(weapons.gunOn);
		scene.Command("aim 10 1 30");
		scene.Click("AIHumanCharacterController.FirePressed");
		// Holding fire for 15 frames holsters the pistol and opens the items view. A then fires
		// nothing.
		scene.Frames(15);
		Assert.False(weapons.gunOn);
		Assert.True(human.ItemsView);
		scene.Click("AIHumanCharacterController.FireReleased");
		scene.Command("press A");
		Assert.Equal(0, Count(Hit));

		// The next press draws the pistol and closes the items view at once.
		scene.Click("AIHumanCharacterController.FirePressed");
		Assert.True(weapons.gunOn);
		Assert.False(human.ItemsView);
	}

	[Fact]
	public void WalkMovesAndAimTurnsTheRangerWithTheCameraBehindHim()
	{
		Play();
		scene.Command("walk 0 80");
		Assert.Equal(new Vector3(0f, 0f, 80f), scene.RangerObj.transform.position);
		scene.Command("aim 10 1 80");
		Assert.Equal(90f, scene.RangerObj.transform.eulerAngles.y, 1);
		// The camera position is compared as text, so only the formatted values must match and not
		// the exact floats.
		Assert.Equal(new Vector3(-2.2f, 1.9f, 80f).ToString(), scene.CameraObj.transform.position.ToString());
	}

	[Fact]
	public void BackFromTheBowThePistolFiresAgain()
	{
		Play();
		scene.Click("AIHumanCharacterController.UseCompoundBow");
		scene.Click("AIHumanCharacterController.UsePistol");
		scene.Command("aim 10 1 30");
		scene.Command("press A");
		Assert.Equal(1, Count(Hit));
	}

	// A target of another area, made shootable where the test box stands.
	static void Target(GameObject obj)
	{
		// The object is activated and given a box collider so the gun's ray can strike it. It is
		// lifted 2 m above the test box, which is why these shots aim at y = 3 and not 1.
		obj.SetActive(true);
		obj.AddComponent<BoxCollider>();
		obj.transform.position = GameScene.TestBoxPosition + Vector3.up * 2f;
	}

	[Fact]
	public void AShotOpensTheSupplyParachute()
	{
		Play();
		MainLoop main = scene.Get<MainLoop>();
		Target(main.ParachuteTransform.gameObject);
		scene.Command("aim 10 3 30");
		scene.Command("press A");
		Assert.True(main.ParachuteShot);
		Assert.True(main.ParachuteBoxObj.activeSelf);
	}

	[Fact]
	public void TheThirdTutorialBottleShotEndsTheBottles()
	{
		// Play is not used here, so no Returning call is made before this game starts.
		scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		scene.Click("AIHumanCharacterController.TweetCloseClicked");
		scene.Frames(35);
		StarBurstController star = scene.Get<StarBurstController>();
		GunAimer aimer = scene.Get<GunAimer>();
		scene.RangerObj.transform.position = new Vector3(10f, 0f, 20f);
		// Bottles 1 to 3 are shot in turn. Each one hides and shows its smashed model, and after
		// the third the shot count is 3 and the pick-ups are done.
		for (int i = 1; i < 4; i++)
		{
			Target(star.BottleObj[i]);
			scene.Command("aim 10 3 30");
			scene.Command("press A");
			Assert.False(star.BottleObj[i].activeSelf);
			Assert.True(star.BottleSmashObj[i].activeSelf);
		}
		Assert.Equal(3, aimer.BootleShotCount);
		Assert.True(star.PickUpsDid);
	}
}
