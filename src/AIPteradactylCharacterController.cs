/*
 * Runs one flying animal: it fades in at a spawn point far from the ranger, wanders between nav
 * destinations, swoops on and attacks the ranger, and dies to arrows, gunfire, mines, explosions
 * or gas. Update is a per-frame state machine over the Flap, Glide, Swoop, Attack, Dying and Dead
 * flags plus the fade value PterdactylFadeDead. Activate resets all of that state and respawns the
 * animal, and Update calls it again when the death fade reaches zero. Awake fetches the shared
 * scene scripts that Start and Activate then read, so it must run first.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;


public class AIPteradactylCharacterController : MonoBehaviour {
	public bool AnimalOn;
	public bool AnimalPause;
	public bool ShadowsOn;
	public bool SafariJeepGame;
	public bool OldSafari;
	public bool HighestVersion;
	[Header("Animal Unique Identity")]
	public int AnimalNo;
	public int AnimalUniqueNo;
	public int AnimalShopNo;
	public bool AnimalEagle;
	[Header("Ranger")]
	public bool RangerDead;
	Transform Ranger;
	public float RangerDistance;
	[Header("Animal States")]
	public float AnimalDistance;
	public float PterdactylSpeed;
	public float PterdactylHitCount;
	public int PterdactylAttackCount;
	public float XpAddValue;
	public int AnimalAttackDamage;
	public float PterdactylAttackFocus;
	public float PterdactylAttackDist;
	[Header("Overall")]
	public bool PterdactylDying;
	public bool PterdactylDead;
	public float PterdactylFadeDead;
	public bool PterdactylFlap;
	public bool PterdactylGlide;
	public bool PterdactylAttack;
	public bool PterdactylSwoop;
	public float PterdactylFlySpeed;
	public float PterdactylSwoopSpeed;
	public float PterdactylGlideSpeed;
	public float PterdactylDieFallSpeed;
	public int PterdactylIdleCount;
	[Header("Animal Setup")]
	public Material PterdactylMaterial;
	public Material FadePterdactylMaterial;
	public Material FadeRagPterdactylMat;
	public GameObject PterRagObj;
	public AnimationState PterdactylAniState;
	public Transform PterdactylShadowTrans;
	public GameObject PterdactylShadowObj;
	public GameObject PterdactylShadowRealObj;
	public GameObject AnimalCodeObj;
	public GameObject PterdactylObj;
	public GameObject PterdactylBodyObj;
	public Rigidbody PterdactylRigidbody;
	public NavMeshAgent PterdactylNavMeshAgent;
	public Animation PterdactylAnimation;
	public Renderer PterdactylRenderer;
	public Renderer PterdactylRagRenderer;
	public Transform Pterdactyl;
	public Transform PterdactylAttackTrans;
	public Transform PterdactylRangerTrans;
	public Transform PterdactylLookAt;
	public Transform PterdactylColTrans;
	public GameObject PterdactylColObj;
	public GameObject HitParticles;
	public LayerMask TerrainLayerMask;
	public RaycastHit RayHitSomething;
	[Header("Animal Spawns")]
	public Transform[] SpawnTransform = new Transform[70];
	public int SpawnMin;
	public int SpawnMax;
	int rndNo;
	float distanceToGround;
	public bool GameBegin = true;
	[Header("Mines/Gas")]
	public GameObject MineExposion;
	/// <summary>
	/// Update only checks mine slots 1 to 3 of these four-slot arrays.
	/// </summary>
	public GameObject[] ProxMineObj = new GameObject[4];
	public bool[] ProxMineActive = new bool[4];
	public Transform[] ProxMineTrams = new Transform[4];
	public int ProxActiveNo;
	public bool GasCanisterOn;
	public Transform GasCanister;
	/// <summary>
	/// Reset to 100 by Activate; it loses 2.5 each frame within 5 units of the active gas canister,
	/// so 40 such frames kill.
	/// </summary>
	public float GasHealth;
	int rndIntNo;
	int iLoop;
	/// <summary>
	/// Caps the retry loops in NewDest and Activate so that a run of bad random picks can't spin
	/// forever.
	/// </summary>
	int InfiniteLoopCount;
	Vector3 NavDestination;
	[Header("Animal Sounds")]
	public AudioSource PterdactylScreamSound;
	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public SceneController OurSceneController;
	public AIHumanCharacterController OurHumanAI;
	public GunAimer OurGunAimer;
	public RagdollInstantiator OurRagdollInstantiator;
	public GameObject AnimalsObj;
	GameObject GameObj;
	public GameControlScripts GameScript;
	public DynamicShadowProjector.ShadowTextureRenderer ShadowTextureRenderer;
    
    public void Awake(){

        GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();
		if (GameScript != null) {
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurSceneController = GameScript.OurSceneController;
			OurHumanAI = GameScript.OurHumanAI;
			OurGunAimer = GameScript.OurGunAimer;
		}
		// These two lines read OurSceneController unconditionally, so it must have been set from
		// GameScript above.
		AnimalsObj = OurSceneController.AnimalsObj;
		GasCanister = OurSceneController.GasCanisterTrans;
    }

	public void UpdateOn () {
		// AnimalShopNo indexes the main loop's unlock table; a locked animal is hidden instead of
		// switched on.
		if (OurDinoMainLoop.AnimalsUnlocked [AnimalShopNo]) {
			AnimalOn = true;
		} else {
			AnimalsOff ();
		}
	}

	//User

	public void AnimalsOff () {
		AnimalOn = false;
		PterdactylObj.SetActive (false);
	}

	public void TurnGasOn () {
		GasCanisterOn = true;
	}

	public void TurnGasOff () {
		GasCanisterOn = false;
	}

	public void Start () {
		HighestVersion = OurSceneController.HighestVersion;
		ShadowsOn = OurSceneController.ShadowsOn;
		Ranger = OurHumanAI.HumanTransform;
		if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game) {
			SpawnMax = 130;
		} else {
			SpawnMax = OurSceneController.DinoLocalSpawnMax;
		}
		// Copies the first SpawnMax scene spawn transforms, either 130 or the scene's local
		// maximum.
		for (iLoop = 0; iLoop < SpawnMax; iLoop++) {
			SpawnTransform [iLoop] = OurSceneController.DinoSpawnTransform [iLoop];
		}
	}

	public void Update () {
		// A switched-off or paused animal skips all movement, fading and death handling.
		if (AnimalOn == false) {
			return;
		}
		if (AnimalPause == true) {
			return;
		}
		AnimalDistance = Vector3.Distance (Pterdactyl.position, Ranger.position);
		// Shadows show only within 60 units of the ranger and only once the animal is alive and
		// fully faded in (PterdactylFadeDead at 1).
		if (AnimalDistance < 60) {
			if (AnimalOn == true && PterdactylDead == false && PterdactylDying == false && PterdactylFadeDead >= 1) {
				if (ShadowsOn == true) {
					if (HighestVersion == true) {
						PterdactylShadowRealObj.SetActive (true);
					} else {
						PterdactylShadowObj.SetActive (true);
					}
				}
			}
		} else {
			if (HighestVersion == true) {
				PterdactylShadowRealObj.SetActive (false);
			} else {
				PterdactylShadowObj.SetActive (false);
			}
		}
		// Movement and hazard checks apply only to a live, fully faded-in animal in one of the
		// four flight states.
		if (PterdactylDead == false && PterdactylDying == false && PterdactylFadeDead >= 1) {
			if (PterdactylFlap == true || PterdactylGlide == true || PterdactylSwoop == true || PterdactylAttack == true) {
				if (GasCanisterOn == true) {
					AnimalDistance = Vector3.Distance (Pterdactyl.position, GasCanister.position);
					if (AnimalDistance < 5) {
						GasHealth -= 2.5f;
					}
					if (GasHealth <= 0) {
						Die ();
						return;
					}
				}
				// Starts at 1, so slot 0 is never checked; a mine within 6 units explodes, is
				// cleared on every receiver under AnimalsObj and in the human AI, and kills the
				// animal.
				for (iLoop = 1; iLoop < 4; iLoop++) {
					if (ProxMineActive [iLoop] == true) {
						RangerDistance = Vector3.Distance (Pterdactyl.position, ProxMineTrams [iLoop].position);
						if (RangerDistance < 6.0f) {
							Instantiate (MineExposion, ProxMineTrams [iLoop].position, ProxMineTrams [iLoop].rotation);
							ProxMineObj [iLoop].SetActive (false);
							AnimalsObj.BroadcastMessage ("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
							OurHumanAI.ProxMineActive [iLoop] = false;
							Die ();
							return;
						}
					}
				}
				AnimalDistance = Vector3.Distance (Pterdactyl.position, Ranger.position);
				RangerDead = OurHumanAI.RangerDead;
				if (PterdactylFlap == true || PterdactylGlide == true) {

					// A single roll of 0 to 499 drives several outcomes. A 75 toggles flap/glide
					// (1 in 500). Below 75 it sinks (15%, floor 5). A 250 picks a new destination.
					// Above 300 it climbs (about 40%, ceiling 18). The net drift is upward.
					rndIntNo = UnityEngine.Random.Range (0, 500);
					if (rndIntNo == 75 && PterdactylSwoop == false) {
						if (PterdactylFlap == true) {
							PterdactylAnimation.CrossFade ("PteradactylGlide");
							PterdactylSpeed = PterdactylGlideSpeed;
							PterdactylFlap = false;
							PterdactylGlide = true;
						} else {
							PterdactylAnimation.CrossFade ("PteradactylFlap");
							PterdactylSpeed = PterdactylFlySpeed;
							PterdactylFlap = true;
							PterdactylGlide = false;
						}
					}
					if (rndIntNo < 75 && PterdactylNavMeshAgent.baseOffset > 5) {
						PterdactylNavMeshAgent.baseOffset -= 0.0125f;
					}
					if (rndIntNo == 250) {
						NewDest ();
					}
					if (rndIntNo > 300 && PterdactylNavMeshAgent.baseOffset < 18) {
						PterdactylNavMeshAgent.baseOffset += 0.0125f;
					}
					// Once within 10 units of its destination, and with no path still being
					// computed, it picks another one.
					if (PterdactylNavMeshAgent.remainingDistance < 10 && PterdactylNavMeshAgent.pathPending == false) {
						NewDest ();
					}
					// Within 75 units of a live ranger it starts a swoop. View clipping on the
					// shadow renderer is turned off, and a scream plays.
					if (AnimalDistance < 75 && PterdactylSwoop == false && PterdactylAttack == false) {
						if (RangerDead == false) {
							PterdactylAnimation.CrossFade ("PteradactylFlap");
							ShadowTextureRenderer.m_testViewClip = false;
							PterdactylSwoop = true;
							PterdactylSpeed = PterdactylSwoopSpeed;
							PterdactylFlap = false;
							PterdactylGlide = false;
							OurDinoMainLoop.PteroEagleTooFar = true;
							PterdactylScreamSound.Play ();
						}
					}
				}
				// A swooping animal homes on the ranger's current position each frame and sinks to
				// an offset of 1.
				if (PterdactylSwoop == true) {
					PterdactylNavMeshAgent.destination = Ranger.position;
					if (PterdactylNavMeshAgent.baseOffset > 1f) {
						PterdactylNavMeshAgent.baseOffset -= 0.0125f;
					}
					if (AnimalDistance < 5 && RangerDead == false && PterdactylAttack == false) {
						PterdactylSwoop = false;
						PterdactylAttack = true;
						// Setting 45 here means the first contact frame raises the count to 46 and
						// deals damage at once.
						PterdactylAttackCount = 45;
						PterdactylAnimation.CrossFade ("PteradactylAttack");
						PterdactylScreamSound.Play ();
						// Rolls 0 to 399; on 75 it screams again, but only if no scream is already
						// playing.
						rndNo = UnityEngine.Random.Range (0, 400);
						if (rndNo == 75) {
							if (PterdactylScreamSound.isPlaying == false) {
								PterdactylScreamSound.Play ();
							}
						}
						if (AnimalEagle == true) {
							PterdactylNavMeshAgent.speed = UnityEngine.Random.Range (1f, 4f);
						} else {
							PterdactylNavMeshAgent.speed = UnityEngine.Random.Range (1f, 4f);
						}
					}
				}
				if (PterdactylAttack == true) {
					PterdactylNavMeshAgent.destination = Ranger.position;
					// While attacking, it sinks on rolls below 300 (60%), floor 1. It climbs on
					// rolls above 450 (about 10%), ceiling 3. On 150 it picks a new speed of 1 to
					// 3.
					rndIntNo = UnityEngine.Random.Range (0, 500);
					if (rndIntNo < 300 && PterdactylNavMeshAgent.baseOffset > 1f) {
						PterdactylNavMeshAgent.baseOffset -= 0.01f;
					}
					if (rndIntNo == 150) {
						if (AnimalEagle == true) {
							PterdactylNavMeshAgent.speed = UnityEngine.Random.Range (1f, 3f);
						} else {
							PterdactylNavMeshAgent.speed = UnityEngine.Random.Range (1f, 3f);
						}
					}
					if (rndIntNo > 450 && PterdactylNavMeshAgent.baseOffset < 3) {
						PterdactylNavMeshAgent.baseOffset += 0.01f;
					}
					rndIntNo = UnityEngine.Random.Range (0, 350);
					if (rndIntNo == 75) {
						if (PterdactylScreamSound.isPlaying == false) {
							PterdactylScreamSound.Play ();
						}
					}
					// Within 1.85 units the counter rises by one per frame, so after the first
					// bite a live ranger loses AnimalAttackDamage every 45 frames.
					if (Vector3.Distance (Pterdactyl.position, Ranger.position) < 1.85f) {
						if (RangerDead == false) {
							PterdactylAttackCount += 1;
							if (PterdactylAttackCount >= 45) {
								OurDinoMainLoop.SendMessage ("HealthMinus", AnimalAttackDamage);
								PterdactylAttackCount = 0;
								// This zeroes only PterdactylSpeed, which moves the transform
								// during the fade-in step.
								PterdactylSpeed = 0;
							}
						}
					}
					// If the ranger gets more than 15 units away, the attack breaks off and the
					// animal flaps again at a random speed between glide and fly speed.
					if (AnimalDistance > 15) {
						if (RangerDead == false) {
							PterdactylAnimation.CrossFade ("PteradactylFlap");
							PterdactylAttack = false;
							PterdactylNavMeshAgent.speed = UnityEngine.Random.Range (PterdactylGlideSpeed, PterdactylFlySpeed);
							PterdactylFlap = true;
						}
					}
				}
			}
		}
		// Dying lasts until the ragdoll rigidbody slows below 0.5. It then switches to the fading
		// rag material at full alpha.
		if (PterdactylDead == false && PterdactylDying == true) {
			if (PterdactylRigidbody.velocity.magnitude < 0.5f) {
				PterdactylDead = true;
				PterdactylDying = false;
				PterdactylShadowObj.SetActive (false);
				PterdactylShadowRealObj.SetActive (false);
				PterdactylRagRenderer.material = FadeRagPterdactylMat;
				PterdactylFadeDead = 1;
				Color FadeColor = FadeRagPterdactylMat.color;
				FadeColor.a = PterdactylFadeDead;
				FadeRagPterdactylMat.color = FadeColor;
			}
		}
		// The corpse fades by 0.01 per frame, roughly 100 frames from 1 to 0. Activate then
		// respawns the animal.
		if (PterdactylDead == true && PterdactylRagRenderer.enabled == true) {
			if (PterdactylFadeDead > 0) {
				PterdactylFadeDead -= 0.01f;
			}
			Color FadeColor = FadeRagPterdactylMat.color;
			FadeColor.a = PterdactylFadeDead;
			FadeRagPterdactylMat.color = FadeColor;
			if (FadeRagPterdactylMat.color.a <= 0) {
				Activate ();
			}
		}
		// Fade-in: alpha rises by 0.05 per frame, about 20 frames from 0. The transform also steps
		// forward by PterdactylSpeed along its local z. At alpha 1 the opaque material replaces
		// the fade material.
		if (PterdactylDead == false && PterdactylDying == false && PterdactylFadeDead < 1) {
			Pterdactyl.position += Pterdactyl.TransformDirection(new Vector3 (0, 0, PterdactylSpeed));
			if (PterdactylFadeDead < 1) {
				PterdactylFadeDead += 0.05f;
			}
			Color FadeColor = FadePterdactylMaterial.color;
			FadeColor.a = PterdactylFadeDead;
			FadePterdactylMaterial.color = FadeColor;
			if (FadePterdactylMaterial.color.a >= 1) {
				PterdactylRenderer.material = PterdactylMaterial;
			}
		}
	}

	/// <summary>
	/// Picks a random human spawn point with an index from SpawnMin to SpawnMax-1. It retries up to
	/// 16 times while the point is under 10 units away, then keeps the last pick. The random speed
	/// decides the gait. For example, glide 4 and fly 7 giving 6 is above 5.5, so the animal flaps.
	/// </summary>
	public void NewDest () {
		InfiniteLoopCount = 0;
		NavDestination = OurSceneController.HumanSpawnTransform [UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
		while (Vector3.Distance (NavDestination, Pterdactyl.position) < 10) {
			InfiniteLoopCount++;
			NavDestination = OurSceneController.HumanSpawnTransform [UnityEngine.Random.Range (SpawnMin, SpawnMax)].position;
			if (InfiniteLoopCount > 15) {
				break;
			}
		}
		// The agent is re-enabled here because Activate turns it off while placing the transform.
		PterdactylNavMeshAgent.enabled = true;
		PterdactylNavMeshAgent.SetDestination (NavDestination);
		PterdactylNavMeshAgent.speed = UnityEngine.Random.Range (PterdactylGlideSpeed, PterdactylFlySpeed);
		PterdactylNavMeshAgent.isStopped = false;
		if (PterdactylNavMeshAgent.speed > 5.5f) {
			PterdactylGlide = false;
			PterdactylAnimation.Play ("PteradactylFlap");
			PterdactylFlap = true;
		} else {
			PterdactylFlap = false;
			PterdactylAnimation.Play ("PteradactylGlide");
			PterdactylGlide = true;
		}
	}

	//Outside Hits

	public void Explosion (Vector3 ExplodePosition) {
		// Kills a live animal within 6 units of the blast point; a dying or dead one is left
		// alone.
		RangerDistance = Vector3.Distance (Pterdactyl.position, ExplodePosition);
		if (RangerDistance < 6.0f && PterdactylDead == false && PterdactylDying == false) {
			Die ();
		}
	}

	/// <summary>
	/// Puts the bone reward at the body, hands off to the ragdoll, pauses the other animals in jeep
	/// games and grants XP. Update completes the death once the ragdoll slows down.
	/// </summary>
	public void Die () {
		OurHumanAI.BoneStartTransform.position = Pterdactyl.position;
		OurHumanAI.BoneReward ();
		OurRagdollInstantiator.Die ();
		if (SafariJeepGame == true) {
			// MakePause skips the receiver whose AnimalUniqueNo equals this one, so only the
			// others freeze.
			AnimalsObj.BroadcastMessage ("MakePause", AnimalUniqueNo, SendMessageOptions.DontRequireReceiver);
		}
		// Casts down up to 50 units onto terrain; fall speed is height / 50, e.g. 25 units up
		// gives 0.5. A miss keeps the previous value.
		if (Physics.Raycast (Pterdactyl.position, -Vector3.up, out RayHitSomething, 50, TerrainLayerMask)) {
			PterdactylDieFallSpeed = RayHitSomething.distance / 50.0f;
		}
		//Awards
		PterdactylDying = true;
		OurDinoMainLoop.PteroEagleTooFar = true;
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething ();
	}

	/// <summary>
	/// Counts only when the human AI's last ray hit this animal's rigidbody. Each arrow adds 0.75,
	/// so the first leaves 0.75 and the second (1.5) kills.
	/// </summary>
	public void OnArrow (Vector3 HitPoint) {
		if (PterdactylDead == false && PterdactylDying == false && OurDinoMainLoop.BulletHitSomething == false) {
			if (OurHumanAI.RayHitSomething.rigidbody == PterdactylRigidbody) {
				GameObject HitClone = Instantiate (HitParticles, HitPoint, OurHumanAI.RayHitSomething.transform.rotation);
				HitClone.transform.parent = PterdactylColTrans.transform;
				PterdactylScreamSound.Play ();
				PterdactylHitCount += 0.75f;
				if (PterdactylHitCount >= 1) {
					Die ();
				}
			}
		}
	}

	/// <summary>
	/// Gun hits add 1, so a single matching hit kills.
	/// </summary>
	public void OnFire (Vector3 HitPoint) {
		if (PterdactylDead == false && PterdactylDying == false && OurDinoMainLoop.BulletHitSomething == false) {
			if (OurGunAimer.RayHitSomething.rigidbody == PterdactylRigidbody) {
				GameObject HitClone = Instantiate (HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
				HitClone.transform.parent = PterdactylColTrans.transform;
				PterdactylScreamSound.Play ();
				PterdactylHitCount += 1;
				if (PterdactylHitCount >= 1) {
					Die ();
				}
			}
		}
	}

	//Outside Calls

	public void MakePause (int AnimalKillNo) {
		if (AnimalUniqueNo != AnimalKillNo) {
			AnimalPause = true;
			foreach (AnimationState state in PterdactylAnimation) {
				state.speed = 0;
			}
		}
	}

	public void UnPause () {
		foreach (AnimationState state in PterdactylAnimation) {
			state.speed = 1;
		}
		AnimalPause = false;
	}

	/// <summary>
	/// Hides the body and both shadow objects; StartRender turns only the body renderer back on.
	/// </summary>
	public void StopRender () {
		PterdactylRenderer.enabled = false;
		PterdactylShadowRealObj.SetActive (false);
		PterdactylShadowObj.SetActive (false);
	}

	public void StartRender () {
		PterdactylRenderer.enabled = true;
	}

	/// <summary>
	/// Sets GameBegin only for the duration of Activate, which clears it again at the end.
	/// </summary>
	public void Restart () {
		GameBegin = true;
		Activate ();
	}

	/// <summary>
	/// Resets hit, gas, attack and fade state and starts the body fully transparent. It re-fetches
	/// scene settings and respawns. The agent is disabled while the transform is placed, then
	/// NewDest re-enables it.
	/// </summary>
	public void Activate () {
		if (AnimalOn == true) {
			HighestVersion = OurSceneController.HighestVersion;
			ShadowsOn = OurSceneController.ShadowsOn;
			Ranger = OurHumanAI.HumanTransform;
			AnimalCodeObj.SetActive (true);
			PterdactylFlap = false;
			PterdactylGlide = false;
			PterdactylAttack = false;
			PterdactylSwoop = false;
			PterdactylDying = false;
			PterdactylDead = false;
			PterdactylHitCount = 0;
			GasHealth = 100;
			PterdactylAttackCount = 0;
			PterdactylRenderer.material = FadePterdactylMaterial;
			PterdactylFadeDead = 0f;
			Color FadeColor = FadePterdactylMaterial.color;
			FadeColor.a = PterdactylFadeDead;
			FadePterdactylMaterial.color = FadeColor;
			PterdactylObj.SetActive (true);
			PterdactylColObj.SetActive (true);
			PterdactylBodyObj.SetActive (true);
			OurRagdollInstantiator.DestroyDie ();
			PterdactylRenderer.enabled = true;
			PterdactylShadowObj.SetActive (false);
			PterdactylShadowRealObj.SetActive (false);
			PterdactylSpeed = PterdactylFlySpeed; 
			PterdactylNavMeshAgent.baseOffset = 0.5f;
			PterdactylNavMeshAgent.enabled = false;
			// Tries random spawn points until one is at least 175 units from the ranger. After 16
			// retries it accepts the last pick.
			Pterdactyl.position = SpawnTransform [UnityEngine.Random.Range (0, SpawnMax)].position;
			InfiniteLoopCount = 0;
			while (Vector3.Distance (Ranger.position, Pterdactyl.position) < 175) {
				Pterdactyl.position = SpawnTransform [UnityEngine.Random.Range (0, SpawnMax)].position;
				InfiniteLoopCount++;
				if (InfiniteLoopCount > 15) {
					break;
				}
			}
			NewDest ();
			ShadowTextureRenderer.m_testViewClip = true;
			// Set after NewDest so the animal starts flying at offset 8, within the 5 to 18 band
			// that Update wanders in.
			PterdactylNavMeshAgent.baseOffset = 8f;
			GameBegin = false;
		} else {
			PterdactylObj.SetActive (false);
		}
	}
}
