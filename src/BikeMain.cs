using UnityEngine;

public class BikeMain : MonoBehaviour
{
	public bool BikeOn;
	public bool BikeRide;
	public bool UnlimtedGas;

	public void Restart()
	{
	}
}
