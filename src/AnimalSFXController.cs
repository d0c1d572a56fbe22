using UnityEngine;

public class AnimalSFXController : MonoBehaviour
{
	public void OnCallOut()
	{
	}

	public void OnDie()
	{
	}

	public void OnPush()
	{
	}

	public void OnRoar()
	{
	}

	public void OnTail()
	{
	}
}
