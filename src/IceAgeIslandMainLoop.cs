using UnityEngine;

public class IceAgeIslandMainLoop : MonoBehaviour
{
	public void TutorialOff()
	{
	}

	public void TutorialOn()
	{
	}
}
