/*
 * Drives the game scenes through test helpers to check the animals end to end: their cycles, what
 * a kill pays, the harm they do and the pause. Each test calls Play first. Play writes
 * PlayerPrefs, starts the named scene, clicks the menu's Play and runs 30 frames, and it fills the
 * scene, main and human fields. All, Near, Shoot and Send then act on that scene. Most tests wait
 * in loops with a frame cap, so a behaviour that never comes fails an assertion and the test does
 * not hang.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The animals: each species' cycle, the pay-out of a kill, the damage they do and the pause.
public class AnimalTests : TestScene
{
	/// <summary>
	/// These fields are null until Play sets them, so every helper and assertion depends on Play
	/// having run first.
	/// </summary>
	GameScene scene;
	MainLoop main;
	AIHumanCharacterController human;

	// A game past the tutorial, the shop's animals bought as a completed purchase would.
	void Play(string game, params int[] bought)
	{
		// This is written before Start, so the value is already in PlayerPrefs when the scene
		// loads.
		PlayerPrefs.SetInt("AndroidQuality", 1);
		// The purchases are recorded before Start, so the bought animals exist when the scene is
		// built.
		Returning(bought);
		scene = Start(game);
		main = scene.Get<MainLoop>();
		human = scene.Get<AIHumanCharacterController>();
		scene.Click("MenuMainLoop.Play");
		// The 30 frames run before any test step, so each test begins with the game already
		// running for that long.
		scene.Frames(30);
	}

	T[] All<T>() where T : Component
	{
		// Cast<Transform> walks only the direct children of AnimalsObj, in sibling order, and
		// children without a T are dropped. Tests that take [0] or Skip(1) rely on that order.
		return scene.AnimalsObj.transform.Cast<Transform>().Select(t => t.GetComponent<T>()).Where(a => a != null).ToArray();
	}

	void Near(Vector3 point, float distance, int frames = 25)
	{
		// The ranger is not put at a radius from the point: he stands `distance` metres further
		// along z, at ground height. For example, point (40, 3, 10) with distance 15 puts him at
		// (40, 0, 25), and then the given frames run.
		scene.RangerObj.transform.position = new Vector3(point.x, 0f, point.z + distance);
		scene.Frames(frames);
	}

	void Shoot(Vector3 at)
	{
		// The invariant culture keeps the decimal point a dot. A comma-decimal culture would
		// otherwise write "1,5" into the command text.
		scene.Command(FormattableString.Invariant($"aim {at.x} {at.y} {at.z}"));
		// Press and release come with no frame stepped between them, so this is always a tap.
		// RangerTests shows that holding fire for 15 frames holsters the pistol instead of firing.
		scene.Click("AIHumanCharacterController.FirePressed");
		scene.Click("AIHumanCharacterController.FireReleased");
	}

	/// <summary>
	/// The message name is followed by a world position, formatted the same invariant way as
	/// Shoot's aim.
	/// </summary>
	void Send(string message, Vector3 at) { scene.Command(FormattableString.Invariant($"send {message} {at.x} {at.y} {at.z}")); }

	[Fact]
	public void ARaptorShotDeadPaysOutItsXpAndAHundredGiveASungaThenItFadesAndRespawns()
	{
		// The XP bar is preset to 95 as both float and int, so this one kill carries it past a
		// hundred.
		PlayerPrefs.SetFloat("XPBarFloatNo", 95f);
		PlayerPrefs.SetInt("XPBarNoAmount", 95);
		Play("Dino2Game");
		AIBrontosaurusController raptor = All<AIBrontosaurusController>().First(a => a.Raptor);
		Near(raptor.AnimalTransform.position, 15f);
		// Three shots go at the collider. The test checks only that the raptor is dying after
		// them, not which shot killed it.
		for (int shot = 0; shot < 3; shot++) Shoot(raptor.AnimalColTrans.position);
		Assert.True(raptor.AnimalDying);
		// Right after the kill the XP is still 95: the pay-out is only written once the award
		// tween frames have run.
		Assert.Equal(95, PlayerPrefs.GetInt("XPBarNoAmount"));
		scene.Frames(GameScene.TweenFrames);
		// 95 + XpAddValue 5 + 1: past a hundred, a Sunga and 1% left.
		Assert.Equal("1%", main.XPPercentLabel.text);
		Assert.Equal(1, PlayerPrefs.GetInt("XPBarNoAmount"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("XPBarFloatNo"));
		Assert.Equal(1, PlayerPrefs.GetInt("SungaAmount"));
		// After 160 frames the raptor must be alive again and farther from the ranger than its
		// in-range distance, which shows it came back somewhere away from him.
		scene.Frames(160);
		Assert.False(raptor.AnimalDead || raptor.AnimalDying);
		Assert.True(Vector3.Distance(raptor.AnimalTransform.position, scene.RangerObj.transform.position) > raptor.AnimalInRangeDistance);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RaptorsCalledOutChaseTheRangerAndKillHimWithinTheirKillDistance()
	{
		Play("Dino2Game");
		AIBrontosaurusController raptor = All<AIBrontosaurusController>().First(a => a.Raptor);
		Near(raptor.AnimalTransform.position, 20f);
		scene.Command("send MakeRaptorRun");
		Assert.True(raptor.AnimalChaseRanger);
		Assert.True(raptor.OurAnimalSFXController.AnimalAudioSource.isPlaying);
		// This polls up to 40 × 10 = 400 frames and stops as soon as the ranger is dead.
		for (int i = 0; i < 40 && !human.RangerDead; i++) scene.Frames(10);
		Assert.True(human.RangerDead);
		// The raptor must be within its kill distance, with 0.5 m of slack for the step it takes
		// during the last polled frames.
		Assert.True(Vector3.Distance(raptor.AnimalTransform.position, scene.RangerObj.transform.position) < raptor.AnimalKillDistance + 0.5f);
		// 15% is the health these games start with (other tests wait for it to change). So the
		// raptor kills without the health label moving.
		Assert.Equal("15%", main.HealthPercentLabel.text);
	}

	[Fact]
	public void ARaptorStandingIdleCalledOutClosesInOnTheRanger()
	{
		Play("Dino2Game");
		AIBrontosaurusController raptor = All<AIBrontosaurusController>().First(a => a.Raptor);
		// The ranger is kept 60 m away, one frame per step for up to 900 steps, until the raptor
		// stands idle with its NavMeshAgent stopped. Only then is he brought in to 20 m, so the
		// call-out starts from the idle state.
		for (int i = 0; i < 900 && !(raptor.AnimalStandIdle && raptor.AnimalNavMeshAgent.isStopped); i++) Near(raptor.AnimalTransform.position, 60f, 1);
		Near(raptor.AnimalTransform.position, 20f, 1);
		scene.Command("send MakeRaptorRun");
		scene.Frames(30);
		// Starting from 20 m, the raptor must be under 15 m from the ranger within 30 frames.
		Assert.True(Vector3.Distance(raptor.AnimalTransform.position, scene.RangerObj.transform.position) < 15f);
	}

	[Fact]
	public void VelociraptorsAndHealthMinusTakeHealthAndAtNoneTheRangerDiesToTheContinueScreen()
	{
		Play("Dino2Game");
		AIBrontosaurusController velociraptor = All<AIBrontosaurusController>().First(a => a.Velociraptor);
		Near(velociraptor.AnimalTransform.position, 20f);
		scene.Command("send MakeVelociraptorRun");
		// The loop waits while the label still reads the starting 15%. The first change must land
		// on 5%, and it leaves the ranger alive.
		for (int i = 0; i < 40 && main.HealthPercentLabel.text == "15%"; i++) scene.Frames(10);
		Assert.Equal("5%", main.HealthPercentLabel.text);
		Assert.False(human.RangerDead);
		// The argument 5 takes the last 5 points, so health reaches 0 and the ranger dies at once,
		// before any frame runs.
		scene.Click("MainLoop.HealthMinus", "5");
		Assert.Equal(0, PlayerPrefs.GetInt("HealthBarNoAmount"));
		Assert.True(human.RangerDead);
		Assert.True(main.BloodSlashGUIObj.activeSelf);
		// The blood slash is up at the moment of death. After the tween frames it is gone and the
		// continue screen is showing.
		scene.Frames(GameScene.TweenFrames);
		Assert.False(main.BloodSlashGUIObj.activeSelf);
		Assert.True(main.ContinueObj.activeSelf);
	}

	[Fact]
	public void MakePauseFreezesEveryAnimalButTheOneNamedAndUnPauseResumesThem()
	{
		Play("Dino2Game");
		AIBrontosaurusController[] animals = All<AIBrontosaurusController>();
		// The first animal's AnimalUniqueNo exempts it from the pause. Skip(1) below assumes it is
		// exactly the first in All's order.
		scene.Command("send MakePause " + animals[0].AnimalUniqueNo);
		Assert.False(animals[0].AnimalPause);
		Assert.True(animals.Skip(1).All(a => a.AnimalPause));
		Vector3 before = animals[1].AnimalTransform.position;
		scene.Frames(30);
		// The positions are compared exactly: a paused animal must not move at all over 30 frames.
		Assert.Equal(before, animals[1].AnimalTransform.position);
		scene.Command("send UnPause");
		Assert.True(animals.All(a => !a.AnimalPause));
	}

	[Fact]
	public void AnExplosionKillsWhatIsWithinSixMetresAndTheBrontosaurusShotFlees()
	{
		Play("Dino2Game");
		AIBrontosaurusController[] animals = All<AIBrontosaurusController>();
		// The first child carrying the controller is taken as the brontosaurus.
		AIBrontosaurusController brontosaurus = animals[0];
		Near(brontosaurus.AnimalTransform.position, 20f);
		Shoot(brontosaurus.AnimalColTrans.position);
		// One shot is not a kill: the brontosaurus runs from the ranger.
		Assert.True(brontosaurus.AnimalRunAwayRanger);
		Send("Explosion", brontosaurus.AnimalTransform.position);
		Assert.True(brontosaurus.AnimalDying);
		// Exactly one animal is dying, so the explosion at the brontosaurus's spot reaches no
		// other animal in this scene.
		Assert.Equal(1, animals.Count(a => a.AnimalDying));
	}

	[Theory]
	[InlineData("Safari2Game")]
	[InlineData("Dino2Game")]
	public void AnExplosionKillsEachSpeciesOnceAndASecondOnTheDyingPaysNothing(string game)
	{
		// Four shop animals are bought for both games. Safari uses the flamingo, meerkat and
		// monkey; Dino uses the pteradactyl and a brontosaurus.
		Play(game, GameScene.FlamingoShopNo, GameScene.MeerkatShopNo, GameScene.MonkeyShopNo, GameScene.PteradactylShopNo);
		// UpdateOn and then Restart is the same pair the pteradactyl test needs before its object
		// is active.
		scene.Command("send UpdateOn");
		scene.Command("send Restart");
		Transform[] animals = game == "Dino2Game"
			? new[] { All<AIPteradactylCharacterController>()[0].Pterdactyl, All<AIBrontosaurusController>()[0].AnimalTransform }
			: new[] { All<AIFlamingoCharacterController>()[0].AnimalTransform, All<AIMeerkatCharacterController>()[0].AnimalTransform, All<AIMonkeyCharacterController>()[0].AnimalTransform };
		foreach (Transform animal in animals)
		{
			// AwardCalc is read around each blast. The first blast must raise it, and a second
			// blast at the same spot on the now-dying animal must leave it unchanged.
			float before = main.AwardCalc;
			Send("Explosion", animal.position);
			float paid = main.AwardCalc;
			Assert.True(paid > before);
			Send("Explosion", animal.position);
			Assert.Equal(paid, main.AwardCalc);
		}
	}

	[Fact]
	public void TheCanyonHerdStampedesOntoTheSavannahAndTwoKillsBothPayOut()
	{
		Play("Safari2Game", GameScene.CanyonShopNo);
		AICanyonCharacterController[] herd = All<AICanyonCharacterController>();
		// The herd is inactive until CanyonOn. After the command every member is active and
		// running the canyon.
		Assert.True(herd.All(a => !a.AnimalObj.activeSelf));
		scene.Command("send CanyonOn 1");
		Assert.True(herd.All(a => a.AnimalObj.activeSelf && a.AnimaCanyonRun));
		// This waits up to 40 × 30 = 1200 frames for every member to end its canyon run.
		for (int i = 0; i < 40 && herd.Any(a => a.AnimaCanyonRun); i++) scene.Frames(30);
		Assert.True(herd.All(a => !a.AnimaCanyonRun));
		// Gas far from the herd kills none.
		scene.Command("send TurnGasOn");
		scene.Frames(2);
		Assert.True(herd.All(a => !a.AnimalDying));
		// A missed shot near an idle one (others may have wandered off) makes it run.
		AICanyonCharacterController idle = herd.Last(a => a.AnimalIdle);
		Near(idle.AnimalTransform.position, 30f);
		Assert.False(idle.AnimalRun);
		Vector3 stood = idle.AnimalTransform.position;
		// The shot is aimed 3 m off in both x and z, so it misses the animal but lands beside it.
		Shoot(idle.AnimalTransform.position + new Vector3(3f, 0f, 3f));
		Assert.True(idle.AnimalRun);
		scene.Frames(10);
		// The animal must cover more than a metre within 10 frames, so the run is real movement
		// and not just a flag.
		Assert.True(Vector3.Distance(stood, idle.AnimalTransform.position) > 1f);
		// Two kills before the award tween ends: both animals' XP (the herd held still, as a scared one runs off).
		scene.Command("send MakePause 100");
		// This is the same command ItemTests uses to hold every animal still, so neither target
		// walks out of the line of fire.
		Near(herd[1].AnimalTransform.position, 10f);
		Shoot(herd[1].AnimalColTrans.position);
		Shoot(herd[1].AnimalColTrans.position);
		// Only 2 frames run before the second kill, so both kills fall inside one award tween.
		Near(herd[2].AnimalTransform.position, 10f, 2);
		Shoot(herd[2].AnimalColTrans.position);
		Shoot(herd[2].AnimalColTrans.position);
		Assert.True(herd[1].AnimalDying || herd[1].AnimalDead);
		Assert.True(herd[2].AnimalDying);
		scene.Frames(GameScene.TweenFrames);
		// The total reads as two pay-outs of 3 plus 1, the way the raptor test reads 95 + 5 + 1.
		// If one pay-out were lost, it would end at 4.
		Assert.Equal(3 + 3 + 1, PlayerPrefs.GetInt("XPBarNoAmount"));
		scene.Command("send CanyonOff");
		Assert.True(herd.All(a => !a.AnimalObj.activeSelf));
	}

	[Fact]
	public void ABoughtWildebeestIsTheScrollsQuestWithItsMapIconAndItsKillLaysOutNewScrolls()
	{
		Play("Safari2Game", GameScene.CanyonShopNo);
		Quest quest = scene.Get<Quest>();
		AICanyonCharacterController wildebeest = scene.Get<AICanyonCharacterController>();
		// A distance of 0 stands the ranger on the first quest scroll, which picks it up.
		Near(human.QuestScrollTrans[0].position, 0f);
		Assert.True(quest.AnimalQuestShowing);
		Assert.Equal(GameScene.WildebeestQuestNo, quest.AnimalQuestNo);
		// Opening the pause menu shows the map. The 46 frames give the wildebeest icon time to be
		// set active.
		scene.Click("NGUIMessages.PauseClicked");
		scene.Frames(46);
		Assert.True(scene.Get<NGUIMessages>().MapGCWildeBeastTransform.gameObject.activeSelf);
		scene.Click("NGUIMessages.PauseResumeClicked");
		scene.Frames(31);
		scene.Command("send CanyonOn 1");
		scene.Command("send MakePause 100");
		Near(wildebeest.AnimalTransform.position, 10f);
		Shoot(wildebeest.AnimalColTrans.position);
		Shoot(wildebeest.AnimalColTrans.position);
		// Only the quest animal's kill clears the quest number to 0 and makes scroll 0 active
		// again.
		Assert.Equal(0, quest.AnimalQuestNo);
		Assert.True(human.PickUpQuestScrollActive[0]);
	}

	[Fact]
	public void TheMapsWildebeestIconFollowsTheWildebeest()
	{
		Play("Safari2Game", GameScene.CanyonShopNo);
		Transform wildebeest = scene.Get<AICanyonCharacterController>().AnimalTransform;
		Transform icon = scene.Get<NGUIMessages>().MapGCWildeBeastTransform;
		scene.Command("send CanyonOn 1");
		scene.Frames(30);
		scene.Click("NGUIMessages.PauseClicked");
		scene.Frames(48);
		// Only x and z are compared: the icon follows the wildebeest across the map, not in
		// height.
		Assert.Equal(wildebeest.position.x, icon.position.x);
		Assert.Equal(wildebeest.position.z, icon.position.z);
	}

	[Fact]
	public void AFlamingoTakesOffFromANearMissFliesAndLandsAndRespawnedTakesItsHitsAgain()
	{
		Play("Safari2Game", GameScene.FlamingoShopNo);
		AIFlamingoCharacterController flamingo = All<AIFlamingoCharacterController>()[0];
		// One flamingo alone, none other in the line of fire.
		foreach (AIFlamingoCharacterController other in All<AIFlamingoCharacterController>().Skip(1)) other.AnimalsOff();
		Assert.True(flamingo.FlamingOnFoot);
		Near(flamingo.AnimalTransform.position, 20f);
		// A shot 2 m to the side is a near miss, and it starts the take-off run.
		Shoot(flamingo.AnimalTransform.position + new Vector3(2f, 0f, 0f));
		Assert.True(flamingo.FlamingoTakeOffRun);
		Vector3 from = flamingo.AnimalTransform.position;
		// Flying may last a frame when the destination drawn is near: watch every frame.
		for (int i = 0; i < 600 && !flamingo.FlamingoFlying; i++) scene.Frames(1);
		Assert.True(flamingo.AnimalFlyObj.activeSelf && !flamingo.AnimalWalkObj.activeSelf);
		// This waits up to 60 × 10 = 600 frames for the flamingo to be on foot again with its
		// walking model shown.
		for (int i = 0; i < 60 && !flamingo.FlamingOnFoot; i++) scene.Frames(10);
		Assert.True(flamingo.AnimalWalkObj.activeSelf);
		// The landing must be over 40 m from where the take-off started.
		Assert.True(Vector3.Distance(from, flamingo.AnimalTransform.position) > 40f);
		Near(flamingo.AnimalTransform.position, 15f, 2);
		Shoot(flamingo.AnimalWalkColTrans.position);
		Shoot(flamingo.AnimalWalkColTrans.position);
		Assert.True(flamingo.AnimalDying);
		// This waits up to 300 frames for the flamingo to stop dying or dead, which means it has
		// respawned.
		for (int i = 0; i < 30 && (flamingo.AnimalDying || flamingo.AnimalDead); i++) scene.Frames(10);
		Near(flamingo.AnimalTransform.position, 15f);
		Shoot(flamingo.AnimalWalkColTrans.position);
		// After the respawn, one hit counts as 1 and does not kill, so the hit count was reset.
		Assert.Equal(1, flamingo.AnimalHitCount);
		Assert.False(flamingo.AnimalDying);
	}

	[Fact]
	public void AFlamingoShotDeadOnItsTakeOffRunStaysStoppedThroughAPause()
	{
		Play("Safari2Game", GameScene.FlamingoShopNo);
		AIFlamingoCharacterController flamingo = All<AIFlamingoCharacterController>()[0];
		foreach (AIFlamingoCharacterController other in All<AIFlamingoCharacterController>().Skip(1)) other.AnimalsOff();
		Near(flamingo.AnimalTransform.position, 20f);
		Shoot(flamingo.AnimalTransform.position + new Vector3(2f, 0f, 0f));
		Assert.True(flamingo.FlamingoTakeOffRun);
		Shoot(flamingo.AnimalWalkColTrans.position);
		Shoot(flamingo.AnimalWalkColTrans.position);
		Assert.True(flamingo.AnimalDying);
		scene.Command("send MakePause 100");
		scene.Command("send UnPause");
		Vector3 fell = flamingo.AnimalTransform.position;
		scene.Frames(10);
		// Height is dropped from both positions because a dead flamingo may still fall. Over the
		// pause and resume it must not move sideways.
		Assert.Equal(new Vector3(fell.x, 0f, fell.z), new Vector3(flamingo.AnimalTransform.position.x, 0f, flamingo.AnimalTransform.position.z));
	}

	[Fact]
	public void MeerkatsGoDownAndUpAtTheirMoundsAndAMonkeyIdlesInItsTreeTillShot()
	{
		Play("Safari2Game", GameScene.MeerkatShopNo, GameScene.MonkeyShopNo);
		AIMeerkatCharacterController meerkat = All<AIMeerkatCharacterController>()[0];
		SceneController spawns = scene.Get<SceneController>();
		// The meerkat's own transform is one of the listed spawn mounds.
		Assert.Contains(spawns.MeerkatTransform[meerkat.MeerkatNo], spawns.MeerkatSpawnTransform);
		// The ranger stands 1 m off, re-placed every 10 frames for up to 10 tries, until the
		// meerkat goes down.
		for (int i = 0; i < 10 && !meerkat.AnimalDown; i++) Near(meerkat.AnimalTransform.position, 1f, 10);
		Assert.True(meerkat.AnimalDown);
		for (int i = 0; i < 10 && !meerkat.AnimalUp; i++) scene.Frames(10);
		// Once it is up again, the meerkat is back at its own mound's x.
		Assert.Equal(spawns.MeerkatTransform[meerkat.MeerkatNo].position.x, meerkat.AnimalTransform.position.x);

		AIMonkeyCharacterController monkey = All<AIMonkeyCharacterController>()[0];
		Near(monkey.AnimalTransform.position, 10f, 30);
		Assert.True(monkey.AnimalObj.activeSelf && !monkey.AnimalDying);
		Shoot(monkey.AnimalColTrans.position);
		Assert.True(monkey.AnimalDying);
		// After 140 frames the monkey is alive again, at exactly its tree's transform.
		scene.Frames(140);
		Assert.False(monkey.AnimalDead || monkey.AnimalDying);
		Assert.Equal(spawns.MonkeyTransform[monkey.MonkeyNo].position, monkey.AnimalTransform.position);
	}

	[Fact]
	public void APteradactylSwoopsAndBitesAndShotFallsAsARagdollThatFades()
	{
		Play("Dino2Game", GameScene.PteradactylShopNo);
		AIPteradactylCharacterController pteradactyl = All<AIPteradactylCharacterController>()[0];
		// The pteradactyl stays inactive until UpdateOn and Restart are sent.
		Assert.False(pteradactyl.PterdactylObj.activeSelf);
		scene.Command("send UpdateOn");
		scene.Command("send Restart");
		Assert.True(pteradactyl.PterdactylObj.activeSelf && (pteradactyl.PterdactylFlap || pteradactyl.PterdactylGlide));
		scene.Frames(25);
		Near(pteradactyl.Pterdactyl.position, 60f);
		// From 60 m away, this waits up to 600 frames for a bite. One bite takes the label from
		// 15% to 10%.
		for (int i = 0; i < 60 && main.HealthPercentLabel.text == "15%"; i++) scene.Frames(10);
		Assert.Equal("10%", main.HealthPercentLabel.text);
		Shoot(pteradactyl.PterdactylColTrans.position);
		// Both swoop on him: the one the shot hit dies.
		pteradactyl = All<AIPteradactylCharacterController>().Single(p => p.PterdactylRigidbody == scene.Get<GunAimer>().RayHitSomething.rigidbody);
		Assert.True(pteradactyl.PterdactylDying || pteradactyl.PterdactylDead);
		Assert.True(pteradactyl.PterRagObj.activeSelf);
		// After 110 frames the ragdoll is hidden and the pteradactyl is no longer dead.
		scene.Frames(110);
		Assert.False(pteradactyl.PterRagObj.activeSelf);
		Assert.False(pteradactyl.PterdactylDead);
	}

	[Fact]
	public void AScarabSwarmComesOutOfAMoundDrainsHealthAndWithOneKilledEndsWhenLeftBehind()
	{
		Play("Dino2Game", GameScene.ScarabShopNo);
		AIScarabCharacterController swarm = All<AIScarabCharacterController>()[0];
		// The ranger stands 5 m from the first mound, and the loop waits up to 300 frames for the
		// swarm to come out.
		Near(swarm.ScarabMoundsTransform[0].position, 5f);
		for (int i = 0; i < 30 && !swarm.ScarabsComingOut; i++) scene.Frames(10);
		Assert.True(swarm.ScarabAllObj.activeSelf);
		// This waits until scarab 0 has finished popping out before it is shot.
		for (int i = 0; i < 20 && swarm.ScarabPopingOut[0]; i++) scene.Frames(5);
		// The aim leads scarab 0 along its heading by twice its ScarabSpeed, so the shot meets it
		// as it moves.
		Shoot(swarm.ScarabColTrans[0].position + swarm.ScarabTransform[0].forward * swarm.ScarabSpeed[0] * 2f);
		Assert.Equal(1, swarm.ScarabDying.Count(d => d));
		for (int i = 0; i < 60 && main.HealthPercentLabel.text == "15%"; i++) scene.Frames(10);
		Assert.NotEqual("15%", main.HealthPercentLabel.text);
		// Moving 80 m along z leaves the swarm behind. Within 40 frames it ends and hides.
		scene.RangerObj.transform.position += new Vector3(0f, 0f, 80f);
		scene.Frames(40);
		Assert.False(swarm.ScarabsComingOut);
		Assert.False(swarm.ScarabAllObj.activeSelf);
		// The next swarm: only its own scarabs are out.
		Near(swarm.ScarabMoundsTransform[0].position, 5f);
		for (int i = 0; i < 30 && !swarm.ScarabsComingOut; i++) scene.Frames(10);
		// The active scarabs count equals ScarabsHowMany, so the one killed earlier is not left
		// out as an extra.
		Assert.Equal(swarm.ScarabsHowMany, swarm.ScarabObj.Count(o => o.activeSelf));
	}

	[Fact]
	public void ThePythonSetsOffToItsDestination()
	{
		Play("Dino2Game");
		AIPythonCharacterController python = scene.Get<AIPythonCharacterController>();
		// Thirty frames after Play, the python is already within 39 m of its destination.
		Assert.True(Vector3.Distance(python.AnimalTransform.position, python.SnakeDestination.position) < 39f);
	}
}
