/*
 * Runs one flamingo through a spawn, a fade-in, life on foot, take-off, flight and landing, then
 * death, fade-out and respawn. Update advances a set of boolean phase flags once per frame, with
 * frame counters timing each step. Distances to the shared FlamingoDest transform decide when
 * flight turns to glide and glide turns to landing. Awake and Start must run first to fetch the
 * scene references and spawn points. Activate then places the bird and starts the fade-in; the
 * movement code in Update stays idle until that fade-in reaches full opacity.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class AIFlamingoCharacterController : MonoBehaviour
{
	public bool AnimalOn = true;
	public bool AnimalPause;
	public bool AnimalPauseStopped;
	public int AnimalNo;
	public int AnimalUniqueNo;
	public int AnimalWaterNo;
	public int AnimalShopNo;
	public int AnimalTypeNo;

	public bool GameBegin = true;

	public int SpawnMax;
	/// <summary>
	/// Start fills only the first SpawnMax slots, so SpawnMax must not exceed the 70 slots
	/// allocated here.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[70];
	public float AnimalSpawnDistance = 75.0f;
	public float AnimalInRangeDistance = 70.0f;
	private Transform Ranger;
	public float RangerDistance;
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalWalkObj;
	public GameObject AnimalWalkBodyObj;
	public GameObject AnimalFlyObj;
	public GameObject AnimalFlyBodyObj;
	public Transform AnimalTransform;
	public Transform FlamingoDest;
	public float AnimalFlySpeed = 6.0f;
	public float AnimalWalkSpeed = 0.3f;
	public int TooFarCount;
	/// <summary>
	/// Alpha written into AnimalFadeMaterial: it rises from 0 to 1 after Activate and falls back to
	/// 0 after death. Movement runs only while it is at least 1.
	/// </summary>
	public float AnimalFadeDead;
	public int AnimalHitCountDie = 3;
	public bool AnimalDying;
	public bool AnimalDead;

	/// <summary>
	/// Phase flags advance in the order TakeOffRun, TakeOffAdjust, TakeOff, TakeOffClimb, Flying,
	/// Glide, Land, and then OnFoot with LandAdjust. Each block in Update hands over to the next
	/// one.
	/// </summary>
	public bool FlamingoWalking;
	public bool FlamingoFlying;
	public bool FlamingoGlide;
	public bool FlamingoLand;
	public bool FlamingoTakeOff;
	public bool FlamingoTakeOffRun;
	public bool FlamingoTakeOffAdjust;
	public bool FlamingoTakeOffClimb;
	public bool FlamingOnFoot;
	public bool FlamingoLandAdjust;
	public bool FlamingoIdle;

	public Animation AnimalWalkAnimation;
	public Animation AnimalFlyAnimation;
	public Material AnimalMaterial;
	public Material AnimalFadeMaterial;
	public Renderer AnimalWalkRenderer;
	public Renderer AnimalFlyRenderer;
	public GameObject AnimalShadowObj;
	public GameObject AnimalShadowRealObj;
	public RaycastHit WaterRayHitSomething;
	public RaycastHit OurRayHit;
	public Collider AnimalWalkCollider;
	public Transform AnimalWalkColTrans;
	public GameObject AnimalWalkColObj;
	public Collider AnimalFlyCollider;
	public Transform AnimalFlyColTrans;
	public GameObject AnimalFlyColObj;
	public Rigidbody AnimalRigidbody;
	public GameObject AnimalWaterSplashMove;
	public Transform AnimalSplashMoveTransform;
	public float AnimalSpawnHeight;

	public float XpAddValue;
	public int AnimalAttackDamage;
	public int AnimalHitCount;
	public float NearMissDistance = 25.0f;

	public int WaterCheckCount;
	public GameObject HitParticles;

	private Vector3 angles;
	private float x;
	private float y;
	private float z;
	private Vector3 NavDestination;
	public AudioSource FamingoSound;

	public bool HighestVersion;
	private int rndIntNo;

	private int iLoop;
	public int InfiniteLoopCount;

	public MainLoop OurDinoMainLoop;
	public SceneController OurSceneController;
	public AIHumanCharacterController OurHumanAI;
	public GunAimer OurGunAimer;

	public NavMeshAgent AnimalNavMeshAgent;

	public GameObject AnimalsObj;
	public GameControlScripts GameScript;

	/// <summary>
	/// Each of these counters rises by one per Update call, so their limits are measured in frames.
	/// </summary>
	private int UpdateMoveCount;
	private int WalkCount;
	private int WalkCountMax;
	private int RunCount;
	private int RunCountMax;
	public float NewDestDistance;

	/// <summary>
	/// Shows or hides this bird according to the shop unlock entry at AnimalShopNo.
	/// </summary>
	public void UpdateOn()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo] == true)
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}
		else
		{
			AnimalsOff();
		}
	}

	public void AnimalsOff()
	{
		AnimalOn = false;
		AnimalObj.SetActive(false);
	}

	public void Awake()
	{
		// Every controller reference is taken from the GameControlScripts component on the object
		// tagged AreaParts.
		GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();
		if (GameScript != null)
		{
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurSceneController = GameScript.OurSceneController;
			OurHumanAI = GameScript.OurHumanAI;
			OurGunAimer = GameScript.OurGunAimer;
		}

		AnimalsObj = OurSceneController.AnimalsObj;
	}

	//**********************************
	//#INITIALIZE
	//**********************************

	public void Start()
	{
		HighestVersion = OurSceneController.HighestVersion;

		Ranger = OurSceneController.RangerTransform;
		// Activate later replaces this with the far clip value plus 10.
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;

		SpawnMax = OurSceneController.FlamingoSpawnMax;
		iLoop = 0;
		while (iLoop < SpawnMax)
		{
			SpawnTransform[iLoop] = OurSceneController.FlamingoSpawnTransform[iLoop];
			iLoop++;
		}

		FlamingoDest = OurSceneController.FlamingoDest;
	}

	//**********************************
	//#LOOP
	//**********************************

	public void Update()
	{
		// While the bird is off or paused, nothing moves, fades or checks for water.
		if(!AnimalOn || AnimalPause)
		{
			return;
		}
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
	
		// Beyond the in-range distance plus a 3 unit margin, the splash effect is hidden.
		if (RangerDistance < AnimalInRangeDistance + 3.0f)
		{
		}
		else
		{
			AnimalWaterSplashMove.SetActive(false);
		}

		// MOVEMENT

		if (AnimalDead == false && AnimalDying == false && AnimalFadeDead >= 1.0f)
		{
			NewDestDistance = Vector3.Distance(AnimalTransform.position, FlamingoDest.position);

			// #Flamingo Flying
			if (FlamingoFlying)
			{
				// The agent's baseOffset drops by 0.025 per frame until it reaches the 0.8 floor.
				// From the 4.15 climb height that takes about 134 frames.
				if (NewDestDistance < 30.0f)
				{
					if (AnimalNavMeshAgent.baseOffset > 0.8f)
						AnimalNavMeshAgent.baseOffset -= 0.025f;
				}
				if (NewDestDistance < 25.0f)
				{
					FlamingoGlide = true;
					FlamingoFlying = false;
					AnimalFlyAnimation.CrossFade("Glide");
				}
			}
			// These blocks are separate ifs, so a switch to Glide above also runs the Glide step
			// in the same frame. At a distance of 20, for example, the bird goes straight from
			// Flying into Glide.
			if (FlamingoGlide)
			{
				if (AnimalNavMeshAgent.baseOffset > 0.8f)
					AnimalNavMeshAgent.baseOffset -= 0.025f;
				if (NewDestDistance < 5.5f)
				{
					FlamingoLand = true;
					FlamingoGlide = false;
					AnimalFlyAnimation.CrossFade("FlyingLand");
				}
			}
			if (FlamingoLand)
			{
				if (AnimalNavMeshAgent.baseOffset > 0.8f)
					AnimalNavMeshAgent.baseOffset -= 0.025f;
				// On touchdown the flying model and body are swapped for the walking ones, and the
				// Land clip plays before the bird settles into Idle.
				if (NewDestDistance < 1.0f)
				{
					FlamingoLand = false;
					AnimalFlyObj.SetActive(false);
					AnimalFlyBodyObj.SetActive(false);
					FlamingOnFoot = true;
					AnimalWalkObj.SetActive(true);
					AnimalWalkBodyObj.SetActive(true);
					AnimalWalkAnimation.CrossFade("Land");
					FlamingoLandAdjust = true;
				}
			}

			// #Flamingo on Foot
			if (FlamingOnFoot)
			{
				// The integer Random.Range excludes its upper bound, so this is a 1 in 1500 chance
				// per frame of taking off unprompted. At 60 frames per second that is about once
				// every 25 seconds.
				rndIntNo = Random.Range(0, 1500);
				if (rndIntNo == 700)
				{
					FlyOff();
				}

				if (FlamingoWalking == true)
				{
					WalkCount += 1;
					// A walk ends when its random frame budget from NewWalkDest runs out or when
					// the bird is within 1 unit of FlamingoDest.
					if (WalkCount > WalkCountMax || NewDestDistance < 1.0f)
					{
						FlamingoWalking = false;
						FlamingoIdle = true;
						AnimalWalkAnimation.CrossFade("Idle");
						AnimalNavMeshAgent.isStopped = true;
					}
				}

				if (FlamingoLandAdjust == true)
				{
					if (!AnimalWalkAnimation.IsPlaying("Land"))
					{
						FlamingoLandAdjust = false;
						FlamingoIdle = true;
						AnimalWalkAnimation.CrossFade("Idle");
					}
				}
			}

			// #Flamingo FlyingTakeOff
			if (FlamingoTakeOffRun)
			{
				// FlyOff resets RunCount to 0 and RunCountMax to 120. For frames 1 to 59 the bird
				// walks at walk speed. At frame 60 it starts running at fly speed, and at frame
				// 120 the TakeOff clip starts.
				RunCount += 1;
				if (RunCount == 60)
				{
					AnimalWalkAnimation.CrossFade("Run");
					AnimalNavMeshAgent.speed = AnimalFlySpeed;
				}
				if (RunCount >= RunCountMax)
				{
					AnimalWalkAnimation.CrossFade("TakeOff");
					FlamingoTakeOffAdjust = true;
					FlamingoTakeOffRun = false;
				}
			}

			if (FlamingoTakeOffAdjust == true)
			{
				// The switch to the flying model waits until the TakeOff clip has finished.
				if (!AnimalWalkAnimation.IsPlaying("TakeOff"))
				{
					FlamingoTakeOffAdjust = false;
					FlamingoTakeOff = true;
					AnimalWalkObj.SetActive(false);
					AnimalWalkBodyObj.SetActive(false);
					AnimalFlyObj.SetActive(true);
					AnimalFlyBodyObj.SetActive(true);
					AnimalFlyAnimation.CrossFade("FlyingTakeOff");
				}
			}

			if (FlamingoTakeOff == true)
			{
				if (!AnimalFlyAnimation.IsPlaying("FlyingTakeOff"))
				{
					FamingoSound.Play();
					AnimalFlyAnimation.CrossFade("Flap");
					FlamingoTakeOff = false;
					FlamingoTakeOffClimb = true;
					// The lower acceleration applies for the climb and flight that follow.
					AnimalNavMeshAgent.acceleration = 1.0f;
				}
			}

			if (FlamingoTakeOffClimb)
			{
				// The climb adds 0.025 per frame from 0.8, so it passes 4.15 after about 135
				// frames and then hands over to Flying.
				if (AnimalNavMeshAgent.baseOffset > 4.15f)
				{
					FlamingoFlying = true;
					FlamingoTakeOffClimb = false;
				}
				else
					AnimalNavMeshAgent.baseOffset += 0.025f;
			}
		}

		// WATER SPLASH CODE
		WaterCheckCount += 1;
		// Water checks run every 31 + AnimalWaterNo frames, and only near the ranger. With
		// AnimalWaterNo 4, for example, the check runs every 35 frames, so birds with different
		// numbers check on different frames.
		if (WaterCheckCount >= (31 + AnimalWaterNo) && RangerDistance < AnimalInRangeDistance + 3.0f)
		{
			WaterCheckCount = 0;
			if (Physics.Raycast(AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10.0f))
			{
				if (WaterRayHitSomething.collider.tag == "Water")
				{
					if (AnimalWaterSplashMove.activeSelf == false)
					{
						AnimalWaterSplashMove.SetActive(true);
					}
					// The splash is moved to the water surface: the bird's height minus the length
					// of the downward ray hit, plus 0.03.
					AnimalSplashMoveTransform.position = new Vector3(AnimalSplashMoveTransform.position.x, AnimalTransform.position.y - WaterRayHitSomething.distance + 0.03f, AnimalSplashMoveTransform.position.z);
				}
				else
				{
					if (AnimalWaterSplashMove.activeSelf == true)
					{
						AnimalWaterSplashMove.SetActive(false);
					}
				}
			}
		}


		// Die falling down
		if (AnimalDead == false && AnimalDying == true)
		{
			AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - 0.05f, AnimalTransform.position.z);

			if (FlamingOnFoot || FlamingoTakeOffRun || FlamingoTakeOffAdjust)
			{
				// When the Die clip ends, the bird is dead and switches to the fade material at
				// full alpha, ready for the fade-out below.
				if (!AnimalWalkAnimation.IsPlaying("Die"))
				{
					AnimalDead = true;
					AnimalDying = false;

					AnimalWalkRenderer.material = AnimalFadeMaterial;
					AnimalFadeDead = 1.0f;
					Color c = AnimalFadeMaterial.color;
					c.a = AnimalFadeDead;
					AnimalFadeMaterial.color = c;
				}
			}
			else
			{
				if (!AnimalFlyAnimation.IsPlaying("FlyingDie"))
				{
					AnimalDead = true;
					AnimalDying = false;

					AnimalFlyRenderer.material = AnimalFadeMaterial;
					AnimalFadeDead = 1.0f;
					Color c = AnimalFadeMaterial.color;
					c.a = AnimalFadeDead;
					AnimalFadeMaterial.color = c;
				}
			}
		}


		//anim second fade after death, start pretty early
		if (AnimalDead == true)
		{
			// The dead bird keeps sinking while alpha drops by 0.01 per frame. About 100 frames
			// later it reaches zero and Activate respawns the bird.
			AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - 0.05f, AnimalTransform.position.z);

			if (AnimalFadeDead > 0.0f)
			{
				AnimalFadeDead -= 0.01f;
			}
			Color c = AnimalFadeMaterial.color;
			c.a = AnimalFadeDead;
			AnimalFadeMaterial.color = c;

			if (AnimalFadeMaterial.color.a <= 0.0f)
			{
				Activate();
			}
		}

		//anim start fade
		if (AnimalDead == false && AnimalDying == false && AnimalFadeDead < 1.0f)
		{
			if (AnimalFadeDead < 1.0f)
			{
				AnimalFadeDead += 0.05f;
			}

			Color c = AnimalFadeMaterial.color;
			c.a = AnimalFadeDead;

			AnimalFadeMaterial.color = c;

			if (AnimalFadeMaterial.color.a >= 1.0f)
			{
				AnimalWalkRenderer.material = AnimalMaterial;
				AnimalFlyRenderer.material = AnimalMaterial;
			}
		}
    }

	//**********************************
	//#KILL DINO
	//**********************************

	public void Explosion(Vector3 ExplodePosition)
	{
		if (!AnimalOn)
		{
			return;
		}
		// The explosion distance goes into RangerDistance, which Update overwrites on the next
		// frame. Anything within 6 units dies.
		RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
		if(RangerDistance < 6.0f && AnimalDead == false && AnimalDying == false)
		{
			Die();
		}
	}

	/// <summary>
	/// The clip follows the model in use: the walking Die clip on foot or during the early take-off
	/// phases, and FlyingDie otherwise.
	/// </summary>
	public void Die()
	{
		if (FlamingOnFoot || FlamingoTakeOffRun || FlamingoTakeOffAdjust)
		{
			AnimalWalkAnimation.CrossFade("Die");
		}
		else
		{
			AnimalFlyAnimation.CrossFade("FlyingDie");
		}

		AnimalDying = true;
		FamingoSound.Play();
		if (AnimalNavMeshAgent.enabled == true)
		{
			AnimalNavMeshAgent.isStopped = true;
		}
		// AlwaysAnimate keeps the death clip advancing while the bird is off screen, and Update's
		// IsPlaying checks depend on that. Activate restores BasedOnRenderers.
		AnimalWalkAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		AnimalFlyAnimation.cullingType = AnimationCullingType.AlwaysAnimate;

		// Adds this bird's XP value to the main loop's award and reports the kill.
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}

	public void OnArrow(Vector3 HitPoint)
	{
		if (!AnimalOn || !AnimalObj.activeSelf)
		{
			return;
		}
		// A bird that is dying or dead ignores hits, and so does any bird once BulletHitSomething
		// is already set for the shot.
		if (AnimalDead == false && AnimalDying == false && OurDinoMainLoop.BulletHitSomething == false)
		{
			// A direct hit means the human AI's last ray hit this bird's rigidbody. Anything else
			// can only count as a near miss.
			if (OurHumanAI.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				GameObject ourBloodpart = Instantiate(HitParticles, HitPoint, OurHumanAI.RayHitSomething.transform.rotation);
				// The hit particles are parented to the collider of whichever model is showing, so
				// they move with the bird.
				if (FlamingOnFoot)
				{
					ourBloodpart.transform.parent = AnimalWalkColTrans.transform;
				}
				else
				{
					ourBloodpart.transform.parent = AnimalFlyColTrans.transform;
				}

				AnimalHitCount += 1;
				// With the default AnimalHitCountDie of 3, the third direct hit kills the bird.
				// Activate resets the count.
				if (AnimalHitCount >= AnimalHitCountDie)
				{
					Die();
				}
			}
			else if (Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance && FlamingOnFoot)
			{
				FamingoSound.Play();
				FlyOff();
			}
		}
	}

	/// <summary>
	/// Works like OnArrow, but tests the gun aimer's ray hit and does not check whether AnimalObj
	/// is active.
	/// </summary>
	public void OnFire(Vector3 HitPoint)
	{
		if (!AnimalOn)
		{
			return;
		}
		if (AnimalDead == false && AnimalDying == false && OurDinoMainLoop.BulletHitSomething == false)
		{
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				GameObject ourBloodpart = Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
				if (FlamingOnFoot)
				{
					ourBloodpart.transform.parent = AnimalWalkColTrans.transform;
				}
				else
				{
					ourBloodpart.transform.parent = AnimalFlyColTrans.transform;
				}

				AnimalHitCount += 1;
				if (AnimalHitCount >= AnimalHitCountDie)
				{
					Die();
				}
			}
			else if (Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance && FlamingOnFoot)
			{
				FamingoSound.Play();
				FlyOff();
			}
		}
	}

	//**********************************
	//#NEW DESTINATION
	//**********************************

	public void NewSpawn()
	{
		InfiniteLoopCount = 0;
		// Setting FlamingoDest onto the spawn point makes NewDestDistance start at zero.
		AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
		FlamingoDest.position = AnimalTransform.position;
	}

	/// <summary>
	/// FlamingoDest is kept unless it lies within 5 units. In that case up to 16 random spawn
	/// points are tried, and the last one is used even if it is still too close.
	/// </summary>
	public void NewDest()
	{
		InfiniteLoopCount = 0;
		NavDestination = FlamingoDest.position;
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 5.0f)
		{
			NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
			InfiniteLoopCount += 1;
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}

		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);
		AnimalNavMeshAgent.speed = AnimalFlySpeed;
}

	/// <summary>
	/// Makes the bird start its take-off run toward a spawn point at least 50 units away. After 17
	/// picks the last one is used regardless.
	/// </summary>
	public void FlyOff()
	{
		FlamingOnFoot = false;
		FlamingoIdle = false;
		FlamingoWalking = false;
		FlamingoTakeOffRun = true;
		AnimalWalkAnimation.CrossFade("Walk");
		RunCount = 0;
		RunCountMax = 120;

		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
		InfiniteLoopCount = 0;
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 50.0f)
		{
			NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
			InfiniteLoopCount += 1;
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}

		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);
		// The run starts at walk speed. Update raises the speed to AnimalFlySpeed at RunCount 60.
		AnimalNavMeshAgent.speed = AnimalWalkSpeed;
		AnimalNavMeshAgent.acceleration = 2.0f;
		// Moving FlamingoDest here makes the glide and landing distances in Update measure to this
		// flight's target.
		FlamingoDest.position = NavDestination;
		AnimalNavMeshAgent.isStopped = false;
	}

	/// <summary>
	/// Only one spawn point is drawn. If it is not between 3 and 15 units away, the call changes
	/// nothing.
	/// </summary>
	public void NewWalkDest()
	{
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
		if (Vector3.Distance(NavDestination, AnimalTransform.position) < 15.0f && Vector3.Distance(NavDestination, AnimalTransform.position) > 3.0f)
		{
			WalkCount = 0;
			// The walk lasts 90 to 599 frames unless the bird arrives first.
			WalkCountMax = Random.Range(90, 600);
			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.SetDestination(NavDestination);
			AnimalNavMeshAgent.speed = AnimalWalkSpeed;
			FlamingoIdle = false;
			AnimalWalkAnimation.CrossFade("Walk");
			FlamingoWalking = true;
			FlamingoDest.position = NavDestination;
			AnimalNavMeshAgent.isStopped = false;
		}
	}

	//**********************************
	//#PAUSE
	//**********************************

	public void MakePause(int AnimalKillNo)
	{
		if (!AnimalOn)
		{
			return;
		}
		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;
			foreach (AnimationState state in AnimalWalkAnimation)
			{
				state.speed = 0.0f;
			}
			foreach (AnimationState state in AnimalFlyAnimation)
			{
				state.speed = 0.0f;
			}
			// Only an agent that was actually moving along a path is stopped. AnimalPauseStopped
			// records this, so UnPause restarts only the agents this pause stopped.
			if ((AnimalNavMeshAgent.enabled == true) && (AnimalNavMeshAgent.hasPath) && (AnimalNavMeshAgent.isStopped == false))
			{
				AnimalNavMeshAgent.isStopped = true;
				AnimalPauseStopped = true;
			}
		}
	}
	public void UnPause()
	{
		if (!AnimalOn)
		{
			return;
		}
		foreach (AnimationState state in AnimalWalkAnimation)
		{
			state.speed = 1.0f;
		}
		foreach (AnimationState state in AnimalFlyAnimation)
		{
			state.speed = 1.0f;
		}
		if ((AnimalNavMeshAgent.enabled == true) && (AnimalNavMeshAgent.hasPath) && (AnimalPauseStopped == true))
		{
			AnimalNavMeshAgent.isStopped = false;
		}
		AnimalPauseStopped = false;
		AnimalPause = false;
	}

	//**********************************
	//#RESTART
	//**********************************

	public void Restart()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo] == true)
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}
		else
		{
			AnimalsOff();
		}
		GameBegin = true;
		Activate();
	}

	//**********************************
	//#ACTIVATE
	//**********************************

	public void Activate()
	{
		if (AnimalOn)
		{
			AnimalCodeObj.SetActive(true);
			AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
			AnimalDying = false;
			AnimalDead = false;
			AnimalHitCount = 0;

			FlamingoWalking = false;
			FlamingoFlying = false;
			FlamingoGlide = false;
			FlamingoLand = false;
			FlamingoTakeOff = false;
			FlamingoTakeOffRun = false;
			FlamingoTakeOffAdjust = false;
			FlamingoTakeOffClimb = false;
			FlamingoLandAdjust = false;
			FlamingOnFoot = true;
			FlamingoIdle = true;
			GameBegin = false;

			AnimalObj.SetActive(true);

			AnimalFlyObj.SetActive(false);
			AnimalFlyBodyObj.SetActive(false);
			AnimalWalkObj.SetActive(true);
			AnimalWalkBodyObj.SetActive(true);
			AnimalWalkAnimation.CrossFade("Idle");
			AnimalNavMeshAgent.baseOffset = 0.8f;
			
			// The agent is disabled while the transform is moved and lowered by AnimalSpawnHeight.
			// It is then re-enabled, stopped, so it starts from the new position.
			AnimalNavMeshAgent.enabled = false;
			NewSpawn();
			AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - AnimalSpawnHeight, AnimalTransform.position.z);
			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.isStopped = true;
			AnimalNavMeshAgent.speed = AnimalWalkSpeed;
			AnimalNavMeshAgent.acceleration = 2.0f;

			AnimalRigidbody.WakeUp();
			AnimalWaterSplashMove.SetActive(false);

			AnimalWalkAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			AnimalFlyAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			// Both models wear the fade material at alpha 0 until Update's fade-in puts the opaque
			// material back.
			AnimalWalkRenderer.material = AnimalFadeMaterial;
			AnimalFlyRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0.0f;
		}
		else
		{
			AnimalObj.SetActive(false);
		}
	}

	/// <summary>
	/// Turns both renderers off or on without changing any state.
	/// </summary>
	public void StopRender()
	{
		AnimalWalkRenderer.enabled = false;
		AnimalFlyRenderer.enabled = false;
	}

	public void StartRender()
	{
		AnimalWalkRenderer.enabled = true;
		AnimalFlyRenderer.enabled = true;
	}
}
