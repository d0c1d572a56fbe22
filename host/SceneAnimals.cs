// The host's scene: The animals, their spawns and the award chain.
using System;
using UnityEngine;
using UnityEngine.AI;

public partial class GameScene
{
	// Shop numbers of the animals, as the shop's inspector lists them (MainLoop.IsDinosaur/IsSafari/IsAssassin mark the game they belong to).
	public const int BrontosaurusShopNo = 0, RaptorShopNo = 1, VelociraptorShopNo = 2, PteradactylShopNo = 3, CanyonShopNo = 4,
		FlamingoShopNo = 5, MeerkatShopNo = 7, MonkeyShopNo = 8, ScarabShopNo = 9;
	// How many of each species the scene holds.
	public const int Brontosauruses = 2, Raptors = 3, Velociraptors = 3, Canyons = 6, Flamingos = 4, Meerkats = 4, Monkeys = 3, Pteradactyls = 2;
	// The Canyon herd are wildebeest: the quest's number for them, that of the Safari map's fourth icon (MapGCObj[4], MapGCWildeBeastTransform).
	public const int WildebeestQuestNo = 4;

	/// <summary>
	/// Sets MainLoop's and SceneController's per-species data and spawn points, then wires each
	/// species' scripts. The SceneController spawn arrays are laid out first because several
	/// species below clone them.
	/// </summary>
	void WireAnimals()
	{
		MainLoop main = Get<MainLoop>();
		SceneController scene = Get<SceneController>();
		main.FarClipPlaneMax = 70;
		// Shop numbers index MainLoop's flag arrays. The scarab is marked both as a dinosaur and
		// as an assassin animal.
		foreach (int no in new[] { BrontosaurusShopNo, RaptorShopNo, VelociraptorShopNo, PteradactylShopNo, ScarabShopNo }) main.IsDinosaur[no] = true;
		foreach (int no in new[] { CanyonShopNo, FlamingoShopNo, MeerkatShopNo, MonkeyShopNo }) main.IsSafari[no] = true;
		main.IsAssassin[ScarabShopNo] = true;

		// Spawn points per mode, spread over the island.
		scene.HumanSpawnMax = 270;
		// Spread fills every entry of the array, not just up to HumanSpawnMax. It places 20 points
		// a row, 45 apart, from (20,0,20), so point 21 sits at (65,0,65).
		Spread(scene.HumanSpawnTransform, 20, new Vector3(20f, 0f, 20f), 45f);
		scene.DinoSpawnMax = 130;
		scene.DinoLocalSpawnMax = 130;
		// The dinosaur points run 13 a row and 70 apart, so point 13 starts the second row at
		// (40,0,105).
		Spread(scene.DinoSpawnTransform, 13, new Vector3(40f, 0f, 35f), 70f);
		scene.SafariSpawnMin = 0;
		scene.SafariSpawnMax = 130;
		Spread(scene.SafariSpawnTransform, 13, new Vector3(30f, 0f, 45f), 70f);
		scene.IceAgeSpawnMax = 130;
		Spread(scene.IceAgeSpawnTransform, 13, new Vector3(50f, 0f, 25f), 70f);
		scene.CanyonSpawnMax = 10;
		Spread(scene.CanyonSpawnTransform, 5, new Vector3(720f, 0f, 100f), 12f);
		scene.CanyonSvannahMax = 16;
		Spread(scene.CanyonSvannahTransform, 4, new Vector3(600f, 0f, 100f), 20f);
		scene.FlamingoSpawnMax = 20;
		Spread(scene.FlamingoSpawnTransform, 5, new Vector3(300f, 0f, 800f), 30f);
		scene.MeerkatSpawnMax = 12;
		Spread(scene.MeerkatSpawnTransform, 4, new Vector3(500f, 0f, 500f), 8f);
		scene.MonkeySpawnMax = 10;
		Spread(scene.MonkeySpawnTransform, 5, new Vector3(200f, 4f, 300f), 15f);
		// The gas canister and mine points are the human AI's own transforms, so both scripts
		// share one object for each.
		scene.GasCanisterTrans = Get<AIHumanCharacterController>().GasCanisterTransform;
		scene.ProxMineTrans = Get<AIHumanCharacterController>().ProxMineTransform;

		// Games whose name contains Safari but not Dino get "Safari", names containing IceAge get
		// "IceAge", and all the rest get "Dinosaur", DinoSafariGame included. The result names
		// fields below.
		string mode = Game.Contains("Safari") && !Game.Contains("Dino") ? "Safari" : Game.Contains("IceAge") ? "IceAge" : "Dinosaur";
		WireBrontosauruses(mode);
		WireCanyons();
		WireFlamingos();
		WireMeerkats();
		WireMonkeys();
		WirePteradactyls();
		WirePython();
		WireScarabs();
	}

