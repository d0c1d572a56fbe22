using UnityEngine;

public class TVControls : MonoBehaviour
{
	public void AllOff()
	{
	}
}
