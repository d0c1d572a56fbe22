/*
 * Checks the ranger's items, pick-ups and quests in Dino2Game. Play records the bought shop
 * numbers, starts the scene, runs 30 frames, fills human and then pauses the animals. WalkTo sets
 * the ranger 3 m back along z from a point and walks him onto it, so pick-ups trigger by walking.
 * UseItem presses X, steps one frame and clicks the item's button. The assertions read the
 * PlayerPrefs counts and object states the game writes.
 */
using UnityEngine;
using Xunit;

// Items, pick-ups, quests and the world around the ranger.
public class ItemTests : TestScene
{
	GameScene scene;
	AIHumanCharacterController human;

	void Play(params int[] bought)
	{
		Returning(bought);
		scene = Start("Dino2Game");
		scene.Click("MenuMainLoop.Play");
		scene.Frames(30);
		// The human is fetched only after the 30 frames and before the pause command.
		human = scene.Get<AIHumanCharacterController>();
		// The animals stand still: these tests are the items'.
		scene.Command("send MakePause 100");
	}

	// The ranger is set down a few steps away and walks up to the point.
	void WalkTo(Vector3 point)
	{
		// Starting 3 m short means the pick-up is reached by walking onto it and never happens
		// just from being placed.
		scene.RangerObj.transform.position = new Vector3(point.x, 0f, point.z - 3f);
		scene.Walk(new Vector3(point.x, 0f, point.z));
	}

	void UseItem(string item)
	{
		// X is pressed and a frame stepped before the item button is clicked. Every item test uses
		// items in this order.
		scene.Player.Press("X");
		scene.Frames(1);
		scene.Click("AIHumanCharacterController." + item);
	}

	[Fact]
	public void PickUpsAddUpToTheirCapsAndReappearElsewhereAScrollGivesXpAndAQuest()
	{
		Play();
		Vector3 can = human.GasCanTrans[0].position;
		WalkTo(can);
		Assert.Equal(2, PlayerPrefs.GetInt("GasCansNo"));
		Assert.True(human.PickUpGasCanActive[0]);
		// The picked-up can is not just hidden: it stays active and is moved at least 65 m from
		// where it lay.
		Assert.True(Vector3.Distance(can, human.GasCanTrans[0].position) >= 65f);

		// Three kits is the cap. Walking onto a kit then adds none, and that kit stays where it
		// is.
		PlayerPrefs.SetInt("MediKitsNo", 3);
		Vector3 kit = human.MediKitTrans[0].position;
		WalkTo(kit);
		Assert.Equal(3, PlayerPrefs.GetInt("MediKitsNo"));
		Assert.Equal(kit, human.MediKitTrans[0].position);

		WalkTo(human.QuestScrollTrans[1].position);
		// Scroll 1 pays an award of 2 and opens a quest. After that, none of the three scrolls is
		// active.
		Assert.Equal(2f, scene.Get<MainLoop>().AwardCalc);
		Assert.True(scene.Get<Quest>().AnimalQuestShowing && scene.Get<Quest>().QuestObj.activeSelf);
		Assert.False(human.PickUpQuestScrollActive[0] || human.PickUpQuestScrollActive[1] || human.PickUpQuestScrollActive[2]);
	}

	[Fact]
	public void MediKitRefillsHealthAndUsesOneKitOnlyWhenThereIsOne()
	{
		Play();
		// With no medikit, using one leaves health at its starting 15.
		UseItem("UseMediKit");
		Assert.Equal(15, PlayerPrefs.GetInt("HealthBarNoAmount"));
		PlayerPrefs.SetInt("MediKitsNo", 2);
		scene.Click("AIHumanCharacterController.UseMediKit");
		Assert.Equal(100, PlayerPrefs.GetInt("HealthBarNoAmount"));
		// With 2 kits, one use fills health to 100 and leaves 1 kit, both in PlayerPrefs and on
		// the label.
		Assert.Equal(1, PlayerPrefs.GetInt("MediKitsNo"));
		Assert.Equal("100%", human.HealthPercentLabel.text);
	}

