// The host's scene: the inspector values and objects that the generic wiring cannot guess.
using UnityEngine;

public partial class GameScene
{
	// The island's map areas: engine scenes whose roots are blank placeholders, spread over the island.
	public const int MapAreas = 31;
	public const float MapAreaSpacing = 400f;
	// Frames a GUI tween runs before it calls its finish method.
	public const int TweenFrames = 30;

	void WireByHand()
	{
		WireStart();
		WireRanger();
		WireAnimals();
		WireZombies();
		WireRides();
		WireItems();
		WireScreens();
		WireTutorial();
	}

	// The loading screen, the menu, the fades and the map areas.
	void WireStart()
	{
		GameObject menuUI = new GameObject("Menu UI");
		menuUI.tag = "Menu UI";
		menuUI.transform.parent = Root.transform;

		FadeScript fade = Get<FadeScript>();
		fade.FadeCanvasGroup = fade.gameObject.AddComponent<CanvasGroup>();
		Get<MenuMainLoop>().FadeCanvasObj = fade.gameObject;
		// The ad banners show only when the menu asks the ad service for them.
		Get<MenuMainLoop>().AdBannerTopObj.SetActive(false);
		Get<MenuMainLoop>().AdBannerBottomObj.SetActive(false);
		Get<GameControlScripts>().OurHumanCharacterController = RangerObj.GetComponent<CharacterController>();
		Get<RagdollInstantiator>().BodyTransform = RangerObj.transform;

		MainLoop main = Get<MainLoop>();
		main.TutorialPartsObj.tag = "TutorialParts";
		main.MapAreaMax = MapAreas;
		for (int i = 0; i < MapAreas; i++)
		{
			main.MapAreaObj[i] = null;
			main.MapAreaNameString[i] = "MapArea";
			main.MapArea[i].position = new Vector3((i % 6) * MapAreaSpacing, 0f, (i / 6) * MapAreaSpacing);
			GameObject area = new GameObject("MapArea" + i);
			area.transform.parent = Root.transform;
			area.transform.position = main.MapArea[i].position;
		}

		Tween(main.SungaAwardTweenGUIObj, main, "AwardTweenerFinished");
		Tween(main.SungaAwayTweenGUIObj, main, "AwayTweenerFinished");
		Tween(main.BloodSlashGUIObj, main, "BloodFinished");
		Tween(main.BloodSplashGUIObj, main, "BloodFinished");
	}

	// A GUI tween of the scene: when its object is shown, it runs and then calls its finish method.
	public void Tween(GameObject target, MonoBehaviour receiver, string method, int frames = TweenFrames)
	{
		GameObject obj = new GameObject(target.name + " tween");
		obj.transform.parent = Root.transform;
		TweenFinish tween = obj.AddComponent<TweenFinish>();
		tween.Target = target;
		tween.Receiver = receiver;
		tween.Method = method;
		tween.Frames = frames;
	}
}
