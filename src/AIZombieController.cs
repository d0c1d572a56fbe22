/*
 * Runs one paired human and zombie as a single spawn slot, with at most one of the two active at a
 * time. Activate rolls which of them appears (zombie one time in four) and places it away from the
 * ranger. Update drives the human each frame and hands over to ZombieUpdate once the human is no
 * longer alive. The two characters talk to every other slot through the SceneCharacters arrays,
 * indexed by HumanAliveNo and ZombieAliveNo. A human that dies without a head kill rises as this
 * slot's zombie, at the same pose, after a random delay. The ranger's distance decides visibility,
 * mesh detail and when a dead slot is reset by calling Activate again.
 */
using UnityEngine;
using UnityEngine.AI;
using Rewired;
using System.Collections;
using System.Collections.Generic;
using System;
public class AIZombieController : MonoBehaviour
{
	[HideInInspector] private bool Safari;
	[HideInInspector] private bool Dinosaur;
	[HideInInspector] private bool IceAge;
	[HideInInspector] private bool OldSafari;
	[HideInInspector] private bool AssassinGame;
	[HideInInspector] private bool IceAgeGame;
	[HideInInspector] private bool Safari2Game;
	[HideInInspector] private bool Dino2Game;
	[HideInInspector] private bool TrophyHuntGame;
	[HideInInspector] private bool DinoSafariGame;
	[HideInInspector] private bool Safari4x4Game;
	private int SpawnMin;
	private int SpawnMax;
	private float RangerFollowDistanceMin;
	private float RangerFollowDistanceMax;
	private float HumanInAreaDistanceMin;
	private float HumanInAreaDistanceMax;
	private float HumanWalkSpeed;
	private float HumanRunSpeed;
	private float ZombieWalkSpeed;
	private float ZombieRunSpeed;
	public bool GameBegin = true;
	public bool AllOn = true;
	/// <summary>
	/// Activate sets exactly one of these true. HumanDie followed by the rise countdown hands the
	/// slot from the human to the zombie.
	/// </summary>
	public bool HumanAlive;
	public bool ZombieAlive;
	/// <summary>
	/// Index of this slot in the SceneCharacters human arrays. It is not assigned here, so it must
	/// be set before Start runs Activate.
	/// </summary>
	public int HumanAliveNo;
	/// <summary>
	/// Index of this slot in the SceneCharacters zombie arrays (alive, grounded, grabbing, pursue
	/// target).
	/// </summary>
	public int ZombieAliveNo;
	public GameObject CodeObj;
	/// <summary>
	/// Set by MakePause and cleared by UnPause. While it is set, Update returns before doing any AI
	/// work.
	/// </summary>
	public bool AllPause;
	/// <summary>
	/// Set in Start to the camera far clip plus 10. Characters beyond it are hidden and skip their
	/// AI, and they fade back in on the frame they come inside it.
	/// </summary>
	public float InViewRangeDistance;
	[Header("Ranger")]
	private GameObject RangerObj;
	private Transform HumanSub;
	public Transform RangerTransform;
	/// <summary>
	/// Recomputed each frame from whichever character is alive. The LOD choice, following, hiding
	/// and respawn all read this one value.
	/// </summary>
	public float RangerDistance;
	/// <summary>
	/// Rolled between the scene's min and max in Activate and HumanMakeFollow. An idle human or
	/// zombie closer than this turns toward the ranger.
	/// </summary>
	public float RangerFollowDistance;
	public float RangerOverallSpeed;
	public float RangerInAreaDistance;
	public bool RangerInJeep;
	public bool RangerDead;
	public bool RangerReady;
	public float HumanCheckDistance;
	/// <summary>
	/// Round-robin cursor over the SceneCharacters humans, used by CheckHumansAround. HumanCountNo
	/// throttles it so that one human is checked every fifth frame.
	/// </summary>
	public int HumanCheckNo;
	public int HumanCountNo;
	public float HumanInAreaDistance;
	public float ZombieCheckDistance;
	/// <summary>
	/// Round-robin cursor over the SceneCharacters zombies, used by CheckZombiesAround and
	/// throttled by ZombieAliveCountCheckNo to one zombie every fifth frame.
	/// </summary>
	public int ZombieAliveCheckNo;
	public int ZombieAliveCountCheckNo;
	public float ZombieInAreaDistance;
	[Header("Human")]
	public GameObject HumanObj;
	public GameObject HumanRenderObj;
	public Transform HumanTransform;
	public GameObject HumanParentObj;
	public Animation HumanAnimation;
	public Renderer HumanRenderer;
	public SkinnedMeshRenderer HumanMesh;
	public Mesh HumanHighMesh;
	public Mesh HumanMedMesh;
	public Mesh HumanLowMesh;
	/// <summary>
	/// Current mesh detail: 0 high, 1 medium, 2 low. ZombieUpdate reuses it when it swaps the human
	/// meshes onto the zombie's renderer.
	/// </summary>
	public int HumanMeshLodNo;
	public Material HumanMaterial;
	public Material HumanFadeMaterial;
	/// <summary>
	/// Fade-in alpha from 0 to 1. The AI in Update only runs once it has reached 1.
	/// </summary>
	public float HumanFadeDead;
	public GameObject HumanShadowObj;
	public GameObject HumanShadowDeadObj;
	public GameObject HumanShadowRealObj;
	public Transform HumanColTrans;
	public GameObject HumanColObj;
	public Transform HumanHeadTrans;
	public Rigidbody HumanRigidbody;
	public bool HumanKilled;
	public bool HumanDying;
	public bool HumanDead;
	/// <summary>
	/// Hit total at which the human goes down. Gun hits add 1 and arrows add 0.75, so with the
	/// default 1 one bullet or two arrows (0.75, then 1.5) are enough.
	/// </summary>
	public int HumanHitCountDie = 1;
	public float HumanHitCount;
	/// <summary>
	/// Death-to-rise countdown. HumanDieSecsCount counts frames, and once it passes 30
	/// HumanDieMinCount also goes up one per frame until it equals HumanDieCountMax, which is
	/// rolled between 60 and 599. With a max of 60 the zombie rises on frame 90.
	/// </summary>
	public int HumanDieSecsCount;
	public int HumanDieMinCount;
	public int HumanDieCountMax;
	public bool HumanStandIdle;
	public bool HumanIdle;
	public bool HumanWalk;
	public bool HumanRunAway;
	public int HumanRunAwayTime;
	/// <summary>
	/// Rolled from 1 to 3 when the zombie's bite animation ends. Any value but 2 means bitten, so
	/// the human escapes one time in three.
	/// </summary>
	public int HumanBittenChance;
	public bool HumanFollowRanger;
	public int HumanCalmDownTime;
	public int HumanCalmDownTimeMax;
	public int HumanChaseTime;
	public int HumanChaseTimeMax;
	public float HumanInRangeDistance = 75;
	public float HumanOverallSpeed = 1;
	public bool HumanBeingChased;
	public bool HumanCloseToBeAttacked;
	/// <summary>
	/// Index of the zombie that chases this human, copied from ZombieAliveCheckNo when
	/// CheckZombiesAround starts the chase.
	/// </summary>
	public int HumanChasedZombieNo;
	public bool HumanAttacked;
	public bool HumanAttackA;
	public bool HumanAttackB;
	public bool HumanAttackC;
	public bool HumanBattleStance;
	public bool HumanFixLegs;
	public bool HumanLegs;
	public int HumanLegsCount;
	public bool HumanEnterJeep;
	public int HumanSpawnMin;
	public int HumanSpawnMax;
	/// <summary>
	/// Upper bounds for the random chase and calm-down lengths rolled in HumanMakeFollow and
	/// HumanMakeIdle.
	/// </summary>
	public int HumanEndurance = 500;
	public int HumanRecovery = 500;
	[Header("Zombie")]
	public GameObject ZombieObj;
	public GameObject ZombieRenderObj;
	public Transform ZombieTransform;
	public Animation ZombieAnimation;
	public AnimationState ZombieAnimationState;
	public Renderer ZombieRenderer;
	public SkinnedMeshRenderer ZombieMesh;
	public Material ZombieMaterial;
	public Material ZombieFadeMaterial;
	public float ZombieFadeDead;
	public GameObject ZombieShadowObj;
	public GameObject ZombieShadowDeadObj;
	public GameObject ZombieShadowRealObj;
	public Transform ZombieColTrans;
	public GameObject ZombieColObj;
	public Transform ZombieHeadTrans;
	public Rigidbody ZombieRigidbody;
	public bool ZombieGetingUp;
	public bool ZombieKnockedGround;
	public bool ZombieDying;
	public bool ZombieDead;
	public int ZombieHitCountDie = 1;
	public float ZombieHitCount;
	/// <summary>
	/// Knocked-down countdown that works like the human death countdown. It only starts once
	/// Zomb_Die1 has finished, and its max is rolled between 30 and 599.
	/// </summary>
	public int ZombieGetUpSecsCount;
	public int ZombieGetUpeMinCount;
	public int ZombieGetUpeCountMax;
	public bool ZombieStandIdle;
	public bool ZombieIdle;
	public bool ZombieWalk;
	public bool ZombieRun;
	public float ZombieInRangeDistance = 75;
	public float ZombieOverallSpeed = 1;
	public bool ZombieFollowRanger;
	public int ZombieCalmDownTime;
	public int ZombieCalmDownTimeMax;
	public int ZombieChaseTime;
	public int ZombieChaseTimeMax;
	public bool ZombieChasing;
	public bool ZombieAttacking;
	public bool ZombieAttackA;
	public bool ZombieAttackB;
	public bool ZombieAttackC;
	public bool ZombieFeed;
	public bool ZombieFeeding;
	public bool ZombieFeedGetUp;
	public bool ZombieKillingHuman;
	public bool ZombieBiteHumanA;
	public bool ZombieBiteHumanB;
	public bool ZombieBiteHumanC;
	/// <summary>
	/// Human index the zombie is chasing or feeding on. It reads HumanBitten and ZombieGrounded at
	/// this index.
	/// </summary>
	public int ZombieAttackCharNo;
	public bool ZombieFixLegs;
	public bool ZombieLegs;
	public int ZombieLegsCount;
	public int ZombieSpawnMin;
	public int ZombieSpawnMax;
	public float ZombieSpawnHeight;
	public float ZombieXpAddValue;
	public int ZombieAttackDamage;
	public int ZombieEndurance = 500;
	public int ZombieRecovery = 500;
	public float NavNearDistance;
	/// <summary>
	/// Frame counter toward IdleCountMax (90 to 599) that paces idle pauses and walks. The human
	/// and the zombie share it.
	/// </summary>
	public int IdleCount;
	public int IdleCountMax;
	public float CheckDistance;
	public float SpawnDistance;
	public RaycastHit WaterRayHitSomething;
	private RaycastHit RayHitSomething;
	private RaycastHit OurRayHit;
	private Vector3 HitLocation;
	public float MissDistance;
	/// <summary>
	/// A hit point closer than this to the head transform counts as a kill shot rather than an
	/// ordinary hit.
	/// </summary>
	public float NearMissDistance = 0.75f;
	public GameObject HitParticles;
	private Vector3 angles;
	private float x;
	private float y;
	private float z;
	private Vector3 NavDestination;
	private int rndIntNo;
	/// <summary>
	/// Class-level loop counter reused by Awake, Update and ZombieUpdate. Its value is not
	/// meaningful between calls.
	/// </summary>
	private int iLoop;
	/// <summary>
	/// Retry counter for the random point searches. Each search gives up after 15 rerolls and keeps
	/// the last point it drew.
	/// </summary>
	private int InfiniteLoopCount;
	/// <summary>
	/// Frames a live zombie has spent hidden and more than 45 units from the ranger. At 100 the
	/// zombie is respawned.
	/// </summary>
	public int TooFarCount;
	/// <summary>
	/// Awake fills only slots 1 to 4. Boarding increments JeepPassengersNo before it indexes
	/// JeepPoObj, so seats are numbered from 1.
	/// </summary>
	public Transform[] JeepPoTrans = new Transform[5];
	public GameObject[] JeepPoObj = new GameObject[5];
	/// <summary>
	/// Mines are numbered 1 to 3 in every loop here, so entry 0 is never tested.
	/// </summary>
	public bool[] ProxMineActive = new bool[4];
	public Transform[] ProxMineTrans = new Transform[4];
	[Header("Mines/Gas")]
	public GameObject MineExposion;
	public bool GasCanisterOn;
	public Transform GasCanisterTrans;
	/// <summary>
	/// Reset to 100 by Activate. It drops by 2.5 on each frame the human stands within 5 units of
	/// the active canister, which is 40 frames of exposure before HumanDie.
	/// </summary>
	public float GasHealth;
	[Header("Outside Scripts")]
	public SceneCharacters OurSceneCharacters;
	public MainLoop OurDinoMainLoop;
	public Quest OurQuest;
	public CarMain OurJeepMain;
	public SceneController OurSceneController;
	public AIHumanCharacterController OurHumanAI;
	public CharacterController OurHumanCharacterController;
	public GunAimer OurGunAimer;
	public WeaponStateController OurWeaponStateController;
	public NavMeshAgent JeepRangerNavMeshAgent;
	public LegAnimator OurHumanLegAnimator;
	public NavMeshAgent HumanNavMeshAgent;
	public LegAnimator OurZombieLegAnimator;
	public NavMeshAgent ZombieNavMeshAgent;
	public GameObject AnimalsObj;
	public AnimalSFXController OurSFXController;
	public GameControlScripts GameScript;
	public AudioSource ZombieHeadAudioSource;
	public AudioClip ZombieMoanAudioClip;
	public AudioClip ZombieEatAudioClip;
	/// <summary>
	/// While the gas is on, Update drains GasHealth for a visible, fully faded-in human near
	/// GasCanisterTrans.
	/// </summary>
	public void TurnGasOn()
	{
		GasCanisterOn = true;
	}
	public void TurnGasOff()
	{
		GasCanisterOn = false;
	}
	/// <summary>
	/// MineNo indexes a four-entry array, so a value outside 0 to 3 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void TurnMineOn(int MineNo)
	{
		ProxMineActive[MineNo] = true;
	}
	public void TurnMineOff(int MineNo)
	{
		ProxMineActive[MineNo] = false;
	}
	/// <summary>
	/// Looks up the shared scene objects by tag and copies their references, then copies mine
	/// transforms 1 to 3 and jeep seat transforms and objects 1 to 4. Start relies on every
	/// reference set here.
	/// </summary>
	public void Awake()
	{
		OurSceneCharacters = GameObject.FindWithTag("SceneCharacters").GetComponent<SceneCharacters>();
		GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();
		if (GameScript != null)
		{
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurQuest = GameScript.OurQuest;
			OurSceneController = GameScript.OurSceneController;
			OurHumanAI = GameScript.OurHumanAI;
			OurHumanCharacterController = GameScript.OurHumanCharacterController;
			OurGunAimer = GameScript.OurGunAimer;
			OurWeaponStateController = GameScript.OurWeaponStateController;
			OurJeepMain = GameScript.OurJeepMain;
		}
		// OurSceneController is read outside the null check above, so the AreaParts object is
		// expected to carry GameControlScripts.
		GasCanisterTrans = OurSceneController.GasCanisterTrans;
		AnimalsObj = OurSceneController.AnimalsObj;
		iLoop = 1;
		while (iLoop < 4)
		{
			ProxMineTrans[iLoop] = OurSceneController.ProxMineTrans[iLoop];
			iLoop++;
		}
		iLoop = 1;
		while (iLoop < 5)
		{
			JeepPoTrans[iLoop] = OurSceneCharacters.JeepPoTrans[iLoop];
			iLoop++;
		}
		iLoop = 1;
		while (iLoop < 5)
		{
			JeepPoObj[iLoop] = OurSceneCharacters.JeepPoObj[iLoop];
			iLoop++;
		}
	}
	/// <summary>
	/// Copies the per-scene tuning ranges into fields and then calls Activate. Activate later
	/// replaces RangerTransform with the scene controller's ranger transform.
	/// </summary>
	public void Start()
	{
		GameBegin = true;
		AnimalsObj = OurSceneController.AnimalsObj;
		RangerTransform = OurHumanAI.HumanTransform;
		InViewRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
		SpawnMin = OurSceneController.SafariSpawnMin;
		SpawnMax = OurSceneController.SafariSpawnMax;
		HumanSpawnMin = 0;
		HumanSpawnMax = OurSceneController.HumanSpawnMax;
		ZombieSpawnMin = OurSceneController.ZombieSafariSpawnMin;
		ZombieSpawnMax = OurSceneController.ZombieSafariSpawnMax;
		RangerFollowDistanceMin = OurSceneCharacters.RangerFollowDistanceMin;
		RangerFollowDistanceMax = OurSceneCharacters.RangerFollowDistanceMax;
		HumanInAreaDistanceMin = OurSceneCharacters.HumanInAreaDistanceMin;
		HumanInAreaDistanceMax = OurSceneCharacters.HumanInAreaDistanceMax;
		HumanWalkSpeed = OurSceneCharacters.HumanWalkSpeed;
		HumanRunSpeed = OurSceneCharacters.HumanRunSpeed;
		ZombieWalkSpeed = OurSceneCharacters.ZombieWalkSpeed;
		ZombieRunSpeed = OurSceneCharacters.ZombieRunSpeed;
		ZombieXpAddValue = OurSceneCharacters.ZombieXpAddValue;
		Activate();
	}
	/// <summary>
	/// Per-frame human logic: show or hide by range, then hazards, LOD, the behaviour states, and
	/// the death timers. It returns before ZombieUpdate while the human is alive, so only one
	/// character runs each frame.
	/// </summary>
	public void Update()
	{
		if (AllPause)
		{
			return;
		}
		if (HumanAlive)
		{
			RangerDistance = Vector3.Distance(HumanTransform.position, RangerTransform.position);
			if (RangerDistance < InViewRangeDistance)
			{
				// Coming back into view: the human is made active with the fade material at alpha
				// 0, so it fades in before any AI runs.
				if (!HumanObj.activeSelf)
				{
					HumanColObj.SetActive(true);
					HumanRenderObj.SetActive(true);
					HumanObj.SetActive(true);
					HumanRenderer.material = HumanFadeMaterial;
					HumanFadeDead = 0;
					Color FadeColor = HumanFadeMaterial.color;
					FadeColor.a = HumanFadeDead;
					HumanFadeMaterial.color = FadeColor;
					HumanShadowRealObj.SetActive(false);
					HumanShadowObj.SetActive(false);
					ZombieShadowDeadObj.SetActive(false);
					HumanMakeIdle();
				}
			}
			else
			{
				// A passenger is left alone because it is parented to the jeep and must stay
				// visible there.
				if (HumanObj.activeSelf && !HumanEnterJeep)
				{
					if (HumanNavMeshAgent.enabled)
					{
						HumanNavMeshAgent.isStopped = true;
					}
					HumanColObj.SetActive(false);
					HumanRenderObj.SetActive(false);
					HumanObj.SetActive(false);
					HumanShadowRealObj.SetActive(false);
					HumanShadowObj.SetActive(false);
					ZombieShadowDeadObj.SetActive(false);
					HumanStandIdle = true;
					IdleCount = 0;
					// Hidden humans start a new idle pause, so they resume from standing when they
					// come back into view.
					IdleCountMax = UnityEngine.Random.Range(90, 600);
				}
				// Out of range, nothing else runs for the human this frame, including the zombie
				// branch.
				return;
			}
			// Hazards and AI only run for a living, fully faded-in human. The death timers and the
			// fade below run whatever the state.
			if (!HumanDead && !HumanDying && !HumanKilled)
			{
				if (HumanFadeDead >= 1)
				{
					if (GasCanisterOn)
					{
						CheckDistance = Vector3.Distance(HumanTransform.position, GasCanisterTrans.position);
						if (CheckDistance < 5)
						{
							GasHealth -= 2.5f;
						}
						if (GasHealth <= 0)
						{
							HumanDie();
							return;
						}
					}
					// Mines trigger within 7 units. Under 4 units is a kill with no zombie, and 4
					// to 7 units means HumanDie, so the human later rises. The mine is cleared
					// here, on every receiver under AnimalsObj and on the human AI, so it only
					// goes off once.
					iLoop = 1;
					while (iLoop < 4)
					{
						if (ProxMineActive[iLoop])
						{
							CheckDistance = Vector3.Distance(HumanTransform.position, ProxMineTrans[iLoop].position);
							if (CheckDistance < 7)
							{
								Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
								AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
								ProxMineActive[iLoop] = false;
								OurHumanAI.TurnMineOff(iLoop);
								if (CheckDistance < 4)
								{
									HumanKilled = true;
									HumanDieKilled();
								}
								else
								{
									HumanDie();
								}
							}
						}
						iLoop++;
					}
					// Detail by distance: up to 12 uses the high mesh, over 12 and up to 20 the
					// medium mesh, over 20 the low mesh. For example, 15 picks medium. Swaps only
					// happen when the level changes. The lower levels use the simple shadow, and
					// the high level uses the real shadow on the highest setting.
					if (RangerDistance > 12)
					{
						if (RangerDistance > 20)
						{
							if (HumanMeshLodNo != 2)
							{
								HumanMesh.sharedMesh = HumanLowMesh;
								HumanMeshLodNo = 2;
								HumanShadowRealObj.SetActive(false);
								if (OurSceneController.ShadowsOn)
								{
									HumanShadowObj.SetActive(true);
								}
							}
						}
						else
						{
							if (HumanMeshLodNo != 1)
							{
								HumanMesh.sharedMesh = HumanMedMesh;
								HumanMeshLodNo = 1;
								HumanShadowRealObj.SetActive(false);
								if (OurSceneController.ShadowsOn)
								{
									HumanShadowObj.SetActive(true);
								}
							}
						}
					}
					else
					{
						if (HumanMeshLodNo != 0)
						{
							HumanMesh.sharedMesh = HumanHighMesh;
							HumanMeshLodNo = 0;
							if (OurSceneController.ShadowsOn)
							{
								if (OurSceneController.HighestVersion)
								{
									HumanShadowRealObj.SetActive(true);
									HumanShadowObj.SetActive(false);
								}
								else
								{
									HumanShadowObj.SetActive(true);
									HumanShadowRealObj.SetActive(false);
								}
							}
						}
					}
					HumanOverallSpeed = HumanNavMeshAgent.velocity.magnitude;
					// The ranger's speed comes from the character controller on foot or from the
					// jeep's agent when RangerOnlyInJeep is set.
					if (!OurHumanAI.RangerOnlyInJeep)
					{
						RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude;
					}
					else
					{
						RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;
					}
					RangerDead = OurHumanAI.RangerDead;
					RangerReady = OurHumanAI.RangerReady;
					// An idle human alternates between standing for IdleCountMax frames and
					// walking toward a waypoint. When a walk times out, the agent is stopped and
					// disabled until the next HumanIdleDest.
					if (HumanIdle)
					{
						if (HumanStandIdle)
						{
							IdleCount++;
							if (IdleCount >= IdleCountMax)
							{
								HumanIdleDest();
							}
						}
						else
						{
							IdleCount++;
							if (IdleCount >= IdleCountMax)
							{
								HumanStandIdle = true;
								IdleCount = 0;
								IdleCountMax = UnityEngine.Random.Range(90, 600);
								if (HumanNavMeshAgent.enabled)
								{
									HumanNavMeshAgent.isStopped = true;
									HumanNavMeshAgent.enabled = false;
								}
							}
						}
						CheckZombiesAround();
						if (!HumanAttacked)
						{
							// A nearby living, ready ranger makes the human follow. Past 8 units
							// the human first waits out HumanCalmDownTime frames, while within 8
							// it follows at once.
							if (RangerDistance < RangerFollowDistance)
							{
								if (!RangerDead && RangerReady)
								{
									if (HumanCalmDownTime < HumanCalmDownTimeMax && RangerDistance > 8)
									{
										HumanCalmDownTime++;
									}
									else
									{
										if (!OurHumanAI.RangerOnlyInJeep)
										{
											HumanMakeFollow();
										}
										else
										{
											HumanMakeFollow();
										}
									}
								}
							}
						}
					}
					else
					{
						// Running away re-targets on arrival and calms down after 450 frames.
						// Returning early skips the chase, attack and jeep handling.
						if (HumanRunAway)
						{
							if (HumanNavMeshAgent.remainingDistance < 1f && !HumanNavMeshAgent.pathPending)
							{
								HumanNewDest();
							}
							HumanRunAwayTime++;
							if (HumanRunAwayTime > 450)
							{
								HumanMakeIdle();
							}
							HumanLegsUpdate();
							return;
						}
						CheckZombiesAround();
						// CheckZombiesAround left the agent with updatePosition off and speed 0.1.
						// Once the chaser is within 1.2 units the human takes a battle stance and
						// the agent moves the body again.
						if (HumanBeingChased)
						{
							ZombieCheckDistance = Vector3.Distance(HumanTransform.position, OurSceneCharacters.ZombieAliveTransform[HumanChasedZombieNo].position);
							if (ZombieCheckDistance < 1.2f && !HumanBattleStance)
							{
								HumanBattleStance = true;
								HumanAnimation.CrossFade("Char_BattleStance");
								HumanNavMeshAgent.baseOffset = -0.16f;
								HumanNavMeshAgent.updatePosition = true;
							}
							else
							{
								HumanNavMeshAgent.destination = OurSceneCharacters.ZombieAliveTransform[HumanChasedZombieNo].position;
							}
							// The chasing zombie's controller raises ZombieGrabbing when it starts
							// its attack, which starts the human's three-part attacked sequence.
							if (OurSceneCharacters.ZombieGrabbing[HumanChasedZombieNo])
							{
								HumanNavMeshAgent.updatePosition = true;
								HumanBeingChased = false;
								HumanAttacked = true;
								HumanAttackA = true;
								HumanAnimation.CrossFade("Char_Attacked1A");
								HumanAttackB = false;
								HumanAttackC = false;
							}
						}
						// The A, B and C flags chain the attacked animations: each step starts the
						// next when its clip stops playing.
						if (HumanAttacked)
						{
							if (HumanAttackA)
							{
								if (!HumanAnimation.IsPlaying("Char_Attacked1A"))
								{
									HumanAttackA = false;
									HumanAttackB = true;
									HumanAnimation.CrossFade("Char_Attacked1B");
								}
							}
							if (HumanAttackB)
							{
								if (!HumanAnimation.IsPlaying("Char_Attacked1B"))
								{
									HumanAttackB = false;
									// A bitten human is marked in HumanBitten, which the attacking
									// zombie reads to start feeding, and then dies and rises
									// later. On a 2 the human pushes free.
									HumanBittenChance = UnityEngine.Random.Range(1, 4);
									if (HumanBittenChance != 2)
									{
										OurSceneCharacters.HumanBitten[HumanAliveNo] = true;
										OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
										HumanDie();
									}
									else
									{
										HumanNavMeshAgent.baseOffset = -0.17f;
										OurSFXController.OnPush();
										HumanAttackC = true;
										HumanAnimation.CrossFade("Char_Attacked1C");
									}
								}
							}
							// After breaking free, the human's state is reset and it runs off to a
							// new waypoint.
							if (HumanAttackC)
							{
								if (!HumanAnimation.IsPlaying("Char_Attacked1C"))
								{
									HumanAnimation.CrossFade("Char_Idle2");
									HumanStateReset();
									HumanNavMeshAgent.baseOffset = -0.26f;
									HumanNewDest();
								}
							}
						}
						else
						{
							// A passenger waits for the jeep to unload, then returns to its
							// parent, gets its agent and legs back, and walks to its last
							// NavDestination.
							if (HumanEnterJeep)
							{
								if (OurJeepMain.JeepGettingOut)
								{
									HumanEnterJeep = false;
									OurSceneCharacters.JeepPassengersNo = 0;
									HumanObj.transform.parent = HumanParentObj.transform;
									// The exit transform's world position is assigned as the local
									// position under HumanParentObj.
									HumanTransform.localPosition = OurJeepMain.JeepHumanExitTrans.position;
									HumanIdle = true;
									HumanAnimation.Stop();
									OurHumanLegAnimator.enabled = true;
									HumanNavMeshAgent.enabled = true;
									HumanNavMeshAgent.SetDestination(NavDestination);
									HumanNavMeshAgent.isStopped = false;
									HumanColObj.SetActive(true);
									if (OurSceneController.ShadowsOn)
									{
										if (OurSceneController.HighestVersion)
										{
											HumanShadowRealObj.SetActive(true);
										}
										else
										{
											HumanShadowObj.SetActive(true);
										}
									}
								}
							}
							else
							{
								// Following ends, and the human goes idle, once the ranger is more
								// than 15 units away. While the jeep is loading, a follower takes
								// the next free seat of four, with JeepPassengersNo incremented
								// first so the seat index runs from 1 to 4.
								if (HumanFollowRanger)
								{
									if (!HumanBeingChased)
									{
										HumanNavMeshAgent.destination = RangerTransform.position;
										if (RangerDistance > 15f)
										{
											HumanFollowRanger = false;
											HumanMakeIdle();
											return;
										}
										if (OurJeepMain.JeepEnter)
										{
											if (OurSceneCharacters.JeepPassengersNo < 4)
											{
												if (RangerDistance < 15f)
												{
													OurSceneCharacters.JeepPassengersNo++;
													HumanEnterJeep = true;
													HumanColObj.SetActive(false);
													OurHumanLegAnimator.enabled = false;
													HumanNavMeshAgent.enabled = false;
													HumanAnimation.CrossFade("Char_Cower");
													HumanObj.transform.parent = JeepPoObj[OurSceneCharacters.JeepPassengersNo].transform;
													HumanTransform.localPosition = new Vector3(0, 0, 0);
													HumanTransform.localRotation = Quaternion.identity;
													HumanShadowRealObj.SetActive(false);
													HumanShadowObj.SetActive(false);
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// When the fall clip ends, the human counts as dead and its entry in ZombieGrounded is
			// raised. Zombies feeding on this human keep feeding until that entry is cleared.
			if (HumanDying)
			{
				if (!HumanAnimation.IsPlaying("Zomb_Die1"))
				{
					HumanDying = false;
					HumanDead = true;
					OurSceneCharacters.ZombieGrounded[HumanAliveNo] = true;
				}
			}
			// A head kill or close blast leaves a corpse that never rises. The slot stays idle
			// until the ranger is more than 45 units away, and then Activate rerolls it.
			if (HumanKilled)
			{
				if (!HumanAnimation.IsPlaying("Zomb_Die3"))
				{
					HumanAlive = false;
					HumanShadowRealObj.SetActive(false);
					HumanShadowObj.SetActive(false);
					HumanShadowDeadObj.SetActive(true);
				}
			}
			// When the countdown ends, the human is hidden and the zombie, already moved to the
			// body by HumanDie, plays its get-up clip fully opaque.
			if (HumanDead)
			{
				HumanDieSecsCount++;
				if (HumanDieSecsCount > 30)
				{
					HumanDieMinCount++;
				}
				if (HumanDieMinCount == HumanDieCountMax)
				{
					HumanDead = false;
					HumanAlive = false;
					HumanObj.SetActive(false);
					ZombieAnimation.Play("Zomb_GetUp");
					ZombieRenderer.material = ZombieMaterial;
					ZombieFadeDead = 1;
					ZombieColObj.SetActive(true);
					ZombieRenderObj.SetActive(true);
					ZombieObj.SetActive(true);
					if (OurSceneController.ShadowsOn)
					{
						if (OurSceneController.HighestVersion)
						{
							ZombieShadowRealObj.SetActive(true);
						}
						else
						{
							ZombieShadowObj.SetActive(true);
						}
					}
					ZombieAlive = true;
					ZombieGetingUp = true;
					OurSceneCharacters.ZombieAlive[ZombieAliveNo] = true;
				}
			}
			// Fades in at 0.05 per frame, about 20 frames. Once alpha reaches 1 the opaque
			// material and shadows are restored.
			if (!HumanDead && !HumanDying)
			{
				if (HumanFadeDead < 1)
				{
					if (HumanFadeDead < 1f)
					{
						HumanFadeDead += 0.05f;
					}
					Color FadeColor = HumanFadeMaterial.color;
					FadeColor.a = HumanFadeDead;
					HumanFadeMaterial.color = FadeColor;
					if (HumanFadeMaterial.color.a >= 1)
					{
						HumanRenderer.material = HumanMaterial;
						if (OurSceneController.ShadowsOn)
						{
							if (OurSceneController.HighestVersion)
							{
								HumanShadowRealObj.SetActive(true);
							}
							else
							{
								HumanShadowObj.SetActive(true);
							}
						}
					}
				}
			}
			HumanLegsUpdate();
			return;
		}
		if (HumanKilled)
		{
			RangerDistance = Vector3.Distance(HumanTransform.position, RangerTransform.position);
			if (RangerDistance > 45f)
			{
				Activate();
			}
		}
		ZombieUpdate();
	}
	/// <summary>
	/// Every fifth frame this tests one zombie, advancing the cursor before the test and wrapping
	/// at the live zombie count. With a count of 3 the order is 1, 2, 0, 1 and so on. A zombie
	/// within 3 units, not grounded and pursuing this human, starts the chase.
	/// </summary>
	public void CheckZombiesAround()
	{
		if (!HumanEnterJeep)
		{
			if (!HumanBeingChased)
			{
				if (!HumanAttacked)
				{
					ZombieAliveCountCheckNo++;
					if (ZombieAliveCountCheckNo >= 5)
					{
						ZombieAliveCountCheckNo = 0;
						ZombieAliveCheckNo++;
						// When OurSceneCharacters.ZombieAliveNo is 0 the cursor resets to 0 and
						// entry 0 is still tested.
						if (ZombieAliveCheckNo >= OurSceneCharacters.ZombieAliveNo)
						{
							ZombieAliveCheckNo = 0;
						}
						if (OurSceneCharacters.ZombieAlive[ZombieAliveCheckNo])
						{
							ZombieCheckDistance = Vector3.Distance(HumanTransform.position, OurSceneCharacters.ZombieAliveTransform[ZombieAliveCheckNo].position);
							if (ZombieCheckDistance <= 3f)
							{
								if (!OurSceneCharacters.ZombieGrounded[ZombieAliveCheckNo])
								{
									if (HumanAliveNo == OurSceneCharacters.ZombiePersueNo[ZombieAliveCheckNo])
									{
										HumanIdle = false;
										HumanChasedZombieNo = ZombieAliveCheckNo;
										HumanBeingChased = true;
										NavDestination = OurSceneCharacters.ZombieAliveTransform[ZombieAliveCheckNo].position;
										HumanNavMeshAgent.enabled = true;
										HumanNavMeshAgent.SetDestination(NavDestination);
										// With updatePosition off and speed 0.1, the agent only
										// tracks the zombie, and Update turns movement back on
										// when the stance is taken.
										HumanNavMeshAgent.updatePosition = false;
										HumanNavMeshAgent.speed = 0.1f;
										HumanNavMeshAgent.stoppingDistance = 0.25f;
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Zombie counterpart of Update: visibility, mines, LOD, attack and feeding states, get-up and
	/// death timers, then the fade. A dead zombie waits until the ranger is more than 45 units away
	/// and then calls Activate.
	/// </summary>
	public void ZombieUpdate()
	{
		if (ZombieAlive)
		{
			RangerDistance = Vector3.Distance(ZombieTransform.position, RangerTransform.position);
			if (RangerDistance < InViewRangeDistance)
			{
				if (!ZombieObj.activeSelf)
				{
					ZombieColObj.SetActive(true);
					ZombieRenderObj.SetActive(true);
					ZombieObj.SetActive(true);
					ZombieRenderer.material = ZombieFadeMaterial;
					ZombieFadeDead = 0;
					Color FadeColor = ZombieFadeMaterial.color;
					FadeColor.a = ZombieFadeDead;
					ZombieFadeMaterial.color = FadeColor;
					ZombieShadowRealObj.SetActive(false);
					ZombieShadowObj.SetActive(false);
					ZombieShadowDeadObj.SetActive(false);
					ZombieMakeIdle();
				}
			}
			else
			{
				if (ZombieObj.activeSelf)
				{
					if (ZombieNavMeshAgent.enabled)
					{
						ZombieNavMeshAgent.isStopped = true;
					}
					ZombieColObj.SetActive(false);
					ZombieRenderObj.SetActive(false);
					ZombieObj.SetActive(false);
					ZombieShadowRealObj.SetActive(false);
					ZombieShadowObj.SetActive(false);
					ZombieShadowDeadObj.SetActive(false);
					ZombieStandIdle = true;
					IdleCount = 0;
					IdleCountMax = UnityEngine.Random.Range(90, 600);
				}
				// A zombie hidden more than 45 units away for 100 frames is moved to a new spawn
				// point in the 25 to 100 unit band around the ranger.
				if (RangerDistance > 45f)
				{
					TooFarCount++;
					if (TooFarCount >= 100)
					{
						TooFarCount = 0;
						ZombieNewSpawn();
					}
				}
				return;
			}
			if (!ZombieDead && !ZombieDying)
			{
				if (ZombieFadeDead >= 1)
				{
					// Mines within 7 units go off. Under 4 units kills the zombie, and 4 to 7
					// units knocks it down. The early return stops the rest of this frame's zombie
					// logic after a blast.
					iLoop = 1;
					while (iLoop < 4)
					{
						if (ProxMineActive[iLoop])
						{
							CheckDistance = Vector3.Distance(ZombieTransform.position, ProxMineTrans[iLoop].position);
							if (CheckDistance < 7)
							{
								Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
								AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
								ProxMineActive[iLoop] = false;
								OurHumanAI.TurnMineOff(iLoop);
								if (CheckDistance < 4)
								{
									ZombieDying = true;
									ZombieDie();
								}
								else
								{
									ZombieShotGround();
								}
								return;
							}
						}
						iLoop++;
					}
					// Same distance bands as the human, but the human meshes are set on ZombieMesh
					// and the level is kept in HumanMeshLodNo.
					if (RangerDistance > 12)
					{
						if (RangerDistance > 20)
						{
							if (HumanMeshLodNo != 2)
							{
								ZombieMesh.sharedMesh = HumanLowMesh;
								HumanMeshLodNo = 2;
								ZombieShadowRealObj.SetActive(false);
								if (OurSceneController.ShadowsOn)
								{
									ZombieShadowObj.SetActive(true);
								}
							}
						}
						else
						{
							if (HumanMeshLodNo != 1)
							{
								ZombieMesh.sharedMesh = HumanMedMesh;
								HumanMeshLodNo = 1;
								ZombieShadowRealObj.SetActive(false);
								if (OurSceneController.ShadowsOn)
								{
									ZombieShadowObj.SetActive(true);
								}
							}
						}
					}
					else
					{
						if (HumanMeshLodNo != 0)
						{
							ZombieMesh.sharedMesh = HumanHighMesh;
							HumanMeshLodNo = 0;
							if (OurSceneController.ShadowsOn)
							{
								if (OurSceneController.HighestVersion)
								{
									ZombieShadowRealObj.SetActive(true);
									ZombieShadowObj.SetActive(false);
								}
								else
								{
									ZombieShadowObj.SetActive(true);
									ZombieShadowRealObj.SetActive(false);
								}
							}
						}
					}
					ZombieOverallSpeed = ZombieNavMeshAgent.velocity.magnitude;
					if (!OurHumanAI.RangerOnlyInJeep)
					{
						RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude;
					}
					else
					{
						RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;
					}
					RangerDead = OurHumanAI.RangerDead;
					RangerReady = OurHumanAI.RangerReady;
					// Behaviour only runs while the zombie is standing. Getting up and lying
					// knocked down are handled further below.
					if (!ZombieGetingUp && !ZombieKnockedGround)
					{
						CheckHumansAround();
						if (ZombieAttacking)
						{
							if (ZombieAttackA)
							{
								if (!ZombieAnimation.IsPlaying("Zomb_Attack1A"))
								{
									ZombieAttackA = false;
									ZombieAttackB = true;
									ZombieAnimation.CrossFade("Zomb_Attack1B");
								}
							}
							// In attack phase B, a bitten target switches the zombie to feeding.
							// The feed clip is played backwards from 2.33 s at speed -1.8, a
							// kneel-down, with the eating sound. If the bite clip ends without a
							// bite, the human pushed free and the zombie falls.
							if (ZombieAttackB)
							{
								if (OurSceneCharacters.HumanBitten[ZombieAttackCharNo])
								{
									ZombieAnimation["Zomb_Feed-getup"].speed = -1.8f;
									ZombieAnimation["Zomb_Feed-getup"].time = 2.33f;
									ZombieAnimation.CrossFade("Zomb_Feed-getup");
									ZombieAttackB = false;
									ZombieAttacking = false;
									ZombieHeadAudioSource.clip = ZombieEatAudioClip;
									ZombieHeadAudioSource.Play();
									ZombieStateReset();
									ZombieFeed = true;
									OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
								}
								else
								{
									if (!ZombieAnimation.IsPlaying("Zomb_Attack1B"))
									{
										ZombieStateReset();
										ZombieShotGround();
									}
								}
							}
						}
						if (ZombieFeed)
						{
							if (!ZombieAnimation.IsPlaying("Zomb_Feed-getup"))
							{
								ZombieFeed = false;
								ZombieFeeding = true;
								ZombieAnimation.CrossFade("Zomb_Feed");
							}
						}
						// Feeding lasts while the victim's ZombieGrounded entry stays raised. Once
						// it clears, the same clip plays forwards to stand up, with a moan.
						if (ZombieFeeding)
						{
							if (!OurSceneCharacters.ZombieGrounded[ZombieAttackCharNo])
							{
								ZombieFeeding = false;
								ZombieFeedGetUp = true;
								ZombieAnimation["Zomb_Feed-getup"].speed = 1;
								ZombieAnimation["Zomb_Feed-getup"].time = 0;
								ZombieAnimation.CrossFade("Zomb_Feed-getup");
								ZombieHeadAudioSource.clip = ZombieMoanAudioClip;
								ZombieHeadAudioSource.Play();
							}
						}
						// After standing up from feeding, the zombie heads for where the ranger
						// stood, and its legs are re-synced.
						if (ZombieFeedGetUp)
						{
							if (!ZombieAnimation.IsPlaying("Zomb_Feed-getup"))
							{
								ZombieFeedGetUp = false;
								ZombieNavMeshAgent.updateRotation = true;
								NavDestination = RangerTransform.position;
								ZombieNavMeshAgent.enabled = true;
								ZombieNavMeshAgent.SetDestination(NavDestination);
								ZombieNavMeshAgent.isStopped = false;
								ZombieFixLegs = true;
							}
						}
					}
				}
			}
			// When the get-up clip ends, the zombie goes idle and clears its grounded and grabbing
			// entries, so humans treat it as a threat again.
			if (ZombieGetingUp)
			{
				if (!ZombieAnimation.IsPlaying("Zomb_GetUp"))
				{
					ZombieStateReset();
					ZombieMakeIdle();
					ZombieFixLegs = true;
					OurSceneCharacters.ZombieGrounded[ZombieAliveNo] = false;
					OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
				}
			}
			// A knocked-down zombie waits for Zomb_Die1 to finish and then for its countdown. For
			// example, a max of 30 means it rises 60 frames after the clip ends.
			if (ZombieKnockedGround)
			{
				if (!ZombieAnimation.IsPlaying("Zomb_Die1"))
				{
					ZombieGetUpSecsCount++;
					if (ZombieGetUpSecsCount > 30)
					{
						ZombieGetUpeMinCount++;
					}
					if (ZombieGetUpeMinCount == ZombieGetUpeCountMax)
					{
						ZombieKnockedGround = false;
						ZombieAnimation.Play("Zomb_GetUp");
						ZombieGetingUp = true;
					}
				}
			}
			// Callers set ZombieDying before ZombieDie. When Zomb_Die3 ends, the zombie becomes
			// dead, shows its dead shadow and is dropped from the shared alive and grounded
			// entries.
			if (ZombieDying)
			{
				if (!ZombieDead)
				{
					if (!ZombieAnimation.IsPlaying("Zomb_Die3"))
					{
						ZombieDying = false;
						ZombieDead = true;
						ZombieAlive = false;
						ZombieHeadAudioSource.Stop();
						ZombieShadowObj.SetActive(false);
						ZombieShadowRealObj.SetActive(false);
						ZombieShadowDeadObj.SetActive(true);
						OurSceneCharacters.ZombieAlive[ZombieAliveNo] = false;
						OurSceneCharacters.ZombieGrounded[ZombieAliveNo] = false;
					}
				}
			}
			// Zombies fade in at 0.01 per frame, about 100 frames, five times slower than humans.
			if (!ZombieDead && !ZombieDying)
			{
				if (ZombieFadeDead < 1)
				{
					if (ZombieFadeDead < 1f)
					{
						ZombieFadeDead += 0.01f;
					}
					Color FadeColor = ZombieFadeMaterial.color;
					FadeColor.a = ZombieFadeDead;
					ZombieFadeMaterial.color = FadeColor;
					if (ZombieFadeMaterial.color.a >= 1)
					{
						ZombieRenderer.material = ZombieMaterial;
						if (OurSceneController.ShadowsOn)
						{
							if (OurSceneController.HighestVersion)
							{
								ZombieShadowRealObj.SetActive(true);
							}
							else
							{
								ZombieShadowObj.SetActive(true);
							}
						}
					}
				}
			}
			ZombieLegsUpdate();
		}
		else if (ZombieDead)
		{
			RangerDistance = Vector3.Distance(ZombieTransform.position, RangerTransform.position);
			if (RangerDistance > 45f)
			{
				Activate();
			}
		}
	}
	/// <summary>
	/// Target search and ranger attack for a standing zombie. It does nothing while the zombie
	/// feeds or attacks, and the round-robin scan runs only while no chase is under way.
	/// </summary>
	public void CheckHumansAround()
	{
		if (!ZombieFeed && !ZombieFeeding && !ZombieFeedGetUp)
		{
			if (!ZombieAttacking)
			{
				if (!ZombieChasing)
				{
					HumanCountNo++;
					if (HumanCountNo >= 5)
					{
						HumanCountNo = 0;
						HumanCheckNo++;
						if (HumanCheckNo >= OurSceneCharacters.HumanAliveNo)
						{
							HumanCheckNo = 0;
						}
						if (OurSceneCharacters.HumanAlive[HumanCheckNo])
						{
							// The detection radius is rerolled on each check between
							// HumanInAreaDistanceMin and Max. ZombiePersueNo tells the chosen
							// human's CheckZombiesAround that it is the one being chased.
							HumanInAreaDistance = UnityEngine.Random.Range(HumanInAreaDistanceMin, HumanInAreaDistanceMax);
							HumanCheckDistance = Vector3.Distance(ZombieTransform.position, OurSceneCharacters.HumansAliveTransform[HumanCheckNo].position);
							if (HumanCheckDistance <= HumanInAreaDistance)
							{
								ZombieChasing = true;
								ZombieAttackCharNo = HumanCheckNo;
								OurSceneCharacters.ZombiePersueNo[ZombieAliveNo] = HumanCheckNo;
							}
						}
					}
				}
				// HumanCheckNo stops advancing during a chase, so it still equals
				// ZombieAttackCharNo. Within 0.7 units of a living target the zombie starts its
				// attack and raises ZombieGrabbing for that human's controller to see.
				if (ZombieChasing)
				{
					HumanCheckDistance = Vector3.Distance(ZombieTransform.position, OurSceneCharacters.HumansAliveTransform[ZombieAttackCharNo].position);
					NavDestination = OurSceneCharacters.HumansAliveTransform[HumanCheckNo].position;
					ZombieNavMeshAgent.SetDestination(NavDestination);
					if (HumanCheckDistance < 0.7f)
					{
						if (OurSceneCharacters.HumanAlive[ZombieAttackCharNo])
						{
							ZombieStateReset();
							ZombieAttacking = true;
							ZombieAttackA = true;
							ZombieAnimation.CrossFade("Zomb_Attack1A");
							ZombieNavMeshAgent.baseOffset = -0.09f;
							OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = true;
						}
					}
				}
				// Bite sequence on the ranger: the attack clip, then the reversed feed clip to
				// kneel, then the feed loop.
				if (ZombieKillingHuman)
				{
					if (ZombieBiteHumanA)
					{
						if (!ZombieAnimation.IsPlaying("Zomb_Attack1A"))
						{
							ZombieBiteHumanA = false;
							ZombieBiteHumanC = true;
							ZombieAnimation["Zomb_Feed-getup"].speed = -1.8f;
							ZombieAnimation["Zomb_Feed-getup"].time = 2.33f;
							ZombieAnimation.CrossFade("Zomb_Feed-getup");
							ZombieHeadAudioSource.clip = ZombieEatAudioClip;
							ZombieHeadAudioSource.Play();
						}
					}
					if (ZombieBiteHumanC)
					{
						if (!ZombieAnimation.IsPlaying("Zomb_Feed-getup"))
						{
							ZombieBiteHumanC = false;
							ZombieAnimation.CrossFade("Zomb_Feed");
						}
					}
				}
				else
				{
					// An idle zombie steers toward a ranger inside RangerFollowDistance. Within
					// 0.6 units it starts the bite and sends HealthMinus 101 to the main loop
					// unless the ranger is already dead.
					if (!ZombieChasing && !ZombieAttacking)
					{
						if (RangerDistance < RangerFollowDistance)
						{
							NavDestination = RangerTransform.position;
							ZombieNavMeshAgent.SetDestination(NavDestination);
						}
						if (RangerDistance < 0.6f)
						{
							ZombieKillingHuman = true;
							ZombieAnimation.CrossFade("Zomb_Attack1A");
							ZombieBiteHumanA = true;
							if (!RangerDead)
							{
								OurDinoMainLoop.SendMessage("HealthMinus", 101);
							}
						}
					}
				}
			}
		}
	}
	public void Restart()
	{
		GameBegin = true;
		Activate();
	}
	/// <summary>
	/// Clears the zombie's combat and feeding flags and rerolls the get-up delay between 30 and
	/// 599. It leaves the Alive, Dying and Dead flags alone.
	/// </summary>
	public void ZombieStateReset()
	{
		ZombieGetingUp = false;
		ZombieKnockedGround = false;
		ZombieFeed = false;
		ZombieFeeding = false;
		ZombieFeedGetUp = false;
		ZombieChasing = false;
		ZombieAttacking = false;
		ZombieAttackA = false;
		ZombieAttackB = false;
		ZombieAttackC = false;
		ZombieGetUpSecsCount = 0;
		ZombieGetUpeMinCount = 0;
		ZombieGetUpeCountMax = UnityEngine.Random.Range(30, 600);
	}
	/// <summary>
	/// Clears the human's combat, jeep and death flags and rerolls the rise delay between 60 and
	/// 599. Idle, run-away and follow flags are untouched.
	/// </summary>
	public void HumanStateReset()
	{
		HumanDying = false;
		HumanDead = false;
		HumanBeingChased = false;
		HumanBattleStance = false;
		HumanEnterJeep = false;
		HumanAttacked = false;
		HumanAttackA = false;
		HumanAttackB = false;
		HumanAttackC = false;
		HumanDieSecsCount = 0;
		HumanDieMinCount = 0;
		HumanDieCountMax = UnityEngine.Random.Range(60, 600);
	}
	/// <summary>
	/// Full reset of the slot: clears both characters, hides both with fade materials at alpha 0,
	/// and rolls which one lives. Update reveals the survivor, with its fade, once it is inside
	/// InViewRangeDistance. The alive flags are published to SceneCharacters last.
	/// </summary>
	public void Activate()
	{
		RangerTransform = OurSceneController.RangerTransform;
		CodeObj.SetActive(true);
		GasHealth = 100;
		HumanKilled = false;
		HumanDying = false;
		HumanDead = false;
		HumanDieSecsCount = 0;
		HumanDieMinCount = 0;
		HumanDieCountMax = UnityEngine.Random.Range(60, 600);
		HumanStandIdle = false;
		HumanIdle = true;
		HumanWalk = false;
		HumanRunAway = false;
		HumanBeingChased = false;
		HumanHitCount = 0;
		HumanChaseTime = 0;
		HumanChaseTimeMax = 0;
		HumanRenderer.material = HumanFadeMaterial;
		HumanFadeDead = 0;
		Color HumanFadeColor = HumanFadeMaterial.color;
		HumanFadeColor.a = HumanFadeDead;
		HumanFadeMaterial.color = HumanFadeColor;
		HumanObj.SetActive(false);
		HumanShadowRealObj.SetActive(false);
		HumanShadowObj.SetActive(false);
		HumanShadowDeadObj.SetActive(false);
		HumanRigidbody.WakeUp();
		HumanNavMeshAgent.updateRotation = true;
		HumanNavMeshAgent.baseOffset = -0.26f;
		HumanNavMeshAgent.stoppingDistance = 4f;
		OurSceneCharacters.HumanBitten[HumanAliveNo] = false;
		// Random.Range(1, 5) returns 1 to 4, so only a 2 (one time in four) makes the slot a
		// zombie.
		rndIntNo = UnityEngine.Random.Range(1, 5);
		if (rndIntNo == 2)
		{
			HumanAlive = false;
		}
		else
		{
			HumanAlive = true;
		}
		if (HumanAlive)
		{
			ZombieAlive = false;
		}
		else
		{
			ZombieAlive = true;
		}
		if (HumanAlive)
		{
			// The agent is disabled while the transform is moved, so re-enabling places it at the
			// new spot. Each new character also gets a random yaw.
			HumanNavMeshAgent.enabled = false;
			HumanNewSpawn();
			GameBegin = false;
			angles = HumanTransform.eulerAngles;
			x = angles.y;
			y = angles.x;
			x += UnityEngine.Random.Range(0f, 360f);
			HumanTransform.rotation = Quaternion.Euler(y, x, 0);
		}
		ZombieGetingUp = false;
		ZombieKnockedGround = false;
		ZombieDying = false;
		ZombieDead = false;
		ZombieGetUpSecsCount = 0;
		ZombieGetUpeMinCount = 0;
		ZombieGetUpeCountMax = UnityEngine.Random.Range(30, 600);
		ZombieStandIdle = false;
		ZombieIdle = true;
		ZombieWalk = false;
		ZombieRun = false;
		ZombieAttacking = false;
		ZombieAttackA = false;
		ZombieAttackB = false;
		ZombieAttackC = false;
		ZombieKillingHuman = false;
		ZombieBiteHumanA = false;
		ZombieBiteHumanB = false;
		ZombieBiteHumanC = false;
		ZombieHitCount = 0;
		ZombieChaseTime = 0;
		ZombieChaseTimeMax = 0;
		ZombieRenderer.material = ZombieFadeMaterial;
		ZombieFadeDead = 0;
		Color ZombieFadeColor = ZombieFadeMaterial.color;
		ZombieFadeColor.a = ZombieFadeDead;
		ZombieFadeMaterial.color = ZombieFadeColor;
		ZombieObj.SetActive(false);
		ZombieShadowRealObj.SetActive(false);
		ZombieShadowObj.SetActive(false);
		ZombieShadowDeadObj.SetActive(false);
		ZombieRigidbody.WakeUp();
		if (ZombieAlive)
		{
			ZombieNavMeshAgent.enabled = false;
			ZombieNewSpawn();
			GameBegin = false;
			angles = ZombieTransform.eulerAngles;
			x = angles.y;
			y = angles.x;
			x += UnityEngine.Random.Range(0f, 360f);
			ZombieTransform.rotation = Quaternion.Euler(y, x, 0);
			ZombieNavMeshAgent.enabled = true;
		}
		ZombieNavMeshAgent.updateRotation = true;
		ZombieNavMeshAgent.baseOffset = -0.26f;
		ZombieNavMeshAgent.stoppingDistance = 0.25f;
		if (HumanAlive)
		{
			OurSceneCharacters.HumanAlive[HumanAliveNo] = true;
			OurSceneCharacters.ZombieAlive[ZombieAliveNo] = false;
		}
		if (ZombieAlive)
		{
			OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
			OurSceneCharacters.ZombieAlive[ZombieAliveNo] = true;
		}
		IdleCount = 0;
		IdleCountMax = UnityEngine.Random.Range(90, 600);
		RangerFollowDistance = UnityEngine.Random.Range(RangerFollowDistanceMin, RangerFollowDistanceMax);
	}
	/// <summary>
	/// Draws spawn indexes from ZombieSpawnMin up to 269 until the point lies 25 to 100 units from
	/// the ranger, with at most 15 rerolls. The zombie is lifted 0.1 after the agent is re-enabled.
	/// </summary>
	public void ZombieNewSpawn()
	{
		InfiniteLoopCount = 0;
		ZombieNavMeshAgent.enabled = false;
		ZombieTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin, 270)].position;
		while (Vector3.Distance(RangerTransform.position, ZombieTransform.position) < 25f || Vector3.Distance(RangerTransform.position, ZombieTransform.position) > 100f)
		{
			ZombieTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin, 270)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
		}
		ZombieNavMeshAgent.enabled = true;
		ZombieTransform.position = new Vector3(ZombieTransform.position.x, ZombieTransform.position.y + 0.1f, ZombieTransform.position.z);
	}
	/// <summary>
	/// Like ZombieNewSpawn but draws from the zombie spawn list between ZombieSpawnMin and
	/// ZombieSpawnMax and accepts points 25 to 110 units away. It does not add the height lift.
	/// </summary>
	public void ZombieFarSpawn()
	{
		InfiniteLoopCount = 0;
		ZombieNavMeshAgent.enabled = false;
		ZombieTransform.position = OurSceneController.ZombieSafariSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin, ZombieSpawnMax)].position;
		while (Vector3.Distance(RangerTransform.position, ZombieTransform.position) < 25f || Vector3.Distance(RangerTransform.position, ZombieTransform.position) > 110f)
		{
			ZombieTransform.position = OurSceneController.ZombieSafariSpawnTransform[UnityEngine.Random.Range(ZombieSpawnMin, ZombieSpawnMax)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
		}
		ZombieNavMeshAgent.enabled = true;
	}
	/// <summary>
	/// Rerolls the spawn point while it is within 75 units of the ranger, up to 15 times, then
	/// lifts the human by 0.1.
	/// </summary>
	public void HumanNewSpawn()
	{
		InfiniteLoopCount = 0;
		HumanNavMeshAgent.enabled = false;
		HumanTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(HumanSpawnMin, HumanSpawnMax)].position;
		while (Vector3.Distance(RangerTransform.position, HumanTransform.position) < 75f)
		{
			HumanTransform.position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(HumanSpawnMin, HumanSpawnMax)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
		}
		HumanNavMeshAgent.enabled = true;
		HumanTransform.position = new Vector3(HumanTransform.position.x, HumanTransform.position.y + 0.1f, HumanTransform.position.z);
	}
	/// <summary>
	/// Switches the human to running after the ranger, and rolls the chase length between 200 and
	/// HumanEndurance (200 to 499 with the default of 500) and a new follow distance.
	/// </summary>
	public void HumanMakeFollow()
	{
		HumanIdle = false;
		HumanNavMeshAgent.enabled = true;
		HumanNavMeshAgent.speed = HumanRunSpeed;
		HumanNavMeshAgent.updateRotation = true;
		HumanNavMeshAgent.updatePosition = true;
		HumanNavMeshAgent.destination = RangerTransform.position;
		HumanNavMeshAgent.isStopped = false;
		HumanFollowRanger = true;
		HumanChaseTime = 0;
		HumanChaseTimeMax = UnityEngine.Random.Range(200, HumanEndurance);
		RangerFollowDistance = UnityEngine.Random.Range(RangerFollowDistanceMin, RangerFollowDistanceMax);
	}
	/// <summary>
	/// Handles a gun hit at HitPoint, testing the human first and then the zombie. It only counts
	/// when the gun aimer's last ray hit this slot's rigidbody. The early return means one call
	/// damages at most one character.
	/// </summary>
	public void OnFire(Vector3 HitPoint)
	{
		HitLocation = HitPoint;
		if (HumanAlive)
		{
			if (!HumanObj.activeSelf)
			{
				return;
			}
			if (!HumanDying)
			{
				if (!HumanDead)
				{
					if (!OurDinoMainLoop.BulletHitSomething)
					{
						if (OurGunAimer.RayHitSomething.rigidbody == HumanRigidbody)
						{
							MissDistance = Vector3.Distance(HumanHeadTrans.position, HitLocation);
							// Hits near the head set HumanKilled, so HitHuman takes the no-rise
							// death. The zombie's version sets ZombieDying, which HitZombie turns
							// into ZombieDie.
							if (MissDistance < NearMissDistance)
							{
								HumanKilled = true;
							}
							HitHuman();
							return;
						}
					}
				}
			}
		}
		if (ZombieAlive)
		{
			if (!ZombieObj.activeSelf)
			{
				return;
			}
			if (!ZombieDead)
			{
				if (!ZombieDying)
				{
					if (!OurDinoMainLoop.BulletHitSomething)
					{
						if (OurGunAimer.RayHitSomething.rigidbody == ZombieRigidbody)
						{
							MissDistance = Vector3.Distance(ZombieHeadTrans.position, HitLocation);
							if (MissDistance < NearMissDistance)
							{
								ZombieDying = true;
							}
							HitZombie();
							return;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Arrow version of OnFire: the same checks, but against the human AI's ray instead of the gun
	/// aimer's.
	/// </summary>
	public void OnArrow(Vector3 HitPoint)
	{
		HitLocation = HitPoint;
		if (HumanAlive)
		{
			if (!HumanObj.activeSelf)
			{
				return;
			}
			if (!HumanDying)
			{
				if (!HumanDead)
				{
					if (!OurDinoMainLoop.BulletHitSomething)
					{
						if (OurHumanAI.RayHitSomething.rigidbody == HumanRigidbody)
						{
							MissDistance = Vector3.Distance(HumanHeadTrans.position, HitLocation);
							if (MissDistance < NearMissDistance)
							{
								HumanKilled = true;
							}
							HitHuman();
							return;
						}
					}
				}
			}
		}
		if (ZombieAlive)
		{
			if (!ZombieObj.activeSelf)
			{
				return;
			}
			if (!ZombieDead)
			{
				if (!ZombieDying)
				{
					if (!OurDinoMainLoop.BulletHitSomething)
					{
						if (OurHumanAI.RayHitSomething.rigidbody == ZombieRigidbody)
						{
							MissDistance = Vector3.Distance(ZombieHeadTrans.position, HitLocation);
							if (MissDistance < NearMissDistance)
							{
								ZombieDying = true;
							}
							HitZombie();
							return;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Adds 0.75 for an arrow or 1 for a gun, spawns hit particles parented to the collider so they
	/// move with the body, and at the threshold picks the head-kill death or the rising death.
	/// </summary>
	public void HitHuman()
	{
		GameObject GO;
		if (OurWeaponStateController.CompoundBowOn)
		{
			HumanHitCount += 0.75f;
			GO = Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation);
		}
		else
		{
			HumanHitCount++;
			GO = Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation);
		}
		GO.transform.parent = HumanColTrans.transform;
		if (HumanHitCount >= HumanHitCountDie || HumanKilled)
		{
			if (HumanKilled)
			{
				HumanDieKilled();
			}
			else
			{
				HumanDie();
			}
		}
	}
	/// <summary>
	/// Same scoring as HitHuman. A head shot kills, reaching the threshold knocks the zombie down,
	/// and a single arrow (0.75) does nothing visible beyond the particles.
	/// </summary>
	public void HitZombie()
	{
		GameObject GO;
		if (OurWeaponStateController.CompoundBowOn)
		{
			ZombieHitCount += 0.75f;
			GO = Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation);
		}
		else
		{
			ZombieHitCount++;
			GO = Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation);
		}
		GO.transform.parent = ZombieColTrans.transform;
		if (ZombieHitCount >= ZombieHitCountDie || ZombieDying)
		{
			if (ZombieDying)
			{
				ZombieDie();
			}
			else
			{
				ZombieShotGround();
			}
		}
	}
	/// <summary>
	/// Blast damage by distance: under 4 units kills, 4 to 7 units gives the lighter outcome (the
	/// human dies and will rise, the zombie is knocked down), and 7 or more does nothing.
	/// </summary>
	public void Explosion(Vector3 ExplodePosition)
	{
		if (HumanAlive)
		{
			CheckDistance = Vector3.Distance(HumanTransform.position, ExplodePosition);
			if (CheckDistance < 4)
			{
				HumanKilled = true;
				HumanDieKilled();
			}
			if (CheckDistance >= 4 && CheckDistance < 7)
			{
				HumanDie();
			}
		}
		if (ZombieAlive)
		{
			CheckDistance = Vector3.Distance(ZombieTransform.position, ExplodePosition);
			if (CheckDistance < 4)
			{
				ZombieDying = true;
				ZombieDie();
			}
			if (CheckDistance >= 4 && CheckDistance < 7)
			{
				ZombieShotGround();
			}
		}
	}
	/// <summary>
	/// Death with no rise: HumanDying is not set, so Update's HumanKilled branch waits for
	/// Zomb_Die3 instead. AlwaysAnimate lets the clip finish off-screen so that wait can end.
	/// </summary>
	public void HumanDieKilled()
	{
		HumanAnimation.CrossFade("Zomb_Die3");
		OurSFXController.OnDie();
		if (HumanNavMeshAgent.enabled)
		{
			HumanNavMeshAgent.isStopped = true;
			HumanNavMeshAgent.enabled = false;
		}
		OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
		HumanAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
	}
	/// <summary>
	/// Death that later turns into this slot's zombie. The zombie transform is moved onto the body
	/// now so it rises from the same pose.
	/// </summary>
	public void HumanDie()
	{
		HumanAnimation.CrossFade("Zomb_Die1");
		HumanDying = true;
		OurSFXController.OnDie();
		if (HumanNavMeshAgent.enabled)
		{
			HumanNavMeshAgent.isStopped = true;
			HumanNavMeshAgent.enabled = false;
		}
		HumanAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		ZombieTransform.position = HumanTransform.position;
		ZombieTransform.rotation = HumanTransform.rotation;
		OurSceneCharacters.HumanAlive[HumanAliveNo] = false;
		OurDinoMainLoop.AwayZombieTweenerBegin();
	}
	/// <summary>
	/// Knock-down: the fall clip, then ZombieGroundGetUp arms the countdown checked in
	/// ZombieUpdate.
	/// </summary>
	public void ZombieShotGround()
	{
		ZombieAnimation.CrossFade("Zomb_Die1");
		ZombieGroundGetUp();
	}
	/// <summary>
	/// Marks the zombie grounded and not grabbing in the shared arrays, so humans ignore it and a
	/// grabbed human's sequence is not started.
	/// </summary>
	public void ZombieGroundGetUp()
	{
		ZombieStateReset();
		ZombieKnockedGround = true;
		if (ZombieNavMeshAgent.enabled)
		{
			ZombieNavMeshAgent.isStopped = true;
			ZombieNavMeshAgent.enabled = false;
		}
		OurSceneCharacters.ZombieGrounded[ZombieAliveNo] = true;
		OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
	}
	/// <summary>
	/// Clears the zombie's shared alive and grabbing entries and adds ZombieXpAddValue to the award
	/// total. The caller must have set ZombieDying, because ZombieUpdate only finishes the death
	/// under that flag.
	/// </summary>
	public void ZombieDie()
	{
		ZombieStateReset();
		ZombieAnimation.CrossFade("Zomb_Die3");
		if (ZombieNavMeshAgent.enabled)
		{
			ZombieNavMeshAgent.isStopped = true;
			ZombieNavMeshAgent.enabled = false;
		}
		OurSceneCharacters.ZombieAlive[ZombieAliveNo] = false;
		OurSceneCharacters.ZombieGrabbing[ZombieAliveNo] = false;
		OurDinoMainLoop.AwardCalc += ZombieXpAddValue;
		OurDinoMainLoop.ShotSomething();
	}
	/// <summary>
	/// Returns the zombie to wandering, with a calm-down length between 25 and ZombieRecovery, and
	/// re-syncs its legs.
	/// </summary>
	public void ZombieMakeIdle()
	{
		ZombieIdle = true;
		ZombieIdleDest();
		ZombieFollowRanger = false;
		ZombieCalmDownTime = 0;
		ZombieCalmDownTimeMax = UnityEngine.Random.Range(25, ZombieRecovery);
		ZombieFixLegs = true;
	}
	/// <summary>
	/// Picks a waypoint at least 10 units from the zombie, with up to 15 rerolls, and walks there
	/// at a random speed between walk and run.
	/// </summary>
	public void ZombieIdleDest()
	{
		InfiniteLoopCount = 0;
		ZombieStandIdle = false;
		IdleCount = 0;
		IdleCountMax = UnityEngine.Random.Range(90, 600);
		NavNearDistance = UnityEngine.Random.Range(0f, 10f);
		NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin, SpawnMax)].position;
		while (Vector3.Distance(NavDestination, ZombieTransform.position) < 10f)
		{
			NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin, SpawnMax)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
		}
		ZombieNavMeshAgent.enabled = true;
		ZombieNavMeshAgent.updateRotation = true;
		ZombieNavMeshAgent.SetDestination(NavDestination);
		ZombieNavMeshAgent.speed = UnityEngine.Random.Range(ZombieWalkSpeed, ZombieRunSpeed);
		ZombieNavMeshAgent.isStopped = false;
	}
	/// <summary>
	/// Ends running, attack and chase states, starts a fresh wander and rolls a calm-down between
	/// 25 and HumanRecovery before the human may follow again.
	/// </summary>
	public void HumanMakeIdle()
	{
		HumanIdle = true;
		HumanRunAway = false;
		HumanAttacked = false;
		HumanBattleStance = false;
		HumanBeingChased = false;
		HumanIdleDest();
		HumanFollowRanger = false;
		HumanCalmDownTime = 0;
		HumanCalmDownTimeMax = UnityEngine.Random.Range(25, HumanRecovery);
		HumanFixLegs = true;
	}
	/// <summary>
	/// Human wander target, chosen like ZombieIdleDest. It also restores the normal agent offset,
	/// stopping distance and position updates that a chase may have changed.
	/// </summary>
	public void HumanIdleDest()
	{
		InfiniteLoopCount = 0;
		HumanStandIdle = false;
		IdleCount = 0;
		IdleCountMax = UnityEngine.Random.Range(90, 600);
		NavNearDistance = UnityEngine.Random.Range(0f, 10f);
		NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin, SpawnMax)].position;
		while (Vector3.Distance(NavDestination, HumanTransform.position) < 10f)
		{
			NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin, SpawnMax)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
		}
		HumanNavMeshAgent.enabled = true;
		HumanNavMeshAgent.updatePosition = true;
		HumanNavMeshAgent.stoppingDistance = 4f;
		HumanNavMeshAgent.baseOffset = -0.26f;
		HumanNavMeshAgent.SetDestination(NavDestination);
		HumanNavMeshAgent.speed = UnityEngine.Random.Range(HumanWalkSpeed, HumanRunSpeed);
		HumanNavMeshAgent.isStopped = false;
	}
	/// <summary>
	/// Flee target: a waypoint at least 10 units away, reached at run speed, with the run-away
	/// timer restarted.
	/// </summary>
	public void HumanNewDest()
	{
		InfiniteLoopCount = 0;
		HumanFixLegs = true;
		HumanRunAway = true;
		HumanRunAwayTime = 0;
		NavNearDistance = UnityEngine.Random.Range(0f, 10f);
		NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin, SpawnMax)].position;
		while (Vector3.Distance(NavDestination, HumanTransform.position) < 10f)
		{
			NavDestination = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(SpawnMin, SpawnMax)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15)
			{
				break;
			}
		}
		HumanNavMeshAgent.enabled = true;
		HumanNavMeshAgent.updatePosition = true;
		HumanNavMeshAgent.stoppingDistance = 4f;
		HumanNavMeshAgent.baseOffset = -0.26f;
		HumanNavMeshAgent.SetDestination(NavDestination);
		HumanNavMeshAgent.speed = HumanRunSpeed;
		HumanNavMeshAgent.isStopped = false;
	}
	/// <summary>
	/// After ZombieFixLegs is set, toggles the leg animator off on frame 1, on on frame 3, off on
	/// frame 5 and back on from frame 9, then stops.
	/// </summary>
	public void ZombieLegsUpdate()
	{
		if (ZombieFixLegs)
		{
			ZombieFixLegs = false;
			ZombieLegs = true;
			ZombieLegsCount = 0;
		}
		if (ZombieLegs)
		{
			ZombieLegsCount++;
			if (ZombieLegsCount == 1)
			{
				OurZombieLegAnimator.enabled = false;
			}
			if (ZombieLegsCount == 3)
			{
				OurZombieLegAnimator.enabled = true;
			}
			if (ZombieLegsCount == 5)
			{
				OurZombieLegAnimator.enabled = false;
			}
			if (ZombieLegsCount >= 9)
			{
				ZombieLegs = false;
				OurZombieLegAnimator.enabled = true;
			}
		}
	}
	/// <summary>
	/// Human copy of the same nine-frame leg animator toggle, started by HumanFixLegs.
	/// </summary>
	public void HumanLegsUpdate()
	{
		if (HumanFixLegs)
		{
			HumanFixLegs = false;
			HumanLegs = true;
			HumanLegsCount = 0;
		}
		if (HumanLegs)
		{
			HumanLegsCount++;
			if (HumanLegsCount == 1)
			{
				OurHumanLegAnimator.enabled = false;
			}
			if (HumanLegsCount == 3)
			{
				OurHumanLegAnimator.enabled = true;
			}
			if (HumanLegsCount == 5)
			{
				OurHumanLegAnimator.enabled = false;
			}
			if (HumanLegsCount >= 9)
			{
				HumanLegs = false;
				OurHumanLegAnimator.enabled = true;
			}
		}
	}
	/// <summary>
	/// Freezes every clip on both characters and stops agents that have a path. It does nothing for
	/// an empty slot, where both are dead.
	/// </summary>
	public void MakePause(int AnimalKillNo)
	{
		if (HumanAlive || ZombieAlive)
		{
			AllPause = true;
			foreach (AnimationState state in HumanAnimation)
			{
				state.speed = 0f;
			}
			foreach (AnimationState state in ZombieAnimation)
			{
				state.speed = 0f;
			}
			if (HumanNavMeshAgent.enabled && HumanNavMeshAgent.hasPath)
			{
				HumanNavMeshAgent.isStopped = true;
			}
			if (ZombieNavMeshAgent.enabled && ZombieNavMeshAgent.hasPath)
			{
				ZombieNavMeshAgent.isStopped = true;
			}
		}
	}
	/// <summary>
	/// Sets every clip back to normal speed but puts the reversed kneel-down back to -1.8 when a
	/// zombie is mid-feed. Agents with a path resume, and AllPause is cleared last.
	/// </summary>
	public void UnPause()
	{
		if (HumanAlive || ZombieAlive)
		{
			foreach (AnimationState state in HumanAnimation)
			{
				state.speed = 1f;
			}
			foreach (AnimationState state in ZombieAnimation)
			{
				state.speed = 1f;
			}
			if (ZombieAlive && ZombieFeed)
			{
				ZombieAnimation["Zomb_Feed-getup"].speed = -1.8f;
			}
			if (HumanNavMeshAgent.enabled && HumanNavMeshAgent.hasPath)
			{
				HumanNavMeshAgent.isStopped = false;
			}
			if (ZombieNavMeshAgent.enabled && ZombieNavMeshAgent.hasPath)
			{
				ZombieNavMeshAgent.isStopped = false;
			}
			AllPause = false;
		}
	}
	/// <summary>
	/// Hides both characters and their shadows without changing any AI state, so Update keeps
	/// running.
	/// </summary>
	public void StopRender()
	{
		HumanRenderer.enabled = false;
		HumanShadowRealObj.SetActive(false);
		HumanShadowObj.SetActive(false);
		ZombieRenderer.enabled = false;
		ZombieShadowRealObj.SetActive(false);
		ZombieShadowObj.SetActive(false);
	}
	/// <summary>
	/// Turns only the renderers back on. The shadow objects stay as StopRender left them.
	/// </summary>
	public void StartRender()
	{
		HumanRenderer.enabled = true;
		ZombieRenderer.enabled = true;
	}
}
