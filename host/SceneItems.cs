// The host's scene: Items, pick-ups, quests and the world's objects.
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScene
{
	// The island's ground (the ranger's scene lays it) goes on the layer that the camp fire and the zip line cast down to.
	public const int GroundLayer = 8;
	// Shop numbers of the ranger's items (portal, medikits, zip line, gas canister, mines, unlimited logs, night vision): offered in every mode.
	static readonly int[] ItemShopNos = { 36, 41, 42, 44, 45, 65, 71 };
	// The daily tweet's messages (the bottle scroll's inspector arrays), one row a language in PlayerPrefs "LanguageNo" order.
	static readonly string[][] PostMessages = {
		new[] { "I found a message in a bottle on the island!", "Hunting on the island with my ranger.", "Just bagged a trophy on the island!",
			"Dinosaurs, safari and ice age: one island.", "My ranger found the treasure chest!", "Out hunting at night by the camp fire.",
			"Took the zip line over the canyon!", "Through the portal mirror to the other side of the island.", "A supply drop just landed near my ranger.",
			"Golden bones on the island!", "Another day, another bottle on the beach.", "My quest scroll says hunt the big one.",
			"Night vision on, the hunt goes on.", "Survived the stampede!", "Come hunt with me on the island!" },
		new[] { "Ho trovato un messaggio in bottiglia sull'isola!", "A caccia sull'isola con il mio ranger.", "Ho appena conquistato un trofeo sull'isola!",
			"Dinosauri, safari ed era glaciale: un'isola sola.", "Il mio ranger ha trovato lo scrigno del tesoro!", "A caccia di notte accanto al fuoco del campo.",
			"Ho preso la teleferica sopra il canyon!", "Attraverso lo specchio portale dall'altra parte dell'isola.", "Un rifornimento è appena atterrato vicino al mio ranger.",
			"Ossa d'oro sull'isola!", "Un altro giorno, un'altra bottiglia sulla spiaggia.", "La mia pergamena della missione dice: caccia il più grande.",
			"Visione notturna accesa, la caccia continua.", "Sopravvissuto alla carica della mandria!", "Vieni a caccia con me sull'isola!" },
		new[] { "J'ai trouvé un message dans une bouteille sur l'île !", "À la chasse sur l'île avec mon ranger.", "Je viens de décrocher un trophée sur l'île !",
			"Dinosaures, safari et ère glaciaire : une seule île.", "Mon ranger a trouvé le coffre au trésor !", "À la chasse de nuit près du feu de camp.",
			"J'ai pris la tyrolienne au-dessus du canyon !", "Par le miroir-portail, de l'autre côté de l'île.", "Un ravitaillement vient d'atterrir près de mon ranger.",
			"Des os en or sur l'île !", "Un autre jour, une autre bouteille sur la plage.", "Mon parchemin de quête dit : chasse le plus gros.",
			"Vision nocturne allumée, la chasse continue.", "J'ai survécu à la ruée !", "Viens chasser avec moi sur l'île !" },
		new[] { "Ich habe eine Flaschenpost auf der Insel gefunden!", "Auf der Jagd auf der Insel mit meinem Ranger.", "Gerade eine Trophäe auf der Insel erbeutet!",
			"Dinosaurier, Safari und Eiszeit: eine Insel.", "Mein Ranger hat die Schatztruhe gefunden!", "Nachts auf der Jagd am Lagerfeuer.",
			"Mit der Seilrutsche über den Canyon!", "Durch den Portalspiegel auf die andere Seite der Insel.", "Gerade ist eine Versorgungskiste bei meinem Ranger gelandet.",
			"Goldene Knochen auf der Insel!", "Ein neuer Tag, eine neue Flasche am Strand.", "Meine Questrolle sagt: Jag den Großen.",
			"Nachtsicht an, die Jagd geht weiter.", "Die Stampede überlebt!", "Komm mit mir auf der Insel jagen!" },
		new[] { "¡He encontrado un mensaje en una botella en la isla!", "De caza en la isla con mi ranger.", "¡Acabo de conseguir un trofeo en la isla!",
			"Dinosaurios, safari y edad de hielo: una sola isla.", "¡Mi ranger ha encontrado el cofre del tesoro!", "De caza de noche junto a la hoguera.",
			"¡Crucé el cañón en tirolina!", "Por el espejo portal al otro lado de la isla.", "Un suministro acaba de aterrizar cerca de mi ranger.",
			"¡Huesos de oro en la isla!", "Otro día, otra botella en la playa.", "Mi pergamino de misión dice: caza al más grande.",
			"Visión nocturna encendida, la caza continúa.", "¡Sobreviví a la estampida!", "¡Ven a cazar conmigo en la isla!" },
		new[] { "Encontrei uma mensagem numa garrafa na ilha!", "Caçando na ilha com o meu ranger.", "Acabei de conquistar um troféu na ilha!",
			"Dinossauros, safári e era do gelo: uma só ilha.", "O meu ranger encontrou o baú do tesouro!", "Caçando à noite junto à fogueira.",
			"Atravessei o desfiladeiro de tirolesa!", "Pelo espelho portal até o outro lado da ilha.", "Um suprimento acabou de cair perto do meu ranger.",
			"Ossos de ouro na ilha!", "Mais um dia, mais uma garrafa na praia.", "O meu pergaminho de missão diz: cace o maior.",
			"Visão noturna ligada, a caça continua.", "Sobrevivi ao estouro da manada!", "Venha caçar comigo na ilha!" },
		new[] { "Я нашёл послание в бутылке на острове!", "Охочусь на острове со своим рейнджером.", "Только что добыл трофей на острове!",
			"Динозавры, сафари и ледниковый период: один остров.", "Мой рейнджер нашёл сундук с сокровищами!", "Ночная охота у костра.",
			"Пролетел над каньоном на тросе!", "Через зеркало-портал на другую сторону острова.", "Рядом с моим рейнджером только что упал груз с припасами.",
			"Золотые кости на острове!", "Новый день, новая бутылка на пляже.", "Мой свиток задания говорит: охоться на самого большого.",
			"Ночное видение включено, охота продолжается.", "Пережил паническое бегство стада!", "Приходи охотиться со мной на острове!" },
		new[] { "我在岛上发现了一个漂流瓶！", "和我的护林员在岛上狩猎。", "刚在岛上拿下一个战利品！",
			"恐龙、狩猎之旅和冰河时代：同一座岛。", "我的护林员找到了宝箱！", "夜晚在篝火旁狩猎。",
			"乘滑索飞越峡谷！", "穿过传送镜到岛的另一边。", "补给刚刚空投到我的护林员附近。",
			"岛上的金骨头！", "新的一天，海滩上又一个瓶子。", "我的任务卷轴说：猎杀最大的那只。",
			"夜视开启，狩猎继续。", "从兽群狂奔中活了下来！", "来岛上和我一起狩猎吧！" },
		new[] { "島でボトルメールを見つけた！", "レンジャーと島で狩猟中。", "島でトロフィーを手に入れた！",
			"恐竜、サファリ、氷河期：ひとつの島。", "レンジャーが宝箱を見つけた！", "夜、キャンプファイヤーのそばで狩り。",
			"ジップラインで渓谷を越えた！", "ポータルミラーを通って島の反対側へ。", "補給物資がレンジャーの近くに落ちてきた。",
			"島で金の骨を発見！", "新しい日、浜辺にまたボトル。", "クエストの巻物には大物を狩れとある。",
			"暗視オン、狩りは続く。", "暴走する群れから生き延びた！", "島で一緒に狩りをしよう！" } };

	/// <summary>
	/// Wires the items into the scene the ranger's wiring has laid. It looks up the "Ground" object
	/// that WireRanger creates, so it has to run after WireRanger.
	/// </summary>
	void WireItems()
	{
		AIHumanCharacterController human = Get<AIHumanCharacterController>();
		MainLoop main = Get<MainLoop>();
		SceneController scene = Get<SceneController>();
		Transform ranger = RangerObj.transform;

		// Transform.Find returns null when no child is named "Ground", and reading gameObject from
		// null then throws.
		Root.transform.Find("Ground").gameObject.layer = GroundLayer;

		// The shop: items are in every mode's list; the quest table is as long as the shop's.
		foreach (int no in ItemShopNos)
		{
			// Each shop number has to be an index inside all six mode arrays. The chained
			// assignment sets the same entry to true in each.
			main.IsDinosaur[no] = main.IsSafari[no] = main.IsIceAge[no] = main.IsTrophyHunt[no] = main.IsFortress[no] = main.IsAssassin[no] = true;
		}
		// The quest table grows to the shop's length. Old entries keep their places at the front
		// and the new ones start at zero. AnimalsQuestUnlocked may not be longer than IsDinosaur,
		// or Array.Copy throws.
		int[] questNos = new int[main.IsDinosaur.Length];
		Array.Copy(main.AnimalsQuestUnlocked, questNos, main.AnimalsQuestUnlocked.Length);
		main.AnimalsQuestUnlocked = questNos;

		// Pick-ups: each shack and supply tent holds its own places; pick-ups show there.
		human.HowManyPickUpsGasCans[0] = 3;
		human.HowManyPickUpsGunClips[0] = 3;
		human.HowManyPickUpsMediKits[0] = 2;
		human.HowManyPickUpsScrolls[0] = 3;
		// Seven shacks share each shack array evenly. With 21 places that is 3 to a shack,
		// numbered 0 to 6 in the TentNo array.
		PickUpPlaces(human.ShackGasCanObj, human.ShackGasCanTrans, human.ShackGasCanTentNo, 7, ShackAt);
		PickUpPlaces(human.ShackGunClipObj, human.ShackGunClipTrans, human.ShackGunClipTentNo, 7, ShackAt);
		PickUpPlaces(human.ShackMediKitObj, human.ShackMediKitTrans, human.ShackMediKitTentNo, 7, ShackAt);
		PickUpPlaces(human.ShackQuestScrollObj, human.ShackQuestScrollTrans, human.ShackQuestScrollTentNo, 7, ShackAt);
		// Thirteen supply tents, so each tent array needs at least 13 places or PickUpPlaces
		// divides by zero.
		PickUpPlaces(human.SupplyTentGasCanObj, human.SupplyTentGasCanTrans, human.SupplyTentGasCanTentNo, 13, TentAt);
		PickUpPlaces(human.SupplyTentGunClipObj, human.SupplyTentGunClipTrans, human.SupplyTentGunClipTentNo, 13, TentAt);
		PickUpPlaces(human.SupplyTentMediKitObj, human.SupplyTentMediKitTrans, human.SupplyTentMediKitTentNo, 13, TentAt);
		PickUpPlaces(human.SupplyTentQuestScrollObj, human.SupplyTentQuestScrollTrans, human.SupplyTentQuestScrollTentNo, 13, TentAt);
		for (int i = 0; i < human.QuestScrollTrans.Length; i++) human.QuestScrollTrans[i].gameObject.SetActive(false);
		// Shack i stands at ShackAt(i) and tent i at TentAt(i), the same points PickUpPlaces set
		// their pick-ups beside.
		for (int i = 0; i < human.ShackObj.Length; i++) human.ShackObj[i].transform.position = ShackAt(i);
		for (int i = 0; i < human.SupplyTentObj.Length; i++) human.SupplyTentObj[i].transform.position = TentAt(i);

		// Treasure chest, its rewards rising out of it, and its 35 places; the bottle and its 63 places.
		human.TreasureChestObj = human.TreasureChestTransform.gameObject;
		human.TreasureChestAnimation = human.TreasureChestObj.AddComponent<Animation>();
		for (int i = 0; i < human.TreasureChestRewardsObj.Length; i++)
		{
			human.TreasureChestRewardsObj[i] = human.TreasureChestRewardTrans[i].gameObject;
			human.TreasureChestRewardTrans[i].parent = human.TreasureChestTransform;
			// Rewards sit side by side, 0.3 apart along the chest's x. With four of them they land
			// at -0.45, -0.15, 0.15 and 0.45, centred on the chest. TreasureChestRewardTrans must
			// be at least as long as TreasureChestRewardsObj.
			human.TreasureChestRewardTrans[i].localPosition = new Vector3(i * 0.3f - 0.45f, 0f, 0f);
		}
		// Both chest place arrays share the index i, so the 4x4 array has to be at least as long.
		for (int i = 0; i < human.TreasureChestSpwanTrans.Length; i++)
		{
			// Seven to a row, 40 apart in x and 60 in z. Place 8 lands at (120, 0, 140), and 35
			// places fill five rows up to z = 320.
			human.TreasureChestSpwanTrans[i].position = new Vector3(80f + 40f * (i % 7), 0f, 80f + 60f * (i / 7));
			// The 4x4 grid is tighter, 35 apart in x and 10 in z. Place 34 is at (90, 0, 20).
			human.TreasureChest4x4SpwanTrans[i].position = new Vector3(-120f + 35f * (i % 7), 0f, -20f + 10f * (i / 7));
		}
		human.BottleObj = human.BottleTransform.gameObject;
		human.BottleMessageIconObj = human.BottleMessageIconTrans.gameObject;
		// BottleSpwan4x4Trans shares the index and needs at least as many entries.
		for (int i = 0; i < human.BottleSpwanTrans.Length; i++)
		{
			// Nine to a row, 25 apart in x and 30 in z. With 63 places the last one, 62, is at
			// (230, 0, 380); in the 4x4 grid below it is at (70, 0, 35).
			human.BottleSpwanTrans[i].position = new Vector3(30f + 25f * (i % 9), 0f, 200f + 30f * (i / 9));
			human.BottleSpwan4x4Trans[i].position = new Vector3(-130f + 25f * (i % 9), 0f, -25f + 10f * (i / 9));
		}
		// Until a day's bottle is drawn (the TV editions draw none), it lies at the first of its places, not where the ranger stands in the menu.
		human.BottleTransform.position = human.BottleSpwanTrans[0].position;

		// The daily tweet: the messages that the share host posts (English) and the bottle's scroll shows (in each language), the rewards by streak.
		string[][] bottleMessages = { human.PostMessages0String, human.PostMessages1String, human.PostMessages2String, human.PostMessages3String,
			human.PostMessages4String, human.PostMessages5String, human.PostMessages6String, human.PostMessages7String, human.PostMessages8String };
		// Row l goes into the l-th array here, so the row order of PostMessages decides which
		// language each label shows. Every target array needs room for 15 messages.
		for (int l = 0; l < bottleMessages.Length; l++) Array.Copy(PostMessages[l], bottleMessages[l], PostMessages[l].Length);
		// Row 0, the English one, is what the tweet and the share host post.
		Array.Copy(PostMessages[0], human.PostMessagesString, PostMessages[0].Length);
		Array.Copy(PostMessages[0], Get<AndroidFacebookHost>().PostMessagesString, PostMessages[0].Length);
		// The message and the rewards are shown on the tweet scroll.
		human.TweetMessageLabel.transform.parent = human.TweetObj.transform;
		// Setting parent keeps the label's world position, and from then on it moves with the
		// scroll.
		foreach (Text label in human.TweetRewardLabel) label.transform.parent = human.TweetObj.transform;
		// Day i pays between 10 + 5i and 20 + 5i. Day 0 gives 10 to 20 and day 3 gives 25 to 35,
		// so the range is always 10 wide. DayRewardMax must be as long as DayRewardMin.
		for (int i = 0; i < human.DayRewardMin.Length; i++)
		{
			human.DayRewardMin[i] = 10 + 5 * i;
			human.DayRewardMax[i] = 20 + 5 * i;
		}

		// Camp fire: dropped in front of the ranger onto the ground; the light (fog) it gives by logs on it; the two logs to collect.
		human.GroundLayerMask = 1 << GroundLayer;
		human.CampFireObj = human.CampFireTransform.gameObject;
		human.CampFireDropTransPo.parent = ranger;
		// As a child of the ranger, the drop point stays 1.5 ahead of him and 1 up as he moves and
		// turns.
		human.CampFireDropTransPo.localPosition = new Vector3(0f, 1f, 1.5f);
		// The two tables pair up by entry; entry 2, for example, lights from -5 to 30.
		// CampLightStart and CampLightEnd each need room for six.
		float[] lightStart = { 0f, -10f, -5f, 0f, 5f, 10f };
		float[] lightEnd = { 10f, 20f, 30f, 40f, 50f, 60f };
		Array.Copy(lightStart, human.CampLightStart, lightStart.Length);
		Array.Copy(lightEnd, human.CampLightEnd, lightEnd.Length);
		for (int i = 0; i < human.CollectLogObj.Length; i++)
		{
			human.CollectLogObj[i] = human.CollectLogTransform[i].gameObject;
			human.LogIconTrans[i].parent = human.CollectLogTransform[i];
		}

		// Gas canister: thrown from the ranger's hand toward his aim; its countdown above it; the animals measure from it.
		Transform hand = human.GasCanisterHandTransform;
		hand.parent = ranger;
		// The hand sits 0.3 right, 1.4 up and 0.7 forward of the ranger. The aim target is 20
		// ahead at the same height, so a throw heads nearly straight forward. The portal uses this
		// same aim target.
		hand.localPosition = new Vector3(0.3f, 1.4f, 0.7f);
		human.aimTarget.parent = ranger;
		human.aimTarget.localPosition = new Vector3(0f, 1.4f, 20f);
		human.GasYForce = 150f;
		human.GasCanisterObj = human.GasCanisterTransform.gameObject;
		// Body destroys the placeholder's object when it is not the canister itself, then takes
		// the rigidbody from the canister.
		human.GasCanisterRigidBody = Body(human.GasCanisterObj, human.GasCanisterRigidBody);
		human.GasCanisterObj.SetActive(false);
		human.EnterCounterObj = human.EnterCounterTrans.gameObject;
		human.EnterCounterRenderer = Part<Renderer>(human.EnterCounterObj);
		// The scene and the ranger share one canister transform, so the animals measure from
		// wherever it is thrown.
		scene.GasCanisterTrans = human.GasCanisterTransform;

		// Mines: three to throw (1-3), each body one object; the animals measure from them.
		human.ProxMineYForce = 150f;
		// ProxMineTransform, ProxMineRigidBody and scene.ProxMineTrans share the index and need at
		// least as many entries.
		for (int i = 0; i < human.ProxMineObj.Length; i++)
		{
			human.ProxMineObj[i] = human.ProxMineTransform[i].gameObject;
			human.ProxMineRigidBody[i] = Body(human.ProxMineObj[i], human.ProxMineRigidBody[i]);
			human.ProxMineObj[i].SetActive(false);
			scene.ProxMineTrans[i] = human.ProxMineTransform[i];
		}

		// Bones: each body one object, hidden until a kill drops them.
		for (int i = 0; i < human.BoneObj.Length; i++)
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
		// While hidden, the mirror waits at (-500, 0, -500), well away from every grid laid out
		// here.
		portal.PortalMirrorTransform.position = new Vector3(-500f, 0f, -500f);
		portal.PortalCameraObj = portal.PortalCameraTransform.gameObject;
		portal.PortalThrowStartTransform.parent = ranger;
		portal.PortalThrowStartTransform.localPosition = new Vector3(0f, 1.5f, 1f);
		portal.aimTarget = human.aimTarget;
		portal.EnterCounterObj = new GameObject("PortalEnterCounterObj");
		portal.EnterCounterObj.transform.parent = portal.transform;
		portal.EnterCounterTrans = portal.EnterCounterObj.transform;
		portal.EnterCounterRenderer = Part<Renderer>(portal.EnterCounterObj);
		// MapAreas - 1 spawns, one for each map area from 1 on, so area 0 gets none. With 5 areas,
		// spawns 0 to 3 stand 20 east and 20 north of areas 1 to 4. MapArea needs MapAreas entries
		// and HumanSpawnTransform needs MapAreas - 1.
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
		// 1 << 8 is 256, so the ground test sees only layer 8.
		zip.TerrainLayerMask = 1 << GroundLayer;
		zip.HumanZipLineStartTransform.position = new Vector3(40f, 0f, -30f);
		// The rig rests 12 straight above the strap point.
		zip.ZipLineMoveRestatTrans.position = new Vector3(40f, 12f, -30f);
		zip.ZipLineMoveObj = zip.ZipLineMoveTrans.gameObject;
		zip.HumanZipLineFollowTransform.parent = zip.ZipLineMoveTrans;
		// The rider hangs 1.5 below the rig and, as its child, moves with it.
		zip.HumanZipLineFollowTransform.localPosition = new Vector3(0f, -1.5f, 0f);
		zip.HumanSubAnimation["ZipLineTakeOff"].length = 2f;
		// The joysticks it hides for the ride and shows again are the HUD's.
		zip.JoyLeftObj = main.JoystickLeftGUIObj;
		zip.JoyRightObj = main.JoystickRightGUIObj;

		// Supply drop: the parachute drifts down (drag) and takes the shot itself (a trigger: what falls passes through); the box hangs below it; its pieces and rewards are bodies of their own.
		main.ParachuteObj = main.ParachuteTransform.gameObject;
		main.ParachuteTransform.localScale = new Vector3(4f, 4f, 4f);
		// A trigger reports contacts without blocking, so falling things pass through the canopy.
		main.ParachuteObj.AddComponent<BoxCollider>().isTrigger = true;
		// There is no placeholder to drop here. A drag of 2 slows the fall.
		Body(main.ParachuteObj, null).drag = 2f;
		main.ParachuteObj.SetActive(false);
		main.ParachuteLayer1Obj.transform.parent = main.ParachuteTransform;
		main.ParachuteLayer2Obj.transform.parent = main.ParachuteTransform;
		main.ParachuteBoxStartTrans.parent = main.ParachuteTransform;
		// This is in local units under the parachute's scale of 4, so -0.75 puts the box start 3
		// below the parachute's origin.
		main.ParachuteBoxStartTrans.localPosition = new Vector3(0f, -0.75f, 0f);
		main.ParachuteBoxObj = main.ParachuteBoxTransform.gameObject;
		for (int i = 0; i < main.ParachuteBoxPartsTransform.Length; i++)
		{
			main.ParachuteBoxPartsTransform[i].parent = main.ParachuteBoxTransform;
			// ParachuteBoxPartsRigidbody needs an entry for every part transform.
			main.ParachuteBoxPartsRigidbody[i] = Body(main.ParachuteBoxPartsTransform[i].gameObject, main.ParachuteBoxPartsRigidbody[i]);
		}
		for (int i = 0; i < main.ParachuteRewardsObj.Length; i++)
		{
			main.ParachuteRewardsObj[i] = main.ParachuteRewardsTransform[i].gameObject;
			main.ParachuteRewardsRigidbody[i] = Body(main.ParachuteRewardsObj[i], main.ParachuteRewardsRigidbody[i]);
		}
	}

	/// <summary>
	/// Shack 6 of 7 stands at x = 1520 and tent 12 of 13 at x = 1900. Both are inside the ground's
	/// span of -1000 to 3000.
	/// </summary>
	static Vector3 ShackAt(int no) { return new Vector3(200f + 220f * no, 0f, 120f); }
	static Vector3 TentAt(int no) { return new Vector3(100f + 150f * no, 0f, 520f); }

	// A building's pick-up places: as many to each building, set out beside it; the object shown is the place itself (its placeholder goes).
	static void PickUpPlaces(GameObject[] objs, Transform[] places, int[] buildingNos, int buildings, Func<int, Vector3> at)
	{
		// each is the number of places to a building. There must be at least as many places as
		// buildings, or each is 0 and i / each throws. Places left over past each * buildings get
		// a building number of buildings or more.
		int each = places.Length / buildings;
		for (int i = 0; i < places.Length; i++)
		{
			buildingNos[i] = i / each;
			// Slots run 3 apart from -6, set 4 to the side. With 3 to a shack, place 4 is building
			// 1, slot 1, at ShackAt(1) + (-3, 0, 4) = (417, 0, 124).
			places[i].position = at(i / each) + new Vector3(3f * (i % each) - 6f, 0f, 4f);
			// Destroy takes effect at the end of the frame, and the slot then points at the
			// place's own object.
			if (objs[i] != places[i].gameObject) UnityEngine.Object.Destroy(objs[i]);
			objs[i] = places[i].gameObject;
		}
	}

	// The body on the object itself; the placeholder that stood for it goes.
	static Rigidbody Body(GameObject obj, Rigidbody placeholder)
	{
		// A null placeholder, or one already on obj, is kept.
		if (placeholder != null && placeholder.gameObject != obj) UnityEngine.Object.Destroy(placeholder.gameObject);
		return Part<Rigidbody>(obj);
	}
}