	[Fact]
	public void QuestIsAnUnlockedAnimalAndOnlyItsKillCompletesItAndLaysOutScrolls()
	{
		Play();
		Quest quest = scene.Get<Quest>();
		AICanyonCharacterController canyon = scene.Get<AICanyonCharacterController>();
		// With slot 5 turned on, NewQuest picks it.
		quest.AnimalQuestOn[5] = true;
		quest.NewQuest();
		Assert.Equal(5, quest.AnimalQuestNo);
		WalkTo(human.QuestScrollTrans[0].position);
		// A kill carrying quest number 6 leaves quest 5 open and lays out no scroll. Only the
		// matching number 5 completes it.
		canyon.AnimalQuestNo = 6;
		canyon.Die();
		Assert.Equal(5, quest.AnimalQuestNo);
		Assert.False(human.PickUpQuestScrollActive[0]);
		canyon.AnimalQuestNo = 5;
		canyon.Die();
		Assert.Equal(0, quest.AnimalQuestNo);
		Assert.True(human.PickUpQuestScrollActive[0]);
	}

	[Fact]
	public void PortalMirrorThrownGrowsTeleportsToItsSpawnPointAndLoadsTheAreasThere()
	{
		Play(36);
		AIPortalMirror portal = scene.Get<AIPortalMirror>();
		// The aim is 30 m ahead of the ranger, which is where the portal is thrown.
		scene.Aim(new Vector3(0f, 1f, 30f));
		UseItem("UsePortal");
		scene.Frames(70);
		// After 70 frames the mirror has grown to scale 1, to 2 decimals, and the area scene
		// numbered PortalCameraNo + 1 is loaded.
		Assert.Equal(1f, portal.PortalMirrorTransform.localScale.x, 2);
		Assert.Contains("Map" + (portal.PortalCameraNo + 1), UnityEngine.SceneManagement.SceneManager.Loaded);
		Vector3 mirror = portal.PortalMirrorTransform.position;
		// Stepping 1.5 m in front of the mirror teleports the ranger to the spawn point for that
		// camera number and turns the portal off.
		scene.RangerObj.transform.position = new Vector3(mirror.x, 0f, mirror.z - 1.5f);
		scene.Frames(30);
		Assert.Equal(portal.HumanSpawnTransform[portal.PortalCameraNo].position, scene.RangerObj.transform.position);
		Assert.False(portal.PortalOn);

		portal.PortalThrowSetup();
		// A second throw is left unused for 60 + 5 × 51 = 315 frames. By then the mirror, the
		// portal and its counter are all gone.
		scene.Frames(60 + 5 * 51);
		Assert.False(portal.PortalMirrorObj.activeSelf || portal.PortalOn || portal.EnterCounterObj.activeSelf);
		// The spot of the portal gone takes the ranger nowhere.
		mirror = portal.PortalMirrorTransform.position;
		scene.RangerObj.transform.position = new Vector3(mirror.x, 0f, mirror.z - 1.5f);
		scene.Frames(2);
		Assert.Equal(new Vector3(mirror.x, 0f, mirror.z - 1.5f), scene.RangerObj.transform.position);
	}

	[Fact]
	public void GasCanisterIsThrownTellsTheAnimalsAndIsGoneAfterItsCountdown()
	{
		Play(44);
		AICanyonCharacterController canyon = scene.Get<AICanyonCharacterController>();
		scene.Aim(new Vector3(0f, 1f, 30f));
		UseItem("UseGasCanister");
		scene.Frames(60);
		// The thrown canister is active with its counter, and the canyon animals hold the very
		// same transform.
		Assert.True(human.GasCanisterObj.activeSelf && human.EnterCounterObj.activeSelf && canyon.GasCanisterOn);
		Assert.Same(human.GasCanisterTransform, canyon.GasCanisterTrans);
		// The canister lands between 5 and 30 m from the ranger.
		Assert.InRange(Vector3.Distance(scene.RangerObj.transform.position, human.GasCanisterTransform.position), 5f, 30f);
		// The counter is forced to 1. Within 301 frames the canister, the counter and the animals'
		// gas flag are all off.
		human.EnterCounterNo = 1;
		scene.Frames(301);
		Assert.False(human.GasCanisterObj.activeSelf || human.EnterCounterObj.activeSelf || canyon.GasCanisterOn);
	}

