/*
 * Runs a guided tutorial in three phases, shooting bottles, collecting pickups, then archery or
 * zombies, each held by its own flag and advanced one frame at a time in Update. SetUp resets the
 * scene objects, counters and flags and must run before a tutorial attempt. Update measures the
 * player's distance to each area to choose a hint panel. It also relaunches a NavMesh guide object
 * from the player toward the current area. Progress comes from state owned by GunAimer,
 * WeaponStateController and AIHumanCharacterController. Every Speech method shows one hint panel
 * and hides the rest.
 */
using UnityEngine;
using UnityEngine.AI;

public class StarBurstController : MonoBehaviour
{
	//Get Ref to Outside Scripts
	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public WeaponStateController OurWeaponStateController;
	public GunAimer OurGunAimer;
	public AIHumanCharacterController OurAIHumanCharacterController;
	/// <summary>
	/// SetUp switches the gun on through this reference, while Update reads the weapon state from
	/// OurWeaponStateController.
	/// </summary>
	public WeaponStateController OurTutorialManWeaponState;
	/// <summary>
	/// If left unassigned, SetUp looks this up by tag in zombie games and copies the zombie
	/// references from it.
	/// </summary>
	public TutorialZombies TutorialZombies;

	//Get Ref to StarBurst
	[Header("StarBurst")]
	public GameObject StarBurstObj;
	public Transform StarBurstTransform;
	/// <summary>
	/// Frames since the guide was last launched, capped at 220 by Update. The Destination methods
	/// set it back to 0, and reaching exactly 80 triggers a relaunch.
	/// </summary>
	public int StarburstCount;
	public NavMeshAgent StarBurstNavMeshAgent;
	/// <summary>
	/// The point handed to the NavMeshAgent by the Destination methods.
	/// </summary>
	Vector3 NavDestination;

	//Get Ref to Shootables
	[Header("Shootables")]
	public GameObject AllBottlesObj;
	public GameObject AllArcheryObj;
	public GameObject AllBoxesObj;
	public GameObject AllZombieObj;
	public Transform TargetsShootTransform;
	public Transform TentPickUpsTransform;
	public Transform HumanTransform;
	/// <summary>
	/// Scratch distance reused by every range check in Update, so its value only holds for the
	/// check just made.
	/// </summary>
	public float RangerDistance;
	/// <summary>
	/// Loop index shared by every loop in the class, so no loop may call code that also loops with
	/// it.
	/// </summary>
	int iLoop;
	/// <summary>
	/// Phase flag for the pickup phase. Update tests AllBottlesShot, then BottlesDid, then
	/// PickUpsDid, then ArcheryDid, and returns after whichever branch runs, so only one phase acts
	/// per frame.
	/// </summary>
	public bool PickUpsDid;
	public bool BottlesDid;
	public bool Shot1BottleDid;
	public bool ArcheryDid;
	/// <summary>
	/// Pickups collected this attempt. SpeechArcheryCheck moves to archery at 10, which matches 3
	/// gas + 3 clips + 1 medikit + 3 scrolls.
	/// </summary>
	public int PickUpCount;

	//Get Ref to Zombies
	[Header("Zombie")]
	public Animation Zombie1Animation;
	public Animation Zombie2Animation;
	public Animation Zombie3Animation;
	public GameObject Zombie1ColObj;
	public GameObject Zombie2ColObj;
	public GameObject Zombie3ColObj;
	
	//Get Ref to GUI
	[Header("GUI")]
	public GameObject SpeechMovingObj;
	public GameObject SpeechSelectHandGunObj;
	public GameObject SpeechSelectCompoundBowObj;
	public GameObject SpeechShootBottlesObj;
	public GameObject SpeechShootArrowsObj;
	public GameObject SpeechPickUpsObj;
	public GameObject SpeechArcheryObj;
	public GameObject SpeechGasObj;
	public GameObject SpeechGunClipsObj;
	public GameObject SpeechMediKitsObj;
	public GameObject SpeechScrollsObj;
	public GameObject SpeechSensitivityObj;
	public GameObject SpeechDoubleTapObj;
	public GameObject SpeechCompleteObj;
	public GameObject SpeechZombieObj;

