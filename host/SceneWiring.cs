// The host's scene: the inspector values and objects that the generic wiring cannot guess.
using UnityEngine;

public partial class GameScene
{
	// The island's map areas: engine scenes whose roots are blank placeholders, spread over the island.
	public const int MapAreas = 31;
	public const float MapAreaSpacing = 400f;

	void WireByHand()
	{
		GameObject menuUI = new GameObject("Menu UI");
		menuUI.tag = "Menu UI";
		menuUI.transform.parent = Root.transform;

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
	}
}
