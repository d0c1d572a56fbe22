using UnityEngine;

public class FadeScript : MonoBehaviour
{
	public void FadeBlackBegin()
	{
	}

	public void FadeClearBegin()
	{
	}

	public void FadeClearGameBegin()
	{
	}

	public void FadeClearGameBlank()
	{
	}

	public void FadeClearTutorialBegin()
	{
	}

	public void FadeOutToMenu()
	{
	}
}
