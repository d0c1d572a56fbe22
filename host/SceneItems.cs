// The host's scene: Items, pick-ups, quests and the world's objects (issue 8).
using UnityEngine;

public partial class GameScene
{
	void WireItems()
	{
	}
}
