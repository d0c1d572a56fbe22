// The host's scene: The tutorial's objects (issue 10).
using UnityEngine;

public partial class GameScene
{
	void WireTutorial()
	{
	}
}
