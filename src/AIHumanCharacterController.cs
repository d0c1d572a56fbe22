/*
 * Runs the on-foot player character. Each Update frame it checks the bottle and tweet scroll,
 * reads Rewired buttons, turns timed fire presses into pistol, crossbow or bow shots, and moves
 * the current arrow. Outside the tutorial it then runs the camp fire, the thrown gas canister and
 * proximity mines, the treasure chest, pickups, snow, water splashes and bones. Awake fixes the
 * spawn count and keeps the stored reward level. Activate resets a round, and SceneSetUp places
 * pickups in the shacks and supply tents that are active. Stock counts live in PlayerPrefs, and
 * iLoop and RangerDistance are shared scratch fields that every loop resets before use.
 */
using UnityEngine;
using UnityEngine.UI;	// for UI text
using System;
using Rewired;

public class AIHumanCharacterController : MonoBehaviour
{

	public bool  HighestVersion = false;

	// HIGHEST SCALE MOBILE VERSION
	public bool  MobileVersion = false;

	/// <summary>
	/// Rewired player fetched in Awake from playerId. KeysUpdate reads its "X" button to toggle the
	/// item view and its "A" button to fire.
	/// </summary>
	public Rewired.Player		player;
	public int playerId = 0;

	/// <summary>
	/// Count of usable spawn points. Awake copies it from SceneController in the listed game modes
	/// and forces it to 40 in the 4x4 modes. Respawn and CampFireLogSpawn draw random indices below
	/// it, so it must not exceed the spawn arrays they index.
	/// </summary>
	public int HumanSpawnMax;

	// Ranger
	public Transform  JeepTransform;

	[Header("Human")]
	public GameObject  HumanObj;
	public Transform  HumanTransform;
	public Animation  HumanAnimation;
	public GameObject  HumanShadow;
	public Renderer  HumanRenderer;
	public Material  HumanMaterial;
	public Material  HumanInvMaterial;

	/// <summary>
	/// In the 4x4 modes Awake overwrites the first 40 entries with SafariJeepSpawnTransform.
	/// Respawn reads this array only in those modes; other modes use SceneController's own
	/// HumanSpawnTransform.
	/// </summary>
	public Transform[]  HumanSpawnTransform = new Transform[170];

	// TUTORIAL
	public Transform  TutorialSpawnTransform;
	/// <summary>
	/// Tutorial hit counter. Each zombie tag adds one only once, and each ArcheryTarget hit adds
	/// one. Activate sets it back to 0.
	/// </summary>
	public int  TutorialArcheryHits = 0;


	// Safari Jeep
	// Mobile Scene GO IN AIHumanCharacterController AND SceneController
	public Transform[]  SafariJeepSpawnTransform = new Transform[40];

	[Header("Gate Info")]
	public Transform[]  JeepPoTrans = new Transform[5];
	public GameObject[]  JeepPoObj = new GameObject[5];

	public GameObject  CompoundBowObj;
	public GameObject  PistolCrossbowObj;
	public Animation CompoundBowAnimation;
	public Renderer  MuzzleFlashRenderer;

	public bool  MinesUnlocked = false;
	public bool  PortalUnlocked = false;
	public bool  ZipLineUnlocked = false;
	public bool GasCanisterUnlocked = false;
	public bool CameraUnlocked = false;
	public bool  PistolCrossbowUnlocked = false;
	public bool  UnlimitedLogsUnlocked = false;

	// NIGHT VISION
	public bool  NightVisonUnlocked = false;
	/// <summary>
	/// While true, LateUpdate and the night branch of CampFireUpdate pin fog to 10..100 every
	/// frame, so camp fire fog has no effect until it is cleared.
	/// </summary>
	public bool  NightVisonOn = false;

	public GameObject  NightVisionButtonObj;
	/// <summary>
	/// Timed fire window. FirePressed and CompoundFirePressed set PressedEndTime 0.35 s ahead, and
	/// Update recomputes TimeLeft from it each frame. Releasing before it runs out fires; running
	/// out holsters the gun instead.
	/// </summary>
	public float  TimeLeft;
	public float  PressedEndTime;
	public float  MinTimeBetweenPlays;

	public bool  FireOnceTime;
	public int  FirePressCount;
	public bool  FireHeldDown;
	public bool  FirePressReleased;

	public GameObject  TouchScreenArcheryObj;

	/// <summary>
	/// Index of the current arrow in the ten-slot ring shared by ArrowObj, ArrowCameraObj and
	/// ArrowTransform. ArrowReleasePressed advances it and wraps 9 back to 0, so an eleventh shot
	/// reuses slot 0.
	/// </summary>
	public int  ArrowUseNo;
	public bool  ArrowReleased;
	/// <summary>
	/// Distance flown by the current arrow, raised by ArrowSpeed each frame in BowArrowFlight.
	/// Flight ends beyond 80, and the early-hit ray in ArrowReleasePressed only reaches the 80
	/// minus this that is left.
	/// </summary>
	public float  ArrowDistance = 0f;
	public float  ArrowSpeed = 0f;
	public float  ArrowHeightRotation = 0f;

	public LayerMask  ArrowLayerMask;
	public bool  ArrowHitTarget;
	[Header("Arrows")]
	public GameObject[]  ArrowObj = new GameObject[10];
	public GameObject[]  ArrowCameraObj = new GameObject[10];
	public Transform[]  ArrowTransform = new Transform[10];
	public Transform  FPSArrowTransform;

	[Header("Camp Fire")]
	public GameObject  CampFireButtonObj;
	public GameObject  CampCollectLogsObj;
	/// <summary>
	/// Frame counter that limits CampFireLightDistance to every 12th night frame.
	/// </summary>
	public int  CampCount = 0;
	/// <summary>
	/// Frame counter for the daytime log check, which runs on every 5th frame.
	/// </summary>
	public int  LogsSpawnCount = 0;
	public GameObject  AddFireButtonObj;
	public GameObject  AddLogButtonObj;
	/// <summary>
	/// Logs burning, from 1 after BuildCampFire up to 5. It indexes CampLightStart and
	/// CampLightEnd, so those need at least six entries, and times 20 gives the burn percent shown.
	/// </summary>
	public int  LogsOnFire = 0;
	/// <summary>
	/// Logs carried. It is read from and written to PlayerPrefs key CampLogsNo so the stock
	/// survives restarts.
	/// </summary>
	public int  CampLogsNo = 0;
	public int  CampFireBurnPercent = 0;
	/// <summary>
	/// Fog start and end distances for each LogsOnFire value 0..5. More logs select later entries.
	/// </summary>
	public float[]  CampLightStart = new float[6];
	public float[]  CampLightEnd = new float[6];
	public float  TmpCampLightStart = 0f;
	public float  TmpCampLightEnd = 0f;
	/// <summary>
	/// Shared scratch distance. CampFireLightDistance writes the player-to-fire distance here, and
	/// the daytime log check writes the player-to-log distance. NightVisionOff reads whichever was
	/// written last.
	/// </summary>
	public float  RangerFireDistance = 0f;

	public GameObject  CampFireObj;
	public Transform  CampFireTransform;
	public Transform  CampFireDropTransPo;
	public LayerMask  GroundLayerMask;

	/// <summary>
	/// Three slots are allocated, but LogCheckNo only cycles slots 0 and 1.
	/// </summary>
	public GameObject[]  CollectLogObj = new GameObject[3];
	public Transform[]  CollectLogTransform = new Transform[3];
	public Transform[]  LogIconTrans = new Transform[3];
	public Text  LogsCollectNoLabel;
	public Text  LogsNoLabel;
	public Text  FireBurnPercentLabel;
	public Text  TVLogsNoLabel;
	public Text  TVFireBurnPercentLabel;
	/// <summary>
	/// Retry counter for CampFireLogSpawn. It stops the search for a spawn point after a fixed
	/// number of draws.
	/// </summary>
	public int  InfiniteLoopCount = 0;
	/// <summary>
	/// Collect-log slot, 0 or 1, that the daytime check tests this time. CampFireLogSpawn moves the
	/// slot it names.
	/// </summary>
	public int  LogCheckNo = 0;


	/// <summary>
	/// GasYForce is the upward force given to the canister when it leaves the hand. The horizontal
	/// force comes from the aim direction times 250.
	/// </summary>
	[Header("Gas Canister")]
	public float GasYForce;

	/// <summary>
	/// Set by UseGasCanister and cleared in Update once AssassinThrow passes 0.52 s, which is when
	/// the canister is released into physics.
	/// </summary>
	public bool GasCanisterThrow = false;

	public GameObject  GasHandCanisterObj;
	public GameObject GasCanisterObj;

	public Transform  GasCanisterResetTransform;
	public Transform  GasCanisterHandTransform;

	public Transform GasCanisterTransform;
	public Rigidbody GasCanisterRigidBody;


	[Header("Prox Mines")]
	public GameObject  MineExposion;

	/// <summary>
	/// Upward force for a released mine; its horizontal push is worked out the same way as the
	/// canister's.
	/// </summary>
	public float  ProxMineYForce;
	/// <summary>
	/// Frames each mine has had the player within 3 units. More than 90 in a row detonates it, and
	/// stepping away resets it to 0. Index 0 is not touched by the mine loops, which run over slots
	/// 1..3.
	/// </summary>
	public int[]  ProxMineExplodeCount = new int[4];
	/// <summary>
	/// Marks a mine slot as taken. UseProxMine sets it on throw and TurnMineOff clears it.
	/// </summary>
	public bool[]  ProxMineActive = new bool[4];
	/// <summary>
	/// Mines left in stock, read from and saved to PlayerPrefs key ProxMineCount.
	/// </summary>
	public int  ProxMineCount = 0;
	/// <summary>
	/// Slot of the mine being thrown. Update reads it when the throw animation reaches its release
	/// point.
	/// </summary>
	public int  ProxMineNo = 0;
	public bool  ProxMineThrow = false;

	public GameObject[]  ProxMineObj = new GameObject[4];

	public Transform  ProxMineResetTransform;
	public Transform[]  ProxMineTransform = new Transform[4];

	public Rigidbody[]  ProxMineRigidBody = new Rigidbody[4];


	[Header("Human Sub")]
	public GameObject  HumanSubObj;
	public Transform  HumanSubTransform;
	public Animation  HumanSubAnimation;
	public GameObject  HumanSubRealShadowObj;
	public GameObject  HumanSubBoatObj;


	// PICK UP'S
	[Header("Pick Ups")]
	public bool[]  PickUpGasCanActive = new bool[7];
	/// <summary>
	/// Each pickup type uses a slot triple. Active means the slot can be collected, ActiveNo holds
	/// the chosen spawn-point index, and IsTent says whether that index points into the SupplyTent*
	/// or the Shack* arrays. The three must always be read together, because the same ActiveNo
	/// means different points depending on IsTent.
	/// </summary>
	public bool[]  PickUpGunClipActive = new bool[7];
	public bool[]  PickUpMediKitActive = new bool[3];
	public bool[]  PickUpQuestScrollActive = new bool[5];

	public int[]  PickUpGasCanActiveNo = new int[7];
	public int[]  PickUpGunClipActiveNo = new int[7];
	public int[]  PickUpMediKitActiveNo = new int[3];
	public int[]  PickUpQuestScrollActiveNo = new int[5];

	public bool[]  PickUpGasCanIsTent = new bool[7];
	public bool[]  PickUpGunClipIsTent = new bool[7];
	public bool[]  PickUpMediKitIsTent = new bool[3];
	public bool[]  PickUpQuestScrollIsTent = new bool[5];

	public Transform[]  GasCanTrans = new Transform[7];
	public Transform[]  GunClipTrans = new Transform[7];
	public Transform[]  MediKitTrans = new Transform[3];
	public Transform[]  QuestScrollTrans = new Transform[5];

	/// <summary>
	/// Indexed by HowManyBuilt to give how many slots of each type are live. HowManyBuilt must stay
	/// below 20. The values must not exceed the slot arrays: 7 gas cans, 7 clips, 3 medikits and 5
	/// scrolls.
	/// </summary>
	public int[]  HowManyPickUpsGasCans = new int[20];
	public int[]  HowManyPickUpsGunClips = new int[20];
	public int[]  HowManyPickUpsMediKits = new int[20];
	public int[]  HowManyPickUpsScrolls = new int[20];

	[Header("Die")]
	public GameObject  BloodSlashGUIObj;
	public GameObject  BloodSplashGUIObj;

	public int  SupplyTentActiveNo;
	public int  ShackActiveNo;

	/// <summary>
	/// Inventory counts. The pickup and use methods reload most of them from PlayerPrefs before
	/// changing them, so the stored value is the one that counts.
	/// </summary>
	public int  GasCansNo;
	public int  GunClipsNo;
	public int  MediKitsNo;
	public int  ProxMinesNo;
	public int  QuestScrollNo;
	public int  CrossbowArrowsNo;
	/// <summary>
	/// Health from 0 to 100. UseMediKit also uses the value directly as the x scale of
	/// HealthBarTransform.
	/// </summary>
	public int  HealthBarNo;
	public int  StrapsNo;

	public Text  GasCansNoLabel;
	public Text  GunClipsNoLabel;
	public Text  MediKitsNoLabel;
	public Text  CrossbowArrowsNoLabel;
	public Text  ProxMinesNoLabel;
	public Text  HealthPercentLabel;
	public Transform  HealthBarTransform;

	// TWEENED

	public int  HowManyBuilt;

	public bool	GasCanPickUpsOn = false;
	public bool	CanRepawnedOk = false;
	public bool	ResultOk = false;

	[Header("Shacks")]
	public GameObject  ShackAllObj;
	/// <summary>
	/// SceneSetUp rebuilds this from whether each ShackObj is active. Spawn searches only accept a
	/// point whose owning shack is marked built here.
	/// </summary>
	public bool[]  ShackBuilt = new bool[7];
	public GameObject[]  ShackObj = new GameObject[7];
	public GameObject[]  ShackCollapseObj = new GameObject[7];


	[Header("Supply Tent's")]
	public GameObject  SupplyTentAllObj;
	/// <summary>
	/// SceneSetUp rebuilds this from whether each SupplyTentObj is active. Spawn searches use it to
	/// reject points in tents that are not built.
	/// </summary>
	public bool[]  SupplyTentBuilt = new bool[13];
	public GameObject[]  SupplyTentObj = new GameObject[13];
	public GameObject[]  SupplyTentCollapseObj = new GameObject[13];


	[Header("Spawn Points")]
	public Transform[]  ShackSpawnTransfom = new Transform[7];
	public Transform[]  TentSpawnTransfom = new Transform[13];


	[Header("Shack Gun Clips")]
	public GameObject[]  ShackGunClipObj = new GameObject[35];
	/// <summary>
	/// Each spawn-point group uses four parallel arrays of the same length. They hold the object,
	/// its transform, the shack or tent that owns it, and whether a pickup already sits there.
	/// TentNo values must be valid indices into ShackBuilt, which has 7 entries.
	/// </summary>
	public Transform[]  ShackGunClipTrans = new Transform[35];
	public int[]  ShackGunClipTentNo = new int[35];
	public bool[]  ShackGunClipPoUsed = new bool[35];


	[Header("Shack Gas Cans")]
	public GameObject[]  ShackGasCanObj = new GameObject[35];
	public Transform[]  ShackGasCanTrans = new Transform[35];
	public int[]  ShackGasCanTentNo = new int[35];
	public bool[]  ShackGasCanPoUsed = new bool[35];


	[Header("Shack Medi Kits")]
	public GameObject[]  ShackMediKitObj = new GameObject[21];
	public Transform[]  ShackMediKitTrans = new Transform[21];
	public int[]  ShackMediKitTentNo = new int[21];
	public bool[]  ShackMediKitPoUsed = new bool[21];


	[Header("Shack Quest Scrolls")]
	public GameObject[]  ShackQuestScrollObj = new GameObject[28];
	public Transform[]  ShackQuestScrollTrans = new Transform[28];
	public int[]  ShackQuestScrollTentNo = new int[28];
	public bool[]  ShackQuestScrollPoUsed = new bool[28];



	[Header("Shack Tent Gun Clips")]
	public GameObject[]  SupplyTentGunClipObj = new GameObject[91];
	/// <summary>
	/// Same four-array pattern for supply tent points. Here TentNo values index SupplyTentBuilt,
	/// which has 13 entries.
	/// </summary>
	public Transform[]  SupplyTentGunClipTrans = new Transform[91];
	public int[]  SupplyTentGunClipTentNo = new int[91];
	public bool[]  SupplyTentGunClipPoUsed = new bool[91];


	[Header("Supply Tent Gas Cans")]
	public GameObject[]  SupplyTentGasCanObj = new GameObject[91];
	public Transform[]  SupplyTentGasCanTrans = new Transform[91];
	public int[]  SupplyTentGasCanTentNo = new int[91];
	public bool[]  SupplyTentGasCanPoUsed = new bool[91];


	[Header("Supply Tent Medi Kits")]
	public GameObject[]  SupplyTentMediKitObj = new GameObject[39];
	public Transform[]  SupplyTentMediKitTrans = new Transform[39];
	public int[]  SupplyTentMediKitTentNo = new int[39];
	public bool[]  SupplyTentMediKitPoUsed = new bool[39];


	[Header("Supply Tent Quest Scrolls")]
	public GameObject[]  SupplyTentQuestScrollObj = new GameObject[52];
	public Transform[]  SupplyTentQuestScrollTrans = new Transform[52];
	public int[]  SupplyTentQuestScrollTentNo = new int[52];
	public bool[]  SupplyTentQuestScrollPoUsed = new bool[52];



	/// <summary>
	/// Slot number handed to the matching *Spawn method. PickUpCheck sets it just before the call,
	/// so the spawn method knows which slot to move.
	/// </summary>
	public int  PickedUpGasCanNo;
	public int  PickedUpGunClipNo;
	public int  PickedUpMediKitNo;
	public int  PickedUpQuestScrollNo;
	public float  TmpFloatValue = 0f;
	public int  TmpIntValue = 0;
	public int  TmpLoopCount;

	/// <summary>
	/// Awake and Activate force this to false. While it is true, fire presses and arrow releases
	/// are ignored and the night camp fire UI is not managed.
	/// </summary>
	public bool	RangerInJeep = true;

	public bool	RangerCanRun = true;

	public bool	RangerOutofJeep = true;
	public bool	RangerAbleToEnter = true;