	// Brontosaurus-class animals: the herd of Brontosauruses, the Raptor pack and the Velociraptor pack.
	void WireBrontosauruses(string mode)
	{
		// The first animal of each species is set up fully before Herd copies it, so every copy
		// starts with its settings.
		AIBrontosaurusController first = Get<AIBrontosaurusController>();
		Body(first, new Vector3(3f, 4f, 8f));
		Sounds(first);
		first.Brontosaurus = true;
		first.AnimalHasTail = true;
		// Body moves the tail point under the model, so this places it 6 behind and 1 above the
		// model's origin.
		first.AnimalTailColTrans.localPosition = new Vector3(0f, 1f, -6f);
		first.SpawnMax = 10;
		Drop(first.SafeAreaTransform);
		// Passing the array as the params argument drops each placeholder in it. The array is then
		// replaced by ten new points under the animal's own object.
		Drop(first.SpawnTransform);
		first.SpawnTransform = Points(first.SpawnMax, "Brontosaurus spawn", first.transform);
		// Ten points, 5 a row and 20 apart, from (420,0,260) make two rows; the last point is at
		// (500,0,280).
		Spread(first.SpawnTransform, 5, new Vector3(420f, 0f, 260f), 20f);
		first.AnimalScaredOfRanger = true;
		first.AnimalWalkSpeed = 1f;
		first.AnimalRunSpeed = 3f;
		first.AnimalKillDistance = 3f;
		first.AnimalAttackDistance = 8f;
		first.AnimalHitCountDie = 6;
		first.XpAddValue = 10f;
		first.AnimalAnimation["Die"].length = 2f;
		first.AnimalAnimation["Attack"].length = 1.5f;
		first.AnimalAnimation["RunLeap"].length = 1.5f;
		// unique runs from 1 to 8 over the 2 + 3 + 3 animals. Numbers 1 and 2 stay Brontosauruses,
		// 3 to 5 become Raptors, and 6 to 8 become Velociraptors. The same number is also the
		// water number.
		int unique = 1;
		foreach (AIBrontosaurusController animal in Herd(first, Brontosauruses + Raptors + Velociraptors))
		{
			animal.AnimalUniqueNo = unique;
			animal.AnimalWaterNo = unique;
			// Sets the bool field named by mode, for example Safari, on every member of the herd.
			typeof(AIBrontosaurusController).GetField(mode).SetValue(animal, true);
			// Each animal that is not a Brontosaurus undoes the Brontosaurus settings it copied
			// from the first and takes the mode's spawn points.
			if (unique > Brontosauruses)
			{
				animal.Brontosaurus = false;
				animal.AnimalHasTail = false;
				animal.AnimalScaredOfRanger = false;
				animal.AnimalCanHurt = true;
				animal.AnimalBodyObj.transform.localScale = new Vector3(1f, 1.5f, 2.5f);
				animal.AnimalBodyObj.transform.localPosition = new Vector3(0f, 0.75f, 0f);
				animal.AnimalAttackTransform.localPosition = new Vector3(0f, 0f, 2.5f);
				// As Start copies them from the mode's spawn points (the menu's Play may come first).
				animal.SpawnMax = (int)Field(Get<SceneController>(), mode == "Dinosaur" ? "DinoSpawnMax" : mode + "SpawnMax");
				// Cloning gives each animal its own array, while the points inside it stay the
				// SceneController's. "Dinosaur" reads DinoSpawnTransform, and the other modes read
				// fields such as SafariSpawnTransform.
				animal.SpawnTransform = (Transform[])((Transform[])Field(Get<SceneController>(), mode == "Dinosaur" ? "DinoSpawnTransform" : mode + "SpawnTransform")).Clone();
				animal.AnimalKillDistance = 1.5f;
				animal.AnimalAttackDistance = 6f;
			}
			if (unique > Brontosauruses && unique <= Brontosauruses + Raptors)
			{
				animal.Raptor = true;
				animal.AnimalColObj.name = "Raptor";
				animal.AnimalNo = RaptorShopNo;
				animal.AnimalCanRunLeap = true;
				animal.SfxCanRoar = true;
				animal.AnimalRunSpeed = 6f;
				animal.AnimalHitCountDie = 3;
				animal.XpAddValue = 5f;
			}
			if (unique > Brontosauruses + Raptors)
			{
				animal.Velociraptor = true;
				animal.AnimalColObj.name = "Velociraptor";
				animal.AnimalNo = VelociraptorShopNo;
				animal.SfxCanCallOut = true;
				animal.AnimalRushAttack = true;
				animal.AnimalRunSpeed = 7f;
				animal.AnimalAttackDamage = 10;
				animal.AnimalHitCountDie = 2;
				animal.XpAddValue = 4f;
			}
			// Set after the species checks, so Raptors and Velociraptors carry their own shop
			// numbers. The Brontosauruses keep whatever AnimalNo the first had.
			animal.AnimalTypeNo = animal.AnimalNo;
			unique++;
		}
	}

