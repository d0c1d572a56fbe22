using UnityEngine;

//the time of day: runs through the day while enabled
public class DayNight : MonoBehaviour
{
	public float timeInHours = 8f;
	public float StartHour = 8f;
	public float DayLengthSeconds = 1200f;

	public void Update()
	{
		timeInHours += Time.deltaTime * 24f / DayLengthSeconds;
		if (timeInHours >= 24f)
		{
			timeInHours -= 24f;
		}
	}

	public void ResetTimeofDay()
	{
		timeInHours = StartHour;
	}
}
