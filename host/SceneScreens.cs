// The host's scene: The pause map, options, tracker, TV remote and death screens (issue 9).
using UnityEngine;

public partial class GameScene
{
	void WireScreens()
	{
	}
}
