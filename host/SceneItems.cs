// The host's scene: Items, pick-ups, quests and the world's objects (issue 8).
using System;
using UnityEngine;

public partial class GameScene
{
	// The island's ground (the ranger's scene lays it) goes on the layer that the camp fire and the zip line cast down to.
	public const int GroundLayer = 8;
	// Shop numbers of the ranger's items (portal, medikits, zip line, gas canister, mines, unlimited logs, night vision): offered in every mode.
	static readonly int[] ItemShopNos = { 36, 41, 42, 44, 45, 65, 71 };
	static readonly string[] PostMessages = {
		"I found a message in a bottle on the island!", "Hunting on the island with my ranger.", "Just bagged a trophy on the island!",
		"Dinosaurs, safari and ice age: one island.", "My ranger found the treasure chest!", "Out hunting at night by the camp fire.",
		"Took the zip line over the canyon!", "Through the portal mirror to the other side of the island.", "A supply drop just landed near my ranger.",
		"Golden bones on the island!", "Another day, another bottle on the beach.", "My quest scroll says hunt the big one.",
		"Night vision on, the hunt goes on.", "Survived the stampede!", "Come hunt with me on the island!" };

	void WireItems()
	{
		AIHumanCharacterController human = Get<AIHumanCharacterController>();
		MainLoop main = Get<MainLoop>();
		SceneController scene = Get<SceneController>();
		Transform ranger = RangerObj.transform;

		Root.transform.Find("Ground").gameObject.layer = GroundLayer;

		// The shop: items are in every mode's list; the quest table is as long as the shop's.
		foreach (int no in ItemShopNos)
		{
			main.IsDinosaur[no] = main.IsSafari[no] = main.IsIceAge[no] = main.IsTrophyHunt[no] = main.IsFortress[no] = main.IsAssassin[no] = true;
		}
		int[] questNos = new int[main.IsDinosaur.Length];
		Array.Copy(main.AnimalsQuestUnlocked, questNos, main.AnimalsQuestUnlocked.Length);
		main.AnimalsQuestUnlocked = questNos;

		// Pick-ups: each shack and supply tent holds its own places; pick-ups show there.
		human.HowManyPickUpsGasCans[0] = 3;
		human.HowManyPickUpsGunClips[0] = 3;
		human.HowManyPickUpsMediKits[0] = 2;
		human.HowManyPickUpsScrolls[0] = 3;
		PickUpPlaces(human.ShackGasCanObj, human.ShackGasCanTrans, human.ShackGasCanTentNo, 7, ShackAt);
		PickUpPlaces(human.ShackGunClipObj, human.ShackGunClipTrans, human.ShackGunClipTentNo, 7, ShackAt);
		PickUpPlaces(human.ShackMediKitObj, human.ShackMediKitTrans, human.ShackMediKitTentNo, 7, ShackAt);
		PickUpPlaces(human.ShackQuestScrollObj, human.ShackQuestScrollTrans, human.ShackQuestScrollTentNo, 7, ShackAt);
		PickUpPlaces(human.SupplyTentGasCanObj, human.SupplyTentGasCanTrans, human.SupplyTentGasCanTentNo, 13, TentAt);
		PickUpPlaces(human.SupplyTentGunClipObj, human.SupplyTentGunClipTrans, human.SupplyTentGunClipTentNo, 13, TentAt);
		PickUpPlaces(human.SupplyTentMediKitObj, human.SupplyTentMediKitTrans, human.SupplyTentMediKitTentNo, 13, TentAt);
		PickUpPlaces(human.SupplyTentQuestScrollObj, human.SupplyTentQuestScrollTrans, human.SupplyTentQuestScrollTentNo, 13, TentAt);
		for (int i = 0; i < 5; i++) human.QuestScrollTrans[i].gameObject.SetActive(false);
		for (int i = 0; i < 7; i++) human.ShackObj[i].transform.position = ShackAt(i);
		for (int i = 0; i < 13; i++) human.SupplyTentObj[i].transform.position = TentAt(i);

		// Treasure chest, its rewards rising out of it, and its 35 places; the bottle and its 63 places.
		human.TreasureChestObj = human.TreasureChestTransform.gameObject;
		human.TreasureChestAnimation = human.TreasureChestObj.AddComponent<Animation>();
		for (int i = 0; i < 4; i++)
		{
			human.TreasureChestRewardsObj[i] = human.TreasureChestRewardTrans[i].gameObject;
			human.TreasureChestRewardTrans[i].parent = human.TreasureChestTransform;
			human.TreasureChestRewardTrans[i].localPosition = new Vector3(i * 0.3f - 0.45f, 0f, 0f);
		}
		for (int i = 0; i < 35; i++)
		{
			human.TreasureChestSpwanTrans[i].position = new Vector3(80f + 40f * (i % 7), 0f, 80f + 60f * (i / 7));
			human.TreasureChest4x4SpwanTrans[i].position = new Vector3(-120f + 35f * (i % 7), 0f, -20f + 10f * (i / 7));
		}
		human.BottleObj = human.BottleTransform.gameObject;
		human.BottleMessageIconObj = human.BottleMessageIconTrans.gameObject;
		for (int i = 0; i < 63; i++)
		{
			human.BottleSpwanTrans[i].position = new Vector3(30f + 25f * (i % 9), 0f, 200f + 30f * (i / 9));
			human.BottleSpwan4x4Trans[i].position = new Vector3(-130f + 25f * (i % 9), 0f, -25f + 10f * (i / 9));
		}
		// Until a day's bottle is drawn (the TV editions draw none), it lies at the first of its places, not where the ranger stands in the menu.
		human.BottleTransform.position = human.BottleSpwanTrans[0].position;

		// The daily tweet: the messages of the share host and of the bottle's scroll (English in every language), the rewards by streak.
		AndroidFacebookHost share = Get<AndroidFacebookHost>();
		string[][] bottleMessages = { human.PostMessagesString, human.PostMessages0String, human.PostMessages1String, human.PostMessages2String, human.PostMessages3String,
			human.PostMessages4String, human.PostMessages5String, human.PostMessages6String, human.PostMessages7String, human.PostMessages8String, share.PostMessagesString };
		foreach (string[] messages in bottleMessages) Array.Copy(PostMessages, messages, PostMessages.Length);
		for (int i = 0; i < 10; i++)
		{
			human.DayRewardMin[i] = 10 + 5 * i;
			human.DayRewardMax[i] = 20 + 5 * i;
		}

		// Camp fire: dropped in front of the ranger onto the ground; the light (fog) it gives by logs on it; the two logs to collect.
		human.GroundLayerMask = 1 << GroundLayer;
		human.CampFireObj = human.CampFireTransform.gameObject;
		human.CampFireDropTransPo.parent = ranger;
		human.CampFireDropTransPo.localPosition = new Vector3(0f, 1f, 1.5f);
		float[] lightStart = { 0f, -10f, -5f, 0f, 5f, 10f };
		float[] lightEnd = { 10f, 20f, 30f, 40f, 50f, 60f };
		Array.Copy(lightStart, human.CampLightStart, 6);
		Array.Copy(lightEnd, human.CampLightEnd, 6);
		for (int i = 0; i < 3; i++)
		{
			human.CollectLogObj[i] = human.CollectLogTransform[i].gameObject;
			human.LogIconTrans[i].parent = human.CollectLogTransform[i];
		}

		// Gas canister: thrown from the ranger's hand toward his aim; its countdown above it; the animals measure from it.
		Transform hand = human.GasCanisterHandTransform;
		hand.parent = ranger;
		hand.localPosition = new Vector3(0.3f, 1.4f, 0.7f);
		human.aimTarget.parent = ranger;
		human.aimTarget.localPosition = new Vector3(0f, 1.4f, 20f);
		human.GasYForce = 150f;
		human.GasCanisterObj = human.GasCanisterTransform.gameObject;
		human.GasCanisterRigidBody = Body(human.GasCanisterObj, human.GasCanisterRigidBody);
		human.GasCanisterObj.SetActive(false);
		human.EnterCounterObj = human.EnterCounterTrans.gameObject;
		human.EnterCounterRenderer = Part<Renderer>(human.EnterCounterObj);
		scene.GasCanisterTrans = human.GasCanisterTransform;

		// Mines: three to throw (1-3), each body one object; the animals measure from them.
		human.ProxMineYForce = 150f;
		for (int i = 0; i < 4; i++)
		{
			human.ProxMineObj[i] = human.ProxMineTransform[i].gameObject;
			human.ProxMineRigidBody[i] = Body(human.ProxMineObj[i], human.ProxMineRigidBody[i]);
			human.ProxMineObj[i].SetActive(false);
			scene.ProxMineTrans[i] = human.ProxMineTransform[i];
		}

		// Bones: each body one object, hidden until a kill drops them.
		for (int i = 0; i < 5; i++)
		{
			human.BoneObj[i] = human.BoneTransform[i].gameObject;
			human.BoneRigidbody[i] = Body(human.BoneObj[i], human.BoneRigidbody[i]);
			human.BoneObj[i].SetActive(false);
		}

		// Portal mirror: kept off the island until thrown from in front of the ranger; its own countdown; its spawn points by the map areas.
		AIPortalMirror portal = Get<AIPortalMirror>();
		portal.throwAnimation.name = "AssassinThrow";
		portal.PortalMirrorObj = portal.PortalMirrorTransform.gameObject;
		portal.PortalRigidBody = Body(portal.PortalMirrorObj, portal.PortalRigidBody);
		portal.PortalMirrorObj.SetActive(false);
		portal.PortalMirrorTransform.position = new Vector3(-500f, 0f, -500f);
		portal.PortalCameraObj = portal.PortalCameraTransform.gameObject;
		portal.PortalThrowStartTransform.parent = ranger;
		portal.PortalThrowStartTransform.localPosition = new Vector3(0f, 1.5f, 1f);
		portal.aimTarget = human.aimTarget;
		portal.EnterCounterObj = new GameObject("PortalEnterCounterObj");
		portal.EnterCounterObj.transform.parent = portal.transform;
		portal.EnterCounterTrans = portal.EnterCounterObj.transform;
		portal.EnterCounterRenderer = Part<Renderer>(portal.EnterCounterObj);
		portal.MapAreaMax = MapAreas;
		portal.HumanSpawnMax = MapAreas - 1;
		for (int i = 0; i < portal.HumanSpawnMax; i++)
		{
			GameObject spawn = new GameObject("PortalSpawn" + i);
			spawn.transform.parent = portal.transform;
			spawn.transform.position = Get<MainLoop>().MapArea[i + 1].position + new Vector3(20f, 0f, 20f);
			portal.HumanSpawnTransform[i] = spawn.transform;
		}

		// Zip line: the strap point on the ground, the rig that runs along its wire (its right), the rider hanging from it; the ground below.
		AIZipLineController zip = Get<AIZipLineController>();
		zip.TerrainLayerMask = 1 << GroundLayer;
		zip.HumanZipLineStartTransform.position = new Vector3(40f, 0f, -30f);
		zip.ZipLineMoveRestatTrans.position = new Vector3(40f, 12f, -30f);
		zip.ZipLineMoveObj = zip.ZipLineMoveTrans.gameObject;
		zip.HumanZipLineFollowTransform.parent = zip.ZipLineMoveTrans;
		zip.HumanZipLineFollowTransform.localPosition = new Vector3(0f, -1.5f, 0f);
		zip.HumanSubAnimation["ZipLineTakeOff"].length = 2f;
		// The joysticks it hides for the ride and shows again are the HUD's.
		zip.JoyLeftObj = main.JoystickLeftGUIObj;
		zip.JoyRightObj = main.JoystickRightGUIObj;

		// Supply drop: the parachute drifts down (drag) and takes the shot itself (a trigger: what falls passes through); the box hangs below it; its pieces and rewards are bodies of their own.
		main.ParachuteObj = main.ParachuteTransform.gameObject;
		main.ParachuteTransform.localScale = new Vector3(4f, 4f, 4f);
		main.ParachuteObj.AddComponent<BoxCollider>().isTrigger = true;
		Body(main.ParachuteObj, null).drag = 2f;
		main.ParachuteObj.SetActive(false);
		main.ParachuteLayer1Obj.transform.parent = main.ParachuteTransform;
		main.ParachuteLayer2Obj.transform.parent = main.ParachuteTransform;
		main.ParachuteBoxStartTrans.parent = main.ParachuteTransform;
		main.ParachuteBoxStartTrans.localPosition = new Vector3(0f, -0.75f, 0f);
		main.ParachuteBoxObj = main.ParachuteBoxTransform.gameObject;
		for (int i = 0; i < 12; i++)
		{
			main.ParachuteBoxPartsTransform[i].parent = main.ParachuteBoxTransform;
			main.ParachuteBoxPartsRigidbody[i] = Body(main.ParachuteBoxPartsTransform[i].gameObject, main.ParachuteBoxPartsRigidbody[i]);
		}
		for (int i = 0; i < 4; i++)
		{
			main.ParachuteRewardsObj[i] = main.ParachuteRewardsTransform[i].gameObject;
			main.ParachuteRewardsRigidbody[i] = Body(main.ParachuteRewardsObj[i], main.ParachuteRewardsRigidbody[i]);
		}
	}

	static Vector3 ShackAt(int no) { return new Vector3(200f + 220f * no, 0f, 120f); }
	static Vector3 TentAt(int no) { return new Vector3(100f + 150f * no, 0f, 520f); }

	// A building's pick-up places: as many to each building, set out beside it; the object shown is the place itself (its placeholder goes).
	static void PickUpPlaces(GameObject[] objs, Transform[] places, int[] buildingNos, int buildings, Func<int, Vector3> at)
	{
		int each = places.Length / buildings;
		for (int i = 0; i < places.Length; i++)
		{
			buildingNos[i] = i / each;
			places[i].position = at(i / each) + new Vector3(3f * (i % each) - 6f, 0f, 4f);
			if (objs[i] != places[i].gameObject) UnityEngine.Object.Destroy(objs[i]);
			objs[i] = places[i].gameObject;
		}
	}

	// The body on the object itself; the placeholder that stood for it goes.
	static Rigidbody Body(GameObject obj, Rigidbody placeholder)
	{
		if (placeholder != null && placeholder.gameObject != obj) UnityEngine.Object.Destroy(placeholder.gameObject);
		return Part<Rigidbody>(obj);
	}
}