	// The Canyon herd: a stampede out of the canyon onto the savannah.
	void WireCanyons()
	{
		AICanyonCharacterController first = Get<AICanyonCharacterController>();
		Body(first, new Vector3(1.2f, 1.6f, 2.2f));
		// Body has just put an AudioSource for AnimalGallopSound on the model; this sets it to
		// loop.
		first.AnimalGallopSound.loop = true;
		Drop(first.SpawnTransform);
		Drop(first.SuvannahTransform);
		first.AnimalShopNo = CanyonShopNo;
		first.AnimalTypeNo = CanyonShopNo;
		// One value goes to both places: AnimalsQuestUnlocked[4] and AnimalQuestNo both become 4.
		first.AnimalQuestNo = Get<MainLoop>().AnimalsQuestUnlocked[CanyonShopNo] = WildebeestQuestNo;
		// The map finds the Safari animals by their parent's tag and the wildebeest by its body's name.
		first.gameObject.tag = "SafariAnimals";
		first.AnimalObj.name = "Wildebeast";
		first.AnimalRunSpeed = 10f;
		first.AnimalWalkSpeed = 1.2f;
		first.AnimalHitCountDie = 2;
		first.XpAddValue = 3f;
		first.AnimalAnimation["Die"].length = 1.5f;
		int unique = 20;
		// The six Canyons are numbered 20 to 25.
		foreach (AICanyonCharacterController animal in Herd(first, Canyons)) animal.AnimalUniqueNo = unique++;
	}