	//Pick up objects
	[Header("Pick Ups")]
	public GameObject[] PickUpGasObj = new GameObject[5];
	public GameObject[] PickUpGunClipsObj = new GameObject[4];
	public GameObject[] PickUpMediObj = new GameObject[1];
	public GameObject[] PickUpScrollsObj = new GameObject[4];
	public Transform[] PickUpGasTransform = new Transform[5];
	public Transform[] PickUpGunClipsTransform = new Transform[4];
	public Transform[] PickUpMediTransform = new Transform[1];
	public Transform[] PickUpScrollsTransform = new Transform[4];

	//Bottles
	[Header("Bottles")]
	public int[] BottleSmashCount = new int[4];
	public GameObject[] BottleObj = new GameObject[4];
	public GameObject[] BottleSmashObj = new GameObject[4];
	/// <summary>
	/// Shard bodies for each of the three smashable bottles. SetUp puts all 25 per bottle back at
	/// rest.
	/// </summary>
	public Rigidbody[] Bottle1RigidBody = new Rigidbody[25];
	public Rigidbody[] Bottle2RigidBody = new Rigidbody[25];
	public Rigidbody[] Bottle3RigidBody = new Rigidbody[25];
	public Transform[] BottleTransform = new Transform[4];
	public Transform[] BottleSmashTransform = new Transform[4];
	public Transform[] Bottle1Transform = new Transform[25];
	public Transform[] Bottle2Transform = new Transform[25];
	public Transform[] Bottle3Transform = new Transform[25];

	//Sounds
	[Header("Sounds")]
	public AudioClip GasCanSfx;
	public AudioClip GunClipSfx;
	public AudioClip MediKitSfx;

	//Arrows
	public GameObject[] ArrowObj = new GameObject[10];

