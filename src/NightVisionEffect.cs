/*
 * GooglesOn only enables this component; nothing here turns it off.
 */
using UnityEngine;

public class NightVisionEffect : MonoBehaviour
{
	public void GooglesOn()
	{
		enabled = true;
	}
}