	[Header("Zip Line")]
	public Transform  ZipLineTmpStart;
	public Transform  Ranger;
	public bool	RangerOnlyInJeep = false;

	public bool  HorseRide;
	public bool	BikeRide = false;
	public bool	CanJeepDrive = false;


	/// <summary>
	/// Set by OnDie and JeepDie, and cleared by Activate. Update returns right after BottleCheck
	/// while it is true. A second death call skips the ragdoll and jeep stop because of it.
	/// </summary>
	public bool	RangerDead = false;
	public bool	RangerReady = false;
	public int  RangerInDangerCount = 0;
	public float  RangerDistance = 0f;

	public int  SpawnMax = 0;
	public int  SpawnNo = 0;

	public Transform[]  SpawnTransform = new Transform[40];

	// GOLDEN BONES HERE
	// Greater the number = more Golden Bones
	[Header("Bones")]
	public int  BonesMaxNo;
	/// <summary>
	/// BonesMaxNo bounds how many bones BoneReward can spawn; Activate sets it to 4 each round.
	/// BonesAlive keeps the bone pickup loop in Update running until every bone slot is off.
	/// </summary>
	public bool	BonesAlive = false;

	/// <summary>
	/// Bones live in slots 1..4, and slot 4 is the golden one that raises the golden bone message.
	/// Slot 0 is not used.
	/// </summary>
	public bool[]  BonesOn = new bool[5];
	public GameObject[]  BoneObj = new GameObject[5];
	public Transform[]  BoneTransform = new Transform[5];
	public Rigidbody[]  BoneRigidbody = new Rigidbody[5];

	public int  BonesAmount;
	public Transform  BoneStartTransform;

	public float  BoneRadius = 15f;
	public float  BonePower = 10f;

	public GameObject  GoldenBoneMessageObj;
	public GameObject  GoldenBoneBackgroundObj;


	[Header("Zombie")]
	public bool	Zombie1Dead = false;
	public bool	Zombie2Dead = false;
	public bool	Zombie3Dead = false;


	/// <summary>
	/// iLoop is the loop counter shared by nearly every loop in the class. Each loop resets it
	/// first, so a method that loops must not be called from inside another iLoop loop.
	/// </summary>
	[Header("Global")]
	public int  iLoop;
	public int  InsideLoop;
	public int  rndIntNo;
	public int  rndNewIntNo;
	/// <summary>
	/// Frame counter for the water raycast, which runs when the counter reaches 31 plus
	/// AnimalWaterNo.
	/// </summary>
	public int  WaterCheckCount;
	public int  AnimalWaterNo;

	public Vector3		SpawnVector;

	public Transform  AimTarget;

	public Transform	FireAimTargetTrans;

	public Transform	CameraTransform;

	public GameObject	SnowObj;
	public Transform	SnowAreaTransform;

	public LayerMask	GunFireLayerMask;

	public float		BulletDetectDistance = 75f;

	public bool			BulletHitSomething;
	/// <summary>
	/// Hit result shared by the arrow raycasts in ArrowReleasePressed and BowArrowFlight. It is
	/// overwritten on every cast.
	/// </summary>
	public RaycastHit	RayHitSomething;



	public GameObject  MainLoopObj;
	public GameObject  WeaponsGUIObj;
	public GameObject  PauseGUIObj;
	public GameObject  GunAimGUIObj;
	public GameObject  GunFireGUIObj;
	public GameObject  RiffleBulletObj;
	public GameObject  JoystickGUIObj;
	public GameObject  JoystickRightGUIObj;
	public GameObject  SkipTutorialGUIObj;
	public GameObject  WalkBikeButtonGUIObj;
	public GameObject  WalkJeepButtonGUIObj;
	public GameObject  WalkHorseButtonGUIObj;
	public GameObject  WalkBoatButtonGUIObj;
	public GameObject  WalkAirCarftButtonGUIObj;
	public GameObject  ZoomOffButtonObj;
	public GameObject  TouchRiffleObj;
	public GameObject  TouchScreenObj;
	public GameObject  TouchZipLineObj;
	public GameObject  ZoomScopeImage;
	public GameObject  ScopeZoomGUIObj;
	public GameObject  ZoomGUIObj;


	public Rigidbody  RangerRagdollRigidbody;

	// WEAPONS

	[Header("Weapon/Item Use")]
	public bool  ItemsView;
	public bool  MirrrPortalUnlocked;
	public bool MediKitsUnlocked;

	public GameObject  ItemPistolObj;
	public GameObject  ItemPistolCompoundObj;

	public GameObject  ItemPistolCrossbowBigObj;
	public GameObject  ItemPistolCrossbowObj;

	public GameObject  ItemCompoundBowObj;
	public GameObject  ItemCompoundBowBigObj;

	public GameObject  ItemMirrorObj;
	public GameObject  ItemMinesObj;
	public GameObject  ItemStrapObj;
	public GameObject  ItemWhistleObj;
	public GameObject  ItemMediKitObj;
	public GameObject  ItemGasCanObj;

	public GameObject  TVCampFireButtonObj;
	public GameObject  TVAddLogsButtonObj;
	public GameObject  TVNightGooglesButtonObj;

	public GameObject  ItemMinesAmountObj;
	public GameObject  ItemStrapAmountObj;
	public GameObject  ItemMediKitAmountObj;
	public GameObject  ItemCrossbowAmountObj;

	public int  ItemStrapAmountNo;
	public int  ItemMediKitAmountNo = 0;
	public int  ItemMinesAmountNo;
	public int  ItemCrossbowAmountNo;

	public Text  ItemsMinesNoLabel;
	public Text  ItemStrapAmLabel;
	public Text  ItemMediKitAmLabel;


	[Header("Water Splashes")]
	public RaycastHit  WaterRayHitSomething;
	public Transform  WaterCheckTransform;
	public GameObject  WaterSplash;
	public Transform  WaterSplashTransform;
	public AudioSource  WaterSplashAudio;


	// TRAP

	[Header("Traps")]
	public bool[]  TrapFadingObj = new bool[5];
	/// <summary>
	/// TrapFadeOut always sets this to 1, so slot 1 is the only trap that fades.
	/// </summary>
	public int  TrapNo = 0;
	/// <summary>
	/// Alpha of the fading trap. It starts at 1 and drops by 0.01 per TrapFadingOut call, so the
	/// trap vanishes after about 100 calls.
	/// </summary>
	public float  TrapFade;
	public GameObject[]  TrapGrounMeshObj = new GameObject[5];

	public GameObject[]  TrapObj = new GameObject[5];
	public GameObject[]  TrapCoverObj = new GameObject[5];

	public Material[]  TrapFadeMaterial = new Material[5];
	public Material[]  TrapCoverFadeMaterial = new Material[5];

	public Renderer[]  TrapRenderer = new Renderer[5];
	public Renderer[]  TrapCoverRenderer = new Renderer[5];

	[Header("Radar")]
	public Transform  RadarTransform;
	public Transform  RadarNorthTrans;
	public Transform  NorthTrans;
	public Transform  RadarLookAtTransform;
	public Transform  CameraRadarTransform;
	public Transform  RadarHuntTransform;
	public Color  RadarFlashColour;
	public Renderer  RadarRenderer;
	public Material  RadarMaterial;


	// OUR OWN CAMERAS, PORTALS AND DAY AND NIGHT

	public GameObject		OurCameraObj;

	[Header("Crossbow/Compound")]
	public bool				CrossbowFired = false;
	public bool				CompoundFired = false;

	public Transform		OurCameraTransform;

	public Transform  CameraBeginTransform;

	// BOTTLE

	[Header("Bottle")]
	public GameObject  BottleObj;
	public Animation  BottleAnimation;
	public Transform  BottleTransform;
	public Transform[]  BottleSpwanTrans = new Transform[63];
	public Transform[]  BottleSpwan4x4Trans = new Transform[63];

	public bool  BottleFound = false;
	public bool  BottleMessageIconOn = false;
	public GameObject BottleMessageIconObj;
	public Transform  BottleMessageIconTrans;
	public bool  BottleDaySucuessful = false;

	// TWEET


	[Header("Tweet")]
	public bool  TweetScrollOpen = false;
	public bool  TweetScrollClose = false;
	public GameObject  TweetObj;
	public GameObject  TweetScrollObj;
	public Text  TweetMessageLabel;
	public string[]  TweetMessagesString = new string[15];
	public string  TweetLinkString;
	public string  TweetAppNameString;

	/// <summary>
	/// One message table per language index 0..8. BottleCheck picks the table from PlayerPrefs
	/// LanguageNo and the entry with TweetMessageNo, which stays within 0..14.
	/// </summary>
	public string[]  PostMessagesString = new string[15];
	public string[]  PostMessages0String = new string[15];
	public string[]  PostMessages1String = new string[15];
	public string[]  PostMessages2String = new string[15];
	public string[]  PostMessages3String = new string[15];
	public string[]  PostMessages4String = new string[15];
	public string[]  PostMessages5String = new string[15];
	public string[]  PostMessages6String = new string[15];
	public string[]  PostMessages7String = new string[15];
	public string[]  PostMessages8String = new string[15];



	public int  BottleDaysFoundNo = 0;

	public string  TmpString;

	/// <summary>
	/// Advanced by one when Activate finds exactly one day has passed. It wraps from 15 back to 0
	/// and is saved under PlayerPrefs TweetMessageNo.
	/// </summary>
	public int  TweetMessageNo = 0;
	public int  TweetCycleMessageNo = 0;
	public Text[]  TweetRewardLabel = new Text[5];
	public int	DayDifCalc = 0;
	/// <summary>
	/// Daily reward tier from 0 to 5, raised by one per completed tweet. It offsets the DayReward
	/// tables, so iLoop plus the tier reaches at most 4 + 5 = 9, the last index of the 10-entry
	/// tables.
	/// </summary>
	public int  DayRwardLevelNo = 0;
	/// <summary>
	/// XP added to MainLoop.AwardCalc when the tweet completes, rolled from the tier-shifted bounds
	/// at index 0.
	/// </summary>
	public int  TodaysRewardValue;
	/// <summary>
	/// Bounds for UnityEngine.Random.Range over ints: the Min entry is inclusive and the Max entry
	/// exclusive. Example: a Min of 10 and a Max of 20 give 10..19.
	/// </summary>
	public int[]  DayRewardMin = new int[10];
	public int[]  DayRewardMax = new int[10];
	public int[]  DayRewardValues = new int[10];

	public long  TmpAm = 0;
	public long  TmpAm2 = 0;
	public long  TmpLongDate = 0;
	public long  TmpLongDateNew = 0;
	/// <summary>
	/// Whole days between today and the saved Bottle_Date, computed in Activate. Only this
	/// difference decides the daily reward path; the long date fields are not compared.
	/// </summary>
	public long  CalcDif = 0;

	public bool  TestTwitterClicked = false;
	public bool  canUseTweetSheet = false;
	public bool  TweetSucessful = false;

	// TREASURE CHEST

	[Header("Treasure Chest")]
	public GameObject  TreasureChestObj;
	public Animation  TreasureChestAnimation;
	public Transform  TreasureChestTransform;
	public Transform[]  TreasureChestSpwanTrans = new Transform[35];
	public Transform[]  TreasureChest4x4SpwanTrans = new Transform[35];
	public GameObject[]  TreasureChestRewardsObj = new GameObject[4];
	public bool[]  TreasureItemRewarded = new bool[4];
	public Transform[]  TreasureChestRewardTrans = new Transform[4];

	public AudioSource XPSfx;
	public AudioSource ScrollFanFareSound;
	public AudioSource ArrowReleaseSound;
	public AudioSource ArrowHitSound;
	public AudioSource[]  ProxMinesSound = new AudioSource[4];

	public AudioClip LogSawSfx;
	public AudioClip GasCanSfx;
	public AudioClip GunClipSfx;
	public AudioClip MediKitSfx;
	public AudioClip PistolArrowsSfx;

	public bool  TreasureChestOpened = false;
	public bool  TreasureChestFound = false;
	/// <summary>
	/// Frames since the chest opened. Reward slot i starts rising at frame 90 + 20i and is
	/// collected at a fixed later frame.
	/// </summary>
	public int  TreasureChestOpenCount = 0;


	// XP TEXT BAR
	public Texture[]  SpinCountNosTexture = new Texture[6];

	[Header("Outside Scripts")]
	public AndroidFacebookHost  OurAndroidFacebookHost;
	public SceneController  OurSceneController;
	public ShooterGameCamera OurShooterGameCamera;
	public MainLoop MainLoop;
	public TVControlsGame TVControlsGame;
	public AIPortalMirror OurAIPortalMirror;
	public RiverBoatMain RiverBoatMain;
	public CarMain OurCarMain;
	public Quest OurQuest;
	public AHorseCharacterController  OurHorseAI;
	public RagdollInstantiator  OurRagdollInstantiator;
	public CharacterController  OurCharacterController;
	public GunAimer  OurGunAimer;
	public WeaponStateController OurWeaponStateController;
	public LegAnimator OurLegAnimator;
	public ArmIK OurArmIK;
	public DayNight DayNight;
	public NightVisionEffect NightVisionEffect;

	private Quaternion smoothTilt;

	public GameObject  AnimalsObj;

	/// <summary>
	/// Scratch Euler angles reused by the arrow, bone and canister counter code.
	/// </summary>
	private Vector3 angles;
	private float x;
	private float y;
	private float z;

	public Transform  aimTarget;
	public Vector3 dir;
	private int PrefAmount;
	private int RewardRndInt;


	[Header("Gas Canister Counter")]
	public GameObject  EnterCounterObj;
	public Transform  EnterCounterTrans;
	public Renderer  EnterCounterRenderer;

	/// <summary>
	/// Countdown digit shown over the thrown canister, drawn from SpinCountNosTexture. It starts at
	/// 5 and steps down every 301 frames, counted by EnterCounterWait; at 0 the gas turns off.
	/// </summary>
	public int  EnterCounterNo;
	public int  EnterCounterWait;

	/// <summary>
	/// Runs before Activate. It copies MobileVersion, binds the Rewired player and clears
	/// RangerInJeep. It also fixes HumanSpawnMax for the mode and keeps the stored reward level.
	/// </summary>
	public void Awake() {

		MobileVersion = OurSceneController.MobileVersion;
		player = ReInput.players.GetPlayer(playerId);
		
		// Make sure its false
		RangerInJeep = false;

		// Modes that are neither listed here nor 4x4 keep the Inspector value of HumanSpawnMax.
		if (MainLoop.AssassinGame ||  MainLoop.Safari2Game || MainLoop.Dino2Game || MainLoop.IceAgeGame || MainLoop.TrophyHuntGame || MainLoop.ZombieGame) {
			HumanSpawnMax = OurSceneController.HumanSpawnMax;
		}
		
		// 4x4 Game Safari and Dinosaur
		if (MainLoop.DinoSafariGame || MainLoop.Safari4x4Game) {

			// The copy below reads 40 entries, matching the 40-slot SafariJeepSpawnTransform
			// array.
			HumanSpawnMax = 40;

			iLoop = 0;
			while (iLoop < HumanSpawnMax) {
				HumanSpawnTransform[iLoop] = SafariJeepSpawnTransform[iLoop];
				iLoop++;
			}
		}
		// Keep the stored daily reward level: Activate reads it on the next day
		TmpIntValue = PlayerPrefs.GetInt("DayRwardLevelNo");
		// BottleTweetReset sets the tier to 0 and saves it, rolls the reward labels and respawns
		// the bottle. The next two lines then restore and save the tier read just before. In the
		// TV version the reset returns at once.
		BottleTweetReset();
		DayRwardLevelNo = TmpIntValue;
		PlayerPrefs.SetInt("DayRwardLevelNo", DayRwardLevelNo);
	}

	// THIS WAY YOU CAN USE TWEEN REWARD CALCULATED DAILY AND CAN ONLY TWEET ONCE PER DAY

	public void TwiiterCompleteTask() {

		// Runs when the tweet is sent. TweetSucessful stops BottleCheck from opening the scroll
		// again until BottleTweetReset or the next-day path in Activate clears it.
		TweetSucessful = true;

		TweetScrollClose = true;
		TweetObj.SetActive(false);
		// BottleCheck waits for this clip to finish before it hides the scroll, restores the
		// controls and unpauses.
		BottleAnimation.Play("ScrollQuestClose");

		BottleObj.SetActive(false);
		BottleMessageIconOn = false;
		BottleMessageIconObj.SetActive(false);

		// ONLY AWARD ONE TIME PER DAY

		MainLoop.AwardCalc += TodaysRewardValue;
		MainLoop.ShotSomething();

		// The tier rises by one per successful tweet and is capped at 5, so the table offsets stay
		// inside their 10 entries. Example: level 4 becomes 5, and level 5 stays 5.
		DayRwardLevelNo++;
		if (DayRwardLevelNo > 5) {
			DayRwardLevelNo = 5;
		}

		PlayerPrefs.SetInt("DayRwardLevelNo", DayRwardLevelNo);
	}

	/// <summary>
	/// Closes the scroll without a reward. TweetSucessful stays false and BottleFound stays true,
	/// so the scroll reopens only after the player moves beyond 2.25 and comes back within 2.
	/// </summary>
	public void TweetCloseClicked() {
		TweetSucessful = false;
		TweetScrollClose = true;
		TweetObj.SetActive(false);
		BottleAnimation.Play("ScrollQuestClose");
	}

