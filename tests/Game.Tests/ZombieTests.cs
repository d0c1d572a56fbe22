/*
 * xUnit tests that drive the zombie safari scene through the TestScene harness. Begin starts the
 * scene and deals the slots until two zombies are on show. Each test then picks slots by their
 * distance to the ranger, switches the rest off with Only, and moves, shoots or throws while
 * stepping frames. It checks slot flags, the SceneCharacters arrays and label text. Until steps
 * one frame at a time and fails the test if its condition never comes, and Grab seeds Unity's
 * random state so a struggle ends the same way on every run.
 */
using System;
using UnityEngine;
using Xunit;

// The zombie modes: civilians and zombies in their slots, on the SceneCharacters blackboard.
public class ZombieTests : TestScene
{
	/// <summary>
	/// Set by Begin, which every test calls first; xUnit makes a new instance for each test, so
	/// nothing carries over between tests.
	/// </summary>
	GameScene scene;
	MainLoop main;
	SceneCharacters board;

	void Begin(params int[] bought)
	{
		// The bought numbers go to Returning before Start, so they are in place as the scene
		// loads; the car, gas and mine tests pass 6, 44 and 45.
		Returning(bought);
		scene = Start("ZombieSafariGame");
		main = scene.Get<MainLoop>();
		board = scene.Get<SceneCharacters>();
		scene.Click("MenuMainLoop.Play");
		scene.Frames(60);
		// The slots deal themselves at random around the ranger's spawn point: deal again, as their start does, till two zombies show.
		for (int deal = 0; deal < 50 && ShownZombie(ShownZombie()) == null; deal++)
		{
			// After 50 deals without a second zombie on show, Begin goes on without failing.
			foreach (AIZombieController slot in scene.ZombieSlots) slot.Activate();
			scene.Frames(1);
		}
	}

	// The civilian nearest the ranger.
	AIZombieController Civilian()
	{
		AIZombieController near = null;
		foreach (AIZombieController slot in scene.ZombieSlots)
		{
			// The strict less-than keeps the earlier slot on a tie; null comes back when no
			// civilian is alive.
			if (slot.HumanAlive && (near == null || slot.RangerDistance < near.RangerDistance)) near = slot;
		}
		return near;
	}

	// The zombie on show nearest the ranger.
	AIZombieController ShownZombie(AIZombieController but = null)
	{
		AIZombieController near = null;
		foreach (AIZombieController slot in scene.ZombieSlots)
		{
			// Passing the first zombie as but finds the second nearest; a slot counts only while
			// its zombie is alive and its body active.
			if (slot != but && slot.ZombieAlive && slot.ZombieObj.activeSelf && (near == null || slot.RangerDistance < near.RangerDistance)) near = slot;
		}
		return near;
	}

	// Only the slots a test watches stay in play: no other zombie wanders into the ranger while it waits.
	void Only(params AIZombieController[] kept)
	{
		foreach (AIZombieController slot in scene.ZombieSlots)
		{
			// The whole slot object goes off, both its bodies with it; any slot found in kept
			// stays as it is.
			if (Array.IndexOf(kept, slot) < 0) slot.gameObject.SetActive(false);
		}
	}

	// The ranger walks up to a body, a second at a time, as it moves.
	void WalkTo(Transform body, float distance)
	{
		// The distance is measured again on each leg because the body may move. Each leg is at
		// most WalkSpeed long, and the walk stops half a unit short of the mark or after 100 legs.
		// With 20 units to go and distance 5, left is 15, so the ranger walks min(15, WalkSpeed).
		// A ranger already inside distance gets a negative left and never backs away.
		for (int leg = 0; leg < 100; leg++)
		{
			Vector3 from = scene.RangerObj.transform.position, to = body.position;
			float left = Vector3.Distance(from, to) - distance;
			if (left < 0.5f) return;
			scene.Walk(from + (to - from).normalized * Mathf.Min(left, GameScene.WalkSpeed));
		}
	}

	void Until(Func<bool> done, int frames)
	{
		// done is checked before each frame, so no frame runs if it already holds; the final check
		// fails the test once the budget is spent.
		for (int i = 0; i < frames && !done(); i++) scene.Frames(1);
		Assert.True(done());
	}

