/*
 * Restart clears the dead and can-drive flags, puts the boat back at its start pose and shows the
 * boat only when BoatOn is set.
 */
using UnityEngine;

public class RiverBoatMain : MonoBehaviour
{
	public bool BoatOn;
	public bool CanDriveBoat;
	public bool RangerDead;

	[Header("Boat")]
	public GameObject BoatAllObj;
	public Transform BoatTransform;
	public Transform BoatStartTransform;

	public void Restart()
	{
		RangerDead = false;
		CanDriveBoat = false;

		BoatTransform.position = BoatStartTransform.position;
		BoatTransform.rotation = BoatStartTransform.rotation;

		BoatAllObj.SetActive(BoatOn);
	}
}