	[Fact]
	public void MinesAreThrownAwayEachTheirOwnAndGivenBackAMineUnderfootBlowsUpTheRanger()
	{
		Play(45);
		AICanyonCharacterController canyon = scene.Get<AICanyonCharacterController>();
		// The civilians are not placed in this scene yet: the zombie script's civilian stands for the ranger himself.
		scene.Get<AIZombieController>().enabled = false;
		// The ranger is moved to a far spot, (600, 0, 600), and aims 30 m ahead of it.
		scene.RangerObj.transform.position = new Vector3(600f, 0f, 600f);
		scene.Aim(new Vector3(600f, 1f, 630f));
		UseItem("UseProxMine");
		scene.Frames(40);
		UseItem("UseProxMine");
		scene.Frames(40);
		// Two throws leave one mine, and they use slots 1 and 2.
		Assert.Equal(1, PlayerPrefs.GetInt("ProxMineCount"));
		Assert.True(canyon.ProxMineActive[1] && canyon.ProxMineActive[2]);
		// The thrown mine lies over 5 m away, and over 100 frames it does not kill the ranger.
		Assert.True(Vector3.Distance(scene.RangerObj.transform.position, human.ProxMineTransform[2].position) > 5f);
		scene.Frames(100);
		Assert.False(human.RangerDead);

		// Turning mine 2 off hides it and gives it back, so the count rises to 2.
		scene.Click("AIHumanCharacterController.TurnMineOff", "2");
		Assert.False(human.ProxMineObj[2].activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("ProxMineCount"));

		// Walking onto mine 1 kills the ranger within 91 frames, and the mine is spent.
		WalkTo(human.ProxMineTransform[1].position);
		scene.Frames(91);
		Assert.True(human.RangerDead);
		Assert.False(human.ProxMineObj[1].activeSelf);
	}

	[Fact]
	public void CampFireAtNightTakesLogsNightVisionTogglesLogsAreCollectedByDay()
	{
		Play(71);
		scene.RangerObj.transform.position = new Vector3(600f, 0f, 600f);
		// The log count is set both in PlayerPrefs and on the human's field.
		PlayerPrefs.SetInt("CampLogsNo", 2);
		human.CampLogsNo = 2;
		DayNight day = scene.Get<DayNight>();
		// 20 hours is night here: the fire and night-vision buttons show after one frame.
		day.timeInHours = 20f;
		scene.Frames(1);
		Assert.True(human.AddFireButtonObj.activeSelf && human.NightVisionButtonObj.activeSelf);
		scene.Click("AIHumanCharacterController.BuildCampFire");
		Assert.True(human.CampFireObj.activeSelf);
		Assert.Equal(0f, human.CampFireTransform.position.y, 2);
		// Adding a log leaves two logs on the fire and one in stock, and the burn label reads 40%.
		scene.Click("AIHumanCharacterController.AddLogCampFire");
		Assert.Equal(2, human.LogsOnFire);
		Assert.Equal(1, PlayerPrefs.GetInt("CampLogsNo"));
		Assert.Equal("40%", human.FireBurnPercentLabel.text);

		scene.Click("AIHumanCharacterController.NightVisionToggle");
		Assert.True(human.NightVisionEffect.enabled);
		// With night vision on, the fog end distance is 100.
		Assert.Equal(100f, RenderSettings.fogEndDistance);
		scene.Click("AIHumanCharacterController.NightVisionToggle");
		Assert.False(human.NightVisionEffect.enabled);

		// 10 hours is day: the fire goes out and the log-collecting object shows. Walking to a log
		// raises the stock.
		day.timeInHours = 10f;
		scene.Frames(10);
		Assert.True(human.CampCollectLogsObj.activeSelf && !human.CampFireObj.activeSelf);
		int logs = PlayerPrefs.GetInt("CampLogsNo");
		WalkTo(human.CollectLogTransform[0].position);
		scene.Frames(10);
		Assert.True(PlayerPrefs.GetInt("CampLogsNo") > logs);
	}