	//-----------------------------------------------
	public void SetUp()
	{
		//Clean Up after retry
		if (OurDinoMainLoop.ZombieGame)
		{
			// On a retry the reference may already be set, so the tag lookup only runs when it is
			// missing.
			if (TutorialZombies == null) { TutorialZombies = GameObject.FindWithTag("TutorialZombies").GetComponent<TutorialZombies>(); }

			if (TutorialZombies != null)
			{
				// Copies the zombie references so the archery phase can drive the zombies
				// directly.
				AllZombieObj = TutorialZombies.AllZombieObj;
				Zombie1Animation = TutorialZombies.Zombie1Animation;
				Zombie2Animation = TutorialZombies.Zombie2Animation;
				Zombie3Animation = TutorialZombies.Zombie3Animation;
				Zombie1ColObj = TutorialZombies.Zombie1ColObj;
				Zombie2ColObj = TutorialZombies.Zombie2ColObj;
				Zombie3ColObj = TutorialZombies.Zombie3ColObj;
				// Zombies stay hidden until SpeechArcheryCheck reveals the group after the tenth
				// pickup.
				AllZombieObj.SetActive(false);
				// Colliders are turned back on so a retry can kill each zombie again, because the
				// archery phase switches a collider off once its death animation starts.
				Zombie1ColObj.SetActive(true);
				Zombie2ColObj.SetActive(true);
				Zombie3ColObj.SetActive(true);
			}
		}

		// The tutorial starts with the gun selected.
		OurTutorialManWeaponState.gunOn = true;
		AllArcheryObj.SetActive(false);
		PickUpCount = 0;
		// BottlesDid starts the first phase. Clearing GunAimer's flag and count stops a stale
		// AllBottlesShot from skipping straight to pickups.
		BottlesDid = true;
		OurGunAimer.AllBottlesShot = false;
		OurGunAimer.BootleShotCount = 0;
		PickUpsDid = false;
		ArcheryDid = false;
		Shot1BottleDid = false;
		AllBottlesObj.SetActive(true);
		AllBoxesObj.SetActive(true);

		//Reset bottles
		for (iLoop = 1; iLoop < 4; iLoop++)
		{
			// Restores each intact bottle, hides its smash effect and moves the effect back onto
			// the bottle.
			BottleObj[iLoop].SetActive(true);
			BottleSmashObj[iLoop].SetActive(false);
			BottleSmashTransform[iLoop].position = BottleTransform[iLoop].position;
			BottleSmashCount[iLoop] = 0;
		}
		//Reset bottle velocity and position
		for (iLoop = 0; iLoop < 25; iLoop++)
		{
			// Zeroing velocity, local position and rotation puts every shard back in its rest pose
			// inside its parent before it can be shown again.
			Bottle1RigidBody[iLoop].velocity = new Vector3(0, 0, 0);
			Bottle2RigidBody[iLoop].velocity = new Vector3(0, 0, 0);
			Bottle3RigidBody[iLoop].velocity = new Vector3(0, 0, 0);
			Bottle1Transform[iLoop].localPosition = Vector3.zero;
			Bottle2Transform[iLoop].localPosition = Vector3.zero;
			Bottle3Transform[iLoop].localPosition = Vector3.zero;
			Bottle1Transform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
			Bottle2Transform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
			Bottle3Transform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		}

		// SpeechMoving already activates the moving panel, so the next line is a second switch-on
		// of the same panel.
		SpeechMoving();
		SpeechMovingObj.SetActive(true);

		// Launches the guide from the player toward the bottle range and resets StarburstCount.
		DestinationTargetsShoot();

		//Reset pick ups
		for (iLoop = 0; iLoop < 3; iLoop++)
		{
			// The same index ranges are turned back on when the bottles are done, so the reset and
			// the reveal cover the same ten pickups.
			PickUpGasObj[iLoop].SetActive(false);
		}
		for (iLoop = 0; iLoop < 3; iLoop++)
		{
			PickUpGunClipsObj[iLoop].SetActive(false);
		}
		for (iLoop = 0; iLoop < 1; iLoop++)
		{
			PickUpMediObj[iLoop].SetActive(false);
		}
		for (iLoop = 0; iLoop < 3; iLoop++)
		{
			PickUpScrollsObj[iLoop].SetActive(false);
		}

		//Reset Arros
		for (iLoop = 0; iLoop < 10; iLoop++)
		{
			// Hides all ten arrow objects left over from a previous attempt.
			ArrowObj[iLoop].SetActive(false);
		}
	}


