/*
 * Runs a pest ambush: each frame while the player is on foot, mounds within ScarabAttackDistance
 * of the player may spawn a swarm. The swarm's scarabs rise out of the mound, home in on the
 * player, hug the terrain and bite on contact. The swarm ends when every scarab is dead, or when
 * the dead and the distant ones add up to the swarm size. Shots and explosions reach individual
 * scarabs through OnArrow, OnFire and Explosion. All of these share the index field ScLoop with
 * Die, so Die acts on whichever scarab the calling loop is visiting.
 */
using UnityEngine;

public class AIScarabCharacterController : MonoBehaviour 
{
	
	public int AnimalNo;
	public int AnimalShopNo;
	
	public bool ScarabsOn;
	public bool AnimalPause;
	
	[Header("Animal Setup")]
	public GameObject ScarabAllObj;
	
	/// <summary>
	/// The per-scarab arrays hold 12 slots, one more than the largest swarm, because
	/// Random.Range(3,12) yields at most 11.
	/// </summary>
	public GameObject[] ScarabObj = new GameObject[12];
	public Animation[] ScarabAnimation = new Animation[12];
	public Renderer[] ScarabRenderer = new Renderer[12];
	public bool[] ScarabDying = new bool[12];
	public bool[] ScarabDead = new bool[12];
	public float[] ScarabFadeDead = new float[12];
	
	public float ScarabAttackDistance;
	public bool ScarabsComingOut;	
	public int ScarabsDeadCountNo;
	public int ScarabsAttackNo;
	public int ScarabsHowMany;
	public int ScarabsFarAwayNo;	
	
	public float[] ScarabSpeed = new float[12];	
	
	public Transform[] ScarabTransform = new Transform[12];
	public Transform[] ScarabLookAt = new Transform[12];
	public Transform[] ScarabFaceAssassin = new Transform[12];	
	public float[] ScarabCurrentFocus = new float[12];
	public float[] ScarabFocusAmount = new float[12];
	public float[] ScarabMaxFocusAmount = new float[12];
	public float[] ScarabDirX = new float[12];
	/// <summary>
	/// Holds up to 100 mound transforms, but Update only scans indices 0 to 60.
	/// </summary>
	public Transform[] ScarabMoundsTransform = new Transform[100];
	public bool[] ScarabPopingOut = new bool[12];
	public float[] ScarabPopUpHeight = new float[12];
		
	public GameObject[] ScarabColObj = new GameObject[12];
	public Transform[] ScarabColTrans = new Transform[12];
	public Rigidbody[] ScarabRigidbody = new Rigidbody[12];
	
	public int AnimalAttackDamage;
	public float AnimalDistance;
	public float distanceToGround;
	public float XpAddValue;
	
	public RaycastHit OurRayHit;
	public LayerMask TerrainLayerMask;

	public int iLoop;
	/// <summary>
	/// Shared loop index: Die reads it to know which scarab to kill, so it must be set by the
	/// caller's loop at the moment Die runs.
	/// </summary>
	public int ScLoop;
	public int rndIntNo;
	public float rndNo;
	private Transform Ranger;
	public bool RangerDead;
	
	public Transform TmpTrans;
	public float GrdSmooth = 0.2f;
	public Quaternion GrdTilt;

	private Vector3 angles;
	private float x;
	private float y;
	private float z;
	
	[Header("Outside Scripts")]
	public CarMain OurJeep;
	public BikeMain OurBike;
	public AHorseCharacterController OurHorse;
	public MainLoop OurDinoMainLoop;	
	public GunAimer OurGunAimer;
	public SceneController OurSceneController;
	public AIHumanCharacterController OurAIHumanCharClr;
	public ShooterGameCamera OurShooterGameCamera;
	
	public bool GasCanisterOn;
	public Transform GasCanister;
	public float[] GasHealth = new float[12];

	public void Awake()
	{
		// Caches the player transform once, so OurAIHumanCharClr must be assigned before Awake
		// runs.
		Ranger = OurAIHumanCharClr.HumanTransform;
	}
	
	public void Restart()
	{
		// The shop unlock flag decides whether swarms can appear this round; either way the 12
		// slots are reset and hidden below.
		if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			ScarabsOn = true;
		}
		else
		{
			AnimalsOff();
		}
		