	[Fact]
	public void TreasureChestOpensWhenWalkedUpToAndGrantsItsRewards()
	{
		Play();
		WalkTo(human.TreasureChestTransform.position);
		Assert.True(human.TreasureChestOpened);
		// SpawnNo, from 1 to 4, sets how many rewards the chest grants. Each reward adds to the
		// ones before it; for example, 3 gives 2 gas cans and 1 kit but no arrows.
		int rewards = human.SpawnNo;
		Assert.InRange(rewards, 1, 4);
		scene.Frames(180);
		// After 180 frames the clips are always 4, whatever SpawnNo drew.
		Assert.Equal(4, PlayerPrefs.GetInt("GunClipsNo"));
		Assert.Equal(rewards >= 2 ? 2 : 1, PlayerPrefs.GetInt("GasCansNo"));
		Assert.Equal(rewards >= 3 ? 1 : 0, PlayerPrefs.GetInt("MediKitsNo"));
		Assert.Equal(rewards >= 4 ? 3 : 0, PlayerPrefs.GetInt("CrossbowArrowsNo"));
	}

	[Fact]
	public void KillDropsBonesPickedUpForXpTheFourthOffersTheGoldenTicketWhichBillingRefuses()
	{
		Play();
		AICanyonCharacterController canyon = scene.Get<AICanyonCharacterController>();
		canyon.AnimalTransform.position = new Vector3(50f, 0f, 50f);
		// The canyon animal is moved to (50, 0, 50) and killed again, up to 50 times, until
		// exactly four bones are out.
		for (int i = 0; i < 50 && human.BonesAmount != 4; i++) canyon.Die();
		Assert.Equal(4, human.BonesAmount);
		// The kills' throws add up: wait till every bone has landed.
		for (int i = 0; i < 30 && System.Array.Exists(human.BoneRigidbody, b => b.gameObject.activeSelf && !b.IsSleeping()); i++) scene.Frames(10);
		// The fourth bone ends the bones and shows the golden offer. Within 60 frames at least 4
		// XP has been paid.
		WalkTo(human.BoneTransform[3].position);
		Assert.False(human.BonesAlive);
		Assert.True(human.GoldenBoneMessageObj.activeSelf);
		scene.Frames(60);
		Assert.True(PlayerPrefs.GetFloat("XPBarFloatNo") >= 4f);

		scene.Click("AIHumanCharacterController.BoneGoldYes");
		scene.Click("MainLoop.GoBuyGoldenTicket");
		Assert.False(human.GoldenBoneMessageObj.activeSelf);
		// The store records that the golden ticket was asked for, yet the ticket is never marked
		// bought.
		Assert.Equal("GoldenTicket", InAppStore.LastProduct);
		Assert.Equal(0, PlayerPrefs.GetInt("GoldenTicketBought"));
	}