	// HERE
	public void BottleCheck() {
		// Called every frame from Update before the pause check, because its close path is what
		// unpauses the game. BottleFound is cleared only beyond 2.25 but opening needs under 2, so
		// standing near the edge does not reopen the scroll every frame.
		RangerDistance = Vector3.Distance(BottleTransform.position, Ranger.position);
		if (RangerDistance > 2.25f) {
			BottleFound = false;
		}

		// LOOK AT CAMERA
		if (BottleMessageIconOn) {
			BottleMessageIconTrans.LookAt(CameraTransform, Vector3.up);
		}

		// DO ONCE
		if (!BottleFound && !TweetSucessful) {

			if (RangerDistance < 2f) {
				TweetScrollObj.SetActive(true);
				TweetScrollOpen = true;
				BottleFound = true;
				// Pauses both the scene and the camera. Update returns right after BottleCheck
				// while SceneController reports paused, so only this method keeps running.
				OurSceneController.GamePaused = true;
				OurShooterGameCamera.GamePaused = true;
				JoystickGUIObj.SetActive(false);
				JoystickRightGUIObj.SetActive(false);
				WeaponsGUIObj.SetActive(false);
				GunAimGUIObj.SetActive(false);

				if (OurQuest.QuestObj.activeSelf) {
					OurQuest.QuestClose();
				}

				OurQuest.QuestOpening = false;

				// Animals without a MakePause handler are skipped because of DontRequireReceiver.
				AnimalsObj.BroadcastMessage("MakePause", 999, SendMessageOptions.DontRequireReceiver);

				// 0 - English
				// 1 - French
				// 2 - Spanish
				// 3 - Deutch
				// 4 - Indonesian
				// 5 - Italian
				// 6 - Japanese
				// 7 - Portugese
				// 8 - Russian
				int languageNo = PlayerPrefs.GetInt("LanguageNo");

				// The language index selects the table. A value outside 0..8 matches none of these
				// checks and leaves the label text unchanged.
				if (languageNo == 0) {
					TweetMessageLabel.text = PostMessages0String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 1) {
					TweetMessageLabel.text = PostMessages1String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 2) {
					TweetMessageLabel.text = PostMessages2String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 3) {
					TweetMessageLabel.text = PostMessages3String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 4) {
					TweetMessageLabel.text = PostMessages4String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 5) {
					TweetMessageLabel.text = PostMessages5String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 6) {
					TweetMessageLabel.text = PostMessages6String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 7) {
					TweetMessageLabel.text = PostMessages7String[TweetMessageNo] + " " + TweetAppNameString;
				}
				if (languageNo == 8) {
					TweetMessageLabel.text = PostMessages8String[TweetMessageNo] + " " + TweetAppNameString;
				}
			}

		} else {

			// Once the open clip has finished, the message and send button are shown.
			if (TweetScrollOpen) {
				if (!BottleAnimation.IsPlaying("ScrollQuestOpen")) {
					TweetScrollOpen = false;
					TweetObj.SetActive(true);		// Message and send button
				}
			}

			// After the close clip ends, the controls come back. The TV version keeps the
			// joysticks hidden, and the aim GUI returns only if the gun is out.
			if (TweetScrollClose) {
				if (!BottleAnimation.IsPlaying("ScrollQuestClose")) {
					
					TweetScrollClose = false;
					TweetScrollObj.SetActive(false);

					// OPEN UP INPUT CONTROLS
					if (!MainLoop.TVVersion) {
						JoystickGUIObj.SetActive(true);
						JoystickRightGUIObj.SetActive(true);
					}
					WeaponsGUIObj.SetActive(true);

					OurSceneController.GamePaused = false;
					OurShooterGameCamera.GamePaused = false;

					if (OurWeaponStateController.gunOn) {
						GunAimGUIObj.SetActive(true);
					} else {
						GunAimGUIObj.SetActive(false);
					}

					AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
				}
			}

		}
	}

	/// <summary>
	/// Update calls this each frame until TreasureChestFound. The chest opens once, when the player
	/// is within 2 units. After that the frame counter drives the timed rise and collection of each
	/// reward.
	/// </summary>
	public void TreasureChestCheck() {

		if (!TreasureChestOpened) {
			RangerDistance = Vector3.Distance(TreasureChestTransform.position, Ranger.position);
			if (RangerDistance < 2f) {

				TreasureChestOpened = true;
				TreasureChestOpenCount = 0;

				// Start with either 1,2,3, or 4
				SpawnNo = UnityEngine.Random.Range(1,5);

				// SpawnNo comes from Range(1,5), which gives 1..4, so reward slots 0 to SpawnNo-1
				// are shown in order. Example: a draw of 2 shows the gun clip and the gas can
				// only.
				iLoop = 0;
				while (iLoop < SpawnNo) {
					TreasureChestRewardsObj[iLoop].SetActive(true);
					iLoop++;
				}
				
				TreasureChestAnimation.Play("TreasureChestOpen");
			}
		}

		if (TreasureChestOpened) {

			TreasureChestOpenCount++;
			// Timeline by frame count: slot 0 rises after 90 and is collected at 125; slot 1 after
			// 110 and at 145; slot 2 after 130 and at 165; slot 3 after 150 and at 175. Each rises
			// 0.06 per frame. Collection uses an equality test, so it happens on that single frame
			// and only for slots shown at opening.
			if (TreasureChestOpenCount > 90) {

				// 90
				TreasureChestRewardTrans[0].position = new Vector3(TreasureChestRewardTrans[0].position.x, TreasureChestRewardTrans[0].position.y + 0.06f, TreasureChestRewardTrans[0].position.z);
				if (TreasureChestRewardsObj[0].activeSelf) {
					if (TreasureChestOpenCount == 125) {
						TreasureChestRewardsObj[0].SetActive(false);
						// Pick Up Gun Clip
						PickUpGunClip();
					}
				}

				if (TreasureChestOpenCount > 110) {

					// 110
					TreasureChestRewardTrans[1].position = new Vector3(TreasureChestRewardTrans[1].position.x, TreasureChestRewardTrans[1].position.y + 0.06f, TreasureChestRewardTrans[1].position.z);
					if (TreasureChestRewardsObj[1].activeSelf) {
						if (TreasureChestOpenCount == 145) {
							TreasureChestRewardsObj[1].SetActive(false);
							// Pick Up Gas Can
							PickUpGasCan();
						}
					}

				}

				if (TreasureChestOpenCount > 130) {

				// 130
				TreasureChestRewardTrans[2].position = new Vector3(TreasureChestRewardTrans[2].position.x, TreasureChestRewardTrans[2].position.y + 0.06f, TreasureChestRewardTrans[2].position.z);
				if (TreasureChestRewardsObj[2].activeSelf) {
					if (TreasureChestOpenCount == 165) {
						TreasureChestRewardsObj[2].SetActive(false);
						// Pick Up Medi Kit
						PickUpMediKit();
					}
				}

				}

				if (TreasureChestOpenCount > 150) {

					// 150
					TreasureChestRewardTrans[3].position = new Vector3(TreasureChestRewardTrans[3].position.x, TreasureChestRewardTrans[3].position.y + 0.06f, TreasureChestRewardTrans[3].position.z);
					if (TreasureChestRewardsObj[3].activeSelf) {
						if (TreasureChestOpenCount == 175) {
							TreasureChestRewardsObj[3].SetActive(false);
							// Pick Up Crossbow Arrows
							PickUpPistolArrows();
						}
					}

				}

				// After 250 frames the chest counts as found, and Update stops calling this method
				// until Activate clears both flags.
				if (TreasureChestOpenCount > 250) {
					TreasureChestFound = true;
				}
			}
		}
	}

	/// <summary>
	/// Drops the fire onto the ground below CampFireDropTransPo using a 25-unit downward ray on
	/// GroundLayerMask. A hit tagged Water returns at once. With no hit at all, placement is
	/// skipped but the log labels are still refreshed.
	/// </summary>
	public void BuildCampFire() {

		RaycastHit floorHit;
		Vector3 rayDirection = CampFireDropTransPo.TransformDirection(Vector3.down);

		// The ray direction follows the drop transform's own down, so its rotation affects where
		// the fire lands.
		if (Physics.Raycast(CampFireDropTransPo.position, rayDirection, out floorHit, 25f, GroundLayerMask)) {
			// IN WATER
			if (floorHit.collider.tag == "Water") {
				return;
			}

			AddFireButtonObj.SetActive(false);
			TVCampFireButtonObj.SetActive(false);
			if (MainLoop.TVVersion) {
				TVAddLogsButtonObj.SetActive(true);
			} else {
				AddLogButtonObj.SetActive(true);
			}
			CampFireObj.SetActive(true);

			// Store normals and angles
			float hight = floorHit.distance;
			// The fire keeps its own yaw but takes pitch and roll from the ground normal, so it
			// sits flush on slopes. Example: a flat normal (0,1,0) gives no tilt.
			Quaternion rot = Quaternion.FromToRotation(Vector3.up, floorHit.normal);
			Quaternion newQuaternion = Quaternion.identity;
			newQuaternion.eulerAngles = new Vector3(rot.eulerAngles.x, CampFireTransform.rotation.eulerAngles.y, rot.eulerAngles.z);
			
			// Apply new values to our Fire
			CampFireTransform.position = CampFireDropTransPo.position;
			CampFireTransform.rotation = newQuaternion;
			// Lowering by the hit distance puts the fire at the hit height when the drop transform
			// points straight down.
			Vector3 pos = CampFireTransform.position;
			pos.y = CampFireTransform.position.y - hight;
			CampFireTransform.position = pos;

			// A new fire starts with one log, which is shown as 20% below.
			LogsOnFire = 1;

			// Night Time
			if (DayNight.timeInHours >= 19) {
				// Fire fog is applied here only from 19h on; earlier the new fire does not change
				// the fog.
				RenderSettings.fogStartDistance = CampLightStart[LogsOnFire];
				RenderSettings.fogEndDistance = CampLightEnd[LogsOnFire];
			}

			FireBurnPercentLabel.text = "20%";
			TVFireBurnPercentLabel.text = "20%";
		}

		// TWEENED
		CampLogsNo = PlayerPrefs.GetInt("CampLogsNo");

		// CampLogsNo was just reloaded from PlayerPrefs, so the labels show the stored stock.
		LogsNoLabel.text = CampLogsNo.ToString("f0");
		TVLogsNoLabel.text = CampLogsNo.ToString("f0");
	}



	/// <summary>
	/// Adds one log, up to 5, and each log adds 20%. With UnlimitedLogsUnlocked a fire can be fed
	/// from an empty stock without the count going negative. Example: LogsOnFire 2 becomes 3, shows
	/// 60% and, at night, selects CampLightStart[3].
	/// </summary>
	public void AddLogCampFire() {
		if (LogsOnFire >= 5) {
			return;
		}

		if (CampLogsNo > 0 || UnlimitedLogsUnlocked) {

			if (CampLogsNo > 0) {
				CampLogsNo--;
			}

			LogsOnFire++;

			int percentage = LogsOnFire * 20;

			FireBurnPercentLabel.text = percentage.ToString("f0") + "%";
			TVFireBurnPercentLabel.text = percentage.ToString("f0") + "%";

			LogsNoLabel.text = CampLogsNo.ToString("f0");
			TVLogsNoLabel.text = CampLogsNo.ToString("f0");

			// TWEENED - SET UP IN GAME CONTROLS
			PlayerPrefs.SetInt("CampLogsNo", CampLogsNo);
			// Saved at once so the lower stock survives a quit.
			PlayerPrefs.Save();

			// Night Time
			if (DayNight.timeInHours >= 19) {
				RenderSettings.fogStartDistance = CampLightStart[LogsOnFire];
				RenderSettings.fogEndDistance = CampLightEnd[LogsOnFire];
			}
		}

	}

	/// <summary>
	/// LateUpdate runs after all Update calls in a frame, so night vision's 10..100 fog wins over
	/// fog set by camp fire code in the same frame.
	/// </summary>
	public void LateUpdate() {

		if (NightVisonOn) {
			RenderSettings.fogStartDistance = 10f;
			RenderSettings.fogEndDistance = 100f;
		}


	}

	/// <summary>
	/// From 17.5h on, fog goes back to the fire table minus RangerFireDistance, with the same
	/// clamps as CampFireLightDistance. Before 17.5h the fog is left alone.
	/// </summary>
	public void NightVisionOff() {
		NightVisionButtonObj.SetActive(false);
		TVNightGooglesButtonObj.SetActive(false);
		NightVisonOn = false;
		NightVisionEffect.enabled = false;

		if (DayNight.timeInHours >= 17.5f) {
			TmpCampLightStart = CampLightStart[LogsOnFire] - RangerFireDistance;
			TmpCampLightEnd = CampLightEnd[LogsOnFire] - RangerFireDistance;
			
			if (TmpCampLightStart < -20f) {
				TmpCampLightStart = -20f;
			}
			if (TmpCampLightEnd < 10f) {
				TmpCampLightEnd = 10f;
			}
	
			RenderSettings.fogStartDistance = TmpCampLightStart;
			RenderSettings.fogEndDistance = TmpCampLightEnd;
		}
	}

	/// <summary>
	/// Turning it off restores the plain fire-table fog for the current log count. The
	/// distance-based adjustment returns on the next CampFireLightDistance run.
	/// </summary>
	public void NightVisionToggle() {

		NightVisonOn = !NightVisonOn;

		if (NightVisonOn) {

			NightVisionEffect.enabled = true;
			RenderSettings.fogStartDistance = 10f;
			RenderSettings.fogEndDistance = 100f;

		} else {

			NightVisionEffect.enabled = false;

			RenderSettings.fogStartDistance = CampLightStart[LogsOnFire];
			RenderSettings.fogEndDistance = CampLightEnd[LogsOnFire];
		}
	}
	
	/// <summary>
	/// Within 20 units of the fire, both fog distances shrink by the player's distance, so the
	/// light closes in as the player walks away. Example: with a table start of 30 and end of 80,
	/// at 5 units they become 25 and 75. The start never goes below -20 and the end never below 10.
	/// At 0 units, or 20 or more, the fog is left as it was.
	/// </summary>
	public void CampFireLightDistance() {
		RangerFireDistance = Vector3.Distance(CampFireTransform.position, HumanTransform.position);

		if (RangerFireDistance > 0f && RangerFireDistance < 20f) {
			
			TmpCampLightStart = CampLightStart[LogsOnFire] - RangerFireDistance;
			TmpCampLightEnd = CampLightEnd[LogsOnFire] - RangerFireDistance;
			
			if (TmpCampLightStart < -20f) {
				TmpCampLightStart = -20f;
			}
			if (TmpCampLightEnd < 10f) {
				TmpCampLightEnd = 10f;
			}
			
			RenderSettings.fogStartDistance = TmpCampLightStart;
			RenderSettings.fogEndDistance = TmpCampLightEnd;
		}
	}
	
	/// <summary>
	/// From 17.5h the night branch runs while the player is on foot: it shows the fire, log and
	/// night vision buttons and keeps the fog up to date. ItemMediKitObj is active only while the
	/// item view is open, so these buttons stay hidden then. Before 17.5h the day branch hides the
	/// fire, shows the collect-log UI and checks the two field logs.
	/// </summary>
	public void CampFireUpdate() {

		if (DayNight.timeInHours >= 17.5f) {

			if (!RangerInJeep) {

				// Runs on the first night frame, when the fire button is still hidden, and swaps
				// the daytime log UI out.
				if (!CampFireButtonObj.activeSelf) {
					CampFireButtonObj.SetActive(true);
					AddLogButtonObj.SetActive(false);
					CampCollectLogsObj.SetActive(false);
					TVAddLogsButtonObj.SetActive(false);
				}

				if (!ItemMediKitObj.activeSelf) {

					if (NightVisonUnlocked) {
						if (!ItemStrapObj.activeSelf) {
							if (MainLoop.TVVersion) {
								TVNightGooglesButtonObj.SetActive(true);
								// TVControlsGame.FirstMaxNo is set to 4, 5 or 6 depending on which
								// TV button this pass shows. Because it is overwritten, the fire
								// or log block below decides the final value when both blocks run.
								TVControlsGame.FirstMaxNo = 4;
							} else {
								NightVisionButtonObj.SetActive(true);
							}
						}
					}
	
					if (!CampFireObj.activeSelf) {
						if (MainLoop.TVVersion) {
							TVCampFireButtonObj.SetActive(true);
							TVControlsGame.FirstMaxNo = 5;
						} else {
							AddFireButtonObj.SetActive(true);
						}
					} else {
						if (MainLoop.TVVersion) {
							TVAddLogsButtonObj.SetActive(true);
							TVControlsGame.FirstMaxNo = 6;
						} else {
							AddLogButtonObj.SetActive(true);
						}
					}
				}

				// Turn Night Vison Back On
				if (NightVisonOn) {
					// Returning here keeps the distance fog below from overriding night vision.
					RenderSettings.fogStartDistance = 10f;
					RenderSettings.fogEndDistance = 100f;
					return;
				}
		
				// Distance fog updates on every 12th frame once a fire burns and the hour is 19 or
				// later.
				if (LogsOnFire >= 1 && DayNight.timeInHours >= 19) {
					CampCount++;
					if (CampCount >= 12) {
						CampCount = 0;
						CampFireLightDistance();
					}
				}
			}

		} else {

			// SPAWN ICON AND SOUND
			if (!CampCollectLogsObj.activeSelf && DayNight.timeInHours > 6f) {
				// Runs once per morning after 6h: it hides the fire and turns night vision off.
				// Between midnight and 6h the UI is not changed here, but the log checks below
				// still run.
				CampFireButtonObj.SetActive(false);
				CampFireObj.SetActive(false);
				CampCollectLogsObj.SetActive(true);
				LogsCollectNoLabel.text = CampLogsNo.ToString("f0");

				NightVisionButtonObj.SetActive(false);
				TVNightGooglesButtonObj.SetActive(false);
				NightVisonOn = false;
				NightVisionEffect.enabled = false;
			}

			// Every 5th frame one of the two logs is tested, in turn, so each log is checked every
			// 10 frames.
			LogsSpawnCount++;
			if (LogsSpawnCount >= 5) {
				LogsSpawnCount = 0;

				LogCheckNo++;
				if (LogCheckNo > 1) {
					LogCheckNo = 0;
				}

				// Turns the tested log's icon to face the camera.
				LogIconTrans[LogCheckNo].LookAt(CameraTransform, Vector3.up);
				
				RangerFireDistance = Vector3.Distance(CollectLogTransform[LogCheckNo].position, HumanTransform.position);
				// REMOVE LOG HERE
				if (RangerFireDistance < 2f) {

					// Collecting adds one log, saves it at once and moves this slot away through
					// CampFireLogSpawn, which uses the current LogCheckNo.
					CampLogsNo++;
					LogsNoLabel.text = CampLogsNo.ToString("f0");
					TVLogsNoLabel.text = CampLogsNo.ToString("f0");
					LogsCollectNoLabel.text = CampLogsNo.ToString("f0");

					// TWEENED
					PlayerPrefs.SetInt("CampLogsNo", CampLogsNo);
					PlayerPrefs.Save();

					AudioSource.PlayClipAtPoint(LogSawSfx, Ranger.position, 1f);

					// SPAWN ANOTHER LOG
					CampFireLogSpawn();
				}
			}
		}
	}

