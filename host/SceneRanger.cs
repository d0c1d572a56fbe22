// The host's scene: The ranger on foot: weapons, aim, camera (issue 4).
using UnityEngine;

public partial class GameScene
{
	void WireRanger()
	{
	}
}
