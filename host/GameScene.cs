// The host's scene: what Unity's scene files would hold. Every game script once, wired as its inspector fields say.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScene
{
	public static readonly string[] Games = { "DinoSafariGame", "Safari4x4Game", "Dino2Game", "Safari2Game", "IceAgeGame", "TrophyHuntGame", "AssassinGame", "ZombieFortress", "ZombieDinoGame", "ZombieIceAgeGame", "ZombieSafariGame", "ZombieTrophyGame" };
	public static readonly string[] Editions = { "FreeVersion", "AndroidVersion", "KindleVersion", "AmazonVersion", "AmazonTVVersion", "AndroidTVVersion", "TVVersion", "LowVersion" };
	// Arrays with no length in their declaration get the length their loops read.
	const int DefaultArrayLength = 140;
	static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int> {
		{ "ShopBuyChoiceObj", 72 }, { "MapGCObj", 40 }, { "HumanSpawnTransform", 280 }, { "SpawnOccupied", 280 }, { "DinoSpawnTransform", 140 }, { "SpawnTransform", 140 },
	};
	static readonly Dictionary<Type, string> Tags = new Dictionary<Type, string> {
		{ typeof(LoadMainLoop), "LoadingMainLoop" }, { typeof(MenuMainLoop), "MenuMainLoop" }, { typeof(GameControlScripts), "AreaParts" },
		{ typeof(SceneController), "SceneController" }, { typeof(SceneCharacters), "SceneCharacters" }, { typeof(TutorialZombies), "TutorialZombies" },
		{ typeof(IceAgeIslandMainLoop), "AreaOffTutorial" }, { typeof(AIHumanCharacterController), "HumanAI" },
	};
	// Field names that stand for one thing in every script: the ranger himself, the game camera, the animals' root.
	static readonly string[] RangerNames = { "HumanObj", "HumanTransform", "Ranger", "RangerTransform", "RangerObj" };
	static readonly string[] CameraNames = { "OurCamera", "OurCameraObj", "GameCamera", "GameCameraTransform", "CameraObj", "CameraTransform", "OurCameraTransform" };
	static readonly string[] AnimalRootNames = { "AnimalsObj" };
	// Scripts that sit on the animals' root, several a species: their other fields are their own.
	static readonly Type[] AnimalTypes = { typeof(AIBrontosaurusController), typeof(AICanyonCharacterController), typeof(AIFlamingoCharacterController),
		typeof(AIMeerkatCharacterController), typeof(AIMonkeyCharacterController), typeof(AIPteradactylCharacterController), typeof(AIPythonCharacterController),
		typeof(AIScarabCharacterController), typeof(AIZombieController), typeof(AITestBox) };
	// Unity's Script Execution Order (project settings): these wake, start and update before the other scripts, so the TV remote's pause screen
	// does not take the same press of B that opened it, and MainLoop's game and edition flags (copied from LoadMainLoop in its Awake) are set
	// before the other scripts read them in theirs.
	static readonly Type[] ExecutionOrder = { typeof(TVControlsGame), typeof(LoadMainLoop), typeof(MainLoop) };
	static readonly Dictionary<Type, string> Names = new Dictionary<Type, string> { { typeof(AIPortalMirror), "PortalMirror" } };

	public string Game;
	public GameObject Root;
	public GameObject RangerObj;
	public GameObject CameraObj;
	public GameObject AnimalsObj;
	public Dictionary<Type, MonoBehaviour> Scripts = new Dictionary<Type, MonoBehaviour>();
	Dictionary<string, object> shared = new Dictionary<string, object>();
	HashSet<object> placeholders = new HashSet<object>();

	public T Get<T>() where T : MonoBehaviour { return (T)Scripts[typeof(T)]; }

	public static GameScene Build(string game, IEnumerable<string> flags)
	{
		// A null game picks the first in Games.
		if (game == null) game = Games[0];
		if (Array.IndexOf(Games, game) < 0) throw new ArgumentException("unknown game " + game + "; one of: " + string.Join(", ", Games));
		foreach (string flag in flags)
		{
			if (Array.IndexOf(Editions, flag) < 0) throw new ArgumentException("unknown flag " + flag + "; one of: " + string.Join(", ", Editions));
		}
		// Every static engine and stub state is reset before any object of the new scene is made.
		Engine.Reset();
		Rewired.ReInput.Reset();
		ETCInput.Reset();
		ChartboostSDK.Chartboost.Reset();
		AdColony.Reset();
		GameScene scene = new GameScene();
		scene.Game = game;
		scene.Root = new GameObject("Scene");
		// Root stays inactive while scripts are added, flagged and wired, so no script wakes
		// before its fields and LoadMainLoop's flags are set.
		scene.Root.SetActive(false);
		scene.CreateScripts();
		LoadMainLoop load = scene.Get<LoadMainLoop>();
		SetFlag(load, game);
		// Every game whose name starts with Zombie also gets ZombieGame.
		if (game.StartsWith("Zombie")) load.ZombieGame = true;
		foreach (string flag in flags) SetFlag(load, flag);
		scene.Wire();
		scene.Root.SetActive(true);
		// The menu's first frame: every script's Start.
		Engine.Step();
		return scene;
	}

	static void SetFlag(object target, string name)
	{
		// The name must be a public bool field of the target.
		target.GetType().GetField(name).SetValue(target, true);
	}

	void CreateScripts()
	{
		List<Type> types = new List<Type>(ExecutionOrder);
		// The ExecutionOrder types come first, then every other type in the assembly once, in
		// assembly order.
		foreach (Type type in typeof(MainLoop).Assembly.GetTypes()) if (!types.Contains(type)) types.Add(type);
		foreach (Type type in types)
		{
			// The ranger, camera and animals' root are made once, right after the ExecutionOrder
			// scripts, so those scripts' objects come first under Root.
			if (RangerObj == null && Array.IndexOf(ExecutionOrder, type) < 0)
			{
				RangerObj = Home("Ranger", "Ranger", RangerNames);
				RangerObj.AddComponent<CharacterController>();
				CameraObj = Home("Main Camera", "MainCamera", CameraNames);
				CameraObj.AddComponent<Camera>();
				AnimalsObj = Home("AnimalsObj", "AnimalParent", AnimalRootNames);
			}
			// Abstract types and non-MonoBehaviours cannot be added as components.
			if (!type.IsSubclassOf(typeof(MonoBehaviour)) || type.IsAbstract) continue;
			GameObject obj;
			if (type == typeof(GunAimer)) obj = RangerObj;
			else if (type == typeof(ShooterGameCamera)) obj = CameraObj;
			else
			{
				string name;
				obj = new GameObject(Names.TryGetValue(type, out name) ? name : type.Name);
				obj.transform.parent = Array.IndexOf(AnimalTypes, type) >= 0 ? AnimalsObj.transform : Root.transform;
			}
			string tag;
			if (Tags.TryGetValue(type, out tag)) obj.tag = tag;
			// Each script type has exactly one instance, which Get and Reference hand out.
			Scripts[type] = (MonoBehaviour)obj.AddComponent(type);
		}
	}

	GameObject Home(string name, string tag, string[] fieldNames)
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.parent = Root.transform;
		// Every listed field name maps to this one object, so all such fields in all scripts get
		// the same object.
		foreach (string fieldName in fieldNames) shared[fieldName] = obj;
		return obj;
	}

	void Wire()
	{
		List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		foreach (MonoBehaviour script in Scripts.Values)
		{
			// Non-animal scripts are filled first. A field name they filled is then already shared
			// when an animal script asks for it, and the animal gets that same object instead of
			// one of its own.
			if (Array.IndexOf(AnimalTypes, script.GetType()) < 0) scripts.Add(script);
		}
		foreach (MonoBehaviour script in Scripts.Values)
		{
			if (Array.IndexOf(AnimalTypes, script.GetType()) >= 0) scripts.Add(script);
		}
		foreach (MonoBehaviour script in scripts)
		{
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Hidden fields are skipped unless they are arrays or strings, which are still
				// sized and kept non-null.
				if (field.IsDefined(typeof(HideInInspectorAttribute), false) && !field.FieldType.IsArray && field.FieldType != typeof(string)) continue;
				Fill(script, field);
			}
		}
		WireByHand();
	}

	// A field as Unity's inspector would leave it: strings never null, arrays sized, references to the scene's one instance or a placeholder.
	void Fill(MonoBehaviour script, FieldInfo field)
	{
		Type type = field.FieldType;
		object value = field.GetValue(script);
		if (type == typeof(string))
		{
			if (value == null) field.SetValue(script, "");
			return;
		}
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			Array array = (Array)value;
			int length;
			// The table's length wins; otherwise a non-empty array keeps its length, and a null or
			// empty one gets 140. Arrays only ever grow: one already longer than its table entry
			// stays as it is.
			if (!ArrayLengths.TryGetValue(field.Name, out length)) length = array == null || array.Length == 0 ? DefaultArrayLength : array.Length;
			if (array == null || array.Length < length)
			{
				Array sized = Array.CreateInstance(element, length);
				// Existing elements are kept; the new tail starts null and the loop below fills
				// it.
				if (array != null) Array.Copy(array, sized, array.Length);
				array = sized;
				field.SetValue(script, array);
			}
			for (int i = 0; i < array.Length; i++)
			{
				if (element == typeof(string) && array.GetValue(i) == null) array.SetValue("", i);
				else if (array.GetValue(i) == null && IsReference(element)) array.SetValue(Reference(script, element, field.Name + "[" + i + "]"), i);
			}
			return;
		}
		if (value == null && IsReference(type)) field.SetValue(script, Reference(script, type, field.Name));
	}

	static bool IsReference(Type type) { return typeof(UnityEngine.Object).IsAssignableFrom(type); }

	object Reference(MonoBehaviour owner, Type type, string name)
	{
		MonoBehaviour script;
		// A field typed as a scene script gets the scene's one instance of it.
		if (Scripts.TryGetValue(type, out script)) return script;
		object obj;
		// An animal script's own fields are keyed by its type name, so two species with the same
		// field name do not share one object.
		if (Array.IndexOf(AnimalTypes, owner.GetType()) >= 0 && !shared.ContainsKey(name)) name = owner.GetType().Name + "." + name;
		if (!shared.TryGetValue(name, out obj))
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject placeholder = new GameObject(name);
				placeholder.transform.parent = owner.transform;
				// Pop-up GUI starts hidden; the code shows it.
				if (name.Contains("GUI")) placeholder.SetActive(false);
				placeholders.Add(placeholder);
				obj = placeholder;
			}
			else
			{
				// Assets are made anew for every field and never stored in shared.
				UnityEngine.Object asset = type == typeof(Material) ? new Material((Material)null) : (UnityEngine.Object)Activator.CreateInstance(type);
				asset.name = name;
				return asset;
			}
			shared[name] = obj;
		}
		// Everything stored in shared is a GameObject; As returns the component wanted, adding it
		// when it is missing.
		return As((GameObject)obj, type);
	}

	static object As(GameObject obj, Type type)
	{
		if (type == typeof(GameObject)) return obj;
		if (type == typeof(Transform)) return obj.transform;
		Component component = obj.GetComponent(type);
		if (component == null) component = obj.AddComponent(type);
		return component;
	}

	// A component on the object that holds it: the one there, else a new one.
	static T Part<T>(GameObject obj) where T : Component { return (T)As(obj, typeof(T)); }

	// Placeholders that a part's own object replaces.
	void Drop(params Component[] olds)
	{
		foreach (Component old in olds)
		{
			// Only placeholder objects are destroyed; the homes and the scripts' own objects stay.
			if (old != null && placeholders.Contains(old.gameObject)) UnityEngine.Object.Destroy(old.gameObject);
		}
	}

	public string Describe()
	{
		return Game + " with " + Scripts.Count + " scripts";
	}
}
