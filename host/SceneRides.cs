// The host's scene: The jeep, bike, boat and horse (issue 7).
using UnityEngine;

public partial class GameScene
{
	void WireRides()
	{
	}
}
