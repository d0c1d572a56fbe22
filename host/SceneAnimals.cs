// The host's scene: The animals, their spawns and the award chain (issue 5).
using UnityEngine;

public partial class GameScene
{
	void WireAnimals()
	{
	}
}