		ScLoop = 0;
		while(ScLoop<12)
		{
			ScarabsComingOut = false;
			ScarabPopingOut[ScLoop] = false;
			ScarabDying[ScLoop] = false;
			ScarabDead[ScLoop] = false;
			GasHealth[ScLoop] = 100;
			ScarabObj[ScLoop].SetActive(false);
			ScLoop ++;
		}
		ScarabAllObj.SetActive(false);
	}

	public void AnimalsOff()
	{
		ScarabsOn = false;
		ScarabAllObj.SetActive(false);
	}
	
	public void TurnGasOn()
	{
		GasCanisterOn = true;
	}
	
	public void TurnGasOff()
	{
		GasCanisterOn = false;
	}

	public void Update()
	{	
		// Paused or disabled scarabs do nothing at all, including the death and despawn
		// bookkeeping.
		if(!ScarabsOn||AnimalPause)
		{
			return;
		}
		
		// New swarms only start when none is active and the camera reports the player on foot, not
		// on a horse, a bike or in the jeep.
		if(!ScarabsComingOut && ScarabsOn &&
		   !OurShooterGameCamera.HorseRide &&
		   !OurShooterGameCamera.BikeRide &&
		   !OurShooterGameCamera.CanJeepDrive)
		{
			iLoop = 0;
			// Each mound in range gets a 1 in 100 roll per frame (Random.Range(0,100) returns 0 to
			// 99). The !ScarabsComingOut check stops a second mound from spawning in the same
			// frame once one has succeeded.
			while(iLoop < 61){
				
				AnimalDistance = Vector3.Distance(ScarabMoundsTransform[iLoop].position, Ranger.position);
				if(AnimalDistance<ScarabAttackDistance)
				{
					rndIntNo = Random.Range(0,100);
					if(rndIntNo == 25 && !ScarabsComingOut)
					{
						ScarabsComingOut = true;
						ScarabsAttackNo = iLoop;
						// The integer Range excludes its upper bound, so a swarm has 3 to 11
						// scarabs. Only that many slots are touched, here and in every later loop.
						ScarabsHowMany = rndIntNo = Random.Range(3,12);
						ScarabsDeadCountNo = 0;
						
						ScarabAllObj.SetActive(true);
						
						ScLoop = 0;
						while(ScLoop<ScarabsHowMany)
						{
							OurDinoMainLoop.ScarbIsTooFar[ScLoop] = false;
							ScarabObj[ScLoop].SetActive(true);
							ScarabColObj[ScLoop].SetActive(true);
							ScarabAnimation[ScLoop].Play("ScarabUpright");
							ScarabPopingOut[ScLoop] = true;
							
							// Each scarab starts sunk 0.05 to 0.2 below the mound so it can climb
							// out. For example, at 0.1 below, the climb to 0.07 above takes 0.17 /
							// 0.0025 = 68 frames.
							ScarabTransform[ScLoop].position = ScarabMoundsTransform[ScarabsAttackNo].position;
							
							ScarabPopUpHeight[ScLoop] = Random.Range(0.05f, 0.2f);
							ScarabTransform[ScLoop].position = 
								new Vector3(ScarabTransform[ScLoop].position.x, 
								            ScarabTransform[ScLoop].position.y - ScarabPopUpHeight[ScLoop], 
								            ScarabTransform[ScLoop].position.z);
							ScarabPopUpHeight[ScLoop] += 0.05f;
							
							// Keeps the current pitch, adds a random yaw of 0 to 360 degrees and
							// zeroes roll, so scarabs face different ways as they emerge.
							angles = ScarabTransform[ScLoop].eulerAngles;
							x = angles.y;
							y = angles.x;
							
							x += Random.Range(0f,360f);
							
							ScarabTransform[ScLoop].rotation = Quaternion.Euler(y, x, 0);
							
							// Per-scarab homing rate, homing ceiling and per-frame speed. These
							// are rerolled now and then later, so the swarm does not move in
							// lockstep.
							ScarabFocusAmount[ScLoop] = Random.Range(0.000005f, 0.0001f);
							ScarabMaxFocusAmount[ScLoop] = Random.Range(0.001f, 0.05f);
							ScarabSpeed[ScLoop] = Random.Range(0.02f, 0.051f);

							ScarabDead[ScLoop] = false;
							ScarabDying[ScLoop] = false;
							ScLoop ++;
						}
					}
				}
				iLoop ++;
			}
		}
		
		if(ScarabsComingOut)
		{
			// Counted afresh every frame, so only scarabs that are far away this frame add to the
			// despawn test.
			ScarabsFarAwayNo = 0;
			
			ScLoop = 0;
			while(ScLoop<ScarabsHowMany)
			{
				if(ScarabDying[ScLoop] || ScarabDead[ScLoop])
				{
					// A dying scarab counts as dead only after its death animation has stopped
					// playing; then its object is hidden.
					if(ScarabDying[ScLoop] && !ScarabAnimation[ScLoop].isPlaying)
					{
						ScarabObj[ScLoop].SetActive(false);
						ScarabDead[ScLoop] = true;
						ScarabDying[ScLoop] = false;
						ScarabsDeadCountNo ++;
					}
					
					// When every scarab in the swarm has been counted dead, the swarm ends and new
					// spawns may start next frame.
					if(ScarabsDeadCountNo == ScarabsHowMany)
					{
						ScarabsComingOut = false;
					}
				}
				else
				{
					if(ScarabPopingOut[ScLoop])
					{
						// The climb-out step raises the scarab 0.0025 per frame until it is at
						// least 0.07 above the mound. Only after that do chasing and damage begin.
						if(ScarabTransform[ScLoop].position.y < ScarabMoundsTransform[ScarabsAttackNo].position.y + 0.07f)
						{
							ScarabTransform[ScLoop].position = new Vector3(ScarabTransform[ScLoop].position.x, 
							                                                        ScarabTransform[ScLoop].position.y + 0.0025f, 
							                                                        ScarabTransform[ScLoop].position.z);
						}
						else
						{
							ScarabPopingOut[ScLoop] = false;
						}
					}
					
					if(!ScarabPopingOut[ScLoop])
					{
						RangerDead = OurAIHumanCharClr.RangerDead;
						
						AnimalDistance = Vector3.Distance(ScarabTransform[ScLoop].position, Ranger.position);
						// A bite needs the scarab within 0.12 of the player and the player on foot
						// and alive. It repeats every frame the contact lasts.
						if(AnimalDistance<0.12f && 
						   !OurHorse.HorseRide &&
						   !OurBike.BikeRide &&
						   !OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle &&
						   !RangerDead)
						{
							OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);
						}
						
						// A 1 in 125 chance per frame to pick new homing and speed values for this
						// scarab.
						rndIntNo = Random.Range(0,125);
						if(rndIntNo == 25)
						{
							ScarabFocusAmount[ScLoop] = Random.Range(0.000005f, 0.0001f);
							ScarabMaxFocusAmount[ScLoop] = Random.Range(0.001f, 0.05f);
							ScarabSpeed[ScLoop] = Random.Range(0.02f, 0.051f);
						}
						
						// ScarabCurrentFocus is the lerp factor that drags the aim point toward
						// the player. It grows by FocusAmount each frame up to 0.004, then keeps
						// growing only while under that scarab's MaxFocusAmount. Higher values
						// make the scarab turn toward the player faster.
						if(ScarabCurrentFocus[ScLoop]<0.004f)
						{
							ScarabCurrentFocus[ScLoop] += ScarabFocusAmount[ScLoop];
						}else if(ScarabCurrentFocus[ScLoop] < ScarabMaxFocusAmount[ScLoop])
						{
							ScarabCurrentFocus[ScLoop] += ScarabFocusAmount[ScLoop];
						}
						// The aim point trails the player, and the scarab takes only the aim
						// point's yaw, so it stays level before the ground tilt is applied.
						ScarabFaceAssassin[ScLoop].position = Vector3.Lerp(ScarabFaceAssassin[ScLoop].position, Ranger.position, ScarabCurrentFocus[ScLoop]);
						ScarabLookAt[ScLoop].LookAt(ScarabFaceAssassin[ScLoop]);
						ScarabDirX[ScLoop] = ScarabLookAt[ScLoop].eulerAngles.y;
						ScarabTransform[ScLoop].rotation = Quaternion.Euler(0, ScarabLookAt[ScLoop].eulerAngles.y, 0);
						
						// Casts down up to 20 units on the terrain layers. With no hit, the scarab
						// keeps its height and flat heading this frame.
						if(Physics.Raycast(ScarabTransform[ScLoop].position 
						                   , -Vector3.up
						                   , out OurRayHit
						                   , 20f
						                   , TerrainLayerMask))
						{
							// Moves the scarab down to 0.01 above the hit point. For example, a
							// hit distance of 0.5 moves it down 0.49.
							distanceToGround = OurRayHit.distance - 0.01f;
							ScarabTransform[ScLoop].Translate(-Vector3.up * distanceToGround, Space.World);
							
							GrdTilt = Quaternion.FromToRotation(Vector3.up, OurRayHit.normal);
							
							// Slerps from the flat heading toward the ground normal's tilt
							// combined with the heading, by Time.deltaTime * GrdSmooth. At 0.2 and
							// 60 frames per second, t is about 0.0033.
							TmpTrans.rotation = ScarabTransform[ScLoop].rotation;
							ScarabTransform[ScLoop].rotation = Quaternion.Euler(0, ScarabDirX[ScLoop], 0);
							ScarabTransform[ScLoop].rotation = 
								Quaternion.Slerp(TmpTrans.rotation, GrdTilt *
								                 ScarabTransform[ScLoop].rotation, Time.deltaTime * GrdSmooth);	
						}
					
						// Advances ScarabSpeed units along the scarab's own forward axis each
						// frame.
						ScarabTransform[ScLoop].position = 
							ScarabTransform[ScLoop].position + ScarabTransform[ScLoop].TransformDirection(Vector3.forward*ScarabSpeed[ScLoop]);
						
						
						// Uses the player distance measured above. Once the far count plus the
						// dead count reaches the swarm size, the whole swarm is hidden and all 12
						// slots are flagged too far in the main loop.
						if(AnimalDistance>60)
						{
							ScarabsFarAwayNo ++;
							if(ScarabsFarAwayNo + ScarabsDeadCountNo == ScarabsHowMany)
							{
								ScarabsComingOut = false;
								ScarabAllObj.SetActive(false);
								ScarabDead[ScLoop] = true;
								
								iLoop = 0;
								while(iLoop < 12)
								{
									OurDinoMainLoop.ScarbIsTooFar[iLoop] = true;
									ScarabObj[iLoop].SetActive(false);
									iLoop ++;
								}
							}
						}
					}
					
				}
				ScLoop ++;
			}
		}
	}
	
	/// <summary>
	/// Starts the death animation, grants XpAddValue and reports the hit. It disables the collider
	/// object so later rays and blasts cannot select the same scarab again while it finishes dying.
	/// </summary>
	public void Die()
	{
		ScarabDying[ScLoop] = true;
		ScarabAnimation[ScLoop].Play("ScarabDie");
		
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething();
		
		OurDinoMainLoop.ScarbIsTooFar[ScLoop] = true;
		ScarabColObj[ScLoop].SetActive(false);
	}

	public void OnArrow(Vector3 HitPoint)
	{
		if(!ScarabsOn)
		{
			return;
		}
		
		// Acts only when BulletHitSomething is false and a swarm is active. The scarab is matched
		// by comparing the rigidbody of the ray stored on the human controller.
		if(!OurDinoMainLoop.BulletHitSomething &&
		   ScarabsComingOut)
		{
			ScLoop = 0;
			while(ScLoop<ScarabsHowMany)
			{
				if(!ScarabDead[ScLoop] &&
				   !ScarabDying[ScLoop])
				{
					// Die relies on ScLoop still pointing at this scarab.
					if(OurAIHumanCharClr.RayHitSomething.rigidbody == ScarabRigidbody[ScLoop])
					{
						Die();
					}
				}
				ScLoop ++;
			}
		}
	}
	
	public void OnFire(Vector3 HitPoint)
    {
		if(!ScarabsOn)
		{
			return;
		}
		
		if(!OurDinoMainLoop.BulletHitSomething &&
		   ScarabsComingOut)
		{
			ScLoop = 0;
			while(ScLoop<ScarabsHowMany)
			{
				if(!ScarabDead[ScLoop] &&
				   !ScarabDying[ScLoop])
				{
					// Same matching as OnArrow, but against the gun aimer's last ray hit.
					if(OurGunAimer.RayHitSomething.rigidbody == ScarabRigidbody[ScLoop])
					{
						Die();
					}
				}
				ScLoop ++;
			}
		}
	}
	
	public void Explosion(Vector3 ExplodePosition)
	{
		if(ScarabsComingOut)
		{
			ScLoop = 0;
			while(ScLoop<ScarabsHowMany)
			{
				// Any living scarab within 6 units of the blast centre dies.
				AnimalDistance = Vector3.Distance(ScarabTransform[ScLoop].position, ExplodePosition);
				if(!ScarabDead[ScLoop] &&
				   !ScarabDying[ScLoop] && 
				   AnimalDistance<6)
				{
					Die();
				}
				ScLoop ++;
			}
		}
	}
	
	/// <summary>
	/// The kill number is not used; pausing only makes Update return early until UnPause.
	/// </summary>
	public void MakePause(int AnimalKillNo)
	{
		AnimalPause = true;
	}

	public void UnPause()
	{
		AnimalPause = false;
	}
}
