// Stand-in for EasyTouch Controls' ETCInput (Hedgehog Team): the on-screen joystick's axes, fed by the host.
using System.Collections.Generic;
using UnityEngine;

public class ETCInput : MonoBehaviour
{
	static Dictionary<string, float> axes = new Dictionary<string, float>();

	public static float GetAxis(string axisName)
	{
		float value;
		return axes.TryGetValue(axisName, out value) ? value : 0f;
	}

	public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	public static void Reset() { axes.Clear(); }
}
