/*
 * Drives one roaming animal as a per-frame state machine: hiding and showing it by distance to the
 * ranger, wandering between spawn points, switching to chase or flee, attacking, taking hits,
 * dying, fading out and respawning. Awake looks up the shared MainLoop, SceneController, human AI
 * and ranger components, and Start copies spawn and safe-area transforms from the SceneController
 * into this object's arrays. Update reads the ranger's state each frame and moves between idle and
 * active through MakeIdle and MakeRun, while OnFire, Explosion and MakePause/UnPause are called
 * from outside. After death, the fade-out ends in Activate, which resets the flags, picks a new
 * spawn point and fades the animal back in.
 */
using UnityEngine;

public class AIBrontosaurusController : MonoBehaviour 
{
	public bool AnimalOn = true; 
	public bool AnimalPause;
	public bool AnimalPauseStopped;
	public bool ShadowsOn;
	public bool GameBegin = true; 
	public bool SafariJeepGame; 

	public int AnimalNo; 
	public int AnimalUniqueNo;
	public int AnimalWaterNo;
	public int AnimalTypeNo;

	public bool Safari; 
	public bool Dinosaur; 
	public bool IceAge; 
	public int SpawnMax; 
	/// <summary>
	/// Start fills only the first SpawnMax slots, so SpawnMax must not exceed 70. Every random
	/// spawn, wander or flee target is picked from these slots.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[70];
	public int SafeAreaMax; 
	/// <summary>
	/// Start copies SafeAreaMax entries into this array and SafeAreaSize, so SafeAreaMax must not
	/// exceed 15.
	/// </summary>
	public Transform[] SafeAreaTransform = new Transform[15];
	public float[] SafeAreaSize = new float[15];
	public int SafeAreaTime; 
	public int SafeAreaTimeMax; 
	public bool SfxCanCallOut; 
	public bool SfxCanRoar; 

	// Ranger  
	private Transform Ranger; 
	public float RangerDistance; 
	public float RangerOverallSpeed;
	public bool RangerDead; 
	public bool RangerReady; 
	public float RangerAttackDistanceMin = 35;
	public float RangerAttackDistanceMax = 50;
	public float RangerAttackDistance;

	public bool Brontosaurus; // Brontosaurus
	public bool Raptor; // Raptor 
	public bool Velociraptor; // Velociraptor

	// animal     
	public float AnimalOverallSpeed;

	public GameObject AnimalCodeObj;
	public GameObject AnimalObj; 
	public GameObject AnimalBodyObj; 
	public Transform AnimalTransform; 

	public int TooFarCount; 
	public int AnimalRunAwayTime; 
	public int AnimalEndurance = 500; 
	public int AnimalRecovery = 500; 
	public float AnimalNavNearDistance; 
	public float AnimalTooFarDistance = 200f;
	public float AnimalSpawnDistance = 75f;
	public float AnimalInRangeDistance = 70f;
	public float AnimalWalkSpeed = 1f;
	public float AnimalRunSpeed = 5.2f;
	public float AnimalAttackDistance = 6f;
	/// <summary>
	/// Alpha of the fade material, from 0 to 1. The idle, chase and attack logic in Update runs
	/// only when this is at least 1, so a freshly activated animal stays passive until its fade-in
	/// completes.
	/// </summary>
	public float AnimalFadeDead;

	public bool AnimalIdle = true;
	public bool AnimalStandIdle; 
	public bool AnimalChaseRanger; 
	public bool AnimalRunAwayRanger; 
	public bool AnimalCanRunLeap; 
	public bool AnimalRunLeap; 
	public bool AnimalAttack; 
	public bool AnimalRushAttack; 
	public bool AnimalJumpAttack; 
	public float AnimalAttackMidSlow = 0.5f;
	public float AnimalAttackEndStop = 2.5f;
	public float AnimalKillDistance = 1.5f;
	public bool AnimalDying; 
	public bool AnimalDead; 
	public bool AnimalScaredOfRanger;
	public bool AnimalScaredOfRangerJeep;
	public bool AnimalCanKill = true; 
	public bool AnimalCanRunDie;
	public bool AnimalCanHurt;
	public bool AnimalHurt; 
	public bool AnimalDetectsMoveOnly; 

	public int AnimalChaseTime; 
	public int AnimalChaseTimeMax; 
	public int AnimalCalmDownTime; 
	public int AnimalCalmDownTimeMax; 
	public int AnimalAttackCount;

	public Transform AnimalAttackTransform;  
	public Animation AnimalAnimation;
	public Material AnimalMaterial;
	public Material AnimalFadeMaterial;
	public Renderer AnimalRenderer;
	public GameObject AnimalShadowObj;
	public GameObject AnimalShadowRealObj;

	public RaycastHit WaterRayHitSomething;
	public RaycastHit OurRayHit;

	public Collider AnimalCollider;
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody; 

	public bool AnimalHasTail;
	public Transform AnimalTailColTrans;
	public Rigidbody AnimalTailRigidbody; 
	public float TailHitDistance;

	public GameObject AnimalWaterSplashStanding;
	public Transform AnimalSplashStandTransform;
	public float AnimalSpawnHeight;