	// Flamingos: walk and fly bodies, one rigidbody over both colliders.
	void WireFlamingos()
	{
		AIFlamingoCharacterController first = Get<AIFlamingoCharacterController>();
		GameObject model = first.AnimalObj;
		// Flamingos do not go through Body, because they have two bodies. The script's own object
		// becomes the code object and the model becomes the transform.
		Own(first, "AnimalCodeObj", first.gameObject);
		Own(first, "AnimalTransform", model.transform);
		// The walk and fly objects go under the model so both move with it.
		first.AnimalWalkObj.transform.parent = model.transform;
		first.AnimalFlyObj.transform.parent = model.transform;
		Part<Animation>(first, "AnimalWalkAnimation", first.AnimalWalkObj);
		Part<Animation>(first, "AnimalFlyAnimation", first.AnimalFlyObj);
		Limb(first, first.AnimalWalkObj, first.AnimalWalkBodyObj, "AnimalWalkRenderer", "AnimalWalkCollider", "AnimalWalkColObj", "AnimalWalkColTrans", new Vector3(0.5f, 1.4f, 0.6f));
		Limb(first, first.AnimalFlyObj, first.AnimalFlyBodyObj, "AnimalFlyRenderer", "AnimalFlyCollider", "AnimalFlyColObj", "AnimalFlyColTrans", new Vector3(1.5f, 0.4f, 1f));
		// A single kinematic rigidbody sits on the model rather than one on each collider.
		Part<Rigidbody>(first, "AnimalRigidbody", model).isKinematic = true;
		Part<NavMeshAgent>(first, "AnimalNavMeshAgent", model);
		Part<AudioSource>(first, "FamingoSound", model);
		Under(model, first.AnimalShadowObj, first.AnimalShadowRealObj, first.AnimalWaterSplashMove, first.AnimalSplashMoveTransform.gameObject);
		model.name = "Flamingo";
		first.AnimalWalkBodyObj.name = "Flamingo body";
		first.AnimalFlyBodyObj.name = "Flamingo flying body";
		first.SpawnMax = Get<SceneController>().FlamingoSpawnMax;
		Drop(first.SpawnTransform);
		// The clone gives the flamingo its own array of SceneController's flamingo points, and
		// SpawnMax follows FlamingoSpawnMax, which is 20.
		first.SpawnTransform = (Transform[])Get<SceneController>().FlamingoSpawnTransform.Clone();
		first.AnimalShopNo = FlamingoShopNo;
		first.AnimalTypeNo = FlamingoShopNo;
		first.AnimalHitCountDie = 2;
		first.XpAddValue = 2f;
		// The four flamingos are numbered 30 to 33.
		int unique = 30;
		foreach (AIFlamingoCharacterController animal in Herd(first, Flamingos)) animal.AnimalUniqueNo = unique++;
	}

	// Meerkats: each pops up and down at the mounds, MeerkatNo its slot in SceneController.MeerkatTransform.
	void WireMeerkats()
	{
		AIMeerkatCharacterController first = Get<AIMeerkatCharacterController>();
		Body(first, new Vector3(0.3f, 0.4f, 0.3f));
		first.AnimalShopNo = MeerkatShopNo;
		first.AnimalTypeNo = MeerkatShopNo;
		first.XpAddValue = 1f;
		int unique = 40;
		foreach (AIMeerkatCharacterController animal in Herd(first, Meerkats))
		{
			// MeerkatNo counts from 0 while AnimalUniqueNo counts from 40, so the four meerkats
			// get slots 0 to 3 and numbers 40 to 43.
			animal.MeerkatNo = unique - 40;
			animal.AnimalUniqueNo = unique++;
		}
	}

	// Monkeys: each sits in a tree, MonkeyNo its slot in SceneController.MonkeyTransform.
	void WireMonkeys()
	{
		AIMonkeyCharacterController first = Get<AIMonkeyCharacterController>();
		Body(first, new Vector3(0.5f, 0.8f, 0.5f));
		first.AnimalShopNo = MonkeyShopNo;
		first.AnimalTypeNo = MonkeyShopNo;
		first.XpAddValue = 1f;
		int unique = 50;
		foreach (AIMonkeyCharacterController animal in Herd(first, Monkeys))
		{
			// The three monkeys likewise get slots 0 to 2 and numbers 50 to 52.
			animal.MonkeyNo = unique - 50;
			animal.AnimalUniqueNo = unique++;
		}
	}