	[Fact]
	public void BottleOpensTheTweetScrollACompletedTweetPaysTheDaysRewardAndRaisesTheStreak()
	{
		Play();
		MainLoop main = scene.Get<MainLoop>();
		WalkTo(human.BottleTransform.position);
		scene.Frames(2);
		// The tweet scroll pauses the game, and its label starts with the first post message.
		Assert.True(human.TweetObj.activeSelf && scene.Get<SceneController>().GamePaused);
		Assert.StartsWith(human.PostMessages0String[0], human.TweetMessageLabel.text);

		SocialShare.Fails = true;
		// The finally resets Fails even if the click throws, so a failed share never leaks into
		// the next click.
		try { scene.Click("AndroidFacebookHost.TweetMessageClicked"); }
		finally { SocialShare.Fails = false; }
		Assert.False(human.TweetSucessful);
		scene.Click("AndroidFacebookHost.TweetMessageClicked");
		Assert.Equal(human.PostMessagesString[0], SocialShare.LastMessage);
		Assert.True(human.TweetSucessful && !human.BottleObj.activeSelf);
		// A share that succeeds raises the reward streak to 1 and pays the day's reward into
		// AwardCalc. About 40 frames later the game is unpaused.
		Assert.Equal(1, PlayerPrefs.GetInt("DayRwardLevelNo"));
		Assert.Equal((float)human.TodaysRewardValue, main.AwardCalc);
		scene.Frames(40);
		Assert.False(scene.Get<SceneController>().GamePaused);

		scene.Click("MainLoop.MenuFBMessage");
		// Sharing from the menu afterwards does not raise the streak a second time.
		Assert.Equal(1, PlayerPrefs.GetInt("DayRwardLevelNo"));
	}

	[Fact]
	public void ZipLineStrapShowsAtItsStartTheRideEndsOnTheGroundWithThePistolOut()
	{
		Play();
		AIZipLineController zip = scene.Get<AIZipLineController>();
		Vector3 start = zip.HumanZipLineStartTransform.position;
		WalkTo(start);
		Assert.True(human.ItemStrapObj.activeSelf);
		// The bow is drawn before the ride, so the pistol being out at the end shows the ride
		// swapped weapons back.
		human.UseCompoundBow();
		scene.Click("AIZipLineController.ZipLineStrapOnSetUp");
		scene.Frames(40);
		// During the ride, the rider model shows and the left joystick is hidden.
		Assert.True(zip.ZipLineInMotion && zip.HumanSubObj.activeSelf && !scene.Get<MainLoop>().JoystickLeftGUIObj.activeSelf);
		scene.Frames(200);
		Assert.True(scene.RangerObj.activeSelf && !zip.HumanSubObj.activeSelf);
		Vector3 landed = scene.RangerObj.transform.position;
		// The ride lands more than 20 m along x from its start, at ground height.
		Assert.True(landed.x - start.x > 20f);
		Assert.Equal(0f, landed.y, 1);
		Assert.True(human.GunFireGUIObj.activeSelf && !human.CompoundBowObj.activeSelf);
	}

	[Fact]
	public void SupplyDropFallsAfterItsCountdownAShotOpensTheBoxItsRewardsArePickedUp()
	{
		Play();
		MainLoop main = scene.Get<MainLoop>();
		// Setting the counter one below its maximum brings the parachute out after a single frame.
		main.ParachuteCount = main.ParachuteCountMax - 1;
		scene.Frames(1);
		Assert.True(main.ParachuteObj.activeSelf);
		Vector3 drop = main.ParachuteTransform.position;
		Assert.Equal(150f, drop.y, 0);
		scene.RangerObj.transform.position = new Vector3(drop.x, 0f, drop.z - 30f);
		// The ranger stands 30 m off. The loop waits up to 1200 frames for the drop to fall below
		// 50 m, and it falls straight down, keeping its x.
		for (int i = 0; i < 40 && main.ParachuteTransform.position.y > 50f; i++) scene.Frames(30);
		Assert.Equal(drop.x, main.ParachuteTransform.position.x, 1);

		scene.Aim(main.ParachuteTransform.position);
		// A pistol shot with A opens the box and shows the first reward.
		scene.Player.Press("A");
		scene.Frames(1);
		Assert.True(main.ParachuteShot && main.ParachuteBoxObj.activeSelf && main.ParachuteRewardsObj[0].activeSelf);
		scene.Frames(250);
		// After 250 frames the reward rests on the ground. Picking it up gives 4 gun clips.
		Assert.Equal(0f, main.ParachuteRewardsTransform[0].position.y, 1);
		WalkTo(main.ParachuteRewardsTransform[0].position);
		Assert.False(main.ParachuteRewardsObj[0].activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("GunClipsNo"));
	}
}
