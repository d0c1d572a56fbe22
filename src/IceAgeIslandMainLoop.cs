using UnityEngine;

//switches the island between its tutorial area and the open game area
public class IceAgeIslandMainLoop : MonoBehaviour
{
	public GameObject TutorialAreaObj;
	public GameObject GameAreaObj;

	public void TutorialOn()
	{
		TutorialAreaObj.SetActive(true);
		GameAreaObj.SetActive(false);
	}

	public void TutorialOff()
	{
		TutorialAreaObj.SetActive(false);
		GameAreaObj.SetActive(true);
	}
}
