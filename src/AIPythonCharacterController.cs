/*
 * Sends the snake's NavMeshAgent toward the SnakeDestination transform once, when Start runs. The
 * class otherwise holds inspector-set settings and references for the snake: speeds, distances,
 * hit counts, spawn points, and bone and ray transforms. The destination position is read a single
 * time. The agent therefore keeps heading to where the target stood at Start, even if the target
 * moves later.
 */
using UnityEngine;

public class AIPythonCharacterController : MonoBehaviour {
	public bool AnimalPause;
	public int AnimalNo; //reference for correct ID
	public int AnimalUniqueNo; //reference for correct ID
	public int AnimalWaterNo; //reference for correct ID
	public int AnimalTypeNo; //reference for correct ID
	public bool Safari;
	public bool Dinosaur;
	public bool IceAge;
	public int SpawnMax;
	public bool SfxCanCallOut;
	public bool SfxCanRoar;
	public bool AnimalOn = true;
	public bool GameBegin = true;
	//Ranger
	Transform Ranger;
	public float RangerDistance;
	public float RangerOverallSpeed;
	public bool RangerDead;
	public bool RangerReady;
	public float RangerAttackDistance;
	//AnimalState
	public bool Raptor;
	public bool Velociraptor;
	public float AnimalOverallSpeed;
	//Object
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	public Transform AnimalTransform;
	public int TooFarCount;
	//Start
	public float RangerAttackDistanceMin = 35.0f;
	public float RangerAttackDistanceMax = 50.0f;
	public int AnimalRunAwayTime;
	public int AnimalEndurance = 500;
	public int AnimalRecovery = 500;
	public float AnimalTooFarDistance = 200.0f;
	public float AnimalSpawnDistance = 75.0f;
	public float AnimalInRangeDistance = 70.0f;
	public float AnimalWalkSpeed = 1.0f;
	public float AnimalRunSpeed = 5.2f;
	public float AnimalAttackDistance = 6.0f;
	public float AnimalNavNearDistance;
	//States
	public float AnimalFadeDead;
	public bool AnimalIdle = true;
	public bool AnimalStandIdle;
	public bool AnimalChaseRanger;
	public bool AnimalRunAwayRanger;
	public float AnimalAttackMidSlow = 0.5f;
	public float AnimalAttackEndStop = 2.5f;
	public bool AnimalCanRunLeap;
	public bool AnimalRunLeap;
	public bool AnimalAttack;
	public bool AnimalJumpAttack;
	public bool AnimalDying;
	public float AnimalKillDistance = 1.5f;
	public bool AnimalDead;
	public bool AnimalCanKill = true;
	public bool AnimalScaredOfRanger;
	public bool AnimalScaredOfRangerJeep;
	public bool AnimalCanRunDie;
	public bool AnimalCanHurt;
	public bool AnimalHurt;
	public bool AnimalDetectsMoveOnly;
	public int AnimalHitCount;
	public int AnimalHitCountDie = 3;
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
	//Get Height
	public RaycastHit WaterRayHitSomething;
	//Hunt
	public RaycastHit OurRayHit;
	bool HighestVersion;
	public Collider AnimalCollider;
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody;
	public bool AnimalHasTail;
	public Transform AnimalTailColTrans;
	public Rigidbody AnimalTailRigidbody;
	public float TailHitDistance;
	public float AnimalSpawnHeight;
	public float XpAddValue;
	public int AnimalAttackDamage;
	public GameObject HitParticles;
	public float NearMissDistance = 25.0f;
	public int WaterCheckCount;
	Vector3 angles;
	float x;
	float y;
	float z;
	Vector3 NavDestination;
	int rndIntNo;
	int iLoop;
	//Spawn
	public Transform[] SpawnTransform = new Transform[70];
	//Outside Scripts
	public MainLoop OurDinoMainLoop;
	public SceneController OurSceneController;
	public AIHumanCharacterController OurAIHumanCharacterController;
	public CharacterController OurHumanCharacterController;
	public LegAnimator OurLegAnimator;
	public UnityEngine.AI.NavMeshAgent AnimalNavMeshAgent;
	public UnityEngine.AI.NavMeshAgent JeepRangerNavMeshAgent;
	public GameObject AnimalsObj;
	/// <summary>
	/// Must be assigned before Start, which reads its position without a null check.
	/// </summary>
	public Transform SnakeDestination;
	public Transform SankeBone6Ray;
	public Transform SankeBone5Ray;
	public Transform SankeBone3Ray;
	public Transform SankeBone2Ray;
	public Transform SankeBone1Ray;
	public Transform SankeHeadRay;
	public Transform SankeBone6;
	public Transform SankeBone5;
	public Transform SankeBone3;
	public Transform SankeBone2;
	public Transform SankeBone1;
	public Transform SankeHead;
	public float HitDist;

	public void Start () {
		// Copies the position, so later moves of SnakeDestination don't change the path unless
		// SetDestination is called again.
		NavDestination = SnakeDestination.position;
		// Needs AnimalNavMeshAgent assigned and enabled; the path is then computed by the agent
		// itself.
		AnimalNavMeshAgent.SetDestination (NavDestination); // Attack Dest
	}

	public void LateUpdate () {
	}
}