	void Shoot(Vector3 point)
	{
		scene.Aim(point);
		scene.Player.Press("A");
		// One frame lets the hit land before the caller's assertions.
		scene.Frames(1);
	}

	void Throw(Vector3 at, string item)
	{
		scene.Aim(at);
		scene.Player.Press("X");
		scene.Frames(1);
		// X must come first, with a frame for it to take effect, before the item's button is
		// clicked by its name.
		scene.Click("AIHumanCharacterController." + item);
	}

	// A zombie comes upon a civilian who has just stopped; the end of his struggle decides, from a known seed.
	void Grab(AIZombieController civilian, AIZombieController zombie, int seed)
	{
		// He must have more than 90 idle counts left, so he is still standing when the zombie
		// arrives.
		Until(() => civilian.HumanStandIdle && civilian.IdleCountMax - civilian.IdleCount > 90, 1500);
		// The zombie is placed half a unit beside him, close enough to grab.
		zombie.ZombieTransform.position = civilian.HumanTransform.position + new Vector3(0.5f, 0f, 0f);
		Until(() => civilian.HumanAttackB, 300);
		Assert.True(board.ZombieGrabbing[zombie.ZombieAliveNo]);
		// The seed is set only after the struggle animation ends, so the next frame draws the
		// outcome from it: 29 gives a bite and 698 a breakaway.
		Until(() => !civilian.HumanAnimation.IsPlaying("Char_Attacked1B"), 60);
		UnityEngine.Random.InitState(seed);
		scene.Frames(1);
	}

