// The host's scene: The zombie modes' civilians and zombies (issue 6).
using UnityEngine;

public partial class GameScene
{
	void WireZombies()
	{
	}
}
