/*
 * Steps a full-screen canvas group's alpha by FadeSpeed each frame, either up to black or down to
 * clear. The Begin methods only set the start alpha and flags, and Update does the stepping, so
 * the object must be active for a fade to move. A finished clear fade deactivates its own object.
 */
using UnityEngine;

//the black fade canvas between the menu, the tutorial and the game
public class FadeScript : MonoBehaviour
{
	public CanvasGroup FadeCanvasGroup;
	public float FadeSpeed = 0.02f;
	public bool FadingBlack;
	public bool FadingClear;
	public bool ToMenu;
	public MainLoop OurDinoMainLoop;

	public void FadeBlackBegin()
	{
		FadeCanvasGroup.alpha = 0f;
		FadingBlack = true;
		FadingClear = false;
		ToMenu = false;
	}

	public void FadeOutToMenu()
	{
		FadeBlackBegin();
		ToMenu = true;
	}

	public void FadeClearBegin()
	{
		FadeCanvasGroup.alpha = 1f;
		FadingBlack = false;
		FadingClear = true;
	}

	public void FadeClearGameBegin()
	{
		FadeClearBegin();
	}

	public void FadeClearTutorialBegin()
	{
		FadeClearBegin();
	}

	/// <summary>
	/// Starting at 0.5 instead of 1 halves the fade: at the default 0.02 per frame it takes 25
	/// frames instead of 50.
	/// </summary>
	public void FadeClearGameBlank()
	{
		FadeClearBegin();
		FadeCanvasGroup.alpha = 0.5f;
	}

	public void Update()
	{
		if (FadingBlack)
		{
			FadeCanvasGroup.alpha = Mathf.Clamp(FadeCanvasGroup.alpha + FadeSpeed, 0f, 1f);
			if (FadeCanvasGroup.alpha >= 1f)
			{
				FadingBlack = false;
				if (ToMenu)
				{
					ToMenu = false;
					OurDinoMainLoop.GameToMenu();
					// After the menu swap it turns straight into a clear fade from full black.
					// That fade's first step runs in this same Update.
					FadeClearBegin();
				}
			}
		}
		if (FadingClear)
		{
			FadeCanvasGroup.alpha = Mathf.Clamp(FadeCanvasGroup.alpha - FadeSpeed, 0f, 1f);
			if (FadeCanvasGroup.alpha <= 0f)
			{
				FadingClear = false;
				gameObject.SetActive(false);
			}
		}
	}
}