	[Fact]
	public void ACivilianShowsWandersIdlesAndFollowsTheRangerWhoComesNear()
	{
		Begin();
		AIZombieController civilian = Civilian();
		Only(civilian);
		Vector3 spawn = civilian.HumanTransform.position;
		// The civilian is hidden until the ranger comes within 60 units.
		Assert.False(civilian.HumanObj.activeSelf);
		WalkTo(civilian.HumanTransform, 60f);
		Assert.True(civilian.HumanObj.activeSelf);
		Until(() => civilian.HumanStandIdle, 900);
		Assert.True(Vector3.Distance(spawn, civilian.HumanTransform.position) > 5f);

		WalkTo(civilian.HumanTransform, 5f);
		Until(() => civilian.HumanFollowRanger, 30);
		// The ranger walks 12 units along x; a follower must keep within 8 of him.
		scene.Walk(scene.RangerObj.transform.position + new Vector3(12f, 0f, 0f));
		scene.Frames(90);
		Assert.True(civilian.RangerDistance < 8f);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AFollowingCivilianTakesASeatWhenTheRangerGetsInRidesAndGetsOutWithHim()
	{
		Begin(6);
		CarMain car = scene.Get<CarMain>();
		AIZombieController civilian = Civilian();
		Only(civilian);
		WalkTo(civilian.HumanTransform, 5f);
		Until(() => civilian.HumanFollowRanger, 30);
		Vector3 ranger = scene.RangerObj.transform.position;
		// Subtracting ranger.y sets the jeep at height zero, 6 units along x.
		car.JeepTransform.position = ranger + new Vector3(6f, -ranger.y, 0f);
		// Walking to 4.1 units along x brings him to the jeep, which sets the boarding off.
		scene.Command("walk " + (ranger.x + 4.1f) + " " + ranger.z);
		Until(() => civilian.HumanEnterJeep, 60);
		// The civilian is parented to seat 1.
		Assert.Equal(board.JeepPoObj[1].transform, civilian.HumanTransform.parent);
		Until(() => car.CanJeepDrive, 90);
		scene.Command("axis Vertical 1");
		scene.Frames(30);
		scene.Command("axis Vertical 0");
		Assert.True(Vector3.Distance(civilian.HumanTransform.position, car.JeepTransform.position) < 1.5f);
		// Thirty frames at full Vertical axis must carry the jeep more than 5 units along z.
		Assert.True(car.JeepTransform.position.z - ranger.z > 5f);

		// Getting out must drop the passenger count to zero and set the civilian back on his nav
		// mesh beside the ranger.
		scene.Command("press A");
		scene.Frames(35);
		Assert.False(civilian.HumanEnterJeep);
		Assert.Equal(0, board.JeepPassengersNo);
		Assert.True(Vector3.Distance(civilian.HumanTransform.position, scene.RangerObj.transform.position) < 0.5f);
		Assert.True(civilian.HumanNavMeshAgent.enabled);
		Assert.Empty(Engine.Errors);
	}

	[Theory]
	[InlineData(29, true)]
	[InlineData(698, false)]
	public void AGrabbedCivilianIsBittenDiesAndRisesOrBreaksFreeAndRunsAway(int seed, bool bitten)
	{
		Begin();
		AIZombieController civilian = Civilian(), zombie = ShownZombie();
		Only(civilian, zombie);
		WalkTo(civilian.HumanTransform, 25f);
		Grab(civilian, zombie, seed);
		Assert.Equal(bitten, board.HumanBitten[civilian.HumanAliveNo]);
		if (bitten)
		{
			Assert.True(civilian.HumanDying);
			Assert.Equal("-1XP", main.SungaAwayLabel.text);
			Until(() => zombie.ZombieFeeding, 60);
			// The civilian's own slot rises as its zombie, since one slot holds both bodies.
			Until(() => civilian.ZombieAlive && civilian.ZombieObj.activeSelf, 700);
			Until(() => !civilian.ZombieGetingUp, 90);
			// The feeding zombie must get up within 5 frames of the risen one.
			Until(() => zombie.ZombieFeedGetUp, 5);
		}
		else
		{
			Until(() => civilian.HumanRunAway, 60);
			Until(() => zombie.ZombieKnockedGround, 60);
			scene.Frames(60);
			Assert.True(Vector3.Distance(civilian.HumanTransform.position, zombie.ZombieTransform.position) > 5f);
			Assert.False(civilian.HumanDying);
		}
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AHeadShotKillsAZombieAndPaysABodyShotKnocksOneDownAndItGetsUp()
	{
		Begin();
		// Two different zombies: the nearest takes the head shot and the next the body shot.
		AIZombieController head = ShownZombie(), body = ShownZombie(head);
		Only(head, body);
		Shoot(head.ZombieHeadTrans.position);
		Assert.True(head.ZombieDying);
		Assert.False(board.ZombieAlive[head.ZombieAliveNo]);
		Until(() => main.XPPercentLabel.text == "11%", 60);
		Until(() => head.ZombieDead, 90);

		WalkTo(body.ZombieTransform, 15f);
		// Half a unit above the body's origin is below the head, so this is a body shot that
		// knocks him down but does not kill.
		Shoot(body.ZombieTransform.position + Vector3.up * 0.5f);
		Assert.False(body.ZombieDying);
		Assert.True(body.ZombieKnockedGround);
		Assert.True(board.ZombieGrounded[body.ZombieAliveNo]);
		Until(() => body.ZombieGetingUp, 700);
		Until(() => !board.ZombieGrounded[body.ZombieAliveNo], 90);
		Assert.True(body.ZombieAlive);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AfterADealEveryZombieBodyOnShowIsADealtZombieAndAHeadShotKillsIt()
	{
		Begin();
		// Dealt again, as each Restart deals them.
		foreach (AIZombieController slot in scene.ZombieSlots) slot.Activate();
		scene.Frames(1);
		AIZombieController near = null;
		foreach (AIZombieController slot in scene.ZombieSlots)
		{
			if (slot.ZombieObj.activeSelf && (near == null || slot.RangerDistance < near.RangerDistance)) near = slot;
			// No active zombie body may belong to a slot whose zombie is dead.
			Assert.True(slot.ZombieAlive || !slot.ZombieObj.activeSelf);
		}
		Only(near);
		Shoot(near.ZombieHeadTrans.position);
		Assert.True(near.ZombieDying);
	}

	[Fact]
	public void AShotCivilianDiesAndRisesAsAZombieThatShowsAndCanBeHit()
	{
		Begin();
		AIZombieController civilian = Civilian();
		Only(civilian);
		WalkTo(civilian.HumanTransform, 25f);
		Until(() => civilian.HumanStandIdle, 900);
		// As a zombie out of the ranger's sight leaves them.
		civilian.ZombieColObj.SetActive(false);
		civilian.ZombieRenderObj.SetActive(false);
		Shoot(civilian.HumanTransform.position + Vector3.up * 0.5f);
		Assert.True(civilian.HumanDying);
		Assert.Equal("-1XP", main.SungaAwayLabel.text);
		Until(() => civilian.ZombieAlive, 700);
		// Rising must turn back on the collider and renderer that were switched off above.
		Assert.True(civilian.ZombieColObj.activeInHierarchy);
		Assert.True(civilian.ZombieRenderObj.activeInHierarchy);
		Until(() => !civilian.ZombieGetingUp, 90);
		Shoot(civilian.ZombieHeadTrans.position);
		Assert.True(civilian.ZombieDying);
	}

	[Fact]
	public void AZombieThatReachesTheRangerKillsHim()
	{
		Begin();
		AIZombieController zombie = ShownZombie();
		Only(zombie);
		WalkTo(zombie.ZombieTransform, 5f);
		// Killing the ranger leaves the health label at 0% and RangerDead set.
		Until(() => zombie.ZombieKillingHuman, 300);
		Assert.Equal("0%", main.HealthPercentLabel.text);
		Assert.True(scene.Get<AIHumanCharacterController>().RangerDead);
	}

	[Fact]
	public void PauseFreezesBothBodiesAndUnPauseRunsOnlyTheFeedBackwards()
	{
		Begin();
		AIZombieController civilian = Civilian(), zombie = ShownZombie();
		Only(civilian, zombie);
		WalkTo(civilian.HumanTransform, 25f);
		Grab(civilian, zombie, 29);
		// With seed 29 the bite follows, so five frames into it both the feed and die animations
		// are running.
		scene.Frames(5);
		AnimationState feed = zombie.ZombieAnimation["Zomb_Feed-getup"], die = civilian.HumanAnimation["Zomb_Die1"];
		// DontRequireReceiver keeps objects without a MakePause handler from raising errors.
		main.AnimalsObj.BroadcastMessage("MakePause", 100, SendMessageOptions.DontRequireReceiver);
		float feedTime = feed.time, dieTime = die.time;
		scene.Frames(30);
		Assert.Equal(feedTime, feed.time);
		Assert.Equal(dieTime, die.time);

		main.AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
		scene.Frames(5);
		// After UnPause the feed animation runs backwards while the die animation goes on
		// forwards, and Attack1A keeps speed 1.
		Assert.True(feed.time < feedTime);
		Assert.True(die.time > dieTime);
		Assert.Equal(1f, zombie.ZombieAnimation["Zomb_Attack1A"].speed);
	}

	[Fact]
	public void GasKillsACivilianWhoFollowsTheRangerToTheCanister()
	{
		Begin(44);
		AIZombieController civilian = Civilian();
		Only(civilian);
		WalkTo(civilian.HumanTransform, 5f);
		Until(() => civilian.HumanFollowRanger, 30);
		// The canister lands 15 units ahead along z, one unit up.
		Throw(scene.RangerObj.transform.position + new Vector3(0f, 1f, 15f), "UseGasCanister");
		scene.Frames(60);
		// A distance of 0 takes the ranger onto the canister, drawing his follower into the gas.
		WalkTo(civilian.GasCanisterTrans, 0f);
		Until(() => civilian.GasCanisterOn && civilian.HumanDying, 150);
		Assert.Equal("-1XP", main.SungaAwayLabel.text);
	}

	[Fact]
	public void AMineBlowsUpAZombieThatComesNearIt()
	{
		Begin(45);
		AIZombieController zombie = ShownZombie();
		Only(zombie);
		WalkTo(zombie.ZombieTransform, 9f);
		// Thrown from 9 units away, the mine lands on the zombie, which then dies or falls.
		Throw(zombie.ZombieTransform.position, "UseProxMine");
		Until(() => zombie.ZombieDying || zombie.ZombieKnockedGround, 150);
		// Mine slot 1 must be spent, and the ranger must still be alive.
		Assert.False(zombie.ProxMineActive[1]);
		Assert.False(scene.Get<AIHumanCharacterController>().RangerDead);
	}
}