	//-----------------------------------------------
	public void Update()
	{
		// Update runs once per frame as a Unity MonoBehaviour. Every counter below therefore
		// counts frames, not seconds.
		if (!OurDinoMainLoop.Tutorial) { return; }

		// Keeps ammo unlimited for every frame of the tutorial.
		OurWeaponStateController.UnlimitedClips = true;

		//Turn off Bottle Smash After a while
		for (iLoop = 1; iLoop < 4; iLoop++)
		{
			if (BottleSmashObj[iLoop].activeSelf)
			{
				// The smash effect is timed by frames: after 151 frames active it is hidden, and
				// SetUp zeroes the counter again.
				BottleSmashCount[iLoop]++;
				if (BottleSmashCount[iLoop] > 150)
				{
					BottleSmashObj[iLoop].SetActive(false);
				}
			}
		}

		//- CHECK POINTS --------------------------

		//All Bottles Shot
		if (OurGunAimer.AllBottlesShot)
		{
			// GunAimer raises AllBottlesShot. Clearing it here makes this transition run once,
			// switching BottlesDid off and PickUpsDid on.
			PickUpsDid = true;
			BottlesDid = false;
			OurGunAimer.AllBottlesShot = false;
			SpeechPickUps();

			//Turn on Pick Ups
			for (iLoop = 0; iLoop < 3; iLoop++)
			{
				PickUpGasObj[iLoop].SetActive(true);
			}
			for (iLoop = 0; iLoop < 3; iLoop++)
			{
				PickUpGunClipsObj[iLoop].SetActive(true);
			}
			for (iLoop = 0; iLoop < 1; iLoop++)
			{
				PickUpMediObj[iLoop].SetActive(true);
			}
			for (iLoop = 0; iLoop < 3; iLoop++)
			{
				PickUpScrollsObj[iLoop].SetActive(true);
			}

			// Returns before the phase branches, so the new pickup phase starts on the next frame.
			return;
		}


		//- BOTTLES -------------------------
		if (BottlesDid)
		{
			// The count stops at 220 so it cannot overflow while the guide is hidden. Once it is
			// past 80 without a relaunch, only the 1.5 remaining-distance test can relaunch the
			// guide.
			if (StarburstCount < 220) { StarburstCount = StarburstCount + 1; }
			if (StarBurstObj.activeSelf)
			{
				// The guide is relaunched from the player either when it is within 1.5 of its
				// target or 80 frames after its last launch.
				if (StarBurstNavMeshAgent.remainingDistance < 1.5f || StarburstCount == 80) { DestinationTargetsShoot(); }
			}

			RangerDistance = Vector3.Distance(TargetsShootTransform.position, HumanTransform.position);
			// A player within 5 units of the shooting target counts as being at the range.
			if (RangerDistance < 5)
			{
				// The guide is hidden once the player arrives. Its counter keeps climbing to the
				// 220 cap.
				StarBurstObj.SetActive(false);

				//With Bottles
				if (OurWeaponStateController.gunOn)
				{
					//No bottle shot yet
					if (OurGunAimer.BootleShotCount == 0)
					{
						SpeechShootBottles();
					}
					// BootleShotCount picks the hint: 0 asks to shoot bottles, 1 shows double tap
					// and 2 shows sensitivity. Any other count leaves whatever panel is already
					// showing.
					if (OurGunAimer.BootleShotCount == 1)
					{
						//Play games don't have a Fire Double Tap Text
						if (!OurDinoMainLoop.TVVersion)
						{
							// When TVVersion is set, no panel change happens at count 1, so the
							// shoot-bottles hint stays up.
							SpeechDoubleTap();
						}

					}
					if (OurGunAimer.BootleShotCount == 2)
					{
						SpeechSelectSensitivity();
					}
				}
				else
				{
					// Without the gun selected, the player is told to pick the handgun before any
					// bottle hint appears.
					SpeechSelectHandgun();
				}
			}
			else
			{
				//User left area
				StarBurstObj.SetActive(true);
				// Out of range, the guide is shown again without relaunching it, and the moving
				// hint replaces whatever was showing.
				SpeechMoving();
			}
			return;
		}


		//- PICK UPS -------------------------

		if (PickUpsDid)
		{
			// Same guide timing as the bottle phase, but the guide now heads to the tent pickups.
			if (StarburstCount < 220) { StarburstCount = StarburstCount + 1; }
			if (StarBurstObj.activeSelf)
			{
				if (StarBurstNavMeshAgent.remainingDistance < 1.5f || StarburstCount == 80) { DestinationPickUps(); }
			}


			RangerDistance = Vector3.Distance(TentPickUpsTransform.position, HumanTransform.position);
			// The pickup area uses an 8-unit radius. Inside it no hint is forced, so the panel
			// from the last collected item stays visible.
			if (RangerDistance < 8)
			{
				StarBurstObj.SetActive(false);

			}
			else
			{
				//User left area
				StarBurstObj.SetActive(true);
				// Leaving the area replaces any item hint with the general pickups hint every
				// frame.
				SpeechPickUps();
			}

			//Check Collect Gas Cans
			for (iLoop = 0; iLoop < 3; iLoop++)
			{
				RangerDistance = Vector3.Distance(PickUpGasTransform[iLoop].position, HumanTransform.position);
				// A pickup is collected when it is still active and the player is within 1.5
				// units. Deactivating it keeps it from being counted twice.
				if (PickUpGasObj[iLoop].activeSelf == true && RangerDistance < 1.5f)
				{
					PickUpGasObj[iLoop].SetActive(false);
					SpeechGas();
					SpeechArcheryCheck();
					AudioSource.PlayClipAtPoint(GasCanSfx, PickUpGasTransform[iLoop].position, 1.0f);
				}
			}

			//Check Collect GunClips 
			for (iLoop = 0; iLoop < 3; iLoop++)
			{
				RangerDistance = Vector3.Distance(PickUpGunClipsTransform[iLoop].position, HumanTransform.position);
				if (PickUpGunClipsObj[iLoop].activeSelf == true && RangerDistance < 1.5f)
				{
					PickUpGunClipsObj[iLoop].SetActive(false);
					SpeechGunClips();
					SpeechArcheryCheck();
					AudioSource.PlayClipAtPoint(GunClipSfx, PickUpGunClipsTransform[iLoop].position, 1.0f);
				}
			}
			//Check Collect MediKits 
			RangerDistance = Vector3.Distance(PickUpMediTransform[0].position, HumanTransform.position);
			// The single medikit sits at index 0 and is checked without a loop.
			if (PickUpMediObj[0].activeSelf == true && RangerDistance < 1.5f)
			{
				PickUpMediObj[0].SetActive(false);
				SpeechMediKits();
				SpeechArcheryCheck();
				AudioSource.PlayClipAtPoint(MediKitSfx, PickUpMediTransform[0].position, 1.0f);
			}

			//Check Collect Scrolls
			for (iLoop = 0; iLoop < 3; iLoop++)
			{
				RangerDistance = Vector3.Distance(PickUpScrollsTransform[iLoop].position, HumanTransform.position);
				if (PickUpScrollsObj[iLoop].activeSelf == true && RangerDistance < 1.5f)
				{
					PickUpScrollsObj[iLoop].SetActive(false);
					// Scrolls show their hint and count toward the ten, but play no sound.
					SpeechScrolls();
					SpeechArcheryCheck();
				}
			}


			// The counting above can switch to archery in the middle of this frame, and the
			// archery branch takes over on the next frame.
			return;
		}

		//- ARCHERY -------------------------
		if (ArcheryDid)
		{
			// During archery the guide goes back to the shooting target area.
			if (StarburstCount < 220) { StarburstCount = StarburstCount + 1; }
			if (StarBurstObj.activeSelf)
			{
				if (StarBurstNavMeshAgent.remainingDistance < 1.5f || StarburstCount == 80) { DestinationTargetsShoot(); }
			}

			RangerDistance = Vector3.Distance(TargetsShootTransform.position, HumanTransform.position);
			// The phase completes once the archery hit count reaches 3 and the touch-screen
			// archery object is no longer active.
			if (OurAIHumanCharacterController.TutorialArcheryHits >= 3 && !OurAIHumanCharacterController.TouchScreenArcheryObj.activeSelf)
			{
				// Any zombies still standing are dropped together on completion. Switching off
				// each collider makes the activeSelf test true only once per zombie.
				if (Zombie1ColObj != null)
				{
					if (Zombie1ColObj.activeSelf) { Zombie1Animation.CrossFade("Zomb_Die3");  Zombie1ColObj.SetActive(false); }
					if (Zombie2ColObj.activeSelf) { Zombie2Animation.CrossFade("Zomb_Die3"); Zombie2ColObj.SetActive(false); }
					if (Zombie3ColObj.activeSelf) { Zombie3Animation.CrossFade("Zomb_Die3"); Zombie3ColObj.SetActive(false); }
				}
				
				SpeechComplete();
			}
			else
			{
				// Before completion, each zombie the character controller marks dead plays its
				// death animation once, and its collider is switched off.
				if (OurAIHumanCharacterController.Zombie1Dead && Zombie1ColObj.activeSelf) { Zombie1Animation.CrossFade("Zomb_Die3");  Zombie1ColObj.SetActive(false); }
				if (OurAIHumanCharacterController.Zombie2Dead && Zombie2ColObj.activeSelf) { Zombie2Animation.CrossFade("Zomb_Die3"); Zombie2ColObj.SetActive(false); }
				if (OurAIHumanCharacterController.Zombie3Dead && Zombie3ColObj.activeSelf) { Zombie3Animation.CrossFade("Zomb_Die3"); Zombie3ColObj.SetActive(false); }

				// Within 8 units of the target, the hint depends on whether the bow is out and
				// whether this is the zombie game.
				if (RangerDistance < 8)
				{
					StarBurstObj.SetActive(false);
					//With Bow
					if (OurWeaponStateController.CompoundBowOn)
					{
						if (OurDinoMainLoop.ZombieGame)
						{
							SpeechZombie();
						}
						else
						{
							SpeechShootArrows();
						}

					}
					else
					{
						SpeechSelectCompoundBow();
					}
				}
				else
				{
					//User left area
					StarBurstObj.SetActive(true);
					// Leaving the range restores the guide and the general archery hint.
					SpeechArchery();
				}
			}
			return;
		}

	}



