// The host's part of a GUI tween widget (NGUI/DOTween in the game): shown, it runs its frames and calls its finish method.
using UnityEngine;

public class TweenFinish : MonoBehaviour
{
	public GameObject Target;
	public MonoBehaviour Receiver;
	public string Method;
	public int Frames;
	int count;

	public void LateUpdate()
	{
		if (!Target.activeInHierarchy)
		{
			count = 0;
			return;
		}
		count++;
		if (count == Frames) Receiver.SendMessage(Method, null);
	}
}
