using UnityEngine;

public class LanguageChange : MonoBehaviour
{
	public void UpdateMe(int n)
	{
	}
}