	// Pteradactyls: a flying body, and a ragdoll of its own that falls and fades when it dies.
	void WirePteradactyls()
	{
		AIPteradactylCharacterController first = Get<AIPteradactylCharacterController>();
		GameObject model = first.PterdactylObj;
		GameObject body = first.PterdactylBodyObj;
		Own(first, "AnimalCodeObj", first.gameObject);
		Own(first, "Pterdactyl", model.transform);
		Part<NavMeshAgent>(first, "PterdactylNavMeshAgent", model);
		Part<Animation>(first, "PterdactylAnimation", model);
		Part<AudioSource>(first, "PterdactylScreamSound", model);
		body.transform.parent = model.transform;
		body.transform.localScale = new Vector3(3f, 0.6f, 1.5f);
		body.transform.localPosition = new Vector3(0f, 1f, 0f);
		// The renderer, box collider and kinematic rigidbody all sit on the body, which is also
		// the collision object.
		Part<Renderer>(first, "PterdactylRenderer", body);
		body.AddComponent<BoxCollider>();
		Part<Rigidbody>(first, "PterdactylRigidbody", body).isKinematic = true;
		Own(first, "PterdactylColObj", body);
		Own(first, "PterdactylColTrans", body.transform);
		Under(model, first.PterdactylShadowObj, first.PterdactylShadowRealObj, first.PterdactylShadowTrans.gameObject);
		Part<Renderer>(first, "PterdactylRagRenderer", first.PterRagObj);
		first.PterRagObj.AddComponent<Rigidbody>();
		// The ragdoll has a non-kinematic rigidbody but starts inactive, so its physics do not run
		// until something activates it.
		first.PterRagObj.SetActive(false);
		RagdollInstantiator ragdoll = first.gameObject.AddComponent<RagdollInstantiator>();
		ragdoll.RagdollObj = first.PterRagObj;
		ragdoll.BodyTransform = model.transform;
		first.OurRagdollInstantiator = ragdoll;
		// Pteradactyls use the dinosaur points, with DinoLocalSpawnMax (130) as their limit.
		first.SpawnMax = Get<SceneController>().DinoLocalSpawnMax;
		Drop(first.SpawnTransform);
		first.SpawnTransform = (Transform[])Get<SceneController>().DinoSpawnTransform.Clone();
		model.name = "Pteradactyl model";
		body.name = "Pteradactyl";
		first.PterRagObj.name = "Pteradactyl ragdoll";
		first.AnimalShopNo = PteradactylShopNo;
		first.PterdactylFlySpeed = 7f;
		first.PterdactylGlideSpeed = 4f;
		first.PterdactylSwoopSpeed = 9f;
		first.AnimalAttackDamage = 5;
		first.XpAddValue = 8f;
		int unique = 60;
		// The two pteradactyls are numbered 60 and 61.
		foreach (AIPteradactylCharacterController animal in Herd(first, Pteradactyls)) animal.AnimalUniqueNo = unique++;
	}

	// The python sets off to its destination.
	void WirePython()
	{
		AIPythonCharacterController python = Get<AIPythonCharacterController>();
		Body(python, new Vector3(0.4f, 0.3f, 4f));
		// The python starts at (380,0,420); its destination is 40 further along z, and its agent
		// speed is 1.
		python.AnimalTransform.position = new Vector3(380f, 0f, 420f);
		python.SnakeDestination.position = new Vector3(380f, 0f, 460f);
		python.AnimalNavMeshAgent.speed = 1f;
	}

	// The scarab swarm: twelve scarabs that come out of the mounds.
	void WireScarabs()
	{
		AIScarabCharacterController swarm = Get<AIScarabCharacterController>();
		swarm.AnimalShopNo = ScarabShopNo;
		swarm.ScarabAttackDistance = 12f;
		swarm.AnimalAttackDamage = 1;
		swarm.XpAddValue = 1f;
		// The mounds are laid out eight a row, 9 apart, from (700,0,600).
		Spread(swarm.ScarabMoundsTransform, 8, new Vector3(700f, 0f, 600f), 9f);
		// The loop follows ScarabObj's length and indexes every scarab array with the same i, so
		// each of those arrays must be at least as long.
		for (int i = 0; i < swarm.ScarabObj.Length; i++)
		{
			GameObject scarab = swarm.ScarabObj[i];
			GameObject col = swarm.ScarabColObj[i];
			scarab.transform.parent = swarm.ScarabAllObj.transform;
			scarab.name = "Scarab body";
			col.name = "Scarab";
			// Each placeholder at index i is destroyed before its slot is pointed at the scarab's
			// own objects.
			Drop(swarm.ScarabTransform[i], swarm.ScarabAnimation[i], swarm.ScarabRenderer[i], swarm.ScarabRigidbody[i], swarm.ScarabColTrans[i]);
			swarm.ScarabTransform[i] = scarab.transform;
			swarm.ScarabAnimation[i] = scarab.AddComponent<Animation>();
			swarm.ScarabRenderer[i] = scarab.AddComponent<Renderer>();
			// The collision object hangs under the scarab with a small box collider and a
			// kinematic rigidbody. The look-at and face points also follow the scarab, with the
			// face point 0.2 ahead.
			col.transform.parent = scarab.transform;
			col.transform.localScale = new Vector3(0.15f, 0.1f, 0.2f);
			col.AddComponent<BoxCollider>();
			swarm.ScarabRigidbody[i] = col.AddComponent<Rigidbody>();
			swarm.ScarabRigidbody[i].isKinematic = true;
			swarm.ScarabColTrans[i] = col.transform;
			swarm.ScarabLookAt[i].parent = scarab.transform;
			swarm.ScarabFaceAssassin[i].parent = scarab.transform;
			swarm.ScarabFaceAssassin[i].localPosition = new Vector3(0f, 0f, 0.2f);
		}
	}

