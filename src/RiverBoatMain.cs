using UnityEngine;

public class RiverBoatMain : MonoBehaviour
{
	public bool BoatOn;
	public bool CanDriveBoat;
	public bool RangerDead;

	public void Restart()
	{
	}
}
