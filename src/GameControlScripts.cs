/*
 * Holds links to the game's main scripts and passes caption refreshes on to LanguageChange:
 * ChangeLanguage refreshes every entry of its CaptionText, UpdateMe just one.
 */
using UnityEngine;

public class GameControlScripts : MonoBehaviour
{
	public MainLoop OurDinoMainLoop;
	public GunAimer OurGunAimer;
	public AIHumanCharacterController OurHumanAI;
	public CharacterController OurHumanCharacterController;
	public CarMain OurJeepMain;
	public Quest OurQuest;
	public SceneController OurSceneController;
	public WeaponStateController OurWeaponStateController;
	public Transform RangerTransform;
	public GameObject TutorialObj;

	//the captions of the game area, in the language chosen
	[Header("Languages")]
	public LanguageChange OurLanguageChange;
	int iLoop;

	public void ChangeLanguage()
	{
		// The loop runs to CaptionText's current length, so after WireTutorial resizes that array
		// it covers all 15 speech bubbles.
		for (iLoop = 0; iLoop < OurLanguageChange.CaptionText.Length; iLoop++)
		{
			OurLanguageChange.UpdateMe(iLoop);
		}
	}

	public void UpdateMe(int CaptionNo)
	{
		OurLanguageChange.UpdateMe(CaptionNo);
	}
}
