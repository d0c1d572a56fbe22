/*
 * AllOff hides every highlight. Each slot of SelectionObj must hold an object, or the loop throws.
 */
using UnityEngine;

//the menu's TV-remote highlights
public class TVControls : MonoBehaviour
{
	public GameObject[] SelectionObj = new GameObject[10];

	public void AllOff()
	{
		int iLoop = 0;
		while (iLoop < SelectionObj.Length)
		{
			SelectionObj[iLoop].SetActive(false);
			iLoop++;
		}
	}
}