	public float XpAddValue;
	public int AnimalAttackDamage; 
	public int AnimalHitCount;

	public float NearMissDistance = 25f;

	public int WaterCheckCount;

	public GameObject HitParticles;

	private Vector3 angles; 
	private float x;
	private float y;
	private float z;
	private Vector3 NavDestination; 
	private bool HighestVersion; 
	private int IdleCount;
	private int IdleCountMax; 
	private int AfterAttackCount; 
	private int rndIntNo;
	private int iLoop;
	private int InfiniteLoopCount;

	public int AnimalHitCountDie = 3; 

	public MainLoop OurDinoMainLoop; 
	public SceneController OurSceneController; 
	public AIHumanCharacterController OurHumanAI; 
	public HeadLookController OurHeadLookController; 
	public CharacterController OurHumanCharacterController; 
	public GunAimer OurGunAimer; 
	public LegAnimator OurLegAnimator; 
	public UnityEngine.AI.NavMeshAgent AnimalNavMeshAgent;
	public UnityEngine.AI.NavMeshAgent JeepRangerNavMeshAgent;
	public AnimalSFXController OurAnimalSFXController;

	public GameObject AnimalsObj; 

	// Update animals 
	public void UpdateOn(int AnimalOnNo)
	{
		// Checks the unlock flag at index AnimalNo.
		if(OurDinoMainLoop.AnimalsUnlocked [AnimalNo] == true)
		{
			AnimalOn = true; 
			AnimalCodeObj.SetActive(true);
		}
	}

	// Animals Off 
	public void AnimalsOff()
	{
		 
	}

	// Animal Awake 
	public void Awake()
	{
		// Main Loop 
		GameObject OurDinoMainLoopObj;
		OurDinoMainLoopObj = GameObject.Find ("MainLoop"); 
		OurDinoMainLoop = OurDinoMainLoopObj.GetComponent<MainLoop>(); 

		// Scene Controller 
		GameObject OurSceneControllerObj;
		OurSceneControllerObj = GameObject.FindWithTag ("SceneController");
		OurSceneController = OurSceneControllerObj.GetComponent<SceneController>(); 

		// Human AI 
		GameObject HumanAIObj;
		HumanAIObj = GameObject.FindWithTag ("HumanAI");
		OurHumanAI = HumanAIObj.GetComponent<AIHumanCharacterController>();

		// Ranger Obj 
		GameObject RangerObj;
		RangerObj = GameObject.FindWithTag ("Ranger");
		OurHumanCharacterController = RangerObj.GetComponent<CharacterController>(); 

		// Gun Aimer 
		OurGunAimer = RangerObj.GetComponent<GunAimer>(); 

		// Animals Obj 
		AnimalsObj = GameObject.FindWithTag ("AnimalParent");
	}

	// Animal Start 
	void Start() 
	{
		// Note the highest undated version, supports both shadows ON or OFF. We recommend keeping shadows off for mobiles. 
		HighestVersion = OurSceneController.HighestVersion; 
		ShadowsOn = OurSceneController.ShadowsOn; 

		Ranger = OurSceneController.RangerTransform; 

		// Ties the show and hide range to the camera's maximum far clip, 10 units beyond it. For
		// example, a far clip of 300 gives 310.
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;

		// Animals marked Brontosaurus keep whatever spawn transforms they already hold and are
		// never respawned by the too-far logic in Update.
		if (Brontosaurus == false)
		{
			// Spawn Transforms 
			if (Safari == true)
			{
				SpawnMax = OurSceneController.SafariSpawnMax; 
			}

			if (Dinosaur == true)
			{
				SpawnMax = OurSceneController.DinoSpawnMax; 
			}

			if (IceAge == true)
			{
				SpawnMax = OurSceneController.IceAgeSpawnMax; 
			}

			iLoop = 0;
			while (iLoop < SpawnMax)
			{
				if (Safari == true)
				{
					SpawnTransform [iLoop] = OurSceneController.SafariSpawnTransform [iLoop]; 
				}

				if (Dinosaur == true)
				{
					SpawnTransform [iLoop] = OurSceneController.DinoSpawnTransform [iLoop]; 
				}

				if (IceAge == true)
				{
					SpawnTransform [iLoop] = OurSceneController.IceAgeSpawnTransform [iLoop]; 
				}
				iLoop++;
			}
		}

		// Safe Area Transforms  
		SafeAreaMax = OurSceneController.SafeAreaMax; 

		iLoop = 0;
		while (iLoop < SafeAreaMax)
		{
			SafeAreaTransform[iLoop] = OurSceneController.SafeAreaTransform[iLoop]; 
			SafeAreaSize[iLoop] = OurSceneController.SafeAreaSize[iLoop]; 
			iLoop++;
		}
	} 
		
	// Animal Update
	void Update () 
	{ 
		// A paused or switched-off animal skips all behaviour, water checks and fading.
		if(AnimalOn == false || AnimalPause == true)
			return; 
		
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position); 
		