	/// <summary>
	/// Called once for each collected pickup. It counts up and, on the tenth, moves the tutorial
	/// into the archery phase.
	/// </summary>
	public void SpeechArcheryCheck()
	{
		PickUpCount++;
		// With 10 collectible pickups, this fires on the last one, for example after 3 gas, 3
		// clips, 1 medikit and the third scroll.
		if (PickUpCount >= 10)
		{
			ArcheryDid = true;
			PickUpsDid = false;
			BottlesDid = false;
			if (OurDinoMainLoop.ZombieGame)
			{
				// The zombie game reveals the zombie group, and other games reveal the archery
				// targets instead.
				AllZombieObj.SetActive(true);
			}
			else
			{
				AllArcheryObj.SetActive(true);
			}

			// The archery panel replaces the item hint that the caller has just shown.
			SpeechArchery();
			// The bottles and boxes are hidden so only the archery or zombie set remains.
			AllBottlesObj.SetActive(false);
			AllBoxesObj.SetActive(false);
		}
	}



	//Change Tutorial Text
	public void SpeechMoving()
	{
		// Each Speech method shows its own panel and hides the other fourteen, so only the
		// requested panel stays visible. Activation is skipped when the panel is already on,
		// because Update calls these every frame.
		if (!SpeechMovingObj.activeSelf) { SpeechMovingObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	/// <summary>
	/// Shown while the gun is not selected in the bottle phase.
	/// </summary>
	public void SpeechSelectHandgun()
	{
		if (!SpeechSelectHandGunObj.activeSelf) { SpeechSelectHandGunObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	/// <summary>
	/// Shown once two bottles have been shot.
	/// </summary>
	public void SpeechSelectSensitivity()
	{
		if (!SpeechSensitivityObj.activeSelf) { SpeechSensitivityObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	/// <summary>
	/// Shown in the archery phase while the bow is not selected.
	/// </summary>
	public void SpeechSelectCompoundBow()
	{
		if (!SpeechSelectCompoundBowObj.activeSelf) { SpeechSelectCompoundBowObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechShootBottles()
	{
		if (!SpeechShootBottlesObj.activeSelf) { SpeechShootBottlesObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechDoubleTap()
	{
		if (!SpeechDoubleTapObj.activeSelf) { SpeechDoubleTapObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}


	/// <summary>
	/// Shown every frame after archery completion, and it hides all other panels.
	/// </summary>
	public void SpeechComplete()
	{
		if (!SpeechCompleteObj.activeSelf) { SpeechCompleteObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechShootArrows()
	{
		if (!SpeechShootArrowsObj.activeSelf) { SpeechShootArrowsObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechPickUps()
	{
		if (!SpeechPickUpsObj.activeSelf) { SpeechPickUpsObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechGas()
	{
		if (!SpeechGasObj.activeSelf) { SpeechGasObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechGunClips()
	{
		if (!SpeechGunClipsObj.activeSelf) { SpeechGunClipsObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechMediKits()
	{
		if (!SpeechMediKitsObj.activeSelf) { SpeechMediKitsObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	public void SpeechScrolls()
	{
		if (!SpeechScrollsObj.activeSelf) { SpeechScrollsObj.SetActive(true); }
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}

	/// <summary>
	/// Shown when archery starts and whenever the player leaves the archery range.
	/// </summary>
	public void SpeechArchery()
	{
		if (!SpeechArcheryObj.activeSelf) { SpeechArcheryObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}
	/// <summary>
	/// Used in place of the shoot-arrows hint when the game is the zombie game.
	/// </summary>
	public void SpeechZombie()
	{
		if (!SpeechZombieObj.activeSelf) { SpeechZombieObj.SetActive(true); }
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
	}
	/// <summary>
	/// Hides all fifteen panels and shows none.
	/// </summary>
	public void ResetSpeeches()
	{
		SpeechScrollsObj.SetActive(false);
		SpeechMovingObj.SetActive(false);
		SpeechSelectHandGunObj.SetActive(false);
		SpeechSelectCompoundBowObj.SetActive(false);
		SpeechShootBottlesObj.SetActive(false);
		SpeechShootArrowsObj.SetActive(false);
		SpeechPickUpsObj.SetActive(false);
		SpeechArcheryObj.SetActive(false);
		SpeechGasObj.SetActive(false);
		SpeechGunClipsObj.SetActive(false);
		SpeechMediKitsObj.SetActive(false);
		SpeechSensitivityObj.SetActive(false);
		SpeechDoubleTapObj.SetActive(false);
		SpeechCompleteObj.SetActive(false);
		SpeechZombieObj.SetActive(false);
	}
	//-----------------------------------------------

	//Set the destination 
	public void DestinationTargetsShoot()
	{
		// Restarts the 80-frame relaunch timer used by Update.
		StarburstCount = 0;
		// The agent is disabled while the transform is moved, so that when it is enabled again it
		// starts from the player's position instead of its old one.
		StarBurstNavMeshAgent.enabled = false;
		StarBurstTransform.position = HumanTransform.position;
		StarBurstTransform.rotation = HumanTransform.rotation;
		NavDestination = TargetsShootTransform.position;
		StarBurstObj.SetActive(true);
		StarBurstNavMeshAgent.enabled = true;
		// The destination is set only after re-enabling the agent, and isStopped is cleared so the
		// guide moves again.
		StarBurstNavMeshAgent.SetDestination(NavDestination);
		StarBurstNavMeshAgent.isStopped = false;

	}

	/// <summary>
	/// Same relaunch as DestinationTargetsShoot, but aimed at the tent pickups for the pickup
	/// phase.
	/// </summary>
	public void DestinationPickUps()
	{
		StarburstCount = 0;
		StarBurstNavMeshAgent.enabled = false;
		StarBurstTransform.position = HumanTransform.position;
		StarBurstTransform.rotation = HumanTransform.rotation;
		NavDestination = TentPickUpsTransform.position;
		StarBurstObj.SetActive(true);
		StarBurstNavMeshAgent.enabled = true;
		StarBurstNavMeshAgent.SetDestination(NavDestination);
		StarBurstNavMeshAgent.isStopped = false;
	}
	//-----------------------------------------------



}
