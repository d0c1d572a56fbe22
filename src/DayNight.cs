using UnityEngine;

public class DayNight : MonoBehaviour
{
	public float timeInHours;

	public void ResetTimeofDay()
	{
	}
}