		if (RangerDistance < AnimalInRangeDistance)
		{  
			// Entering range re-enables the hidden model and restarts wandering through MakeIdle.
			// Activate hides AnimalObj, so a respawned animal also passes through here.
			if (AnimalObj.activeSelf == false)
			{
				AnimalColObj.SetActive(true);
				AnimalBodyObj.SetActive(true);
				AnimalObj.SetActive(true);
				
				// Only one shadow object is shown: the real shadow when HighestVersion is set,
				// otherwise the other one.
				if (ShadowsOn == true)
				{
					if (HighestVersion == true)
					{ 
						AnimalShadowRealObj.SetActive(true);
					}
					else
					{ 
						AnimalShadowObj.SetActive(true);
					}
				}
				
				AnimalWaterSplashStanding.SetActive(false);
				
				MakeIdle(); 
			}
		}
		else
		{
			
			if (AnimalObj.activeSelf == true)
			{
				// Stopping the agent is only valid while it is enabled, and Die disables it.
				if (AnimalNavMeshAgent.enabled == true)
				{
					AnimalNavMeshAgent.isStopped = true;
				}
				
				AnimalColObj.SetActive(false);
				AnimalBodyObj.SetActive(false);
				AnimalObj.SetActive(false);
				AnimalShadowRealObj.SetActive(false);
				AnimalShadowObj.SetActive(false);
				AnimalWaterSplashStanding.SetActive(false);
				
				AnimalStandIdle = true;
				IdleCount = 0; 
				// Int Random.Range excludes the upper bound, so the stand time is 90 to 599
				// frames.
				IdleCountMax = Random.Range(90, 600); 
			}
			
			// Beyond AnimalTooFarDistance, a frame counter respawns the animal every 120 frames.
			// The counter is reset only here and in Activate, not when the ranger comes back into
			// range.
			if (RangerDistance > AnimalTooFarDistance)
			{  
				if (Brontosaurus == false)
				{  
					TooFarCount++; 
					
					if (TooFarCount == 120)
					{
						TooFarCount = 0;
						TooFarSpawn();
					}
				}
			}
			return;
		} 


