// The host's scene: The pause map, options, tracker, TV remote and death screens.
// The options screen's close button is MenuMainLoop.HelpOff (it hides the options and, in a game, calls MainLoop.OptionsClosed).
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class GameScene
{
	// The map scroll's clips: the map shows 40% into the opening.
	public const float ScrollQuestOpenLength = 1.5f;
	public const float ScrollQuestCloseLength = 1f;
	// Where the tracker leads, and how fast its star runs.
	public static readonly Vector3 TrackerTarget = new Vector3(60f, 0f, 80f);
	public const float StarBurstSpeed = 8f;

	/// <summary>
	/// Sets the map scroll's clip lengths and icons, lays the tracker's star, hides the screens and
	/// moves the HUD onto the game canvas.
	/// </summary>
	void WireScreens()
	{
		MainLoop main = Get<MainLoop>();
		NGUIMessages messages = Get<NGUIMessages>();

		// The map shows at 40% of 1.5 s, which is 0.6 s into the opening.
		messages.MapScrollAnimation["ScrollQuestOpen"].length = ScrollQuestOpenLength;
		messages.MapScrollAnimation["ScrollQuestClose"].length = ScrollQuestCloseLength;

		// The map's icons follow the ranger, the rides and the quest animal.
		messages.MapRangerTransform = RangerObj.transform;
		messages.MapAssassinTransform = RangerObj.transform;
		messages.MapJeepTransform = Get<CarMain>().JeepTransform;
		// The bike and skidoo icons both follow the bike.
		messages.MapBikeTransform = Get<BikeMain>().transform;
		messages.MapSkidooTransform = Get<BikeMain>().transform;
		messages.MapHorseTransform = Get<AHorseCharacterController>().transform;
		messages.MapBoatTransform = Get<RiverBoatMain>().transform;
		// The Safari animals and the wildebeest are left for the map to find (the canyon herd's tag and name).
		messages.GameSafariObj = null;
		messages.MapWildeBeastTransform = null;
		Transform[] icons;
		// Modes are tested in this order, and any other game gets the dinosaur icons.
		if (main.Safari4x4Game || main.Safari2Game || main.ZombieSafariGame) icons = new[] { messages.MapGCElephantTransform, messages.MapGCGiraffeTransform, messages.MapGCReedBuckTransform, messages.MapGCWildeBeastTransform, messages.MapGCZebraTransform, messages.MapGCRhinoTransform, messages.MapGCLionTransform, messages.MapGCLionessTransform, messages.MapGCLemurTransform, messages.MapGCOstrichTransform, messages.MapGCWarthogTransform, messages.MapGCBuffaloTransform };
		else if (main.IceAgeGame || main.ZombieIceAgeGame) icons = new[] { messages.MapGCBearTransform, messages.MapGCWolfTransform, messages.MapGCMammothTransform, messages.MapGCMegalocerosTransform, messages.MapGCSabertoothTransform, messages.MapGCWoolyRhinoTransform, messages.MapGCDoedicurusTransform, messages.MapGCDiatrymaTransform };
		else if (main.TrophyHuntGame || main.ZombieTrophyGame) icons = new[] { messages.MapGCBearTransform, messages.MapGCWolfTransform, messages.MapGCBadgerTransform, messages.MapGCBisonTransform, messages.MapGCFoxTransform, messages.MapGCMallardTransform, messages.MapGCMooseTransform, messages.MapGCSquirrelTransform, messages.MapGCStagTransform, messages.MapGCWildBoarTransform };
		else icons = new[] { messages.MapGCDilophosaurusTransform, messages.MapGCTRexTransform, messages.MapGCTriceratopsTransform, messages.MapGCParasaurolohusTransform, messages.MapGCEuoplocephalusTransform, messages.MapGCSpinosaurusTransform, messages.MapGCDimetrodonTransform };
		// Slot 0 of MapGCObj is left as it is and the icons fill from 1, so the twelve Safari
		// icons need 13 slots.
		for (int i = 0; i < icons.Length; i++) messages.MapGCObj[i + 1] = icons[i].gameObject;

		// The tracker's star: its own, shown with the tracker (the tutorial's star is the tutorial's).
		GameObject star = new GameObject("TrackerStarBurst");
		star.transform.parent = main.StarBurstTrackerObj.transform;
		NavMeshAgent agent = star.AddComponent<NavMeshAgent>();
		agent.speed = StarBurstSpeed;
		main.StarBurstObj = star;
		main.StarBurstTransform = star.transform;
		main.StarBurstNavMeshAgent = agent;
		main.TrackerTargetTransform.position = TrackerTarget;
		// The tracker, shop item 63, is in every game's shop.
		main.IsDinosaur[63] = main.IsSafari[63] = main.IsIceAge[63] = main.IsTrophyHunt[63] = main.IsFortress[63] = main.IsAssassin[63] = true;

		// The TV remote's item bar: its second group (mirror, mines, medikits) as MediKitsButtonActivate sets it.
		TVControlsGame remote = Get<TVControlsGame>();
		remote.SecondMinNo = 7;
		remote.SecondMaxNo = 9;

		// The screens: hidden until the code shows them; the map and the tracker named so that the screen command shows them.
		foreach (GameObject screen in new[] { Get<MenuMainLoop>().HelpObj, messages.MapScrollObj, messages.MapObj, main.ContinueObj, main.ContinueAdObj, main.ContinueDieObj, main.StarBurstTrackerObj, main.TrackerSymbolOn })
		{
			screen.SetActive(false);
		}
		// The " Screen" ending is what the screen command goes by, so renaming these takes them
		// out of its reach.
		messages.MapObj.name = "MapObj Screen";
		main.StarBurstTrackerObj.name = "StarBurstTrackerObj Screen";
		main.TrackerSymbolOn.name = "TrackerSymbolOn Screen";

		// The HUD: the labels, buttons and GUI that MainLoop, the ranger and the jeep show in play sit on the game's canvas (the tutorial's NGUI does not).
		foreach (MonoBehaviour script in new MonoBehaviour[] { main, Get<AIHumanCharacterController>(), Get<CarMain>() })
		{
			foreach (Transform part in script.transform)
			{
				// Only direct children are checked. The canvas is skipped so it never becomes its
				// own child. A name containing "NGUI" stays put even if it also contains "Button",
				// and the name tests are case-sensitive.
				if (part.gameObject != main.CanvasGUIObj && !part.name.Contains("NGUI") && (part.GetComponent<Text>() != null || part.name.Contains("GUIObj") || part.name.Contains("Button"))) part.parent = main.CanvasGUIObj.transform;
			}
		}
	}
}