	// An animal's body as its prefab holds it: the model moves (agent, animation, sounds); its body holds the renderer, and the body's collider its rigidbody.
	void Body(MonoBehaviour animal, Vector3 size)
	{
		// AnimalObj, AnimalBodyObj and AnimalColObj are read without a check, so the script must
		// have them. The other names below are used only when the type declares them.
		GameObject model = (GameObject)Field(animal, "AnimalObj");
		GameObject body = (GameObject)Field(animal, "AnimalBodyObj");
		Own(animal, "AnimalCodeObj", animal.gameObject);
		Own(animal, "AnimalTransform", model.transform);
		if (animal.GetType().GetField("AnimalNavMeshAgent") != null) Part<NavMeshAgent>(animal, "AnimalNavMeshAgent", model);
		Part<Animation>(animal, "AnimalAnimation", model);
		body.transform.parent = model.transform;
		// The body is raised by half its height so its base rests on the model's origin; the
		// Brontosaurus's height of 4 puts it at 2.
		body.transform.localPosition = new Vector3(0f, size.y / 2f, 0f);
		body.transform.localScale = size;
		Part<Renderer>(animal, "AnimalRenderer", body);
		GameObject col = (GameObject)Field(animal, "AnimalColObj");
		col.transform.parent = body.transform;
		col.transform.localPosition = Vector3.zero;
		Part<Collider>(animal, "AnimalCollider", col);
		// The collision object carries the collider and a kinematic rigidbody, so it moves only
		// with its parents.
		Part<Rigidbody>(animal, "AnimalRigidbody", col).isKinematic = true;
		Own(animal, "AnimalColTrans", col.transform);
		foreach (string name in new[] { "AnimalSound", "AnimalGallopSound", "MeerkatSound", "MonkeySound" })
		{
			if (animal.GetType().GetField(name) != null) Part<AudioSource>(animal, name, model);
		}
		foreach (string name in new[] { "AnimalShadowObj", "AnimalShadowRealObj", "AnimalWaterSplashStanding", "AnimalSplashStandTransform", "AnimalAttackTransform", "AnimalTailColTrans", "AnimalTailRigidbody" })
		{
			if (animal.GetType().GetField(name) == null) continue;
			object part = Field(animal, name);
			// Each part is moved under the model, whether the field holds it as a component or as
			// an object.
			Under(model, part is Component ? ((Component)part).gameObject : (GameObject)part);
		}
		// The attack point sits one body length ahead, which is 8 for the Brontosaurus.
		if (animal.GetType().GetField("AnimalAttackTransform") != null) ((Transform)Field(animal, "AnimalAttackTransform")).localPosition = new Vector3(0f, 0f, size.z);
		if (animal.GetType().GetField("AnimalTailRigidbody") != null) ((Rigidbody)Field(animal, "AnimalTailRigidbody")).isKinematic = true;
		// The collision name comes from the type name: AIBrontosaurusController gives Brontosaurus
		// and AICanyonCharacterController gives Canyon, because "CharacterController" is removed
		// before "Controller".
		col.name = animal.GetType().Name.Replace("AI", "").Replace("CharacterController", "").Replace("Controller", "");
		body.name = col.name + " body";
	}

	// A Brontosaurus-class animal's calls, on its own sound controller.
	void Sounds(AIBrontosaurusController animal)
	{
		// The sound controller sits on the script's object and plays through a new AudioSource on
		// the model, with five named empty clips.
		AnimalSFXController sfx = animal.gameObject.AddComponent<AnimalSFXController>();
		sfx.AnimalAudioSource = animal.AnimalObj.AddComponent<AudioSource>();
		sfx.CallOutClip = new AudioClip { name = "CallOut" };
		sfx.RoarClip = new AudioClip { name = "Roar" };
		sfx.DieClip = new AudioClip { name = "Die" };
		sfx.TailClip = new AudioClip { name = "Tail" };
		sfx.PushClip = new AudioClip { name = "Push" };
		animal.OurAnimalSFXController = sfx;
	}

