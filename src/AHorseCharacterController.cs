using UnityEngine;

public class AHorseCharacterController : MonoBehaviour
{
	public bool HorseOn;
	public bool HorseRide;
	public bool HorseWhistled;

	public void Whistle()
	{
	}
}