		if (AnimalDead == false && AnimalDying == false && AnimalFadeDead >= 1f)
		{ 
			// Movement
			AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude; 
			// Ranger speed comes from the on-foot CharacterController or from the jeep's agent, so
			// movement checks work in both modes.
			if (OurHumanAI.RangerOnlyInJeep == false)
			{ 
				RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude; 
			}
			else
			{ 
				RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;
			}

			RangerDead = OurHumanAI.RangerDead; 
			RangerReady = OurHumanAI.RangerReady; 
			
			// animal idle
			if (AnimalIdle == true)
			{
				// Idle Stand
				if (AnimalStandIdle == true)
				{  
					// While standing, the animal waits IdleCountMax frames and then IdleDest sends
					// it to a new wander point. While walking, the same count stops it again, so
					// idle alternates between standing and wandering.
					IdleCount++;
					
					if (IdleCount >= IdleCountMax)
					{  
						IdleDest();
					} 
				}
				else
				{  
					IdleCount++;
					
					if (IdleCount >= IdleCountMax)
					{  
						AnimalStandIdle = true; 
						IdleCount = 0;
						IdleCountMax = Random.Range(90, 600);
						AnimalNavMeshAgent.isStopped = true;
					}
				}
				
				// Ranger within attack range 
				if (RangerDistance < RangerAttackDistance)
				{ 
					// and Ranger is not dead 
					if (RangerDead == false && RangerReady == true)
					{
						// Animal only detects movements 
						if (AnimalDetectsMoveOnly == true)
						{ 
							if (RangerOverallSpeed > 0.01f)
							{
								MakeRun();  
							}
						}
						else
						{
							// The calm-down count rises by one each frame while the ranger stays
							// beyond 8 units. Once it reaches AnimalCalmDownTimeMax, or the ranger
							// comes within 8 units, a ranger on foot triggers MakeRun by moving
							// faster than 1.23, and a ranger in the jeep triggers it at once.
							if (AnimalCalmDownTime < AnimalCalmDownTimeMax && RangerDistance > 8f)
							{
								AnimalCalmDownTime++;  
							}
							else
							{ 
								if (OurHumanAI.RangerOnlyInJeep == false)
								{  
									if (RangerOverallSpeed > 1.23f)
									{ 
										MakeRun();  
									}
								}
								else
								{
									MakeRun(); 
								}
							} 
						} 
					}
				}
			}
			else
			{
				// Animal Hurt 
				if (AnimalHurt == true)
				{
					// Reduce speed
					if (AnimalNavMeshAgent.speed > 0f)
					{
						// The hurt slowdown is 8 per frame, so a run speed of 5.2 is no longer
						// positive after one frame and is set to 0 on the next.
						AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 8;
					}
					else
					{
						AnimalNavMeshAgent.speed = 0f;
					}
					
					if (AnimalAnimation.IsPlaying("Hurt") == false)
					{
						AnimalAnimation.CrossFade("locomotion", 0.85f); 
						AnimalHurt = false;
						AnimalNavMeshAgent.speed = AnimalRunSpeed; 
						AnimalNavMeshAgent.isStopped = false; 
						OurHeadLookController.NoLook = false; 
					}
					// Returning here skips the water check and fading until the Hurt clip finishes
					// and running resumes.
					return;
				}
				
				// ranger death
				if (AnimalCanKill == true)
				{
					// Ranger dead 
					if (RangerDistance < AnimalKillDistance && RangerReady == true && RangerDead == false && Velociraptor == false)
					{
						
						OurHumanAI.OnDie();
						AnimalColObj.SetActive(false);
						AnimalRigidbody.Sleep();
						RangerDead = OurHumanAI.RangerDead; 
					}
				
					// Ranger not dead 
					if (RangerDistance < AnimalKillDistance && RangerReady == true && RangerDead == false)
					{
						// If Velociraptor, do some damage 
						if (Velociraptor == true)
						{
							// AnimalAttackCount restarts at 0 when an attack starts and rises by
							// one each attack frame. Damage is sent only when it equals 5 at this
							// check.
							if (AnimalAttackCount == 5)
							{
								OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);
							}
						}
						else
						{
							OurHumanAI.OnDie();
							AnimalColObj.SetActive(false);
							AnimalRigidbody.Sleep();
						}
					}
					
					// Ranger Death 
					if (RangerDead == true && AnimalAttack == false && AnimalRunLeap == false && AnimalIdle == false)
					{ 
						MakeIdle();
						return; 
					}
				}
				
				// Animal chasing ranger 
				if(AnimalChaseRanger == true)
				{
					if(AnimalDetectsMoveOnly)
					{
						// A movement-only animal loses interest when the ranger stands still,
						// unless it is attacking, hurt or leaping.
						if(RangerOverallSpeed <= 0.01f)
						{
							if(AnimalAttack == false && AnimalHurt == false && AnimalRunLeap == false)
							{
								MakeIdle(); 
								return;
							}
						}
					}
					
					
					if(AnimalAttack == true)
					{
						// Animal attacks ranger 
						AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
						
						AnimalAttackCount++;
						
						// Slow down 
						if (AnimalJumpAttack == true)
						{
							// Jump attacks decelerate by 0.0025 per frame after the Attack clip
							// passes AnimalAttackMidSlow seconds, and stop fully at
							// AnimalAttackEndStop seconds.
							if (AnimalAnimation["Attack"].time > AnimalAttackMidSlow)
							{
								AnimalNavMeshAgent.speed -= 0.0025f;
							}  
							
							if (AnimalAnimation["Attack"].time >= AnimalAttackEndStop)
							{
								AnimalNavMeshAgent.speed = 0f; 
							}
						}
						else
						{
							if (AnimalNavMeshAgent.speed > 0f)
							{
								// Other attacks decelerate by 2 per frame, and the speed is
								// clamped to 0 on a later frame once it is no longer positive.
								AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 2;
							}
							else
							{
								AnimalNavMeshAgent.speed = 0f;
							}
						}
						
						
						// Attack ended 
						if (AnimalAnimation.IsPlaying("Attack") == false)
						{ 
							AnimalAttack = false;
							AnimalNavMeshAgent.speed = AnimalRunSpeed; 
							
							OurHeadLookController.NoLook = false;
							
							AnimalAnimation.CrossFade("locomotion");
						}
						
						// Tail attack 
						if (AnimalHasTail == true)
						{ 
							TailHitDistance = Vector3.Distance(AnimalTailColTrans.position, Ranger.position); 
							
							// If animal has tail and does tail attack, it affects ranger.
							if (TailHitDistance < 1.75f)
							{
								OurHumanAI.OnDie();
							}
						}
					}
					else
					{
						if(AnimalHurt == false)
						{ 
							// Animal does a run and leap attack 
							if (AnimalRunLeap == true)
							{
								AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
								
								// Slow down 
								if(AnimalAnimation["RunLeap"].time > 0.7f)
								{
									AnimalNavMeshAgent.speed -= 0.001f;
								}
								
								// Attack ended 
								if (AnimalAnimation.IsPlaying("RunLeap") == false)
								{ 
									AnimalAnimation.CrossFade("locomotion");
									
									AnimalRunLeap = false;
									AnimalNavMeshAgent.speed = AnimalRunSpeed;
									
								}
							}
							else
							{
								AnimalNavMeshAgent.destination = Ranger.position; 
								
								if(AnimalCanRunLeap == true)
								{
									// Int range 0 to 99, so a leap starts with a 1 in 100 chance
									// per frame.
									rndIntNo = Random.Range(0, 100); 
									
									// Animal starts leaping run attack
									if(rndIntNo == 50)
									{ 
										AnimalAnimation.CrossFade("RunLeap"); 
										AnimalRunLeap = true;
										return; 
									}
								} 

								// Animal close to ranger and not attacked in a while
								if (RangerDistance < AnimalAttackDistance && AnimalAttack == false && RangerDead == false && AfterAttackCount > 75)
								{
									// Values are 0 to 44, so an attack has a 1 in 45 chance per
									// frame, or is certain when AnimalRushAttack is set.
									rndIntNo = Random.Range(0, 45);
									
									// Animal attacks ranger 
									if (rndIntNo == 7 || AnimalRushAttack == true)
									{ 
										AnimalAttack = true;
										AnimalAttackCount = 0;
										
										if (AnimalHasTail == true)
										{
											OurAnimalSFXController.OnTail();
										}
										else
										{
											OurAnimalSFXController.OnDie();
										} 
										
										AnimalAnimation.CrossFade("Attack", 0.75f); 
										
										AfterAttackCount = 0; 
										
										OurHeadLookController.NoLook = true;
										
										AnimalNavMeshAgent.speed = AnimalRunSpeed;
										
										return;
									}
								}
								else
								{  
									if (AfterAttackCount < 100)
									{
										AfterAttackCount++; 
									}
								} 
								 
								
								// Animal gets tired of chasing ranger 
								AnimalChaseTime++;
								
								// AnimalChaseTimeMax is rolled by MakeRun. Once the chase has
								// lasted that many frames, the animal gives up unless it is mid
								// leap.
								if(AnimalChaseTime > AnimalChaseTimeMax && AnimalRunLeap == false)
								{
									MakeIdle(); 
									return;
								} 
							} 
						}
					} 
				}
				
				// Animal Scared, runs away 
				if (AnimalRunAwayRanger == true && AnimalHurt == false)
				{ 
					// Animal reached destination, find another 
					if (AnimalNavMeshAgent.remainingDistance < 1 && !AnimalNavMeshAgent.pathPending)
					{ 
						NewDest(); 
					}
					
					AnimalRunAwayTime++; 
					
					// after running away for a while 
					if (AnimalRunAwayTime > 150)
					{
						MakeIdle(); 
					}
				} 
			} 
		}
			
		// Water Check   
		WaterCheckCount++; 
		
		// The raycast runs once every 31 + AnimalWaterNo frames rather than every frame. For
		// example, AnimalWaterNo 3 checks every 34 frames.
		if (WaterCheckCount >= (31 + AnimalWaterNo))
		{
			WaterCheckCount = 0;
			
			if (Physics.Raycast(AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10f))  
			{
				if (WaterRayHitSomething.collider.tag == "Water")
				{
					// Enable splash 
					if (AnimalWaterSplashStanding.activeSelf == false)
					{
						AnimalWaterSplashStanding.SetActive(true);
					}
					// Places the splash at the hit surface plus 0.03: the animal's height minus
					// the downward ray distance.
					AnimalSplashStandTransform.position = new Vector3(AnimalSplashStandTransform.position.x, AnimalTransform.position.y - WaterRayHitSomething.distance + 0.03f,  AnimalSplashStandTransform.position.z); 
				} 
				else
				{
					if (AnimalWaterSplashStanding.activeSelf == true)
					{
						AnimalWaterSplashStanding.SetActive(false);
					}
				}
				
			} 
		}
		
		// Animal dies 
		if (AnimalDead == false && AnimalDying == true && AnimalAnimation.IsPlaying("Die") == false)
		{ 
			// Animal Total Kills 
			// Add to total safari kills for points  
			
			if(SafariJeepGame == true)
			{
				OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);
			}
			
			AnimalDead = true;
			AnimalDying = false; 
			
			AnimalShadowObj.SetActive(false);
			AnimalShadowRealObj.SetActive(false); 
			
			AnimalRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 1;
			Color NewColor; 
			NewColor = AnimalFadeMaterial.color;
			NewColor.a = AnimalFadeDead; 
			AnimalFadeMaterial.color = NewColor; 
		}
		
		// Fade animal 
		if (AnimalDead == true)
		{
			if (AnimalRenderer.enabled == true)
			{
				if (AnimalFadeDead > 0f)
				{
					// Fading out steps 0.01 per frame, roughly 100 frames from 1 to 0. Reaching
					// alpha 0 calls Activate, which respawns the animal.
					AnimalFadeDead = AnimalFadeDead - 0.010f; 
				}
				
				Color NewColor;
				NewColor = AnimalFadeMaterial.color;
				NewColor.a = AnimalFadeDead;
				AnimalFadeMaterial.color = NewColor;
				
				if (AnimalFadeMaterial.color.a <= 0f)
				{
					Activate();
				}
			}
		}
		
		// Unfade animal 
		if (AnimalDead == false && AnimalDying == false && AnimalFadeDead < 1)
		{ 
			if (AnimalFadeDead < 1)
			{
				// Fading in steps 0.05 per frame, roughly 20 frames from 0 to 1. The opaque
				// material is restored once alpha reaches 1.
				AnimalFadeDead = AnimalFadeDead + 0.05f; 
			}
			
			Color NewColor;
			NewColor = AnimalFadeMaterial.color;
			NewColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = NewColor;
			
			if (AnimalFadeMaterial.color.a >= 1f)
			{
				AnimalRenderer.material = AnimalMaterial;
			}
		}
	}  
	
	// Animal grenade blast explosion damage 
	public void Explosion(Vector3 ExplodePosition)
	{  
		if (AnimalOn == false)
			return; 
		
		// Stores the blast distance in RangerDistance, which Update overwrites with the ranger
		// distance on the next frame.
		RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
		
		// Close to explosion, the animal is destroyed 
		if (RangerDistance < 6f && AnimalDead == false && AnimalDying == false)
		{
			Die();
		}
	}
	
	// Animal death  
	public void Die()
	{
		// Animal is running 
		if(AnimalOverallSpeed > 0.30f && AnimalCanRunDie == true)
		{
			// RunDie is chosen only when the animal was moving faster than 0.30 and is allowed to
			// run-die.
			AnimalAnimation.CrossFade("RunDie");
		}
		else
		{
			AnimalAnimation.CrossFade("Die");
		}
		
		// Setting AnimalDying stops the AI branch in Update, and setting AnimalIdle keeps MakeRun
		// from restarting a chase.
		AnimalIdle = true;
		AnimalDying = true;
		
		OurAnimalSFXController.OnDie(); 
		
		if (AnimalNavMeshAgent.enabled == true)
		{
			AnimalNavMeshAgent.isStopped = true;
			AnimalNavMeshAgent.enabled = false;
		}
		
		// Disable head look 
		OurHeadLookController.NoLook = true;
		
		// Force animation to play last frame 
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		
		// Add aware bonus for kill 
		OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + XpAddValue;
		
		// Show the kill shot screen
		OurDinoMainLoop.ShotSomething();
	} 
	
	// animal was fired at or shot  
	public void OnFire(Vector3 HitPoint)
	{  
		if (AnimalOn == false)
			return; 
		
		// Only one target handles a given shot: BulletHitSomething must still be false on the
		// MainLoop.
		if (AnimalDead == false && AnimalDying == false && OurDinoMainLoop.BulletHitSomething == false)
		{   
			// If the bullet hit this animal 
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{   
				GameObject Instantiated; 
				
				// Hit particles 
				Instantiated = Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation); 
				// Parenting the particles to the collider transform makes them follow the moving
				// animal.
				Instantiated.transform.parent = AnimalColTrans;
				
				AnimalHitCount++; 
				
				// Kill animal 
				if (AnimalHitCount >= AnimalHitCountDie)
				{ 
					Die(); 
				}
				else
				{ 
					// Animal runs away 
					if (AnimalIdle == true)
					{
						MakeRun();  
					}
					else
					{
						// Animal growls  
						OurAnimalSFXController.OnDie();
					}
					
					// Animal hurt 
					if (AnimalCanHurt == true)
					{
						AnimalAttack = false; 
						AnimalAnimation.CrossFade("Hurt"); 
						AnimalHurt = true; 
						OurHeadLookController.NoLook = true; 
						
						if (AnimalNavMeshAgent.enabled == true)
						{
							AnimalNavMeshAgent.isStopped = true; 
						}
					} 
				}
			}
			else
			{
				// Else reacting to missed shots 
				// Animal near where bullet hit, maybe freights  
				if (Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance)
				{
					if (AnimalIdle == true)
					{
						MakeRun();  
					} 
				} 
			} 
		}
	}
	
	// Animal go idle, forgo ranger attacks.
	public void MakeIdle()
	{
		AnimalIdle = true;
		AnimalStandIdle = true; 
		
		AnimalNavMeshAgent.enabled = true;
		// Float Random.Range includes both ends, so with defaults the speed is between 1 and 5.2.
		AnimalNavMeshAgent.speed = Random.Range(AnimalWalkSpeed, AnimalRunSpeed);
		IdleDest();
		
		OurHeadLookController.RangerLook = false;
		OurHeadLookController.NoLook = false; 
		AnimalAttack = false;
		AnimalChaseRanger = false;
		AnimalRunAwayRanger = false;
		AnimalCalmDownTime = 0;
		// Int range excludes the top, so with AnimalRecovery 500 the calm-down lasts 25 to 499
		// frames.
		AnimalCalmDownTimeMax = Random.Range(25, AnimalRecovery); 
	}
	
	// Pause 
	public void MakePause(int AnimalKillNo) 
	{
		if(AnimalOn == false)
			return; 
		
		// Every animal except the one whose AnimalUniqueNo matches AnimalKillNo freezes its
		// animations and agent.
		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true; 
			foreach(AnimationState state in AnimalAnimation)
			{
				state.speed = 0f;
			}
			
			if (AnimalNavMeshAgent.enabled == true)
			{
				// Only an agent that was actually moving is stopped, and AnimalPauseStopped
				// records this so UnPause resumes just those agents.
				if (AnimalNavMeshAgent.hasPath == true && AnimalNavMeshAgent.isStopped == false)
				{ 
					AnimalNavMeshAgent.isStopped = true; 
					AnimalPauseStopped = true;
				}
			}
		}
	}
	
	// UnPause 
	public void UnPause() 
	{
		if(AnimalOn == false)
			return; 
		
		foreach(AnimationState state in AnimalAnimation)
		{
			state.speed = 1f;
		}
		
		if (AnimalNavMeshAgent.enabled == true)
		{
			if (AnimalNavMeshAgent.hasPath == true && AnimalPauseStopped == true)
			{ 
				AnimalNavMeshAgent.isStopped = false; 
			}
		}
		
		AnimalPauseStopped = false;
		AnimalPause = false; 
	}
	
	// Raptor starts running
	public void MakeRaptorRun()
	{
		// Raptor and velociraptor run triggers only act on a visible, living, fully faded-in
		// animal that is in range and idle.
		if (AnimalObj.activeSelf == true && Raptor == true && AnimalDead == false && AnimalDying == false && AnimalFadeDead >= 1f)
		{
			if (RangerDistance < AnimalInRangeDistance && AnimalIdle == true)
			{
				MakeRun();  
				OurAnimalSFXController.OnCallOut();
			} 
		}
	}

	// Velociraptor starts running 
	public void MakeVelociraptorRun()
	{
		if (AnimalObj.activeSelf == true && Velociraptor == true && AnimalDead == false && AnimalDying == false && AnimalFadeDead >= 1f)
		{
			if (RangerDistance < AnimalInRangeDistance && AnimalIdle == true)
			{
				MakeRun();  
				OurAnimalSFXController.OnCallOut();
			} 
		}
	}
	
	// Start chasing ranger, make animal run away or idle 
	public void MakeRun()
	{
		// MakeRun is the only way from idle to active. Calling it while already active does
		// nothing.
		if (AnimalIdle == false)
			return; 
		
		AnimalIdle = false;
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.speed = AnimalRunSpeed;
		AnimalNavMeshAgent.updateRotation = true;
		AnimalNavMeshAgent.updatePosition = true;
		AnimalNavMeshAgent.isStopped = false;
		
		// Ranger look at 
		OurHeadLookController.RangerLook = true;
		OurHeadLookController.NoLook = false; 
		
		// SFX 
		// Make animal call out 
		if (SfxCanCallOut == true)
		{
			if (AnimalDead == false && AnimalDying == false && AnimalFadeDead >= 1f)
			{
				OurAnimalSFXController.OnCallOut();
			}
		}
		else
		{ 
			// Roar 
			if (SfxCanRoar == true)
			{
				OurAnimalSFXController.OnRoar();
			}
			else
			{
				OurAnimalSFXController.OnDie();
			}
		}
		
		// Animal is chasing ranger 
		if(OurHumanAI.RangerOutofJeep == true && OurHumanAI.RangerCanRun == true)
		{	  
			if (AnimalScaredOfRanger == true)
			{ 
				NewDest();
			}
			else
			{ 
				AnimalNavMeshAgent.destination = Ranger.position;
				
				AnimalChaseRanger = true;
			}
		}
		else
		{ 
			// Animal is scared of ranger 
			if(AnimalScaredOfRangerJeep == true)
			{
				NewDest();
			}
			else
			{
				AnimalNavMeshAgent.destination = Ranger.position;
				
				AnimalChaseRanger = true;
			}
		}
		
		if (AnimalChaseRanger == true)
		{
			AnimalChaseTime = 0;
			// Int range, so with AnimalEndurance 500 a chase lasts 200 to 499 frames before the
			// animal tires.
			AnimalChaseTimeMax = Random.Range(200, AnimalEndurance); 
			
			SafeAreaTime = 0;
			SafeAreaTimeMax = Random.Range(150, 600);
		}
		
		RangerAttackDistance = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
	} 
	
	// Restart, 2nd game 
	public void Restart()
	{ 
		// Re-enables the animal if its unlock flag is set, then forces a fresh spawn through
		// Activate with GameBegin set.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalNo] == true)
		{
			AnimalOn = true; 
			AnimalCodeObj.SetActive(true);
		} 
		
		GameBegin = true; 
		Activate();	
	}
	
	// Animal activated, spawned  
	public void Activate()
	{
		// Activate resets the combat and death flags and hit count, then starts a fade-in from
		// alpha 0 on the fade material.
		if (AnimalOn == true)
		{
			HighestVersion = OurSceneController.HighestVersion; 
			ShadowsOn = OurSceneController.ShadowsOn; 
			Ranger = OurSceneController.RangerTransform; 
			
			AnimalCodeObj.SetActive(true);
			TooFarCount = 0; 
			AnimalIdle = true; 
			AnimalHurt = false; 
			AnimalAttack = false; 
			AnimalChaseRanger = false; 
			AnimalRunAwayRanger = false; 
			AnimalCanRunLeap = false;
			AnimalRunLeap = false;
			AnimalDying = false; 
			AnimalDead = false; 
			AnimalHitCount = 0; 
			AnimalChaseTime = 0; 
			AnimalChaseTimeMax = 0; 
			
			AnimalRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0;
			Color NewColor;
			NewColor = AnimalFadeMaterial.color;
			NewColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = NewColor;
			
			AnimalShadowObj.SetActive(false);
			AnimalShadowRealObj.SetActive(false);
			
			AnimalRigidbody.WakeUp();
			
			RangerAttackDistance = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
			
			AnimalRenderer.enabled = true; 
			
			// The first spawn of a game only needs AnimalSpawnDistance from the ranger. Later
			// respawns use TooFarSpawn to stay beyond AnimalInRangeDistance.
			if (GameBegin == true)
			{
				NewSpawn(); 
			}
			else
			{
				TooFarSpawn();
			}
			
			GameBegin = false; 
			
			// Jitters the position by up to 0.1 on x and z and adds a random yaw of 0 to 360
			// degrees, keeping pitch and zeroing roll.
			AnimalTransform.position = new Vector3(AnimalTransform.position.x + (Random.Range(-0.1f, 0.1f)), AnimalTransform.position.y, AnimalTransform.position.z + (Random.Range(-0.1f, 0.1f)));
			angles = AnimalTransform.eulerAngles; 
			x = angles.y;
			y = angles.x;
			x += Random.Range(0, 360f);
			AnimalTransform.rotation = Quaternion.Euler(y, x, 0);
			
			AnimalWaterSplashStanding.SetActive(false);
			
			AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			
			// Hiding the model here lets Update re-show it and call MakeIdle once the ranger is in
			// range.
			if (AnimalObj.activeSelf == true)
			{
				AnimalBodyObj.SetActive(false);
				AnimalObj.SetActive(false);
				AnimalWaterSplashStanding.SetActive(false);
			} 
			
			OurHeadLookController.NoLook = false; 
		}
		else
		{
			AnimalObj.SetActive(false);
		}
	}
	
	// New Spawn  
	public void NewSpawn()
	{  
		// Retries random spawn points until one is at least AnimalSpawnDistance from the ranger.
		// After 16 re-picks it keeps the last one, then lowers the animal by AnimalSpawnHeight.
		AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position; 
		
		InfiniteLoopCount = 0; 
		
		while (Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalSpawnDistance)
		{
			AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position; 
			
			InfiniteLoopCount++; 
			
			if (InfiniteLoopCount > 15)
			{
				break; 
			}
		}
		
		AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - AnimalSpawnHeight, AnimalTransform.position.z);
	}
	
	// Too far spawn  
	public void TooFarSpawn()
	{
		// Same retry scheme as NewSpawn, but the point must be beyond AnimalInRangeDistance, so
		// the animal reappears out of view.
		AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
		
		InfiniteLoopCount = 0;
		
		while (Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalInRangeDistance)
		{
			AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{
				break; 
			}
		}
		
		AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - AnimalSpawnHeight, AnimalTransform.position.z);
	} 

	// Raptor too far spawn 
	public void RaptorTooFarSpawn()
	{
		// Raptors use fixed spawn transforms from the SceneController, jittered by up to 0.5 on x
		// and z, with a random yaw.
		if (Velociraptor == false)
		{
			AnimalTransform.position = OurSceneController.RaptorSpawnTransform.position; 
		}
		else
		{
			AnimalTransform.position = OurSceneController.VelociraptorSpawnTransform.position; 
		}
		
		AnimalTransform.position = new Vector3(AnimalTransform.position.x + (Random.Range(-0.5f, 0.5f)), AnimalTransform.position.y, AnimalTransform.position.z + (Random.Range(-0.5f, 0.5f)));
		angles = AnimalTransform.eulerAngles; 
		x = angles.y;
		y = angles.x;
		x += Random.Range(0, 360f);
		AnimalTransform.rotation = Quaternion.Euler(y, x, 0);
		
		AnimalWaterSplashStanding.SetActive(false);
		AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - AnimalSpawnHeight, AnimalTransform.position.z);
	} 
	
	// Animal run away, new destination    
	public void NewDest()
	{   
		// Marks the animal as fleeing and resets the 150-frame flee timer checked in Update. The
		// target is a spawn point at least 10 units away, with at most 16 re-picks.
		AnimalRunAwayRanger = true;
		AnimalRunAwayTime = 0; 
		AnimalNavNearDistance = Random.Range(0f, 10f); 
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position; 
		
		InfiniteLoopCount = 0; 
		
		while ((Vector3.Distance(NavDestination, AnimalTransform.position) < 10f))
		{
			NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position; 
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{
				break; 
			}
		} 
		
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);  
		AnimalNavMeshAgent.isStopped = false; 
	} 
	
	// Animal idle destination, wander a little 
	public void IdleDest()
	{
		// Starts a walking leg toward a spawn point at least 10 units away, at a random speed
		// between walk and run. Update stops the walk after IdleCountMax frames, 90 to 599.
		AnimalStandIdle = false;
		IdleCount = 0; 
		IdleCountMax = Random.Range(90, 600); 
		AnimalNavNearDistance = Random.Range(0f, 10f); 
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position; 
		
		InfiniteLoopCount = 0; 
		
		while ((Vector3.Distance(NavDestination, AnimalTransform.position) < 10f))
		{
			NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position; 
			
			InfiniteLoopCount++;
			
			if (InfiniteLoopCount > 15)
			{ 
				break; 
			}
		} 
		
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);  
		AnimalNavMeshAgent.speed = Random.Range(AnimalWalkSpeed, AnimalRunSpeed);
		AnimalNavMeshAgent.isStopped = false; 
	}
	
	// Stop rendering 
	public void StopRender()
	{
		// Hides the renderer and both shadow objects. StartRender turns only the renderer back on.
		AnimalRenderer.enabled = false; 
		AnimalShadowRealObj.SetActive(false);
		AnimalShadowObj.SetActive(false);
	}
	
	// Start rendering 
	public void StartRender()
	{
		AnimalRenderer.enabled = true; 
	}
}