	// A flamingo's walk or fly body: renderer and collider on one object under its animation.
	void Limb(MonoBehaviour animal, GameObject parent, GameObject body, string renderer, string collider, string colObj, string colTrans, Vector3 size)
	{
		// As in Body, the limb is raised by half its height under its parent, and it holds its
		// renderer and collider itself.
		body.transform.parent = parent.transform;
		body.transform.localPosition = new Vector3(0f, size.y / 2f, 0f);
		body.transform.localScale = size;
		Part<Renderer>(animal, renderer, body);
		Part<Collider>(animal, collider, body);
		Own(animal, colObj, body);
		Own(animal, colTrans, body.transform);
	}

	// The first animal of a species and its copies: each with its own objects and materials, under the animals' root.
	T[] Herd<T>(T first, int count) where T : MonoBehaviour
	{
		T[] herd = new T[count];
		herd[0] = first;
		GameObject source = first.gameObject;
		// The source is inactive while it is copied, so each copy starts inactive and is switched
		// on only after its Material fields get fresh materials. The source is switched back on at
		// the end.
		source.SetActive(false);
		// With a count of 1 the loop makes no copies, and the herd is the first animal alone.
		for (int i = 1; i < count; i++)
		{
			GameObject copy = UnityEngine.Object.Instantiate(source, source.transform.position, source.transform.rotation);
			// Each copy keeps the source's name, so all members of a herd share one name.
			copy.name = source.name;
			copy.transform.parent = AnimalsObj.transform;
			herd[i] = copy.GetComponent<T>();
			foreach (System.Reflection.FieldInfo field in typeof(T).GetFields())
			{
				// Every public Material field gets a new empty material named after the field, so
				// no copy shares the source's material.
				if (field.FieldType == typeof(Material)) field.SetValue(herd[i], new Material((Material)null) { name = field.Name });
			}
			copy.SetActive(true);
		}
		source.SetActive(true);
		return herd;
	}

	// Points laid out in rows over the island.
	static void Spread(Transform[] points, int perRow, Vector3 origin, float spacing)
	{
		// The column is i % perRow and the row is i / perRow. With 5 a row and a spacing of 20, i
		// = 7 lands at origin + (40,0,20), keeping the origin's height.
		for (int i = 0; i < points.Length; i++) points[i].position = origin + new Vector3((i % perRow) * spacing, 0f, (i / perRow) * spacing);
	}

	/// <summary>
	/// Only public instance fields are found, looked up by name on the script's actual type.
	/// </summary>
	static object Field(MonoBehaviour script, string name) { return script.GetType().GetField(name).GetValue(script); }

	// A field set to an object of the animal's prefab; the placeholder it replaces goes.
	void Own(MonoBehaviour script, string name, object value)
	{
		object old = Field(script, name);
		GameObject oldObj = old is Component ? ((Component)old).gameObject : old as GameObject;
		GameObject newObj = value is Component ? ((Component)value).gameObject : value as GameObject;
		script.GetType().GetField(name).SetValue(script, value);
		// The old object is destroyed only if it was a placeholder and is not the new value's own
		// object, so parts set earlier survive.
		if (oldObj != null && oldObj != newObj && placeholders.Contains(oldObj)) UnityEngine.Object.Destroy(oldObj);
	}

	// A component of the animal's prefab, on the object that holds it.
	T Part<T>(MonoBehaviour script, string name, GameObject home) where T : Component
	{
		// Finds T on the home object or adds it, then stores it in the named field, destroying any
		// placeholder that field held.
		T part = Part<T>(home);
		Own(script, name, part);
		return part;
	}

	// New points of a prefab's own.
	static Transform[] Points(int count, string name, Transform parent)
	{
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			// Each point is a new object with the same name, placed under the given parent.
			points[i] = new GameObject(name).transform;
			points[i].parent = parent;
		}
		return points;
	}

	static void Under(GameObject parent, params GameObject[] children)
	{
		foreach (GameObject child in children) child.transform.parent = parent.transform;
	}
}
