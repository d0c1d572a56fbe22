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

	public void ChangeLanguage()
	{
	}

	public void UpdateMe(int n)
	{
	}
}
