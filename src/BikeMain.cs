/*
 * Restart clears the riding flag, puts the bike back at its start pose and shows the whole bike
 * only when BikeOn is set.
 */
using UnityEngine;

public class BikeMain : MonoBehaviour
{
	public bool BikeOn;
	public bool BikeRide;
	public bool UnlimtedGas;

	[Header("Bike")]
	public GameObject BikeAllObj;
	public Transform BikeTransform;
	public Transform BikeStartTransform;

	public void Restart()
	{
		BikeRide = false;

		BikeTransform.position = BikeStartTransform.position;
		BikeTransform.rotation = BikeStartTransform.rotation;

		BikeAllObj.SetActive(BikeOn);
	}
}