	/// <summary>
	/// Moves log slot LogCheckNo to a random SceneController spawn point between 70 and 500 units
	/// from the player. After the first pick it retries up to 14 times. If none fit, the last pick
	/// stays even if out of range.
	/// </summary>
	public void CampFireLogSpawn() {

		InfiniteLoopCount = 0;

		CollectLogTransform[LogCheckNo].position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(0, HumanSpawnMax)].position;
		// Both bounds are tested on each pass: closer than 70 or further than 500 forces a new
		// pick.
		while (Vector3.Distance(Ranger.position, CollectLogTransform[LogCheckNo].position) < 70f || Vector3.Distance(Ranger.position, CollectLogTransform[LogCheckNo].position) > 500f) {
			InfiniteLoopCount++;
			if (InfiniteLoopCount >= 15) {
				break;
			}
			CollectLogTransform[LogCheckNo].position = OurSceneController.HumanSpawnTransform[UnityEngine.Random.Range(1, HumanSpawnMax)].position;
		}

	}

	/// <summary>
	/// Controller input through Rewired. X toggles the item view, opening it only when
	/// OurQuest.QuestNoneActive. A fires the bow or the current weapon when not in the jeep.
	/// Nothing is read while TVControlsGame.ArcheryHit is set.
	/// </summary>
	public void KeysUpdate() {

		if (TVControlsGame.ArcheryHit) {
			return;
		}

		if (ItemsView) {
			if (player.GetButtonDown("X")) {
				ItemVeiwClose();
			}

		} else {
			if (OurQuest.QuestNoneActive) {
				if (player.GetButtonDown("X")) {
					ItemVeiwSetUp();
				}
			}
		}

		if (player.GetButtonDown("A")) {
			// Right Trigger
			if (!RangerInJeep) {

				// The bow needs its own release path; other weapons go through
				// WeaponStateController.Fire.
				if (OurWeaponStateController.CompoundBowOn) {

					ArrowReleasePressed();
				
				} else {

					OurWeaponStateController.Fire();
				}
			}
		}
	}
	
	// Playstation 3 Controller Turn off to use for multi keys
	public void DesktopKeys() {

		// Number keys choose weapons and items, and keys 3 and up are ignored in the tutorial. The
		// crossbow, portal, mine, medikit and gas methods first check that their icon is active,
		// so those keys do nothing while the icon is hidden.
		if (Input.GetKeyDown("1")) {
			UsePistol();
		}
		if (Input.GetKeyDown("2")) {
			UseCompoundBow();
		}

		// Portal - BLUE
		if (!MainLoop.Tutorial) {
			if (Input.GetKeyDown("3")) {
				UsePistolCrossbow();
			}
			if (Input.GetKeyDown("4")) {
				OurHorseAI.Whistle();
			}
			if (Input.GetKeyDown("6")) {
				UsePortal();
			}
			if (Input.GetKeyDown("7")) {
				UseProxMine();
			}
			if (Input.GetKeyDown("8")) {
				UseMediKit();
			}
			if (Input.GetKeyDown("9")) {
				UseGasCanister();
			}			
		}
	}

	// HERE
	// Pistol
	public void UsePistol() {

		// Switches to the gun with the third-person camera offset (0.4, -2.2), the normal material
		// and the shadow, and hides the bow and crossbow models. The item bar then offers the
		// compound bow and, outside the tutorial and when unlocked, the crossbow. GunFireGUIObj is
		// shown, which ItemVeiwClose later reads.
		OurWeaponStateController.PistolCrossbowOn = false;
		OurWeaponStateController.CompoundBowOn = false;
		OurWeaponStateController.gunOn = true;
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;

		PistolCrossbowObj.SetActive(false);
		CompoundBowObj.SetActive(false);

		// NO MORE ARROWS
		CrossbowFired = false;
		CompoundFired = false;

		OurShooterGameCamera.CompoundBowOn = false;

		OurWeaponStateController.CrossbowReload();

		ItemPistolObj.SetActive(false);
		if (!MainLoop.Tutorial) {
			if (PistolCrossbowUnlocked) {
				ItemPistolCrossbowObj.SetActive(true);
			}
		} else {
			ItemPistolCrossbowObj.SetActive(false);
		}
		ItemCompoundBowObj.SetActive(true);

		ItemPistolCompoundObj.SetActive(false);
		ItemCrossbowAmountObj.SetActive(false);
		ItemPistolCrossbowBigObj.SetActive(false);
		ItemCompoundBowBigObj.SetActive(false);

		GunFireGUIObj.SetActive(true);

	}
	
	// HERE
	// Compound Bow
	public void UseCompoundBow() {

		// First-person bow. The camera offset moves to (0.75, 0), and the body switches to
		// HumanInvMaterial without a shadow.
		CompoundBowObj.SetActive(true);

		OurWeaponStateController.CompoundBowOn = true;
		OurWeaponStateController.gunOn = false;
		OurWeaponStateController.PistolCrossbowOn = false;

		OurShooterGameCamera.CompoundBowOn = true;

		GunAimGUIObj.SetActive(false);
		HumanShadow.SetActive(false);
		HumanRenderer.material = HumanInvMaterial;
		OurShooterGameCamera.camOffset.y = 0.75f;
		OurShooterGameCamera.camOffset.z = 0f;

		PistolCrossbowObj.SetActive(false);

		ItemCompoundBowBigObj.SetActive(true);

		GunFireGUIObj.SetActive(false);

		ItemPistolCrossbowBigObj.SetActive(false);

		ItemCompoundBowObj.SetActive(false);

		ItemCrossbowAmountObj.SetActive(false);

		ItemPistolObj.SetActive(false);

		// Hides all ten ring arrows and restarts the ring at slot 0, so a switch never leaves an
		// old arrow on screen.
		iLoop = 0;
		while (iLoop < 10) {
			ArrowObj[iLoop].SetActive(false);
			ArrowCameraObj[iLoop].SetActive(false);
			iLoop++;
		}
		ArrowUseNo = 0;

		// The crossbow icon is offered only when it is unlocked and the tutorial is off.
		if (PistolCrossbowUnlocked && !MainLoop.Tutorial) {
			ItemPistolCrossbowObj.SetActive(true);
		}

		ItemPistolCompoundObj.SetActive(true);

	}
	
	// Pistol Crossbow
	public void UsePistolCrossbow() {

		// Allowed only while the crossbow icon is showing. CrossbowFired is set below so that a
		// timed release in Update calls CrossbowFire.
		if (!ItemPistolCrossbowObj.activeSelf) {
			return;
		}

		OurWeaponStateController.PistolCrossbowOn = true;
		OurWeaponStateController.CompoundBowOn = false;
		OurWeaponStateController.gunOn = false;

		OurShooterGameCamera.CompoundBowOn = false;

		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;

		PistolCrossbowObj.SetActive(true);
		CompoundBowObj.SetActive(false);

		// The arrow count icon is hidden when either of the two MainLoop version flags is set.
		if (!MainLoop.AllUnlockedVersion && !MainLoop.AmazonUnderVersion) {
			ItemCrossbowAmountObj.SetActive(true);
		}
		OurWeaponStateController.CrossbowReload();

		CrossbowFired = true;
		CompoundFired = false;

		CompoundBowObj.SetActive(false);

		GunFireGUIObj.SetActive(false);

		ItemPistolCrossbowObj.SetActive(false);

		ItemPistolCompoundObj.SetActive(false);
		if (!MainLoop.Tutorial) {
			ItemPistolCrossbowBigObj.SetActive(true);
		}

		ItemPistolObj.SetActive(true);

		ItemCompoundBowObj.SetActive(true);
		ItemCompoundBowBigObj.SetActive(false);


	}
	
	/// <summary>
	/// Heals to 100 when a kit is stocked or MediKitsUnlocked is set; with the unlock no kit is
	/// used. Health is saved under HealthBarNoAmount and the item view closes. With 0 kits and no
	/// unlock nothing happens and the view stays open.
	/// </summary>
	public void UseMediKit() {

		if (!ItemMediKitObj.activeSelf) {
			return;
		}

		// TWEENED
		MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");

		// The stock was just reloaded from PlayerPrefs, so a count changed elsewhere is respected.
		if (MediKitsNo > 0 || MediKitsUnlocked) {
	
			// Take one MediKit from the counter
			// not if we have bought the unlimited one
			if (!MediKitsUnlocked) {
				MediKitsNo--;				// TWEENED
				PlayerPrefs.SetInt("MediKitsNo", MediKitsNo);
				
				MediKitsNoLabel.text = MediKitsNo.ToString("f0");
				ItemMediKitAmLabel.text = MediKitsNo.ToString("f0");
			}

			// Back to 100 HEALTH
			HealthBarNo = 100;
			PlayerPrefs.SetInt("HealthBarNoAmount", HealthBarNo);
			HealthPercentLabel.text = HealthBarNo.ToString("f0") + "%";
			// The bar's x scale is the health value itself, so full health gives an x scale of
			// 100.
			HealthBarTransform.localScale = new Vector3(HealthBarNo, HealthBarTransform.localScale.y, HealthBarTransform.localScale.z);
			PlayerPrefs.Save();

			AudioSource.PlayClipAtPoint(MediKitSfx, HumanTransform.position, 1f);

			// SHOW HEALTH TEXT FOR A SECOND TIME
			MainLoop.HealthTempShow();

			ItemVeiwClose();
		}
	}


	/// <summary>
	/// Allowed only while the mirror icon shows, which needs PortalUnlocked and an open item view.
	/// It then hands the throw to AIPortalMirror.
	/// </summary>
	public void UsePortal() {

		if (!ItemMirrorObj.activeSelf) {
			return;
		}

		ItemVeiwClose();

		OurAIPortalMirror.PortalThrowSetup();
	}

	
	// Throw Gas Canister
	public void UseGasCanister() {

		// Starts the throw: the hand copy shows and the world canister is hidden and made
		// kinematic. Update releases the canister when AssassinThrow passes 0.52 s. No gas can
		// count is read or decreased here.
		if (!ItemGasCanObj.activeSelf) {
			return;
		}

		ItemVeiwClose();

		HumanAnimation.CrossFade("AssassinThrow");
		AnimalsObj.BroadcastMessage("TurnGasOn", SendMessageOptions.DontRequireReceiver);
		GasCanisterRigidBody.isKinematic = true;
		GasCanisterThrow = true;
		GasCanisterObj.SetActive(false);
		GasHandCanisterObj.SetActive(true);

	}
	
	
	// PROX MINES
	public void UseProxMine() {

		// Takes the first free mine slot among 1..3 and starts the throw. Setting ProxMineThrow
		// inside the loop stops later slots from being taken in the same call. A throw still
		// waiting for release blocks a new one.
		if (!ItemMinesObj.activeSelf) {
			return;
		}

		// The stock is reloaded from PlayerPrefs and the lower count is saved back when a slot is
		// taken.
		ProxMineCount = PlayerPrefs.GetInt("ProxMineCount");

		if (ProxMineCount > 0) {
			iLoop = 1;				// start at 1
			// one town can have up to 3 mines down at once
			while (iLoop < 4) {
				if (!ProxMineActive[iLoop] && !ProxMineThrow) {
					
					ProxMineActive[iLoop] = true;
					ProxMineNo = iLoop;
					
					ProxMineCount--;
					PlayerPrefs.SetInt("ProxMineCount", ProxMineCount);
					ProxMinesNoLabel.text = ProxMineCount.ToString("f0");
					
					ItemVeiwClose();
					
					HumanAnimation.CrossFade("AssassinThrow");
					AnimalsObj.BroadcastMessage("TurnProxMinesOn", SendMessageOptions.DontRequireReceiver);
					ProxMineRigidBody[iLoop].isKinematic = true;
					ProxMineThrow = true;
					ProxMineObj[iLoop].SetActive(false);
				}
				iLoop++;
			}
		}
	}

	// PROX MINES
	public void TurnMineOff(int MineNo) {
		// Frees the slot and returns one mine to stock, capped at 3. Example: a count of 2 becomes
		// 3, and a count of 3 stays 3.
		ProxMineObj[MineNo].SetActive(false);
		ProxMineActive[MineNo] = false;

		if (ProxMineCount < 3) {
			ProxMineCount++;
		}

		PlayerPrefs.SetInt("ProxMineCount", ProxMineCount);
		ProxMinesNoLabel.text = ProxMineCount.ToString("f0");
	}

	/// <summary>
	/// Fires the next bow arrow unless the player is in the jeep or BowFire is still playing. If
	/// the previous arrow is still flying, a ray along it for the rest of its 80-unit range can
	/// land its hit at once, outside the tutorial. The old arrow is then hidden, and the new one
	/// starts at FPSArrowTransform with speed 1.
	/// </summary>
	public void ArrowReleasePressed() {

		if (!RangerInJeep && !CompoundBowAnimation.IsPlaying("BowFire")) {

			// ARROWS
			if (ArrowReleased && Physics.Raycast(ArrowTransform[ArrowUseNo].position, ArrowTransform[ArrowUseNo].TransformDirection(Vector3.forward), out RayHitSomething, 80f - ArrowDistance, ArrowLayerMask)) {

				if (!MainLoop.Tutorial) {	
					AnimalsObj.BroadcastMessage("OnArrow", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
					ArrowObj[ArrowUseNo].SetActive(false);
					ArrowReleased = false;
				}
			}

			if (ArrowReleased) {
				ArrowObj[ArrowUseNo].SetActive(false);
			}

			// Ten-arrow ring: slot 9 wraps back to 0.
			ArrowUseNo++;
			if (ArrowUseNo > 9) {
				ArrowUseNo = 0;
			}
			
			ArrowTransform[ArrowUseNo].position = FPSArrowTransform.position;
			ArrowTransform[ArrowUseNo].rotation = FPSArrowTransform.rotation;

			CompoundBowAnimation.Play("BowFire");

			ArrowObj[ArrowUseNo].SetActive(true);

			ArrowReleased = true;
			ArrowDistance = 0f;
			ArrowHeightRotation = 0f;
			ArrowSpeed = 1f;

			ArrowReleaseSound.Play();
		}
	}

	// ARROWS HERE
	public void BowArrowFlight() {

		// Called each frame while ArrowReleased. A 1.9-unit ray looks past the 1-unit step, so a
		// collider just ahead is found before the arrow moves into it. In the tutorial a hit
		// counts zombies or the archery target and the arrow stays visible. Elsewhere OnArrow is
		// broadcast with the hit point and the arrow is hidden.
		if (Physics.Raycast(ArrowTransform[ArrowUseNo].position, ArrowTransform[ArrowUseNo].TransformDirection(Vector3.forward), out RayHitSomething, 1.9f, ArrowLayerMask)) {
			ArrowReleased = false;

			// SEE IF HIT ZOMBIE 1
			if (MainLoop.Tutorial) {

				// ZOMBIES
				if (MainLoop.ZombieGame) {

					// Each zombie counts once; its Dead flag blocks repeat hits.
					if (RayHitSomething.collider.tag == "Zombie1" && !Zombie1Dead) {
						ArrowHitSound.Play();
						TutorialArcheryHits++;
						Zombie1Dead = true;
					}
					
					if (RayHitSomething.collider.tag == "Zombie2" && !Zombie2Dead) {
						ArrowHitSound.Play();
						TutorialArcheryHits++;
						Zombie2Dead = true;
					}
					
					if (RayHitSomething.collider.tag == "Zombie3" && !Zombie3Dead) {
						ArrowHitSound.Play();
						TutorialArcheryHits++;
						Zombie3Dead = true;
					}

				} else {
					if (RayHitSomething.collider.tag == "ArcheryTarget") {
						ArrowHitSound.Play();

						// TELLS THE TV TIMER TO TURN OFF
						if (MainLoop.TVVersion) {
							TVControlsGame.ArcheryHit = true;
						}
						
						// Target Hit
						PauseGUIObj.SetActive(false);
						// A target hit switches to this arrow's camera and hides the movement
						// controls until ArrowTouchScreen brings them back.
						ArrowCameraObj[ArrowUseNo].SetActive(true);
						TouchScreenArcheryObj.SetActive(true);
						TutorialArcheryHits++;
						
						JoystickGUIObj.SetActive(false);
						JoystickRightGUIObj.SetActive(false);
						WeaponsGUIObj.SetActive(false);
						SkipTutorialGUIObj.SetActive(false);
					}
				}

			} else {
				AnimalsObj.BroadcastMessage("OnArrow", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
				ArrowObj[ArrowUseNo].SetActive(false);
			}
		}


		// The arrow moves along its own forward axis by ArrowSpeed, even on a frame that
		// registered a hit.
		ArrowTransform[ArrowUseNo].position = ArrowTransform[ArrowUseNo].position + ArrowTransform[ArrowUseNo].TransformDirection(Vector3.forward * ArrowSpeed);
		ArrowDistance += ArrowSpeed;

		// LESS TIME
		if (ArrowDistance > 80f) {
			// At speed 1, flight ends after about 80 frames.
			ArrowReleased = false;
		}

		// GET ANGLES AND POSITION ROTATION
		angles = ArrowTransform[ArrowUseNo].eulerAngles;
		// Yaw is kept and pitch grows by 0.1 degree per frame, tilting the nose down. After 80
		// frames the arrow has dipped about 8 degrees.
		x = angles.y;
		y = angles.x;

		// RAISE Y VALUE ONLY TO LOWER THE ARROW
		y += 0.1f;

		// APPLY THE ROTATION
		ArrowTransform[ArrowUseNo].rotation = Quaternion.Euler(y, x, 0);
	}



	// HERE
	public void ArrowTouchScreen() {

		// Ignored while the arrow still flies. It leaves the arrow camera view and shows the pause
		// GUI. The joysticks and skip button come back only in the tutorial and off TV, and the
		// weapons GUI only in the tutorial.
		if (ArrowReleased) {
			return;
		}

		// TURN THE ARCHRY OFF
		ArrowCameraObj[ArrowUseNo].SetActive(false);
		TouchScreenArcheryObj.SetActive(false);
		
		// Allow walking around again
		PauseGUIObj.SetActive(true);
		if (MainLoop.Tutorial) {
			if (!MainLoop.TVVersion) {
				JoystickGUIObj.SetActive(true);
				JoystickRightGUIObj.SetActive(true);
				SkipTutorialGUIObj.SetActive(true);
			}
			WeaponsGUIObj.SetActive(true);
		}
	}


	/// <summary>
	/// Starts a timed press for the bow, or closes the item view if it is open. CompoundFired stays
	/// set, and Update tests it before CrossbowFired, so a release calls ArrowReleasePressed.
	/// </summary>
	public void CompoundFirePressed() {
		CompoundFired = true;
		if (ItemsView) {
			ItemVeiwClose();
		} else {
			TimeLeft = 0f;
			FireHeldDown = true;
			
			FirePressReleased = false;
			
			PressedEndTime = Time.time + 0.35f;
		}
	}
	
	/// <summary>
	/// Sets crossbow mode and then opens the same 0.35 s window as FirePressed.
	/// </summary>
	public void CrossbowFirePressed() {
		CrossbowFired = true;
		FirePressed();
	}
	
	/// <summary>
	/// Fires at once with no hold timing. In the 4x4 modes a shown scope hands the shot to CarMain.
	/// While driving, riding or boating the tap is dropped so it does not fire through the vehicle
	/// UI.
	/// </summary>
	public void DoubleTapFireClicked() {

		if (MainLoop.DinoSafariGame || MainLoop.Safari4x4Game) {
			if (OurCarMain.DisplayScope) {
				OurCarMain.FireButtonClicked();
				return;
			}
		}

		// Prevents click through
		if (OurShooterGameCamera.CanJeepDrive || OurShooterGameCamera.HorseRide || OurShooterGameCamera.BoatRide) {
			return;
		}

		TimeLeft = 0f;
		
		FireHeldDown = false;
		FirePressReleased = false;
		
		if (OurWeaponStateController.CompoundBowOn) {
			
			ArrowReleasePressed();

		} else if (OurWeaponStateController.PistolCrossbowOn) {

			OurWeaponStateController.CrossbowFire();
			
		} else {
		
			// This test always passes here, since both weapon flags were ruled out by the branches
			// above.
			if (!OurWeaponStateController.CompoundBowOn && !OurWeaponStateController.PistolCrossbowOn) {
				
				// one Fire button pressed on screen
				// Double Tap Fire
				OurWeaponStateController.Fire();

			}
		}
	}
	
	/// <summary>
	/// Opens a 0.35 s window that Update resolves: a release inside it fires, and holding past it
	/// holsters the gun and opens the item view. If the item view is already open, the press closes
	/// it and unholsters instead.
	/// </summary>
	public void FirePressed() {
		// DISPLAY WEAPONS HERE
		if (ItemsView) {
			ItemVeiwClose();
			OurWeaponStateController.UnHolsterGun();
			
		} else {
			
			TimeLeft = 0f;
			FireHeldDown = true;
			
			FirePressReleased = false;
			
			PressedEndTime = Time.time + 0.35f;
		}
	}

	public void FireReleased() {
		FirePressReleased = true;
	}

	/// <summary>
	/// Order matters. BottleCheck runs before the pause check so the tweet scroll can finish and
	/// unpause. Death and pause stop everything else. The tutorial stops after input and arrow
	/// flight, so no camp fire, throws, mines, chest, pickups or bones run there.
	/// </summary>
	public void Update() {

		BottleCheck();

		if (OurSceneController.GamePaused) {
			return;
		}
		
		if (RangerDead) {
			return;
		}
		
		KeysUpdate();
		
		// GUN IS TIMED SHOT
		if (FireHeldDown) {

			// Example: a press at 10.00 s sets the end to 10.35. At 10.20 TimeLeft is 0.15, and a
			// release then fires. At 10.40 it is below 0, so the gun holsters instead.
			TimeLeft = PressedEndTime - Time.time;

			if (TimeLeft < 0f) {		
				TimeLeft = 0f;
				FireHeldDown = false;
				OurWeaponStateController.HolsterGun();

				// Holding through the window opens the item list, except in the tutorial.
				if (!MainLoop.Tutorial) {
					ItemVeiwSetUp();
				}
			} else {

				// gun is fired
				if (FirePressReleased) {
					FireHeldDown = false;

					// IN RANGER
					if (!RangerInJeep) {
					
						if (CompoundFired) {
						
							ArrowReleasePressed();
						
						} else if (CrossbowFired) {
						
							OurWeaponStateController.CrossbowFire();
						
						} else {
							OurWeaponStateController.Fire();
						}
					}
				}
			}
		}
		
		// ARROWS
		if (ArrowReleased) {
			BowArrowFlight();
		}

		if (MainLoop.Tutorial) {
			return;
		}

		// CAMP FIRE UPDATE
		CampFireUpdate();

		// Throw Gas Canister
		if (GasCanisterThrow) {
			// The release point is 0.52 s into AssassinThrow. The canister starts at the hand with
			// zero velocity so earlier motion does not carry over.
			if (HumanAnimation["AssassinThrow"].time > 0.52f) {
				GasCanisterThrow = false;
				GasCanisterTransform.position = GasCanisterHandTransform.position;
				GasCanisterTransform.rotation = GasCanisterHandTransform.rotation;
				GasCanisterTransform.localRotation = GasCanisterResetTransform.rotation;
				GasCanisterRigidBody.isKinematic = false;
				GasCanisterRigidBody.velocity = Vector3.zero;
				GasCanisterObj.SetActive(true);
				GasHandCanisterObj.SetActive(false);
				// Look at Spot
				dir = aimTarget.position - GasCanisterHandTransform.position;
				// Only the horizontal aim is scaled by 250; the vertical push is always GasYForce.
				// Example: a target level with the hand along +x gives a force of (250, GasYForce,
				// 0).
				dir.Normalize();
				dir.x *= 250f;
				dir.z *= 250f;
				GasCanisterRigidBody.AddForce(dir.x, GasYForce, dir.z);

				// Starts the five-step countdown that Update floats over the canister.
				EnterCounterObj.SetActive(true);
				EnterCounterNo = 5;
				EnterCounterWait = 0;
				EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
			}
		}
		
		// Throw Prox Mine
		if (ProxMineThrow) {
			// Same release timing and aim force as the canister, using ProxMineYForce and the slot
			// chosen in UseProxMine.
			if (HumanAnimation["AssassinThrow"].time > 0.52f) {
				ProxMineThrow = false;
				ProxMineTransform[ProxMineNo].position = GasCanisterHandTransform.position;
				ProxMineTransform[ProxMineNo].rotation = GasCanisterHandTransform.rotation;
				ProxMineTransform[ProxMineNo].localRotation = ProxMineResetTransform.rotation;
				ProxMineRigidBody[ProxMineNo].isKinematic = false;
				ProxMineRigidBody[ProxMineNo].velocity = Vector3.zero;
				ProxMineObj[ProxMineNo].SetActive(true);
				
				AnimalsObj.BroadcastMessage("TurnMineOn", ProxMineNo, SendMessageOptions.DontRequireReceiver);
				
				// Look at Spot
				dir = aimTarget.position - GasCanisterHandTransform.position;
				dir.Normalize();
				dir.x *= 250f;
				dir.z *= 250f;
				ProxMineRigidBody[ProxMineNo].AddForce(dir.x, ProxMineYForce, dir.z);
			}
		}
		
		// PROX MINES
		iLoop = 1;				// start at 1
		// Checks mine slots 1..3. A mine plays at pitch 2 while the player is within 3 units. More
		// than 90 consecutive frames there explodes it, frees its slot and kills the player
		// through OnDie.
		while (iLoop < 4) {
			// one town can have up to 3 mines down at once
			if (ProxMineObj[iLoop].activeSelf) {
				RangerDistance = Vector3.Distance(ProxMineTransform[iLoop].position, Ranger.position);
				if (RangerDistance < 3f) {

					ProxMinesSound[iLoop].pitch = 2f;
					ProxMineExplodeCount[iLoop]++;
					if (ProxMineExplodeCount[iLoop] > 90) {
						// Prefab - Explosion_MineBuster_None
						Instantiate(MineExposion, ProxMineTransform[iLoop].position, ProxMineTransform[iLoop].rotation);
						
						AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
						// 1 = Mine No
						TurnMineOff(iLoop);
						OnDie();
					}
					
				} else {

					ProxMinesSound[iLoop].pitch = 1f;
					ProxMineExplodeCount[iLoop] = 0;

				}
			}
			
			iLoop++;
		}

		// TREASURE CHEST
		if (!TreasureChestFound) {
			TreasureChestCheck();
		}


		// XP TEXT BAR
		if (EnterCounterObj.activeSelf) {

			// The counter floats 5 units above the canister and turns only around y to face the
			// camera.
			EnterCounterTrans.position = GasCanisterTransform.position;
			EnterCounterTrans.position = new Vector3(EnterCounterTrans.position.x, EnterCounterTrans.position.y + 5f, EnterCounterTrans.position.z);

			EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
			angles = EnterCounterTrans.eulerAngles;
			x = angles.y;
			EnterCounterTrans.rotation = Quaternion.Euler(0, x, 0);

			EnterCounterWait++;
			// Each digit lasts 301 frames, so 5 down to 0 takes about 1505 frames. At 0 the
			// counter, canister and gas effect turn off, and the digit is reset to 5 for the next
			// throw.
			if (EnterCounterWait > 300) {
				EnterCounterWait = 0;
			
				EnterCounterNo--;
				if (EnterCounterNo > 0) {
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
				}
				if (EnterCounterNo == 0) {
					
					// Turn Spin Count Off...
					EnterCounterObj.SetActive(false);
					EnterCounterNo = 5;
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];

					GasCanisterObj.SetActive(false);
					GasCanisterRigidBody.isKinematic = true;
					AnimalsObj.BroadcastMessage("TurnGasOff", SendMessageOptions.DontRequireReceiver);
				}
			}
		}


		
		// Pickups are tested on every frame that is not paused, dead or in the tutorial.
		PickUpCheck();

		// SNOW FLAKES WEATHER
		if (MainLoop.AssassinGame || MainLoop.IceAgeGame) {
			// In the two snow modes, snow shows only within 115 units of SnowAreaTransform.
			RangerDistance = Vector3.Distance(SnowAreaTransform.position, Ranger.position);
			if (RangerDistance < 115f) {
				if (!SnowObj.activeSelf) {
					SnowObj.SetActive(true);
				}
			} else {
				SnowObj.SetActive(false);
			}
		}

		
		// WATER SPLASHES
		// Raycast to see if we are in water
		WaterCheckCount++;
		// The water ray runs every 31 + AnimalWaterNo frames. A 10-unit downward ray hitting a
		// Water-tagged collider turns splashes on and sets them 0.03 above the hit. If the ray
		// hits nothing, the splash state stays as it was.
		if (WaterCheckCount >= (31 + AnimalWaterNo)) {
			
			// EVERY SECOND
			WaterCheckCount = 0;
			
			// Check if in Water
			if (Physics.Raycast(WaterCheckTransform.position,-Vector3.up, out WaterRayHitSomething, 10f)) {
				
				// Wading in water
				if (WaterRayHitSomething.collider.tag == "Water") {
					
					// Quieter splash when the player is nearly still (speed under 0.5).
					if (OurCharacterController.velocity.magnitude < 0.5f) {
						WaterSplashAudio.volume = 0.05f;
					} else {
						WaterSplashAudio.volume = 0.15f;
					}
					
					if (!WaterSplash.activeSelf) {
						WaterSplash.SetActive(true);
					}
					
					WaterSplashTransform.position = new Vector3(WaterSplashTransform.position.x, WaterCheckTransform.position.y - WaterRayHitSomething.distance + 0.03f, WaterSplashTransform.position.z);
					
				} else {
					// Not wading
					if (WaterSplash.activeSelf) {
						WaterSplash.SetActive(false);
					}
				}			
			}
		}

		
		// BONES GOLD HERE
		if (BonesAlive) {
			
			iLoop = 1;
			// Bones use slots 1..BonesMaxNo. Touching one within 1.4 units gives one XP, and slot
			// 4 also raises the golden bone message.
			while (iLoop < (BonesMaxNo + 1)) {
				
				if (BonesOn[iLoop]) {
					
					if (BoneObj[iLoop].activeSelf) {
						RangerDistance = Vector3.Distance(BoneTransform[iLoop].position, Ranger.position);

						// PICKED UP
						if (RangerDistance < 1.4f) {
							XPSfx.Play();
							MainLoop.AwardCalc++;
							MainLoop.ShotSomething();
							BonesOn[iLoop] = false;
							BoneObj[iLoop].SetActive(false);

							// CHECK FOR GOLDEN BONE HERE
							if (iLoop == 4) {

								GoldenBoneMessageObj.SetActive(true);
								TVControlsGame.GoldenBoneYesButtonActivate();
							}
						}
					}
					
					// turn control back on when all bones are turned off
					if (!BonesOn[1] && !BonesOn[2] && !BonesOn[3] && !BonesOn[4]) {
						// The all-off test runs inside the loop for each active slot. It checks
						// slots 1..4 directly, whatever BonesMaxNo is.
						BonesAlive = false;
					}
				}
				
				iLoop++;
			}
		}
	}

	// WEAPONS SETUP
	public void BoneGoldNo() {
		// Both answers to the golden bone message only hide it through BoneRewardOff.
		BoneRewardOff();
	}
	
	public void BoneGoldYes() {
		BoneRewardOff();
	}

	public void BoneRewardOff() {
		// Gold Time is Up
		GoldenBoneMessageObj.SetActive(false);
		GoldenBoneBackgroundObj.SetActive(false);
	}
	
	/// <summary>
	/// Clears slots 1..4, then spawns a random number of bones at BoneStartTransform with random
	/// rotations and an explosion push.
	/// </summary>
	public void BoneReward() {

		iLoop = 1;
		while (iLoop < 5) {
			BoneObj[iLoop].SetActive(false);
			BonesOn[iLoop] = false;
			iLoop++;
		}

		// GOLDEN BONES 3 and it allows to buy Golden Minotaurs
		PrefAmount = PlayerPrefs.GetInt("GoldenTicketBought");
		// The cap drops to 3 for these versions or a bought ticket, which excludes golden slot 4.
		if (MainLoop.AllUnlockedVersion || MainLoop.AmazonUnderVersion || PrefAmount == 1) {
			BonesMaxNo = 3;
		}

		// Range(0, max + 1) gives 0..max, and only 2 or more spawn anything. Example: with max 4
		// the result is 2, 3 or 4 bones, 3 draws in 5. With max 3 it is 2 or 3, 2 in 4, and golden
		// slot 4 never appears.
		BonesAmount = UnityEngine.Random.Range(0, (BonesMaxNo + 1));
		
		if (BonesAmount > 1) {
			iLoop = 1;
			while (iLoop < (BonesAmount + 1)) {
				
				BoneTransform[iLoop].position = BoneStartTransform.position;
				BoneTransform[iLoop].position = new Vector3(BoneTransform[iLoop].position.x, BoneTransform[iLoop].position.y + 1.25f, BoneTransform[iLoop].position.z);
				angles = BoneTransform[iLoop].eulerAngles;
				x = angles.y;
				y = angles.x;
				z = angles.z;
				x += UnityEngine.Random.Range(0f, 360f);
				y += UnityEngine.Random.Range(0f, 360f);
				z += UnityEngine.Random.Range(0f, 360f);
				BoneTransform[iLoop].rotation = Quaternion.Euler(y, x, z);
				
				BonesOn[iLoop] = true;
				BoneObj[iLoop].SetActive(true);
				// Random force of 80..249, from the bone's own position, with a 3-unit radius and
				// a 0.3 upward modifier.
				BoneRigidbody[iLoop].AddExplosionForce(UnityEngine.Random.Range(80, 250), BoneTransform[iLoop].position, 3f, 0.3f);
				
				iLoop++;
			}
			
			// BACK HALF OF BONES
			BoneTransform[1].position = new Vector3(BoneTransform[1].position.x + 0.2f, BoneTransform[1].position.y + 0.2f, BoneTransform[1].position.z + 0.2f);
			
			// FRONT HALF OF BONES
			BoneTransform[2].position = new Vector3(BoneTransform[2].position.x - 0.2f, BoneTransform[2].position.y - 0.2f, BoneTransform[2].position.z - 0.2f);
			
			// Slots 1 and 2 have just been nudged 0.2 apart on every axis in opposite directions.
			// BonesAlive then starts the pickup loop in Update.
			BonesAlive = true;
		}
	}

	// TRAP
	public void TrapFadeOut() {
		// Starts fading trap slot 1. It swaps in the fade material at full alpha and shows the
		// ground mesh; TrapFadingOut then lowers the alpha.
		TrapNo = 1;

		// FADE IN GROUND MESH TRAP
		TrapFadingObj[TrapNo] = true;
		TrapRenderer[TrapNo].material = TrapFadeMaterial[TrapNo];
		TrapFade = 1f;
		Color colour = TrapFadeMaterial[TrapNo].color;
		colour.a = TrapFade;
		TrapFadeMaterial[TrapNo].color = colour;
		TrapGrounMeshObj[TrapNo].SetActive(true);
	}

	/// <summary>
	/// Lowers alpha by 0.01 per call. Once it reads 0 or less, the trap and its fading flag turn
	/// off after about 100 calls.
	/// </summary>
	public void TrapFadingOut() {

		// DECREASE ALPHA
		if (TrapFade > 0f) {
			TrapFade -= 0.01f;
		}

		Color colour = TrapFadeMaterial[TrapNo].color;
		colour.a = TrapFade;
		TrapFadeMaterial[TrapNo].color = colour;

		if (TrapFadeMaterial[TrapNo].color.a <= 0f) {
			TrapObj[TrapNo].SetActive(false);
			TrapFadingObj[TrapNo] = false;
		}
	}
	
	// Other Pick Up's
	public void GasCanSpawn() {
		
		// RESET
		if (PickUpGasCanIsTent[PickedUpGasCanNo]) {
			// Respawns the gas can slot named by PickedUpGasCanNo. It frees the slot's old point
			// in whichever table IsTent names, then looks for a new one. A valid point is unused,
			// at least 65 units from the player, and in a built shack or tent. Each search stops
			// after 301 draws and then keeps the last draw.
			SupplyTentGasCanPoUsed[PickUpGasCanActiveNo[PickedUpGasCanNo]] = false;
		} else {
			ShackGasCanPoUsed[PickUpGasCanActiveNo[PickedUpGasCanNo]] = false;
		}
		
		PickUpGasCanActive[PickedUpGasCanNo] = true;
		
		// Spawn at random supply Tent and shack
		TmpLoopCount = 0;
		// The first loop only decides tent or shack. It retries until a random point of that kind
		// passes the distance and built checks, and that point is discarded.
		do {
			ResultOk = true;
			
			// Range(0, 11) gives 0..10, so a value under 5 picks a supply tent 5 times in 11.
			rndIntNo = UnityEngine.Random.Range(0, 11);	// important 0 - 10 = 11 = added to array lengh
			
			if (rndIntNo < 5) {
				// SPAWN IN SUPPLY TENT
				rndNewIntNo = UnityEngine.Random.Range(0, 91);		// important 0 - 90 = 91 = added to array lengh
				
				if (Vector3.Distance(HumanTransform.position, SupplyTentGasCanTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!SupplyTentBuilt[SupplyTentGasCanTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}

			} else {
				// SPAWN IN SHACKS
				rndNewIntNo = UnityEngine.Random.Range(0, 35);		// important 0 - 34 = 35 = added to array lengh
				
				if (Vector3.Distance(HumanTransform.position, ShackGasCanTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!ShackBuilt[ShackGasCanTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
			}
			
			TmpLoopCount++;
			if (TmpLoopCount > 300) {
				break;
			}
			
		} while(!ResultOk);
		
		// SELECT RANDOM AREA TO USE
		TmpLoopCount = 0;
		// The second loop draws the real point and adds the used check. The winner is marked used,
		// recorded in the slot, and the slot's transform moves onto it.
		if (rndIntNo < 5) {
			PickUpGasCanIsTent[PickedUpGasCanNo] = true;
			// SUPPLY
			do {
				ResultOk = true;
				
				rndNewIntNo = UnityEngine.Random.Range(0, 91);		// important 0 - 90 = 91 = added to array lengh
				
				// NOT AVAILABLE
				if (SupplyTentGasCanPoUsed[rndNewIntNo] || Vector3.Distance(HumanTransform.position, SupplyTentGasCanTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!SupplyTentBuilt[SupplyTentGasCanTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			SupplyTentGasCanObj[rndNewIntNo].SetActive(true);
			SupplyTentGasCanPoUsed[rndNewIntNo] = true;
			
			PickUpGasCanActiveNo[PickedUpGasCanNo] = rndNewIntNo;
			
			GasCanTrans[PickedUpGasCanNo].position = SupplyTentGasCanTrans[rndNewIntNo].position;
			GasCanTrans[PickedUpGasCanNo].rotation = SupplyTentGasCanTrans[rndNewIntNo].rotation;
			
		} else {
			PickUpGasCanIsTent[PickedUpGasCanNo] = false;
			// SHACKS
			do {
				ResultOk = true;
				
				rndNewIntNo = UnityEngine.Random.Range(0, 35);		// important 0 - 34 = 35 = added to array lengh
				
				// NOT AVAILABLE
				if (ShackGasCanPoUsed[rndNewIntNo] || Vector3.Distance(HumanTransform.position, ShackGasCanTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!ShackBuilt[ShackGasCanTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			ShackGasCanObj[rndNewIntNo].SetActive(true);
			ShackGasCanPoUsed[rndNewIntNo] = true;
			
			PickUpGasCanActiveNo[PickedUpGasCanNo] = rndNewIntNo;
			
			GasCanTrans[PickedUpGasCanNo].position = ShackGasCanTrans[rndNewIntNo].position;
			GasCanTrans[PickedUpGasCanNo].rotation = ShackGasCanTrans[rndNewIntNo].rotation;

		}
	}
	
	/// <summary>
	/// Same two-step search as GasCanSpawn, over the gun clip points: 91 tent and 35 shack points.
	/// </summary>
	public void GunClipSpawn() {

		// RESET
		if (PickUpGunClipIsTent[PickedUpGunClipNo]) {
			SupplyTentGunClipPoUsed[PickUpGunClipActiveNo[PickedUpGunClipNo]] = false;
		} else {
			ShackGunClipPoUsed[PickUpGunClipActiveNo[PickedUpGunClipNo]] = false;
		}
		
		PickUpGunClipActive[PickedUpGunClipNo] = true;
		
		// Spawn at random supply Tent and shack
		TmpLoopCount = 0;
		do {
			ResultOk = true;
			
			rndIntNo = UnityEngine.Random.Range(0, 11);	// important 0 - 10 = 11 = added to array lengh
			
			if (rndIntNo < 5) {

				// SPAWN IN SUPPLY TENT
				rndNewIntNo = UnityEngine.Random.Range(0, 91);		// important 0 - 90 = 91 = added to array lengh

				if (Vector3.Distance(HumanTransform.position, SupplyTentGunClipTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!SupplyTentBuilt[SupplyTentGunClipTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
			} else {

				// SPAWN IN SHACKS
				rndNewIntNo = UnityEngine.Random.Range(0, 35);		// important 0 - 34 = 35 = added to array lengh

				if (Vector3.Distance(HumanTransform.position, ShackGunClipTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!ShackBuilt[ShackGunClipTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
			}

			TmpLoopCount++;
			if (TmpLoopCount > 300) {
				break;
			}
			
		} while(!ResultOk);
		
		// SELECT RANDOM AREA TO USE
		TmpLoopCount = 0;
		if (rndIntNo < 5) {
			PickUpGunClipIsTent[PickedUpGunClipNo] = true;
			// SUPPLY
			do {
				ResultOk = true;
				
				rndNewIntNo = UnityEngine.Random.Range(0, 91);		// important 0 - 90 = 91 = added to array lengh

				// NOT AVAILABLE
				if (SupplyTentGunClipPoUsed[rndNewIntNo] || Vector3.Distance(HumanTransform.position, SupplyTentGunClipTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!SupplyTentBuilt[SupplyTentGunClipTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			SupplyTentGunClipObj[rndNewIntNo].SetActive(true);
			SupplyTentGunClipPoUsed[rndNewIntNo] = true;

			PickUpGunClipActiveNo[PickedUpGunClipNo] = rndNewIntNo;

			GunClipTrans[PickedUpGunClipNo].position = SupplyTentGunClipTrans[rndNewIntNo].position;
			GunClipTrans[PickedUpGunClipNo].rotation = SupplyTentGunClipTrans[rndNewIntNo].rotation;
			
		} else {
			PickUpGunClipIsTent[PickedUpGunClipNo] = false;
			// SHACKS
			do {
				ResultOk = true;
				
				rndNewIntNo = UnityEngine.Random.Range(0, 35);		// important 0 - 34 = 35 = added to array lengh
				
				// NOT AVAILABLE
				if (ShackGunClipPoUsed[rndNewIntNo] || Vector3.Distance(HumanTransform.position, ShackGunClipTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!ShackBuilt[ShackGunClipTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			ShackGunClipObj[rndNewIntNo].SetActive(true);
			ShackGunClipPoUsed[rndNewIntNo] = true;

			PickUpGunClipActiveNo[PickedUpGunClipNo] = rndNewIntNo;

			GunClipTrans[PickedUpGunClipNo].position = ShackGunClipTrans[rndNewIntNo].position;
			GunClipTrans[PickedUpGunClipNo].rotation = ShackGunClipTrans[rndNewIntNo].rotation;
		}
	}
	
	/// <summary>
	/// Same two-step search as GasCanSpawn, over the smaller medikit tables: 39 tent and 21 shack
	/// points.
	/// </summary>
	public void MediKitSpawn() {

		// RESET
		if (PickUpMediKitIsTent[PickedUpMediKitNo]) {
			SupplyTentMediKitPoUsed[PickUpMediKitActiveNo[PickedUpMediKitNo]] = false;
		} else {
			ShackMediKitPoUsed[PickUpMediKitActiveNo[PickedUpMediKitNo]] = false;
		}
		
		PickUpMediKitActive[PickedUpMediKitNo] = true;
		
		// Spawn at random supply Tent and shack
		TmpLoopCount = 0;
		do {
			ResultOk = true;
			
			rndIntNo = UnityEngine.Random.Range(0, 11);	// important 0 - 10 = 11 = added to array lengh
			
			if (rndIntNo < 5) {
				
				// SPAWN IN SUPPLY TENT
				rndNewIntNo = UnityEngine.Random.Range(0, 39);		// important 0 - 38 = 39 = added to array lengh
				
				if (Vector3.Distance(HumanTransform.position, SupplyTentMediKitTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!SupplyTentBuilt[SupplyTentMediKitTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
			} else {
				
				// SPAWN IN SHACKS
				rndNewIntNo = UnityEngine.Random.Range(0, 21);		// important 0 - 20 = 21 = added to array lengh
				
				if (Vector3.Distance(HumanTransform.position, ShackMediKitTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!ShackBuilt[ShackMediKitTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
			}
			
			TmpLoopCount++;
			if (TmpLoopCount > 300) {
				break;
			}
			
		} while(!ResultOk);
		
		// SELECT RANDOM AREA TO USE
		TmpLoopCount = 0;
		if (rndIntNo < 5) {
			PickUpMediKitIsTent[PickedUpMediKitNo] = true;
			// SUPPLY
			do {
				ResultOk = true;
				
				rndNewIntNo = UnityEngine.Random.Range(0, 39);		// important 0 - 38 = 39 = added to array lengh
				
				// NOT AVAILABLE
				if (SupplyTentMediKitPoUsed[rndNewIntNo] || Vector3.Distance(HumanTransform.position, SupplyTentMediKitTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!SupplyTentBuilt[SupplyTentMediKitTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			SupplyTentMediKitObj[rndNewIntNo].SetActive(true);
			SupplyTentMediKitPoUsed[rndNewIntNo] = true;
			
			PickUpMediKitActiveNo[PickedUpMediKitNo] = rndNewIntNo;
			
			MediKitTrans[PickedUpMediKitNo].position = SupplyTentMediKitTrans[rndNewIntNo].position;
			MediKitTrans[PickedUpMediKitNo].rotation = SupplyTentMediKitTrans[rndNewIntNo].rotation;
			
		} else {
			PickUpMediKitIsTent[PickedUpMediKitNo] = false;
			// SHACKS
			do {
				ResultOk = true;
				
				rndNewIntNo = UnityEngine.Random.Range(0, 21);		// important 0 - 20 = 21 = added to array lengh
				
				// NOT AVAILABLE
				if (ShackMediKitPoUsed[rndNewIntNo] || Vector3.Distance(HumanTransform.position, ShackMediKitTrans[rndNewIntNo].position) < 65f) {
					ResultOk = false;
				}
				
				// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
				if (!ShackBuilt[ShackMediKitTentNo[rndNewIntNo]]) {
					ResultOk = false;
				}
				
				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			ShackMediKitObj[rndNewIntNo].SetActive(true);
			ShackMediKitPoUsed[rndNewIntNo] = true;
			
			PickUpMediKitActiveNo[PickedUpMediKitNo] = rndNewIntNo;
			
			MediKitTrans[PickedUpMediKitNo].position = ShackMediKitTrans[rndNewIntNo].position;
			MediKitTrans[PickedUpMediKitNo].rotation = ShackMediKitTrans[rndNewIntNo].rotation;
		}
	}

	/// <summary>
	/// Rebuilds all pickups for a new scene. It reads which shacks and tents are active, clears
	/// every spawn point, and places the gas cans, clips and medikits counted at HowManyBuilt.
	/// Scrolls come last. It must run after the buildings are switched on or off, since the built
	/// flags come from that.
	/// </summary>
	public void SceneSetUp() {

		iLoop = 0;
		while (iLoop < 3) {
			PickUpMediKitIsTent[iLoop] = false;
			PickUpMediKitActive[iLoop] = false;
			iLoop++;
		}
		
		// Clear
		iLoop = 0;
		while (iLoop < 7) {
			PickUpGasCanIsTent[iLoop] = false;
			PickUpGunClipIsTent[iLoop] = false;
			
			PickUpGasCanActive[iLoop] = false;
			PickUpGunClipActive[iLoop] = false;
			
			// DETECT IF A SHACK IS BUILT
			if (ShackObj[iLoop].activeSelf) {
				ShackBuilt[iLoop] = true;
				
			} else {
				ShackBuilt[iLoop] = false;
			}
			
			iLoop++;
		}
		
		// BUILT TENT BUILDS
		// DETECT TENTS BUILT
		iLoop = 0;
		while (iLoop < 13) {
			if (SupplyTentObj[iLoop].activeSelf) {
				SupplyTentBuilt[iLoop] = true;
				
			} else {
				SupplyTentBuilt[iLoop] = false;
			}
			
			iLoop++;
		}
		
		// Shack Gun Clips
		iLoop = 0;
		while (iLoop < 35) {
			ShackGunClipPoUsed[iLoop] = false;
			ShackGasCanPoUsed[iLoop] = false;
			ShackGunClipObj[iLoop].SetActive(false);
			ShackGasCanObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		// Shack Medi Kits
		iLoop = 0;
		while (iLoop < 21) {
			ShackMediKitPoUsed[iLoop] = false;
			ShackMediKitObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		// Shack Quest Scrolls
		iLoop = 0;
		while (iLoop < 28) {
			ShackQuestScrollPoUsed[iLoop] = false;
			ShackQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		// Supply Tent Quest Scrolls
		iLoop = 0;
		while (iLoop < 52) {
			SupplyTentQuestScrollPoUsed[iLoop] = false;
			SupplyTentQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		// Quest Pick up Locations
		iLoop = 0;
		while (iLoop < 5) {
			PickUpQuestScrollIsTent[iLoop] = false;
			PickUpQuestScrollActive[iLoop] = false;
			iLoop++;
		}
		
		// Supply Tent Gun Clips
		iLoop = 0;
		while (iLoop < 91) {
			SupplyTentGunClipPoUsed[iLoop] = false;
			SupplyTentGasCanPoUsed[iLoop] = false;
			SupplyTentGunClipObj[iLoop].SetActive(false);
			SupplyTentGasCanObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		// Supply Tent Medi Kits
		iLoop = 0;
		while (iLoop < 39) {
			SupplyTentMediKitPoUsed[iLoop] = false;
			SupplyTentMediKitObj[iLoop].SetActive(false);
			iLoop++;
		}
		


		

		// Gas Cans
		iLoop = 0;
		// Initial placement has no 65-unit distance rule. Here a tent is chosen when rndIntNo is
		// above 5 (6..10, 5 in 11), and a shack otherwise.
		while (iLoop < HowManyPickUpsGasCans[HowManyBuilt]) {

			// Turn on PickUp
			PickUpGasCanActive[iLoop] = true;
			TmpLoopCount = 0;
			
			rndIntNo = UnityEngine.Random.Range(0, 11);	// important 0 - 10 = 11 = added to array lengh
			
			if (rndIntNo > 5) {
				
				// SPAWN IN SUPPLY TENT
				ResultOk = false;
				while (!ResultOk) {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 91);		// important 0 - 90 = 91 = added to array lengh
					
					// NOT AVAILABLE
					if (SupplyTentGasCanPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!SupplyTentBuilt[SupplyTentGasCanTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					// Gives up after 301 draws and keeps the last one, which is then marked used
					// even if it failed a check.
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				}

				PickUpGasCanIsTent[iLoop] = true;
				PickUpGasCanActiveNo[iLoop] = rndNewIntNo;
				SupplyTentGasCanPoUsed[rndNewIntNo] = true;
				
				GasCanTrans[iLoop].position = SupplyTentGasCanTrans[rndNewIntNo].position;
				GasCanTrans[iLoop].rotation = SupplyTentGasCanTrans[rndNewIntNo].rotation;
				
				SupplyTentGasCanObj[rndNewIntNo].SetActive(true);
				
			} else {
				
				// SPAWN IN SHACKS
				ResultOk = false;
				while (!ResultOk) {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 35);		// important 0 - 34 = 35 = added to array lengh
					
					// NOT AVAILABLE
					if (ShackGasCanPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!ShackBuilt[ShackGasCanTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				}
				
				PickUpGasCanIsTent[iLoop] = false;
				PickUpGasCanActiveNo[iLoop] = rndNewIntNo;
				ShackGasCanPoUsed[rndNewIntNo] = true;
				
				GasCanTrans[iLoop].position = ShackGasCanTrans[rndNewIntNo].position;
				GasCanTrans[iLoop].rotation = ShackGasCanTrans[rndNewIntNo].rotation;
				
				ShackGasCanObj[rndNewIntNo].SetActive(true);
				
			}
			
			iLoop++;
		}
		
		
		
		
		// Gun Clips
		iLoop = 0;
		// Gun clips are placed the same way as the gas cans above, in their own tables.
		while (iLoop < HowManyPickUpsGunClips[HowManyBuilt]) {
			
			// Turn on PickUp
			PickUpGunClipActive[iLoop] = true;
			TmpLoopCount = 0;
			
			rndIntNo = UnityEngine.Random.Range(0, 11);	// important 0 - 10 = 11 = added to array lengh
			
			if (rndIntNo > 5) {
				
				// SPAWN IN SUPPLY TENT
				ResultOk = false;
				while (!ResultOk) {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 91);		// important 0 - 90 = 91 = added to array lengh
					
					// NOT AVAILABLE
					if (SupplyTentGunClipPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!SupplyTentBuilt[SupplyTentGunClipTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				}
				
				PickUpGunClipIsTent[iLoop] = true;
				PickUpGunClipActiveNo[iLoop] = rndNewIntNo;
				SupplyTentGunClipPoUsed[rndNewIntNo] = true;
				
				GunClipTrans[iLoop].position = SupplyTentGunClipTrans[rndNewIntNo].position;
				GunClipTrans[iLoop].rotation = SupplyTentGunClipTrans[rndNewIntNo].rotation;
				
				SupplyTentGunClipObj[rndNewIntNo].SetActive(true);
				
			} else {
				
				// SPAWN IN SHACKS
				ResultOk = false;
				while (!ResultOk) {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 35);		// important 0 - 34 = 35 = added to array lengh
					
					// NOT AVAILABLE
					if (ShackGunClipPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!ShackBuilt[ShackGunClipTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				}
				
				PickUpGunClipIsTent[iLoop] = false;
				PickUpGunClipActiveNo[iLoop] = rndNewIntNo;
				ShackGunClipPoUsed[rndNewIntNo] = true;
				
				GunClipTrans[iLoop].position = ShackGunClipTrans[rndNewIntNo].position;
				GunClipTrans[iLoop].rotation = ShackGunClipTrans[rndNewIntNo].rotation;
				
				ShackGunClipObj[rndNewIntNo].SetActive(true);
				
			}
			
			iLoop++;
		}
		
		
		
		
		// Medi Kits
		iLoop = 0;
		// Medikits are placed the same way, over 39 tent and 21 shack points.
		while (iLoop < HowManyPickUpsMediKits[HowManyBuilt]) {
			
			// Turn on PickUp
			PickUpMediKitActive[iLoop] = true;
			TmpLoopCount = 0;
			
			rndIntNo = UnityEngine.Random.Range(0, 11);	// important 0 - 10 = 11 = added to array lengh
			
			if (rndIntNo > 5) {
				
				// SPAWN IN SUPPLY TENT
				ResultOk = false;
				while (!ResultOk) {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 39);		// important 0 - 38 = 39 = added to array lengh
					
					// NOT AVAILABLE
					if (SupplyTentMediKitPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!SupplyTentBuilt[SupplyTentMediKitTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				}
				
				PickUpMediKitIsTent[iLoop] = true;
				PickUpMediKitActiveNo[iLoop] = rndNewIntNo;
				SupplyTentMediKitPoUsed[rndNewIntNo] = true;
				
				MediKitTrans[iLoop].position = SupplyTentMediKitTrans[rndNewIntNo].position;
				MediKitTrans[iLoop].rotation = SupplyTentMediKitTrans[rndNewIntNo].rotation;
				
				SupplyTentMediKitObj[rndNewIntNo].SetActive(true);
				
			} else {
				
				// SPAWN IN SHACKS
				ResultOk = false;
				while (!ResultOk) {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 21);		// important 0 - 20 = 21 = added to array lengh
					
					// NOT AVAILABLE
					if (ShackMediKitPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!ShackBuilt[ShackMediKitTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				}
				
				PickUpMediKitIsTent[iLoop] = false;
				PickUpMediKitActiveNo[iLoop] = rndNewIntNo;
				ShackMediKitPoUsed[rndNewIntNo] = true;
				
				MediKitTrans[iLoop].position = ShackMediKitTrans[rndNewIntNo].position;
				MediKitTrans[iLoop].rotation = ShackMediKitTrans[rndNewIntNo].rotation;
				
				ShackMediKitObj[rndNewIntNo].SetActive(true);
				
			}
			
			iLoop++;
		}
		// Scrolls use their own placement, which keeps the 65-unit distance rule.
		QuestNewScrolls();
	}

	/// <summary>
	/// Treasure chest reward: adds one clip, up to 9, and syncs WeaponStateController. At 9 nothing
	/// happens, not even the sound.
	/// </summary>
	public void PickUpGunClip() {
		
		// Only add up to 9 counts
		GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
		if (GunClipsNo < 9) {
			GunClipsNo++;
			OurWeaponStateController.GunClipsNo = GunClipsNo;
			PlayerPrefs.SetInt("GunClipsNo", GunClipsNo);
			PlayerPrefs.Save();
			GunClipsNoLabel.text = GunClipsNo.ToString("f0");
			
			AudioSource.PlayClipAtPoint(GunClipSfx, Ranger.position, 1f);
		}
	}
	
	/// <summary>
	/// Treasure chest reward: adds one gas can, up to 9. A full stock leaves the count and sound
	/// untouched.
	/// </summary>
	public void PickUpGasCan() {
		
		// Only Add to GasCan Count if not on
		GasCansNo = PlayerPrefs.GetInt("GasCansNo");
		if (GasCansNo < 9) {
			GasCansNo++;
			PlayerPrefs.SetInt("GasCansNo", GasCansNo);
			PlayerPrefs.Save();
			GasCansNoLabel.text = GasCansNo.ToString("f0");
			
			AudioSource.PlayClipAtPoint(GasCanSfx, Ranger.position, 1f);
		}
	}
	
	/// <summary>
	/// Treasure chest reward: adds one medikit, up to 3, and updates both medikit labels.
	/// </summary>
	public void PickUpMediKit() {
		
		// Only add up to 3 counts
		MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
		if (MediKitsNo < 3) {
			MediKitsNo++;
			ItemMediKitAmLabel.text  = MediKitsNo.ToString("f0");
			PlayerPrefs.SetInt("MediKitsNo", MediKitsNo);
			PlayerPrefs.Save();
			MediKitsNoLabel.text = MediKitsNo.ToString("f0");
			
			// PLAY PICKUP SOUND HERE FOR MEDI KIT
			AudioSource.PlayClipAtPoint(MediKitSfx, Ranger.position, 1f);
		}
	}
	
	/// <summary>
	/// Adds 3 crossbow arrows capped at 9: 7 becomes 9, and 9 gets nothing. Unlike the other
	/// rewards, it does not call PlayerPrefs.Save.
	/// </summary>
	public void PickUpPistolArrows() {
		
		// Only add up to 9 counts
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");
		if (CrossbowArrowsNo < 9) {
			CrossbowArrowsNo += 3;
			if (CrossbowArrowsNo > 9) {
				CrossbowArrowsNo = 9;
			}

			CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");
			PlayerPrefs.SetInt("CrossbowArrowsNo", CrossbowArrowsNo);
			
			AudioSource.PlayClipAtPoint(PistolArrowsSfx, Ranger.position, 1f);
		}
	}


	// CHECK TO SEE IF PICK UP'S HAVE BEEN CONTACTED
	public void PickUpCheck() {

		// Gas Can Pick Up
		iLoop = 0;
		// Tests each live slot of each type. Touching within 1.6 units collects it if the stock is
		// under its cap (gas cans 9, clips 9, medikits 3). At the cap the pickup stays in place. A
		// collected item hides the object at its point and respawns its slot through the matching
		// *Spawn method.
		while (iLoop < HowManyPickUpsGasCans[HowManyBuilt]) {
			
			if (PickUpGasCanActive[iLoop]) {
				
				if (Vector3.Distance(GasCanTrans[iLoop].position, Ranger.position) < 1.6f) {
					
					// Only Add to GasCan Count if not on
					GasCansNo = PlayerPrefs.GetInt("GasCansNo");
					if (GasCansNo < 9) {
						PickUpGasCanActive[iLoop] = false;
						GasCansNo++;
						PlayerPrefs.SetInt("GasCansNo", GasCansNo);
						PlayerPrefs.Save();
						GasCansNoLabel.text = GasCansNo.ToString("f0");
						
						if (PickUpGasCanIsTent[iLoop]) {
							SupplyTentGasCanObj[PickUpGasCanActiveNo[iLoop]].SetActive(false);
						} else {
							ShackGasCanObj[PickUpGasCanActiveNo[iLoop]].SetActive(false);
						}
						
						AudioSource.PlayClipAtPoint(GasCanSfx, GasCanTrans[iLoop].position, 1f);
						
						// SPAWN ANOTHER ONE
						PickedUpGasCanNo = iLoop;
						GasCanSpawn();
					}
				}
				
			}
			
			iLoop++;
		}
		
		
		// Gun Clip Pick Up
		iLoop = 0;
		while (iLoop < HowManyPickUpsGunClips[HowManyBuilt]) {
			
			if (PickUpGunClipActive[iLoop]) {
				
				if (Vector3.Distance(GunClipTrans[iLoop].position, Ranger.position) < 1.6f) {
					
					// Only add up to 9 counts
					GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
					if (GunClipsNo < 9) {
						PickUpGunClipActive[iLoop] = false;
						GunClipsNo++;
						OurWeaponStateController.GunClipsNo = GunClipsNo;
						PlayerPrefs.SetInt("GunClipsNo", GunClipsNo);
						PlayerPrefs.Save();
						GunClipsNoLabel.text = GunClipsNo.ToString("f0");
						
						if (PickUpGunClipIsTent[iLoop]) {
							SupplyTentGunClipObj[PickUpGunClipActiveNo[iLoop]].SetActive(false);
						} else {
							ShackGunClipObj[PickUpGunClipActiveNo[iLoop]].SetActive(false);
						}
						
						AudioSource.PlayClipAtPoint(GunClipSfx, GunClipTrans[iLoop].position, 1f);
						
						// SPAWN ANOTHER ONE
						PickedUpGunClipNo = iLoop;
						GunClipSpawn();
					}
				}
				
			}
			
			iLoop++;
		}
		
		// MediKit Pick Up
		iLoop = 0;
		while (iLoop < HowManyPickUpsMediKits[HowManyBuilt]) {
			
			if (PickUpMediKitActive[iLoop]) {
				
				if (Vector3.Distance(MediKitTrans[iLoop].position, Ranger.position) < 1.6f) {
					
					// Only add up to 3 counts
					MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
					if (MediKitsNo < 3) {
						PickUpMediKitActive[iLoop] = false;
						MediKitsNo++;
						ItemMediKitAmLabel.text  = MediKitsNo.ToString("f0");
						PlayerPrefs.SetInt("MediKitsNo", MediKitsNo);
						PlayerPrefs.Save();
						MediKitsNoLabel.text = MediKitsNo.ToString("f0");
						
						if (PickUpMediKitIsTent[iLoop]) {
							SupplyTentMediKitObj[PickUpMediKitActiveNo[iLoop]].SetActive(false);
						} else {
							ShackMediKitObj[PickUpMediKitActiveNo[iLoop]].SetActive(false);
						}
						
						AudioSource.PlayClipAtPoint(MediKitSfx, MediKitTrans[iLoop].position, 1f);
						
						// SPAWN ANOTHER ONE
						PickedUpMediKitNo = iLoop;
						MediKitSpawn();
					}
				}
				
			}
			
			iLoop++;
		}
		
		// Quest Pick Up
		iLoop = 0;
		while (iLoop < HowManyPickUpsScrolls[HowManyBuilt]) {
			
			if (PickUpQuestScrollActive[iLoop]) {
				
				// Touching any scroll clears every scroll slot, gives 2 XP and starts a new quest.
				// New scrolls are not placed here.
				if (Vector3.Distance(QuestScrollTrans[iLoop].position, Ranger.position) < 1.6f) {
					
					InsideLoop = 0;
					while (InsideLoop < HowManyPickUpsScrolls[HowManyBuilt]) {
						PickUpQuestScrollActive[InsideLoop] = false;
						if (PickUpQuestScrollIsTent[InsideLoop]) {
							SupplyTentQuestScrollObj[PickUpQuestScrollActiveNo[InsideLoop]].SetActive(false);
						} else {
							ShackQuestScrollObj[PickUpQuestScrollActiveNo[InsideLoop]].SetActive(false);
						}
						InsideLoop++;
					}
					
					PickedUpQuestScrollNo = iLoop;
					
					MainLoop.AwardCalc += 2;
					MainLoop.ShotSomething();

					OurQuest.NewQuest();
					
					// DONT SHOW SCROLL IF ALREADY SHOWING
					if (!OurQuest.AnimalQuestShowing) {
						// If a quest is already showing, only the fanfare plays.
						OurQuest.QuestOpen();
					} else {
						ScrollFanFareSound.Play();
					}
				}
				
			}
			
			iLoop++;
		}
		
	}




	/// <summary>
	/// Clears all scroll points and slots, then places the scrolls counted at HowManyBuilt. It uses
	/// the same two-step search as GasCanSpawn, choosing a tent when rndIntNo is under 5. The
	/// second search does not repeat the distance check.
	/// </summary>
	public void QuestNewScrolls() {
		
		// Clear
		iLoop = 0;
		while (iLoop < 28) {
			ShackQuestScrollPoUsed[iLoop] = false;
			ShackQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		iLoop = 0;
		while (iLoop < 52) {
			SupplyTentQuestScrollPoUsed[iLoop] = false;
			SupplyTentQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		
		iLoop = 0;
		while (iLoop < 5) {
			PickUpQuestScrollIsTent[iLoop] = false;
			PickUpQuestScrollActive[iLoop] = false;
			iLoop++;
		}
		
		// Inventory Pickups - Quest Scrolls
		iLoop = 0;
		while (iLoop < HowManyPickUpsScrolls[HowManyBuilt]) {

			// Turn on PickUp
			PickUpQuestScrollActive[iLoop] = true;
			TmpLoopCount = 0;

			do {
				ResultOk = true;

				rndIntNo = UnityEngine.Random.Range(0, 11);			// important 0 - 10 = 11 = added to array lengh

				if (rndIntNo < 5) {

					rndNewIntNo = UnityEngine.Random.Range(0, 52);		// important 0 - 51 = 52 = added to array lengh
					
					if (Vector3.Distance(HumanTransform.position, SupplyTentQuestScrollTrans[rndNewIntNo].position) < 65f) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!SupplyTentBuilt[SupplyTentQuestScrollTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}

				} else {

					rndNewIntNo = UnityEngine.Random.Range(0, 28);		// important 0 - 27 = 28 = added to array lengh
					
					if (Vector3.Distance(HumanTransform.position, ShackQuestScrollTrans[rndNewIntNo].position) < 65f) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!ShackBuilt[ShackQuestScrollTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}

				}

				TmpLoopCount++;
				if (TmpLoopCount > 300) {
					break;
				}
				
			} while(!ResultOk);
			
			TmpLoopCount = 0;

			if (rndIntNo < 5) {

				// IN Supply Tent
				PickUpQuestScrollIsTent[iLoop] = true;
				// SUPPLY
				do {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 52);		// important 0 - 51 = 52 = added to array lengh
					
					// NOT AVAILABLE
					if (SupplyTentQuestScrollPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!SupplyTentBuilt[SupplyTentQuestScrollTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				} while(!ResultOk);
				
				SupplyTentQuestScrollObj[rndNewIntNo].SetActive(true);
				SupplyTentQuestScrollPoUsed[rndNewIntNo] = true;
				
				PickUpQuestScrollActiveNo[iLoop] = rndNewIntNo;
				
				QuestScrollTrans[iLoop].position = SupplyTentQuestScrollTrans[rndNewIntNo].position;
				QuestScrollTrans[iLoop].rotation = SupplyTentQuestScrollTrans[rndNewIntNo].rotation;
				
			} else {

				// IN A Shack
				PickUpQuestScrollIsTent[iLoop] = false;

				do {
					ResultOk = true;
					
					rndNewIntNo = UnityEngine.Random.Range(0, 28);		// important 0 - 27 = 28 = added to array lengh
					
					// NOT AVAILABLE
					if (ShackQuestScrollPoUsed[rndNewIntNo]) {
						ResultOk = false;
					}
					
					// IF THE TENT EXISTS IT MAKES SENSE THEY WILL HAVE GASCANS
					if (!ShackBuilt[ShackQuestScrollTentNo[rndNewIntNo]]) {
						ResultOk = false;
					}
					
					TmpLoopCount++;
					if (TmpLoopCount > 300) {
						break;
					}
					
				} while(!ResultOk);
				
				ShackQuestScrollObj[rndNewIntNo].SetActive(true);
				ShackQuestScrollPoUsed[rndNewIntNo] = true;
				
				PickUpQuestScrollActiveNo[iLoop] = rndNewIntNo;
				
				QuestScrollTrans[iLoop].position = ShackQuestScrollTrans[rndNewIntNo].position;
				QuestScrollTrans[iLoop].rotation = ShackQuestScrollTrans[rndNewIntNo].rotation;
			}
			
			iLoop++;
		}
	}
	
	/**
	 * Items list display
	 */
	public void ItemVeiwSetUp() {

		// Swaps the weapon icons for the item list. It reloads counts from PlayerPrefs for the
		// labels, shows the unlocked items, and hides the weapon and TV fire buttons. The medikit
		// icon is shown every time, so CampFireUpdate uses it to tell the view is open.
		ItemsView = true;

		ProxMineCount = PlayerPrefs.GetInt("ProxMineCount");
		MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
		StrapsNo = PlayerPrefs.GetInt("StrapsNo");
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");

		ProxMinesNoLabel.text = ProxMineCount.ToString("f0");
		ItemMediKitAmLabel.text  = MediKitsNo.ToString("f0");
		ItemStrapAmLabel.text  = StrapsNo.ToString("f0");
		CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");
		
		if (PortalUnlocked) {
			ItemMirrorObj.SetActive(true);
		}
		
		ItemMediKitObj.SetActive(true);
		
		if (MinesUnlocked) {
			ItemMinesObj.SetActive(true);
			ItemMinesAmountObj.SetActive(true);
		}
		
		ItemCompoundBowObj.SetActive(false);
		ItemPistolObj.SetActive(false);
		ItemPistolCompoundObj.SetActive(false);
		
		ItemWhistleObj.SetActive(false);
		
		TVCampFireButtonObj.SetActive(false);
		TVAddLogsButtonObj.SetActive(false);
		TVNightGooglesButtonObj.SetActive(false);

		ItemPistolCrossbowObj.SetActive(false);
		
		if (GasCanisterUnlocked) {
			ItemGasCanObj.SetActive(true);
		}

		if (!MediKitsUnlocked) {
			ItemMediKitAmountObj.SetActive(true);
		}

		MainLoop.HealthTempShow();
		TVControlsGame.MediKitsButtonActivate();
	}
	
	/// <summary>
	/// Hides the items and rebuilds the weapon icons from the one that is active. The big bow icon
	/// offers the pistol-compound icon; the gun fire GUI offers the bow; the big crossbow icon
	/// offers the bow and the pistol. The whistle shows only when the horse exists and is not being
	/// ridden.
	/// </summary>
	public void ItemVeiwClose() {
		
		ItemsView = false;
		
		ItemMinesObj.SetActive(false);
		ItemMinesAmountObj.SetActive(false);
		ItemMirrorObj.SetActive(false);
		ItemMediKitObj.SetActive(false);
		ItemMediKitAmountObj.SetActive(false);
		ItemGasCanObj.SetActive(false);
		
		ItemPistolCrossbowObj.SetActive(false);
		
		if (OurHorseAI.HorseOn) {
			
			if (!OurHorseAI.HorseRide) {
				ItemWhistleObj.SetActive(true);
			}
		}
		
		if (ItemCompoundBowBigObj.activeSelf) {
			
			ItemPistolObj.SetActive(false);
			ItemPistolCompoundObj.SetActive(true);
			ItemPistolCrossbowBigObj.SetActive(false);
			ItemCrossbowAmountObj.SetActive(false);

			if (PistolCrossbowUnlocked && !MainLoop.Tutorial) {
				ItemPistolCrossbowObj.SetActive(true);
			}
		}
		
		if (GunFireGUIObj.activeSelf) {
			
			CompoundBowObj.SetActive(false);
			
			ItemCompoundBowObj.SetActive(true);
			ItemPistolObj.SetActive(false);
			ItemPistolCompoundObj.SetActive(false);
			ItemCompoundBowBigObj.SetActive(false);
			ItemPistolCrossbowBigObj.SetActive(false);
			ItemCrossbowAmountObj.SetActive(false);
			
			if (PistolCrossbowUnlocked  && !MainLoop.Tutorial) {
				ItemPistolCrossbowObj.SetActive(true);
			}
		}
		
		if (ItemPistolCrossbowBigObj.activeSelf) {
			
			CompoundBowObj.SetActive(false);
			
			ItemCompoundBowObj.SetActive(true);
			ItemPistolObj.SetActive(true);
		}

		TVControlsGame.CompoundBowButtonActivate();
	}

	/// <summary>
	/// Death in the jeep. It does the same GUI shutdown as OnDie, but shows BloodSplashGUIObj,
	/// spawns no ragdoll and leaves the right joystick as it was. StopJeep runs only on the first
	/// death call.
	/// </summary>
	public void JeepDie() {

		ItemVeiwClose();
		ItemStrapObj.SetActive(false);

		if (OurQuest.AnimalQuestShowing) {
			OurQuest.QuestClose();
		}

		OurCarMain.RangerDead = true;
		OurShooterGameCamera.Restart();
		GunAimGUIObj.SetActive(false);
		JoystickGUIObj.SetActive(false);
		GunFireGUIObj.SetActive(false);
		RiffleBulletObj.SetActive(false);
		WeaponsGUIObj.SetActive(false);
		WalkBikeButtonGUIObj.SetActive(false);
		WalkJeepButtonGUIObj.SetActive(false);
		WalkHorseButtonGUIObj.SetActive(false);
		WalkBoatButtonGUIObj.SetActive(false);
		WalkAirCarftButtonGUIObj.SetActive(false);
		ZoomOffButtonObj.SetActive(false);
		TouchRiffleObj.SetActive(false);
		TouchScreenObj.SetActive(false);
		TouchZipLineObj.SetActive(false);
		ZoomScopeImage.SetActive(false);
		ScopeZoomGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		
		// RANGER IS DEAD
		BloodSplashGUIObj.SetActive(true);
		OurSceneController.RangerDead = true;
		if (!RangerDead) {
			OurCarMain.StopJeep();
		}
		OurCameraObj.SetActive(true);
		RangerDead = true;

	}

	/// <summary>
	/// Death on foot. It closes the items and the quest, marks every vehicle's player dead, hides
	/// the controls and restores the third-person look. The ragdoll, jeep stop and sub hide run
	/// only when not already dead, so repeat calls do not spawn another ragdoll.
	/// </summary>
	public void OnDie() {

		ItemVeiwClose();
		ItemStrapObj.SetActive(false);

		if (OurQuest.AnimalQuestShowing) {
			OurQuest.QuestClose();
		}

		OurCarMain.RangerDead = true;
		this.RiverBoatMain.RangerDead = true;
		OurShooterGameCamera.Restart();
		GunAimGUIObj.SetActive(false);
		JoystickGUIObj.SetActive(false);
		if (!RangerInJeep && !MainLoop.TVVersion) {
			JoystickRightGUIObj.SetActive(true);
		}
		GunFireGUIObj.SetActive(false);
		RiffleBulletObj.SetActive(false);
		WeaponsGUIObj.SetActive(false);
		WalkBikeButtonGUIObj.SetActive(false);
		WalkJeepButtonGUIObj.SetActive(false);
		WalkHorseButtonGUIObj.SetActive(false);
		WalkBoatButtonGUIObj.SetActive(false);
		WalkAirCarftButtonGUIObj.SetActive(false);
		ZoomOffButtonObj.SetActive(false);
		TouchRiffleObj.SetActive(false);
		TouchScreenObj.SetActive(false);
		TouchZipLineObj.SetActive(false);
		ZoomScopeImage.SetActive(false);
		ScopeZoomGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		
		// RANGER IS DEAD
		BloodSlashGUIObj.SetActive(true);
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		WaterSplash.SetActive(false);
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		
		PistolCrossbowObj.SetActive(false);
		CompoundBowObj.SetActive(false);

		CompoundBowObj.SetActive(false);
		
		OurSceneController.RangerDead = true;
		
		HumanSubBoatObj.SetActive(false);
		if (!RangerDead) {
			OurRagdollInstantiator.Die();
			OurCarMain.StopJeep();
			HumanSubObj.SetActive(false);
		}
		OurCameraObj.SetActive(true);
		RangerDead = true;
	}
	
	/*
	 * BOTTLE
	 */
	public void BottleRespawn() {
		// Places the bottle at one of 63 random points, using the 4x4 table in the 4x4 modes. Its
		// icon shows 0.4 above it, and the scroll flags reset so BottleCheck can open the scroll
		// again.
		SpawnNo = UnityEngine.Random.Range(0, 63);
		BottleObj.SetActive(true);

		// 4x4 Safari and Dinosaur
		if (MainLoop.DinoSafariGame || MainLoop.Safari4x4Game) {
			BottleTransform.position = BottleSpwan4x4Trans[SpawnNo].position;
			BottleTransform.rotation = BottleSpwan4x4Trans[SpawnNo].rotation;
		} else {
			BottleTransform.position = BottleSpwanTrans[SpawnNo].position;
			BottleTransform.rotation = BottleSpwanTrans[SpawnNo].rotation;
		}

		BottleMessageIconOn = true;
		BottleMessageIconObj.SetActive(true);
		BottleMessageIconTrans.position = BottleTransform.position;
		BottleMessageIconTrans.position = new Vector3(BottleMessageIconTrans.position.x,  BottleMessageIconTrans.position.y + 0.4f, BottleMessageIconTrans.position.z);
		
		TweetScrollOpen = false;
		TweetScrollClose = false;
		
		BottleFound = false;
		
	}
	
	/// <summary>
	/// Skipped on TV. It resets the tier to 0, rolls today's XP from the tier-0 bounds and fills
	/// the other labels with ranges. It then clears TweetSucessful and respawns the bottle.
	/// Example: a Min of 10 and a Max of 20 at index 0 give XP 10..19.
	/// </summary>
	public void BottleTweetReset() {

		if (MainLoop.TVVersion) {
			return;
		}

		DayRwardLevelNo = 0;
		PlayerPrefs.SetInt("DayRwardLevelNo", DayRwardLevelNo);
		
		// Calculate Rewards
		iLoop = 0;
		while (iLoop < 5) {
			
			RewardRndInt = UnityEngine.Random.Range(DayRewardMin[iLoop], DayRewardMax[iLoop]);
			
			if (iLoop == 0) {
				
				TodaysRewardValue = RewardRndInt;
				TweetRewardLabel[iLoop].text = "XP " + RewardRndInt.ToString("f0");
				
			} else {
				
				TweetRewardLabel[iLoop].text = DayRewardMin[iLoop + DayRwardLevelNo].ToString("f0") + "-" + DayRewardMax[iLoop + DayRwardLevelNo].ToString("f0");
			}
			
			iLoop++;
		}
		
		// GET THEM OUT AGAIN
		
		TweetSucessful = false;
		BottleRespawn();
	}


	/// <summary>
	/// Resets the camera, then moves the player to the tutorial point.
	/// </summary>
	public void TutorialSpawn() {
		OurShooterGameCamera.Restart();	
		HumanTransform.position = TutorialSpawnTransform.position;
		HumanTransform.rotation = TutorialSpawnTransform.rotation;
	}

	/// <summary>
	/// Clears HumanSpawnMax occupancy flags, picks a spawn in 1..HumanSpawnMax-1 and marks it
	/// occupied. The tutorial uses its fixed point instead. The 4x4 modes move the jeep there and
	/// put the player on it; other modes use SceneController's spawn array.
	/// </summary>
	public void Respawn() {

		// CLEAR SPAWN POINTS
		iLoop = 0;
		while (iLoop < HumanSpawnMax) {
			OurSceneController.SpawnOccupied[iLoop] = false;
			iLoop++;
		}
		
		// SPAWN MAY1
		SpawnNo = UnityEngine.Random.Range(1, HumanSpawnMax);
		OurSceneController.SpawnOccupied[SpawnNo] = true;
		
		// SETS UP THE SPAWN FOR THE PLAYER CHARACTER
		if (MainLoop.Tutorial) {
			OurShooterGameCamera.Restart();
			HumanTransform.position = TutorialSpawnTransform.position;
			HumanTransform.rotation = TutorialSpawnTransform.rotation;
			
		} else if (MainLoop.DinoSafariGame || MainLoop.Safari4x4Game) {
			// 4x4 Safari or Dinosaur Games
			OurCarMain.JeepTransform.position = HumanSpawnTransform[SpawnNo].position;
			OurCarMain.JeepTransform.rotation = HumanSpawnTransform[SpawnNo].rotation;
			HumanTransform.position = OurCarMain.JeepTransform.position;
		} else {
			HumanTransform.position = OurSceneController.HumanSpawnTransform[SpawnNo].position;
			OurShooterGameCamera.Restart();
		}
	}

	
	// Scene Animal_LoadOut calls this function in Start
	public void Activate() {


		// Full round reset, run after Awake. It places the chest, runs the daily bottle logic,
		// revives the player and equips the pistol before respawning. It also resets the canister,
		// mines, camp fire and night vision, and closes the item view.
		// OurSceneController.GamePaused is left true here.
		MobileVersion = OurSceneController.MobileVersion;

		BottleObj.SetActive(false);
		BottleMessageIconOn = false;
		BottleMessageIconObj.SetActive(false);

		OurLegAnimator.maxIKAdjustmentDistance = 0.5f;
		OurLegAnimator.maxStepHeight = 0.5f;

		// Range(0, 35) picks one of the 35 chest points.
		SpawnNo = UnityEngine.Random.Range(0, 35);
		TreasureChestObj.SetActive(true);
		
		// 4x4 Safari and Dinosaur
		if (MainLoop.DinoSafariGame || MainLoop.Safari4x4Game) {
			TreasureChestTransform.position = TreasureChest4x4SpwanTrans[SpawnNo].position;
			TreasureChestTransform.rotation = TreasureChest4x4SpwanTrans[SpawnNo].rotation;
		} else {
			TreasureChestTransform.position = TreasureChestSpwanTrans[SpawnNo].position;
			TreasureChestTransform.rotation = TreasureChestSpwanTrans[SpawnNo].rotation;
		}

		iLoop = 0;
		while (iLoop < 4) {
			TreasureChestRewardsObj[iLoop].SetActive(false);
			TreasureItemRewarded[iLoop] = false;
			// Rewards sink back to local y 0, so the rise timeline in TreasureChestCheck starts
			// inside the chest.
			TreasureChestRewardTrans[iLoop].localPosition = new Vector3(TreasureChestRewardTrans[iLoop].localPosition.x, 0f, TreasureChestRewardTrans[iLoop].localPosition.z);
			iLoop++;
		}
		
		TreasureChestOpened = false;
		TreasureChestFound = false;

		TreasureChestAnimation.Play("TreasureChestClosed");
		
		TweetObj.SetActive(false);
		TweetScrollObj.SetActive(false);
		TestTwitterClicked = false;
		
		
		// TWEEN SETUP - BUY BOTTLE MESSAGES ONCE PER DAY
		PrefAmount = PlayerPrefs.GetInt("StoredDate");
		// A StoredDate under 5 marks a first run: today is stored and the rewards reset. Later
		// runs compare the stored date with today.
		if (PrefAmount < 5) {
			
			// New Game started, used for the Tween Calendar Date laer
			PlayerPrefs.SetString("Bottle_Date", DateTime.Now.ToString("yyyyMMdd"));
			PlayerPrefs.SetInt("StoredDate", 5);
			
			BottleTweetReset();
			
		} else {
			
			TmpLongDateNew = long.Parse(DateTime.Now.ToString("yyyyMMdd"));
			TmpString = PlayerPrefs.GetString("Bottle_Date");
			TmpLongDate = Int64.Parse(TmpString);
			// A difference of 1 keeps the tier, rolls rewards from the tier-shifted bounds and
			// advances the message. A difference of 0 changes nothing, so the bottle hidden above
			// stays hidden. Any other value, a clock set back included, resets through
			// BottleTweetReset.
			CalcDif = (DateTime.Today - DateTime.ParseExact(TmpString, "yyyyMMdd", null)).Days;
			
			if (CalcDif == 1) {
				
				// One Day Later
				
				DayRwardLevelNo = PlayerPrefs.GetInt("DayRwardLevelNo");
				// Clamped so tier + 4 stays within the 10-entry tables.
				if (DayRwardLevelNo > 5) {
					DayRwardLevelNo = 5;
				}
				
				// Calculate Rewards
				iLoop = 0;
				while (iLoop < 5) {
					
					// Every draw uses bounds shifted by the tier. Example: at tier 2 the XP draw
					// uses DayRewardMin[2] up to below DayRewardMax[2].
					SpawnNo = UnityEngine.Random.Range(DayRewardMin[iLoop + DayRwardLevelNo], DayRewardMax[iLoop + DayRwardLevelNo]);
					
					DayRewardValues[iLoop] = SpawnNo;
					
					if (iLoop == 0) {
						
						TodaysRewardValue = SpawnNo;
						TweetRewardLabel[iLoop].text = "XP " + SpawnNo.ToString("f0");
						
					} else {
						
						TweetRewardLabel[iLoop].text = DayRewardMin[iLoop + DayRwardLevelNo].ToString("f0") + "-" + DayRewardMax[iLoop + DayRwardLevelNo].ToString("f0");
					}
					
					iLoop++;
				}
				
				// CHANGE MESSAGE
				TweetMessageNo = PlayerPrefs.GetInt("TweetMessageNo");
				// The message index advances by one, wraps from 15 to 0, is copied to the host
				// component and is saved.
				OurAndroidFacebookHost.TweetMessageNo = TweetMessageNo;
				TweetMessageNo++;
				OurAndroidFacebookHost.TweetMessageNo++;
				if (TweetMessageNo >= 15) {
					TweetMessageNo = 0;
					OurAndroidFacebookHost.TweetMessageNo = 0;
				}
				PlayerPrefs.SetInt("TweetMessageNo", TweetMessageNo);
				
				
				// GET THEM OUT AGAIN
				TweetSucessful = false;
				BottleRespawn();
				
			} else if (CalcDif != 0) {
				
				// MORE THAN 2 DAYS LATER
				BottleTweetReset();
			}
		}
		
		// Today is saved on every run, so the next comparison measures days since the last
		// Activate, not since the last tweet.
		PlayerPrefs.SetString("Bottle_Date", DateTime.Now.ToString("yyyyMMdd"));
		PlayerPrefs.Save();


		Zombie1Dead = false;
		Zombie2Dead = false;
		Zombie3Dead = false;
		
		BonesMaxNo = 4;
		GoldenBoneMessageObj.SetActive(false);

		TouchScreenArcheryObj.SetActive(false);
		RangerInDangerCount = 0;
		RangerDead = false;
		RangerReady = true;
		RangerInJeep = false;
		RangerCanRun = true;
		
		RangerAbleToEnter = true;
		RangerOutofJeep = true;
		
		OurSceneController.RangerCanRun = true;
		OurSceneController.GamePaused = true;
		OurSceneController.RangerDead = false;
		
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		
		HumanObj.SetActive(false);
		HumanObj.SetActive(true);
		
		WaterSplash.SetActive(false);

		// PISTOL ON BY DEFAULT BEFORE SPAWN
		UsePistol();

		// UsePistol, just above, showed GunFireGUIObj, so the ItemVeiwClose call later in this
		// method offers the bow icon.
		Respawn();
		
		GasCanisterThrow = false;
		GasCanisterObj.SetActive(false);
		GasHandCanisterObj.SetActive(false);
		GasCanisterRigidBody.isKinematic = true;
		GasCanisterTransform.position = GasCanisterHandTransform.position;
		GasCanisterTransform.rotation = GasCanisterHandTransform.rotation;
		GasCanisterTransform.localRotation = GasCanisterResetTransform.rotation;
		AnimalsObj.BroadcastMessage("TurnGasOff", SendMessageOptions.DontRequireReceiver);
		
		EnterCounterObj.SetActive(false);
		EnterCounterNo = 5;
		EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
		
		
		ProxMineThrow = false;
		ProxMineExplodeCount[1] = 0;
		ProxMineExplodeCount[2] = 0;
		ProxMineExplodeCount[3] = 0;
		
		HumanSubObj.SetActive(false);
		
		MuzzleFlashRenderer.enabled = false;
		
		OurRagdollInstantiator.DestroyDie();
		
		CampLogsNo = PlayerPrefs.GetInt("CampLogsNo");
		
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");
		
		// Camp Fire Setup
		LogCheckNo = 0;
		// Both field logs are placed, slot 0 and then slot 1, each 70..500 units from the spawned
		// player.
		CampFireLogSpawn();
		
		LogCheckNo = 1;
		CampFireLogSpawn();
		
		CampFireButtonObj.SetActive(false);
		CampFireObj.SetActive(false);
		AddLogButtonObj.SetActive(false);
		
		TVAddLogsButtonObj.SetActive(false);
		TVCampFireButtonObj.SetActive(false);
		
		TVNightGooglesButtonObj.SetActive(false);
		
		NightVisionButtonObj.SetActive(false);
		TVNightGooglesButtonObj.SetActive(false);
		NightVisonOn = false;
		NightVisionEffect.enabled = false;
		
		// A negative stored arrow count is set to 0 and saved.
		if (CrossbowArrowsNo < 0) {
			CrossbowArrowsNo = 0;
			PlayerPrefs.SetInt("CrossbowArrowsNo", CrossbowArrowsNo);
			PlayerPrefs.Save();
		}

		CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");
		
		// Only Use this for the arrows
		WeaponsGUIObj.SetActive(true);
		
		ItemVeiwClose();
		
		FireHeldDown = false;
		PressedEndTime = 0f;
		TutorialArcheryHits = 0;
		
		// Log collecting is hidden in the tutorial, where CampFireUpdate never runs.
		if (MainLoop.Tutorial) {
			CampCollectLogsObj.SetActive(false);
		} else {
			CampCollectLogsObj.SetActive(true);
		}
		
		// Whistle Items View
		if (MainLoop.Tutorial || !OurHorseAI.HorseOn) {
			// The whistle icon stays hidden in the tutorial or when there is no horse.
			ItemWhistleObj.SetActive(false);
		}
		
		ItemStrapObj.SetActive(false);
	}
}
