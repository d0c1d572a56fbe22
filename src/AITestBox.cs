/*
 * A test target that logs to the console whether the last arrow or gun ray hit its own rigidbody.
 * It takes the main loop, human controller and gun aimer from the object tagged AreaParts.
 */
using UnityEngine;

public class AITestBox : MonoBehaviour 
{

	[Header("Box Setup")]
	public Rigidbody AnimalRigidbody;
	
	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public AIHumanCharacterController OurHumanAI;
	public GunAimer OurGunAimer;
	public GameControlScripts GameScript;
	
	public void Awake()
	{
		// References come from the shared GameControlScripts, so they overwrite any values set in
		// the inspector when it is found.
		GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();
		if(GameScript!=null)
		{
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurHumanAI = GameScript.OurHumanAI;
			OurGunAimer = GameScript.OurGunAimer;
		}
	}

	public void OnArrow(Vector3 HitPoint)
	{
		// Skipped entirely when BulletHitSomething is true; otherwise every call logs either a hit
		// or a miss.
		if(!OurDinoMainLoop.BulletHitSomething)
		{
			if(OurHumanAI.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				HitAnimal();
			}else
			{
				MissedAnimal();
			}
		}
	}

	public void OnFire(Vector3 HitPoint)
	{
		if(!OurDinoMainLoop.BulletHitSomething)
		{
			if(OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				HitAnimal();
			}else
			{
				MissedAnimal();
			}
		}
	}

	public void HitAnimal()
	{
		Debug.Log("Hit Animal ------------------------------");
	}
	
	public void MissedAnimal()
	{
		Debug.Log("Missed Animal ------------------------------");
	}
}
