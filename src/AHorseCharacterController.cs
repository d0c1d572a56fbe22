/*
 * Each frame reads whether the shop's horse is owned (unlock slot 35) and, once whistled, steers
 * its navigation agent to the ranger's current position. Whistle does nothing while the horse is
 * not owned or is already being ridden.
 */
using UnityEngine;

public class AHorseCharacterController : MonoBehaviour
{
	public bool HorseOn;
	public bool HorseRide;
	public bool HorseWhistled;

	[Header("Horse")]
	public UnityEngine.AI.NavMeshAgent HorseNavAgent;
	public Transform Ranger;

	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;

	public void Update()
	{
		// the shop's horse
		HorseOn = OurDinoMainLoop.AnimalsUnlocked[35];

		if (HorseWhistled)
		{
			HorseNavAgent.SetDestination(Ranger.position);
		}
	}

	public void Whistle()
	{
		if (!HorseOn || HorseRide)
		{
			return;
		}

		HorseWhistled = true;

		HorseNavAgent.enabled = true;
		HorseNavAgent.isStopped = false;
	}
}
