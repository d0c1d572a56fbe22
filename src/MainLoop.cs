/*
 * Runs the in-game side of a Unity hunting game. Awake copies build and game-mode flags from the
 * loading-scene object and dresses the scene for the chosen mode. Each time play starts, VarInit
 * (called from TutorialEnd, FindTutorialTrees and the rewarded-continue handler) restores saved
 * progress from PlayerPrefs, unlocks shop items for the current mode, arms vehicles, portal and
 * tracker, and hands control from the menu to the game. Outside the menu, Update streams map areas
 * in and out as additive scenes around the Ranger transform, runs the supply-parachute timer and
 * shows or hides the health bar, while LateUpdate keeps the radar under the player. XP, health,
 * gas and clip counts live in PlayerPrefs and most handlers save them immediately, while
 * GameToMenu and ResetStuff undo play and return control to the menu loop.
 */
#region

using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;
using Rewired;
using UnityEngine;
using VacuumShaders.TerrainToMesh;

#endregion

/// <summary>
/// Holds references to most in-game objects and sibling controllers, set in the inspector or found
/// by tag, and its public fields carry the state that its methods pass between frames and calls.
/// </summary>
public class MainLoop : MonoBehaviour
{
    /// <summary>
    /// Awake overwrites this from the loading object; Update uses it, with AdHideCount and the
    /// pause state, to decide whether to run the early HideAds calls.
    /// </summary>
    public bool FreeVersion;
    [Header("Settings")]
    public bool AdRemove;
    /// <summary>
    /// Copied from the loading object in Awake, written to PlayerPrefs as AllUnlockedVersion 1 or
    /// 0, and read back from there at the top of VarInit; when true, every shop-slot check in
    /// AnimalsSetUp treats the item as bought.
    /// </summary>
    public bool AllUnlockedVersion;
    /// <summary>
    /// Platform flags, hidden in the inspector because Awake overwrites them; either TV flag forces
    /// MobileVersion off, enables TVControlsGame and, in VarInit, locks and hides the cursor and
    /// hides the on-screen sticks.
    /// </summary>
    [HideInInspector] public bool AmazonTVVersion;
    [HideInInspector] public bool AndroidTVVersion;
    public bool TVVersion;
    [HideInInspector] public bool AndroidVersion;
    [HideInInspector] public bool KindleVersion;
    [HideInInspector] public bool AmazonVersion;
    [HideInInspector] public bool AmazonUnderVersion;

    /// <summary>
    /// Game-mode flags filled in Awake; they choose the player meshes, which map areas stream,
    /// which animal set AnimalsSetUp unlocks and which features are gated, so exactly which
    /// combination is set changes most branches in this class.
    /// </summary>
    [HideInInspector] public bool ZombieGame;
    [HideInInspector] public bool ZombieFortress;
    [HideInInspector] public bool ZombieDinoGame;
    [HideInInspector] public bool ZombieIceAgeGame;
    [HideInInspector] public bool ZombieSafariGame;
    [HideInInspector] public bool ZombieTrophyGame;
    [HideInInspector] public bool AssassinGame;
    [HideInInspector] public bool IceAgeGame;
    [HideInInspector] public bool Safari2Game;
    [HideInInspector] public bool Dino2Game;

    [HideInInspector] public bool TrophyHuntGame;

    /// <summary>
    /// Unlike the other mode flags these two stay visible in the inspector; they skip open-terrain
    /// streaming in MapAreas, move the legacy props in Awake, and use the alternate radar layout
    /// and the narrower parachute drop area.
    /// </summary>
    public bool DinoSafariGame;
    public bool Safari4x4Game;
    /// <summary>
    /// Set by Awake from the loading object and again by QualityChanged (true at quality 0, false
    /// at 1 or 2); in the tutorial it hides the teaser objects.
    /// </summary>
    [HideInInspector] public bool LowVersion;

    [Header("Animals On/Off")]
    public bool[] IsDinosaur = new bool[100];
    public bool[] IsSafari = new bool[100];
    public bool[] IsIceAge = new bool[100];
    public bool[] IsTrophyHunt = new bool[100];
    public bool[] IsFortress = new bool[100];
    public bool[] IsAssassin = new bool[100];

    /// <summary>
    /// Frame counter for the ad-hiding schedule in Update; it stops at 500 and VarInit resets it to
    /// 0 each time play starts.
    /// </summary>
    public int AdHideCount;
    public int DesktopWordsOn;
    /// <summary>
    /// Saved quality level 0, 1 or 2, read in QualityChanged; MapAreas also uses it to pick the
    /// streaming radius.
    /// </summary>
    public int AndroidQuality;
    /// <summary>
    /// Camera far clip distance chosen by QualityChanged for the current quality level; a level
    /// outside 0 to 2 leaves the previous value in place.
    /// </summary>
    public int FarClipPlaneMax;
    public bool GyroOn;
    /// <summary>
    /// While true, Update and LateUpdate return immediately; Awake and GameToMenu set it and
    /// VarInit clears it.
    /// </summary>
    public bool InMenu;
    public bool InPause;

    public bool BulletHitSomething;
    public long BulletDistance;
    /// <summary>
    /// Rewired input player looked up by playerId in Awake.
    /// </summary>
    public Player player;
    public int playerId;
    [Header("Tutorial")]
    public bool Tutorial;

    public Slider SensitivitySliderUI;
    /// <summary>
    /// Aim sensitivity from the tutorial slider, kept between 0.1 and 0.9 and saved as
    /// ControlsSlider.
    /// </summary>
    public float SensitivityNo;

    public CanvasGroup EasyCanvasGroup;
    public CanvasGroup ExpertCanvasGroup;
    public Image EasyControlsImage;
    public Image ExpertControlsImage;
    /// <summary>
    /// Which control scheme is chosen and, per scheme, whether the pad sprite (true) or joystick
    /// sprite (false) is selected; saved as EasyControls, EasyPadControls and ExpertPadControls.
    /// </summary>
    public bool EasyControls;
    public bool EasyPadControls;
    public bool ExpertPadControls;
    public Sprite JoySprite;
    public Sprite PadSprite;
    public GameObject TutorialPartsObj;
    public GameObject TutorialNGUIObj;
    public GameObject TutorialSkipButtonObj;
    public GameObject TutorialControlsObj;
    public GameObject TutorialSliderObj;
    public GameObject TutorialSceneObj;
    public GameObject TutorialTeasersObj;
    public GameObject[] TutorialTeasersShadowsObj = new GameObject[3];

    [Header("Game Parts")]
    public GameObject HorseObj;
    public GameObject Cages;
    public GameObject WallsObj;
    public GameObject DinoHives;
    public GameObject SafariHives;
    public GameObject SafariBranches;
    public GameObject SafariMounds;
    public GameObject VehiclesObj;

    [Header("Islands")]
    public Transform SafariAreaTransform;
    public Transform DinoAreaTransform;
    public Transform IceAgeAreaTransform;

    [Header("Camera")]
    public GameObject OurCameraObj;

    public Camera OurCamera;
    public Camera ScrollMapCamera;
    public Transform ScrollMapCameraTranform;
    public GameObject SkyCamerasObj;
    public Camera OurSkyBoxCamera;

    [Header("Animal Setup")]
    public GameObject AnimalsObj;

    /// <summary>
    /// Number of shop slots unlocked for the running mode, recounted from zero by AnimalsSetUp.
    /// </summary>
    public int AnimalsAliveNo;
    /// <summary>
    /// Indexed by shop slot; AnimalsSetUp fills it from purchases, and fixed slots gate features: 6
    /// jeep, 17 bike, 35 horse, 36 portal, 37 pick axe, 39 unlimited clips, 40 unlimited gas, 41
    /// medi kits, 42 zip line, 44 gas canister, 45 mines, 49 crossbow, 63 tracker, 65 logs, 68
    /// boat, 71 night vision.
    /// </summary>
    public bool[] AnimalsUnlocked = new bool[100];
    /// <summary>
    /// Maps a shop slot to an index in OurQuest.AnimalQuestOn, so unlocking slot i turns on quest
    /// AnimalsQuestUnlocked[i].
    /// </summary>
    public int[] AnimalsQuestUnlocked = new int[30];

    [Header("Danger Animals Too far")]
    public bool[] ScarbIsTooFar = new bool[12];

    public bool[] BeeIsTooFar = new bool[5];
    public bool[] InsIsTooFar = new bool[3];
    public bool[] VelIsTooFar = new bool[5];
    public bool[] MalIsTooFar = new bool[4];
    public bool[] DunkleIsTooFar = new bool[5];
    public bool PlesIsTooFar;
    public bool CrocIsTooFar;
    public bool PteroEagleTooFar;

    [Header("Facebook Bonus")]
    public GameObject FacebookBonusObj;

    [Header("Bar Data")]
    public float AwardCalc;

    /// <summary>
    /// XP taken away per finished away tween; when it is 0 the begin methods substitute 1 or 5 and
    /// AwayTweenerFinished substitutes 1.
    /// </summary>
    public float AwardMinusCalc;
    /// <summary>
    /// Incremented each time the XP bar passes 100 and saved as SungaAmount.
    /// </summary>
    public int SungaAmount;
    /// <summary>
    /// Whole XP percent, the floor of XPBarFloatNo; it is also used directly as the x scale of the
    /// XP bar, so 37 XP gives a scale of 37.
    /// </summary>
    public int XPBarNo;
    /// <summary>
    /// Health percent, read from and saved to HealthBarNoAmount, and used directly as the x scale
    /// of the health bar.
    /// </summary>
    public int HealthBarNo;
    /// <summary>
    /// Fractional XP that award and penalty amounts are added to; it is saved alongside XPBarNo so
    /// fractions survive between sessions.
    /// </summary>
    public float XPBarFloatNo;

    [Header("StarBurst")]
    public bool StarBurstTrackerUnlocked;

    public bool StarBurstTrackerOn;
    public GameObject TrackerSymbolOn;
    public GameObject TrackerSymbolOff;
    public GameObject StarBurstTrackerObj;
    public GameObject TrackerButtonObj;
    public GameObject StarBurstObj;
    public Transform StarBurstTransform;
    public int StarburstCount;
    public NavMeshAgent StarBurstNavMeshAgent;
    public Transform TrackerTargetTransform;
    /// <summary>
    /// Destination copied from TrackerTargetTransform by TrackerUpdate and reused by TrackerToggle.
    /// </summary>
    Vector3 StarBurstNavDest;

    [Header("Scenery Detail")]
    public GameObject RainObj;

    [Header("Parachute")]
    public GameObject ParachuteObj;

    public GameObject ParachuteLayer1Obj;
    public GameObject ParachuteLayer2Obj;
    public Transform ParachuteTransform;
    /// <summary>
    /// True while waiting for the next supply drop; ParachuteUpdate counts ParachuteCount up to the
    /// random ParachuteCountMax and then drops the parachute.
    /// </summary>
    public bool ParachuteOff;
    public int ParachuteCount;
    public int ParachuteCountMax;
    /// <summary>
    /// Frames since the crate was shot; after 320 ParachuteUpdate hides the crate and restarts the
    /// drop timer.
    /// </summary>
    public int ParachuteExplodeCount;
    /// <summary>
    /// Set by ParachuteExplode so a second hit on the same crate is ignored until ParachuteUpdate
    /// clears it.
    /// </summary>
    public bool ParachuteShot;
    public GameObject ParachuteBoxObj;
    public Transform ParachuteBoxStartTrans;
    public Transform ParachuteBoxTransform;
    public Transform ParachuteRewardsTrans;
    public Transform ParachuteStartTrans;
    public Transform[] ParachuteBoxPartsTransform = new Transform[12];
    public Rigidbody[] ParachuteBoxPartsRigidbody = new Rigidbody[12];
    /// <summary>
    /// Reward pickups in fixed order: 0 gun clip, 1 gas can, 2 medi kit, 3 pistol arrows, matching
    /// the index checks in ParachuteUpdate.
    /// </summary>
    public GameObject[] ParachuteRewardsObj = new GameObject[4];
    public Transform[] ParachuteRewardsTransform = new Transform[4];
    public Rigidbody[] ParachuteRewardsRigidbody = new Rigidbody[4];

    [Header("Hives")]
    public GameObject HivesAllObj;

    public GameObject BrancehsAllObj;
    public int HiveSpawnMax;
    public bool[] HiveUsed = new bool[60];
    public Transform[] HivesTransform = new Transform[10];
    public Transform[] HiveSpawnTransform = new Transform[70];

    public Text SungaAwayLabel;

    public GameObject SungaAwayTweenGUIObj;
    public GameObject SungaAwardTweenGUIObj;
    public GameObject BloodSlashGUIObj;
    public GameObject BloodSplashGUIObj;
    public GameObject CanvasGUIObj;
    public GameObject TouchZipLineObj;
    public GameObject TouchRiffleObj;
    public GameObject TouchScreenObj;
    public GameObject ContinueObj;
    public GameObject ContinueAdObj;
    public GameObject ContinueDieObj;
    public GameObject GunFireGUIObj;
    public GameObject MapGUIObj;
    public GameObject ScrollMapObj;
    public GameObject ScrollMapItemsObj;
    public GameObject PauseButtonObj;
    public GameObject HomeButtonObj;
    [Header("Canvas GUI")]
    public GameObject[] DesktopKeyWordsObj = new GameObject[20];
    public GameObject[] DefaultScopeObj = new GameObject[4];
    public GameObject[] BoxScopeObj = new GameObject[4];
    /// <summary>
    /// Bullet icons; PrefsUpdate uses slots 1 to 7 and shows slot 1 up to the current bullet count,
    /// leaving slot 0 alone.
    /// </summary>
    public GameObject[] GunClipBullets = new GameObject[8];

    [Header("Game Center")]
    public int[] GetAwardsData = new int[20];
    /// <summary>
    /// Trophy emblem slots 0 to 12, filled by PrefsUpdate in the two dino or 4x4 modes.
    /// </summary>
    public int[] GetTrophyData = new int[20];

    [Header("Pick Ups")]
    public int GunClipsNo;

    public int GasCansNo;
    public int MediKitsNo;
    /// <summary>
    /// Fuel percent in the current gas can, shown beside the can count.
    /// </summary>
    public int GasLevelNo;

    [Header("XP")]
    public GameObject XPBarAllObj;

    public Transform XPBarTransform;
    public Text XPPercentLabel;

    [Header("Health/GUI")]
    public GameObject HealthAllObj;

    public Transform HealthBarTransform;
    public Text HealthPercentLabel;
    public GameObject MediKitsAmountObj;
    public bool HealthCheckedYes;
    /// <summary>
    /// Frame counter cycling 1 to 60; HealthCheck tests a different creature group on certain
    /// values of it.
    /// </summary>
    public int HealthCheckNo;
    /// <summary>
    /// Frames since any threat was last seen, capped at 150; the health bar hides when it reaches
    /// 125.
    /// </summary>
    public int HealthAppearCount;
    public Text XPSungaLabel;
    public GameObject ClipsNoAmountObj;
    public Text GunClipsNoLabel;
    public Text GasCansNoLabel;
    public Text MediKitsNoLabel;
    public Text GasCansPercentLabel;

    public GameObject JoystickLeftGUIObj;
    public GameObject JoystickRightGUIObj;
    [Header("Radar")]
    public Transform RadarTransform;

    public Transform RadarNorthTrans;
    public Transform RadarNorthLightTrans;
    public Transform NorthTrans;
    public Transform RadarLookAtTransform;
    public GameObject RadarObj;
    public GameObject RadarNorthMapObj;
    public GameObject RadarNorthLightMapObj;
    /// <summary>
    /// Five radar map pieces that Awake repositions and rescales for the dino or 4x4 modes.
    /// </summary>
    public Transform[] RadarMapTransform = new Transform[5];

    [Header("Ranger")]
    public GameObject HumanObj;

    public Transform Ranger;

    private float x;
    private float y;
    private float z;
    private int rndIntNo;
    public float PlayerDistance;
    /// <summary>
    /// Loop counter shared by many methods; each loop resets it before use.
    /// </summary>
    private int iLoop;
    private int TmpLoadValue;
    private int PrefAm;
    /// <summary>
    /// Index of the share message, cycling 0 to 14 and saved as MenuTweetNo in PrefsUpdate.
    /// </summary>
    private int MenuTweetNo;
    /// <summary>
    /// Handle of the most recent scene load started by MapAreas; each new load replaces it.
    /// </summary>
    public AsyncOperation async;
    private string TmpString;
    public string TweetMessageString;
    public bool MapFoundTutorialTrees;
    public int MapNoGameBegin;
    /// <summary>
    /// Exclusive upper bound of map area indices; scanning starts at 1, so slot 0 is never
    /// streamed.
    /// </summary>
    public int MapAreaMax;
    public int MapAreaCheckDistance;
    public float MapAreaDistance;
    public string MapAreaString;
    /// <summary>
    /// Area tested on the current MapAreas step, cycling 1 to MapAreaMax - 1.
    /// </summary>
    public int MapAreaTest;
    /// <summary>
    /// Frame counter that lets MapAreas test one area every third frame.
    /// </summary>
    public int MapAreaTestWait;
    [Header("Maps")]
    public float[] distances = new float[32];
    /// <summary>
    /// Load handles from LoadInitalMaps, indexed by area number.
    /// </summary>
    public AsyncOperation[] asyncMap = new AsyncOperation[32];
    /// <summary>
    /// Root object of each streamed area, found by name after its scene loads; MapAreas activates
    /// or deactivates it by distance.
    /// </summary>
    public GameObject[] MapAreaObj = new GameObject[31];
    /// <summary>
    /// Name prefix of each area's root object; the area number is appended, for example prefix plus
    /// "7" for area 7.
    /// </summary>
    public string[] MapAreaNameString = new string[31];
    /// <summary>
    /// Reference point of each area used for distance tests against Ranger.
    /// </summary>
    public Transform[] MapArea = new Transform[31];
    /// <summary>
    /// True once a scene load has been requested for the area, or when the area is part of the main
    /// scene; it is never cleared here, so each area scene is loaded at most once.
    /// </summary>
    public bool[] MapAreaLoaded = new bool[31];
    public bool[] MapPortalAreaLoaded = new bool[31];
    [Header("IceBergs")]
    public GameObject IceBergs;

    [Header("Octopus")]
    public GameObject Octopus;

    public GameObject OctopusAI;

    [Header("Lightmaps")]
    public Renderer ZipRenderer;

    [Header("Player Mesh")]
    public SkinnedMeshRenderer PlayerMesh;

    public SkinnedMeshRenderer PlayerSubMesh;
    public SkinnedMeshRenderer PlayerBoatSubMesh;
    public SkinnedMeshRenderer PlayerRagMesh;
    public SkinnedMeshRenderer PlayerFPSMesh;
    [Header("Meerkat Mounds")]
    public GameObject[] MeerkatMounds = new GameObject[40];

    [Header(" Animal Resource Load")]
    public GameObject AnimalsParentObj;

    private int ScrnGrabNo;
    [Header("Sounds")]
    public AudioListener GameAudioListener;

    public AudioSource HumanHitSound;
    public AudioSource XPLoadedSound;

    [Header("Legacy Dino/Safari")]
    public Transform[] MoundTransform = new Transform[24];

    public float[] MoundX = new float[24];
    public float[] MoundY = new float[24];
    public float[] MoundZ = new float[24];
    public float[] MoundRotX = new float[24];
    public float[] MoundRotY = new float[24];
    public float[] MoundRotZ = new float[24];
    public Transform[] TentTransform = new Transform[13];
    public float[] TentX = new float[13];
    public float[] TentY = new float[13];
    public float[] TentZ = new float[13];
    public float[] TentRotX = new float[13];
    public float[] TentRotY = new float[13];
    public float[] TentRotZ = new float[13];
    public Transform[] ShackTransform = new Transform[7];
    public float[] ShackX = new float[7];
    public float[] ShackY = new float[7];
    public float[] ShackZ = new float[7];
    public float[] ShackRotX = new float[7];
    public float[] ShackRotY = new float[7];
    public float[] ShackRotZ = new float[7];
    public Transform[] PickShovelTentTransform = new Transform[12];
    public float[] PickShovelTentX = new float[12];
    public float[] PickShovelTentY = new float[12];
    public float[] PickShovelTentZ = new float[12];
    public float[] PickShovelTentRotX = new float[12];
    public float[] PickShovelTentRotY = new float[12];
    public float[] PickShovelTentRotZ = new float[12];
    public Transform[] PickShovelShackTransform = new Transform[6];
    public float[] PickShovelShackX = new float[6];
    public float[] PickShovelShackY = new float[6];
    public float[] PickShovelShackZ = new float[6];
    public float[] PickShovelShackRotX = new float[6];
    public float[] PickShovelShackRotY = new float[6];
    public float[] PickShovelShackkRotZ = new float[6];

    //Outside Scripts
    [Header("Outside Scripts")]
    public GameControlScripts GameScript;

    public LoadMainLoop LoadMainLoop;
    /// <summary>
    /// Enabled at the end of VarInit.
    /// </summary>
    public MainLoop MainLoopScript;
    public MenuMainLoop MenuMainLoop;
    public TVControlsGame TVControlsGame;
    public GameObject OurMenuViewObj;
    /// <summary>
    /// Found by tag in FindParts; VarInit and TutorialEnd switch its tutorial area on or off.
    /// </summary>
    public IceAgeIslandMainLoop AreaOffTutorial;
    public SceneController OurSceneController;
    public AIHumanCharacterController OurAIHumanCharController;
    public WeaponStateController OurWeaponStateController;
    public RagdollInstantiator OurRagdollInstantiator;
    public ShooterGameCamera OurShooterGameCamera;
    public GameControlScripts GameControlScripts;
    public CarMain CarMain;
    public BikeMain BikeMain;
    public RiverBoatMain RiverBoatMain;
    public AIPortalMirror OurAIPortalMirror;
    public NGUIMessages OurNGUIMessages;
    public Quest OurQuest;
    public StarBurstController OurStarBurstController;
    public AndroidFacebookHost AndroidFacebookHost;
    public DayNight DayNight;
    GameObject GameObj;
    GameObject[] GameObjs;

    public void Awake()
    {
        // The in-game canvas stays hidden until VarInit starts play.
        CanvasGUIObj.SetActive(false);

        //Outside Script Parts
        LoadMainLoop = GameObject.FindWithTag("LoadingMainLoop").GetComponent<LoadMainLoop>();

        // Play starts in the menu with the scene paused; VarInit clears both when a game begins.
        InMenu = true;
        OurSceneController.GamePaused = true;

        // Reads the Rewired player for the configured id.
        player = ReInput.players.GetPlayer(playerId);

        //find the main variables set on the loading screen
        if (LoadMainLoop != null)
        {
            // Each flag below replaces the value set on this component, so the loading object
            // decides mode and platform.
            LowVersion = LoadMainLoop.LowVersion;

            AllUnlockedVersion = LoadMainLoop.AllUnlockedVersion;

            //
            AmazonTVVersion = LoadMainLoop.AmazonTVVersion;

            AndroidTVVersion = LoadMainLoop.AndroidTVVersion;

            TVVersion = LoadMainLoop.TVVersion;

            KindleVersion = LoadMainLoop.KindleVersion;

            AmazonVersion = LoadMainLoop.AmazonVersion;

            AmazonUnderVersion = LoadMainLoop.AmazonUnderVersion;

            FreeVersion = LoadMainLoop.FreeVersion;

            AndroidVersion = LoadMainLoop.AndroidVersion;

            ZombieGame = LoadMainLoop.ZombieGame;

            ZombieFortress = LoadMainLoop.ZombieFortress;

            ZombieDinoGame = LoadMainLoop.ZombieDinoGame;

            ZombieIceAgeGame = LoadMainLoop.ZombieIceAgeGame;

            ZombieSafariGame = LoadMainLoop.ZombieSafariGame;

            ZombieTrophyGame = LoadMainLoop.ZombieTrophyGame;

            AssassinGame = LoadMainLoop.AssassinGame;

            IceAgeGame = LoadMainLoop.IceAgeGame;

            Safari2Game = LoadMainLoop.Safari2Game;

            Dino2Game = LoadMainLoop.Dino2Game;

            TrophyHuntGame = LoadMainLoop.TrophyHuntGame;

            DinoSafariGame = LoadMainLoop.DinoSafariGame;

            Safari4x4Game = LoadMainLoop.Safari4x4Game;
        }

        //Free PC Download
        if (AllUnlockedVersion)
        {
            //
            PlayerPrefs.SetInt("AllUnlockedVersion", 1);
        }
        else
        {
            // The flag is written to PlayerPrefs because VarInit reads it back from there rather
            // than from the field.
            PlayerPrefs.SetInt("AllUnlockedVersion", 0);
        }

        if (AndroidVersion)
        {
            // Mobile mode follows the mobile flag, but the TV check just below runs afterwards and
            // overrides it, so a TV build is never treated as mobile.
            OurSceneController.MobileVersion = true;
        }
        else
        {
            OurSceneController.MobileVersion = false;
        }

        //TV
        if (AmazonTVVersion || AndroidTVVersion)
        {
            OurSceneController.MobileVersion = false;
        }
        if (AmazonTVVersion || AndroidTVVersion)
        {
            // The TV control handler runs only for the two TV flags.
            TVControlsGame.enabled = true;
        }
        else
        {
            TVControlsGame.enabled = false;
        }

        if (AssassinGame)
        {
            // The mode flags pick the third-person mesh in this order; if more than one is set the
            // last matching block wins, and with none set the mesh assigned in the scene stays.
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerAssassin") as Mesh;
        }

        if (IceAgeGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/IceAgeRanger") as Mesh;
        }

        if (Safari2Game)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }
        if (Dino2Game)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }
        if (TrophyHuntGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/IceAgeRanger") as Mesh;
        }
        if (DinoSafariGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }
        if (Safari4x4Game)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }

        if (ZombieFortress)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }
        if (ZombieDinoGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }
        if (ZombieIceAgeGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/IceAgeRanger") as Mesh;
        }
        if (ZombieSafariGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/RangerSafari") as Mesh;
        }
        if (ZombieTrophyGame)
        {
            PlayerMesh.sharedMesh = Resources.Load("PlayerMesh/IceAgeRanger") as Mesh;
        }

        if (AssassinGame)
        {
            // Same selection for the first-person arms mesh, with the same last-match-wins order.
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (IceAgeGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSIceAge") as Mesh;
        }

        if (Safari2Game)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (Dino2Game)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (TrophyHuntGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSTrophy") as Mesh;
        }

        if (DinoSafariGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }
        if (Safari4x4Game)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (ZombieFortress)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (ZombieDinoGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (ZombieIceAgeGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSIceAge") as Mesh;
        }

        if (ZombieSafariGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSRanger") as Mesh;
        }

        if (ZombieTrophyGame)
        {
            PlayerFPSMesh.sharedMesh = Resources.Load("PlayerMesh/FPSTrophy") as Mesh;
        }

        // The sub, ragdoll and boat renderers copy the chosen mesh only after all the checks
        // above, so they always match the third-person mesh.
        PlayerSubMesh.sharedMesh = PlayerMesh.sharedMesh;
        PlayerRagMesh.sharedMesh = PlayerMesh.sharedMesh;
        PlayerBoatSubMesh.sharedMesh = PlayerMesh.sharedMesh;

        if (TrophyHuntGame)
        {
            // The trophy-hunt mode uses its own arms material; every other mode uses the same
            // safari material.
            PlayerFPSMesh.material = Resources.Load("Materials/WildUVMat3") as Material;
        }
        else
        {
            PlayerFPSMesh.material = Resources.Load("Materials/SafariUV1Mat") as Material;
        }

        //Zombie big parachute or tv on, no mounds tents shacks etc
        if (ZombieGame)
        {
        }
        else
        {
            // Only non-zombie dino or 4x4 modes move the legacy props; entry i of each parallel
            // array is applied to transform i, so array lengths must match the loop bounds 24, 13,
            // 7, 12 and 6.
            if (DinoSafariGame || Safari4x4Game)
            {
                iLoop = 0;
                while (iLoop < 24)
                {
                    MoundTransform[iLoop].position = new Vector3(MoundX[iLoop], MoundY[iLoop], MoundZ[iLoop]);
                    MoundTransform[iLoop].rotation = Quaternion.Euler(MoundRotX[iLoop], MoundRotY[iLoop],
                        MoundRotZ[iLoop]);
                    iLoop++;
                }
                //
                iLoop = 0;
                while (iLoop < 13)
                {
                    TentTransform[iLoop].position = new Vector3(TentX[iLoop], TentY[iLoop], TentZ[iLoop]);
                    TentTransform[iLoop].rotation = Quaternion.Euler(TentRotX[iLoop], TentRotY[iLoop],
                        TentRotZ[iLoop]);
                    iLoop++;
                }
                //
                iLoop = 0;
                while (iLoop < 7)
                {
                    ShackTransform[iLoop].position = new Vector3(ShackX[iLoop], ShackY[iLoop], ShackZ[iLoop]);
                    ShackTransform[iLoop].rotation = Quaternion.Euler(ShackRotX[iLoop], ShackRotY[iLoop],
                        ShackRotZ[iLoop]);
                    iLoop++;
                }
                //
                iLoop = 0;
                while (iLoop < 12)
                {
                    PickShovelTentTransform[iLoop].position = new Vector3(PickShovelTentX[iLoop],
                        PickShovelTentY[iLoop], PickShovelTentZ[iLoop]);
                    PickShovelTentTransform[iLoop].rotation = Quaternion.Euler(PickShovelTentRotX[iLoop],
                        PickShovelTentRotY[iLoop], PickShovelTentRotZ[iLoop]);
                    iLoop++;
                }
                //
                iLoop = 0;
                while (iLoop < 6)
                {
                    PickShovelShackTransform[iLoop].position = new Vector3(PickShovelShackX[iLoop],
                        PickShovelShackY[iLoop], PickShovelShackZ[iLoop]);
                    PickShovelShackTransform[iLoop].rotation = Quaternion.Euler(PickShovelShackRotX[iLoop],
                        PickShovelShackRotY[iLoop], PickShovelShackkRotZ[iLoop]);
                    iLoop++;
                }
            }
        }

        //
        if (Safari2Game)
        {
        }
        else
        {
            // The 40 meerkat mounds exist only for Safari2Game and are hidden in every other mode.
            iLoop = 0;
            while (iLoop < 40)
            {
                MeerkatMounds[iLoop].SetActive(false);
                iLoop++;
            }
        }
        //
        if (IceAgeGame || ZombieIceAgeGame)
        {
            // Icebergs show only in the two ice-age modes.
            IceBergs.SetActive(true);
        }

        //
        if (ZombieFortress || ZombieSafariGame || ZombieTrophyGame || Safari2Game || TrophyHuntGame)
        {
            // The octopus and its AI are removed for these five modes.
            Octopus.SetActive(false);
            OctopusAI.SetActive(false);
        }

        //Remove things for Dino Safari 4x4
        if (DinoSafariGame || Safari4x4Game)
        {
            // The two dino or 4x4 modes drop cages, walls, hives, branches and mounds, and the
            // radar pieces and scroll-map camera move to a fixed layout; the light north marker
            // replaces the normal one, matching LateUpdate's choice of RadarNorthLightTrans.
            Cages.SetActive(false);
            WallsObj.SetActive(false);
            DinoHives.SetActive(false);
            SafariHives.SetActive(false);
            SafariBranches.SetActive(false);
            SafariMounds.SetActive(false);
            RadarMapTransform[0].position = new Vector3(156.5844f, -300f, -51.85475f);
            RadarMapTransform[1].position = new Vector3(156.5783f, -300f, -523.5039f);
            RadarMapTransform[2].position = new Vector3(-391.6429f, -300f, -51.86177f);
            RadarMapTransform[3].position = new Vector3(712.3717f, -300f, -51.86177f);
            RadarMapTransform[4].position = new Vector3(156.5912f, -300f, 425.2344f);
            RadarMapTransform[0].localScale = new Vector3(90.67646f, 0f, 90f);
            RadarMapTransform[1].localScale = new Vector3(133.3477f, 0f, 40.90676f);
            RadarMapTransform[2].localScale = new Vector3(23.49808f, 0f, 92.72198f);
            RadarMapTransform[3].localScale = new Vector3(22.06145f, 0f, 92.72198f);
            RadarMapTransform[4].localScale = new Vector3(92.72198f, 0f, 40.90676f);
            ScrollMapCameraTranform.position = new Vector3(155f, 167.0121f, -35f);
            ScrollMapCamera.orthographicSize = 650f;
            RadarNorthMapObj.SetActive(false);
            RadarNorthLightMapObj.SetActive(true);
        }

        //Remove the Portal for Safari 4x4
        if (Safari4x4Game)
        {
            // The portal mirror object is looked up by name and destroyed for the 4x4 mode.
            GameObj = GameObject.Find("PortalMirror");
            Destroy(GameObj);
        }

        //
        if (ZombieGame)
        {
            // These areas are marked loaded in advance so MapAreas never issues a scene load for
            // them; FindTutorialTrees later finds their root objects by name.
            MapAreaLoaded[9] = true;
            MapAreaLoaded[13] = true;
            MapAreaLoaded[24] = true;
            MapAreaLoaded[25] = true;
            MapAreaLoaded[27] = true;
        }
        else
        {
            MapAreaLoaded[16] = true; //map tutorial trees
            MapAreaLoaded[17] = true;
            MapAreaLoaded[19] = true;
            MapAreaLoaded[20] = true;
        }
    }

    public void Start()
    {
    }

    //outside script info
    public void FindParts()
    {
        // Looks up the tutorial area controller and the menu loop by tag, so both must exist in
        // the loaded scenes when this runs.
        AreaOffTutorial = GameObject.FindWithTag("AreaOffTutorial").GetComponent<IceAgeIslandMainLoop>();

        TutorialSceneObj = GameScript.TutorialObj;
        MenuMainLoop = GameObject.FindWithTag("MenuMainLoop").GetComponent<MenuMainLoop>();

        OurMenuViewObj = GameObject.FindWithTag("Menu UI");
        // Takes the next share message and advances the index, wrapping after 14 so 15 messages
        // rotate.
        TweetMessageString = AndroidFacebookHost.PostMessagesString[MenuTweetNo];
        MenuTweetNo++;
        if (MenuTweetNo > 14)
        {
            MenuTweetNo = 0;
        }
    }

    public void MenuTweetMessage()
    {
        AndroidFacebookHost.TweetMessageClicked();
    }

    public void MenuFBMessage()
    {
        AndroidFacebookHost.MenuFacebookShare();
    }

    //Games Ad Methods
    public void PlayDieAd()
    {
        // Prefers the first ad manager's die video and falls back to the second; if neither has
        // one, nothing plays.
        if (MenuMainLoop.GameADCAdManager.VideoAvailable)
        {
            MenuMainLoop.GameADCAdManager.PlayDieVideoAd();
        }
        else if (MenuMainLoop.ChartboostManager.DieRewardedVideoAvailable)
        {
            MenuMainLoop.ChartboostManager.ShowDieVideo();
        }
    }

    public void PauseVideoListener()
    {
        // Pauses all game audio through the static AudioListener.pause while the video runs.
        AudioListener.pause = true;
    }

    public void DieVideoFailed()
    {
        // Restarts the theme at zero volume, then unpauses audio.
        if (MenuMainLoop.MusicOn)
        {
            MenuMainLoop.MusicTheme.volume = 0f;
            MenuMainLoop.MusicTheme.Play();
        }
        AudioListener.pause = false;
    }

    public void DieVideoSuccuess()
    {
        // Rewards a watched video with 20 XP; for example 95.5 becomes 115.5, floors to 115, rolls
        // over to 15 with one Sunga added, and the fraction is dropped because the float is reset
        // to the whole value.
        XPLoadedSound.Play();
        XPBarFloatNo += 20f;
        XPBarNo = Mathf.FloorToInt(XPBarFloatNo);
        if (XPBarNo >= 100)
        {
            XPBarNo -= 100;
            XPBarFloatNo = XPBarNo;
            SungaAmount = SungaAmount + 1;
            PlayerPrefs.SetInt("SungaAmount", SungaAmount);
        }
        PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        PlayerPrefs.Save();

        if (MenuMainLoop.MusicOn)
        {
            MenuMainLoop.MusicTheme.volume = 0f;
            MenuMainLoop.MusicTheme.Play();
        }
        AudioListener.pause = false;
        // Order matters: the fade starts, the death state is cleared, upgrades reset, the
        // character is activated and nearby maps are requested before VarInit restarts play.
        FadeInGameBlank();
        ResetStuff();
        MenuMainLoop.UpgradesRewardReset();
        BeginCharacterMaps();
        VarInit();
    }

    //FB methods
    public void OnApplicationPause()
    {
    }

    public void OnApplicationQuit()
    {
    }

    public void OfflineAwards()
    {
        // 0 Minor Player 500XP
        GetAwardsData[0] = 0;
        // Each slot is zeroed and then overwritten by the saved value; a missing key reads as 0,
        // and slots 17 to 19 are left as they were.
        GetAwardsData[0] = PlayerPrefs.GetInt("AwardsDataAmount0");

        // 1 Major Player 1000XP
        GetAwardsData[1] = 0;
        GetAwardsData[1] = PlayerPrefs.GetInt("AwardsDataAmount1");

        // 2 Big Headed
        GetAwardsData[2] = 0;
        GetAwardsData[2] = PlayerPrefs.GetInt("AwardsDataAmount2");

        // 3 Hi-Ho-Silver Player 2000XP
        GetAwardsData[3] = 0;
        GetAwardsData[3] = PlayerPrefs.GetInt("AwardsDataAmount3");

        // 4 Whodunnit Player ?????XP
        GetAwardsData[4] = 0;
        GetAwardsData[4] = PlayerPrefs.GetInt("AwardsDataAmount4");

        //5 Gunslinger Player 5000XP
        GetAwardsData[5] = 0;
        GetAwardsData[5] = PlayerPrefs.GetInt("AwardsDataAmount5");

        //6 Safe Cracker Player 250XP
        GetAwardsData[6] = 0;
        GetAwardsData[6] = PlayerPrefs.GetInt("AwardsDataAmount6");

        //7 Gold Rush Player 500XP
        GetAwardsData[7] = 0;
        GetAwardsData[7] = PlayerPrefs.GetInt("AwardsDataAmount7");

        //8 Beta Player 1000XP
        GetAwardsData[8] = 0;
        GetAwardsData[8] = PlayerPrefs.GetInt("AwardsDataAmount8");

        //9 Uber Gamer XP
        GetAwardsData[9] = 0;
        GetAwardsData[9] = PlayerPrefs.GetInt("AwardsDataAmount9");

        // 10 Street Fighter Player
        GetAwardsData[10] = 0;
        GetAwardsData[10] = PlayerPrefs.GetInt("AwardsDataAmount10");

        //11 Safari Player 500 XP
        GetAwardsData[11] = 0;
        GetAwardsData[11] = PlayerPrefs.GetInt("AwardsDataAmount11");

        //12 Hardcore Hunter 8000 XP
        GetAwardsData[12] = 0;
        GetAwardsData[12] = PlayerPrefs.GetInt("AwardsDataAmount12");

        //13 Africa Hunt 2000 XP
        GetAwardsData[13] = 0;
        GetAwardsData[13] = PlayerPrefs.GetInt("AwardsDataAmount13");

        //14 Midway Player 1000 XP
        GetAwardsData[14] = 0;
        GetAwardsData[14] = PlayerPrefs.GetInt("AwardsDataAmount14");

        //15 Kamikaze Player 5000 XP
        GetAwardsData[15] = 0;
        GetAwardsData[15] = PlayerPrefs.GetInt("AwardsDataAmount15");

        //16 Hunting Safari Player 1000 XP
        GetAwardsData[16] = 0;
        GetAwardsData[16] = PlayerPrefs.GetInt("AwardsDataAmount16");
    }

    public void OnDisable()
    {
    }

    public void playerAuthenticated()
    {
    }

    public void reportScoreFailed(string error)
    {
    }

    public void reportScoreFinished(string error)
    {
    }

    public void GameFadeOut()
    {
        // Ends the tutorial flag and marks the quest over before fading back to the menu.
        Tutorial = false;
        OurQuest.GameOver = true;
        OurNGUIMessages.PauseResumeClicked();
        MenuMainLoop.FadeCanvasObj.SetActive(true);
        MenuMainLoop.FadeScript.FadeOutToMenu();
    }

    public void GoBuyGoldenTicket()
    {
        // Pauses every animal under AnimalsObj through a broadcast; DontRequireReceiver means
        // children without MakePause are skipped silently.
        AnimalsObj.BroadcastMessage("MakePause", 100, SendMessageOptions.DontRequireReceiver);
        MenuMainLoop.BuyGoldenTicket();
    }

    public void GoldenTicketFailed()
    {
        // Undoes the pause broadcast sent by GoBuyGoldenTicket.
        AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
    }

    public void GameToMenu()
    {
        // Setting TutorialNo to 5 makes VarInit's check (TutorialNo below 1) treat the tutorial as
        // done on the next game.
        InMenu = true;
        Tutorial = false;
        TVControlsGame.AllScreensReset();
        PlayerPrefs.SetInt("TutorialNo", 5);
        PlayerPrefs.Save();

        // The menu view is looked up again only if the cached reference was lost.
        if (!OurMenuViewObj)
        {
            OurMenuViewObj = GameObject.FindWithTag("Menu UI");
        }

        OurQuest.QuestBuidBegin = false;
        if (OurQuest.AnimalQuestShowing)
        {
            OurQuest.QuestClose();
        }
        OurQuest.QuestObj.SetActive(false);
        // The jeep root is re-enabled, and a running jeep is stopped, so the next game starts with
        // vehicles reset.
        CarMain.JeepAllObj.SetActive(true);

        if (CarMain.JeepOn)
        {
            CarMain.StopJeep();
        }

        MenuMainLoop.HideAds();
        // Animals are paused and the scene controller is paused before ResetStuff clears the death
        // state.
        AnimalsObj.BroadcastMessage("MakePause", 100, SendMessageOptions.DontRequireReceiver);
        OurSceneController.GamePaused = true;
        ResetStuff();
        HumanObj.SetActive(false);
        MapGUIObj.SetActive(false);
        ScrollMapObj.SetActive(false);
        ScrollMapItemsObj.SetActive(false);
        CanvasGUIObj.SetActive(false);
        RadarObj.SetActive(false);
        OurMenuViewObj.SetActive(true);
        MenuMainLoop.MenuCharacterOnce = false;
        MenuMainLoop.LoadScreenUpdate = false;

        // With a menu loop present, the game cameras and listener are turned off and the menu
        // restarts; otherwise the human is reactivated and VarInit restarts play directly.
        if (MenuMainLoop != null)
        {
            SkyCamerasObj.SetActive(false);
            OurCamera.enabled = false;
            GameAudioListener.enabled = false;
            MenuMainLoop.MenuRestart();
        }
        else
        {
            HumanObj.SetActive(true);
            VarInit();
        }
    }

    public void ResetStuff()
    {
        // Resets the day-night cycle to its starting time and disables it; VarInit re-enables it
        // for non-tutorial play.
        DayNight.ResetTimeofDay();
        DayNight.enabled = false;
        RenderSettings.fogStartDistance = 0f;
        HumanObj.SetActive(false);
        ContinueObj.SetActive(false);
        ContinueAdObj.SetActive(false);
        ContinueDieObj.SetActive(false);
        // Removes any ragdoll left from a death so a new game starts without one.
        OurRagdollInstantiator.DestroyDie();
    }

    public void OptionsClicked()
    {
        // Opens help from the menu loop and hides the in-game canvas and camera; OptionsClosed
        // restores both.
        if (MenuMainLoop != null)
        {
            MenuMainLoop.HelpOn();
            CanvasGUIObj.SetActive(false);
            OurCamera.enabled = false;
        }

    }

    public void QualityChanged()
    {
        // Applies the saved quality level: 0 is lowest and 2 highest, each setting clip distance,
        // per-layer cull limits, shadows and the rain object.
        AndroidQuality = PlayerPrefs.GetInt("AndroidQuality");

        //
        if (AndroidQuality == 0)
        {
            // At quality 0 the DeerRemove objects are destroyed, not hidden, so raising the
            // quality later does not bring them back.
            GameObjs = GameObject.FindGameObjectsWithTag("DeerRemove");
            foreach (GameObject gameObj in GameObjs)
            {
                Destroy(gameObj);
            }
            //
            if (ZombieGame)
            {
                // Zombie modes also hide tagged building furniture at the lowest level and show it
                // at levels 1 and 2.
                GameObjs = GameObject.FindGameObjectsWithTag("BuildingFurniture");
                foreach (GameObject gameObj in GameObjs)
                {
                    gameObj.SetActive(false);
                }
            }
            //
            LowVersion = true;
            HivesAllObj.SetActive(false);
            BrancehsAllObj.SetActive(false);
            OurSceneController.HighestVersion = false;
            OurSceneController.ShadowsOn = false;
            // Lowest level: far clip 60, layer 14 culled at 60 and layer 2 at 55, with hives,
            // branches, shadows and rain off.
            FarClipPlaneMax = 60;
            distances[14] = 60f;
            distances[2] = 55f;
            RainObj.SetActive(false);
            // The cull array is handed to the camera after the two entries change, so later edits
            // to distances take effect only when assigned again.
            OurCamera.layerCullDistances = distances;
        }

        if (AndroidQuality == 1)
        {
            if (ZombieGame)
            {
                GameObjs = GameObject.FindGameObjectsWithTag("BuildingFurniture");
                foreach (GameObject gameObj in GameObjs)
                {
                    gameObj.SetActive(true);
                }
            }
            //
            LowVersion = false;
            HivesAllObj.SetActive(true);
            BrancehsAllObj.SetActive(true);
            OurSceneController.HighestVersion = false;
            OurSceneController.ShadowsOn = true;
            // Level 1 uses 60/55 limits in zombie modes and 70/65 otherwise.
            if (ZombieGame)
            {
                FarClipPlaneMax = 60;
                distances[14] = 60f;
                distances[2] = 55f;
            }
            else
            {
                FarClipPlaneMax = 70;
                distances[14] = 70f;
                distances[2] = 65f;
            }
            RainObj.SetActive(false);
            OurCamera.layerCullDistances = distances;
        }

        if (AndroidQuality == 2)
        {
            if (ZombieGame)
            {
                GameObjs = GameObject.FindGameObjectsWithTag("BuildingFurniture");
                foreach (GameObject gameObj in GameObjs)
                {
                    gameObj.SetActive(true);
                }
            }
            //
            LowVersion = false;
            HivesAllObj.SetActive(true);
            BrancehsAllObj.SetActive(true);
            OurSceneController.HighestVersion = true;
            OurSceneController.ShadowsOn = true;
            // Level 2 uses 70/65 limits in zombie modes and 100/95 otherwise, and turns rain on.
            if (ZombieGame)
            {
                FarClipPlaneMax = 70;
                distances[14] = 70f;
                distances[2] = 65f;
            }
            else
            {
                FarClipPlaneMax = 100;
                distances[14] = 100f;
                distances[2] = 95f;
            }
            RainObj.SetActive(true);
            OurCamera.layerCullDistances = distances;
        }
        // Far clip and a fixed fog end of 70 apply after whichever level ran; a level outside 0 to
        // 2 keeps the previous FarClipPlaneMax.
        OurCamera.farClipPlane = FarClipPlaneMax;
        RenderSettings.fogEndDistance = 70f;
        PlayerPrefs.Save();

        DesktopWordsOn = PlayerPrefs.GetInt("DesktopWordsOn");
        // The saved value is replaced by 1, so the loop below hides every keyboard hint object.
        DesktopWordsOn = 1;
        iLoop = 0;
        while (iLoop < DesktopKeyWordsObj.Length)
        {
            if (DesktopWordsOn == 1)
            {
                DesktopKeyWordsObj[iLoop].SetActive(false);
            }
            else
            {
                DesktopKeyWordsObj[iLoop].SetActive(true);
            }
            iLoop++;
        }
    }

    public void OptionsClosed()
    {
        // Reapplies sensitivity, shows the canvas and camera hidden by OptionsClicked, and re-runs
        // quality in case options changed it.
        OurShooterGameCamera.AimSensitivityUpdate();
        CanvasGUIObj.SetActive(true);
        OurCamera.enabled = true;
        QualityChanged();


        // Gyro aiming is on only when the saved value is exactly 1, and the camera gets the same
        // flag.
        TmpLoadValue = PlayerPrefs.GetInt("ControlsGyroOn");
        if (TmpLoadValue == 1)
        {
            GyroOn = true;
        }
        else
        {
            GyroOn = false;
        }
        OurShooterGameCamera.GyroOn = GyroOn;

        if (TVVersion)
        {
            TVControlsGame.PauseHomeButtonActivate();
        }
    }
    public void TutorialOnSliderChange()
    {
        SensitivityNo = SensitivitySliderUI.value;

        // Clamps the slider to 0.1 to 0.9 and pushes the clamped value back into the slider, so a
        // drag to 0.95 snaps to 0.9 and saves 0.9.
        if (SensitivityNo < 0.1f)
        {
            SensitivityNo = 0.1f;
            SensitivitySliderUI.value = SensitivityNo;
        }
        if (SensitivityNo > 0.9f)
        {
            SensitivityNo = 0.9f;
            SensitivitySliderUI.value = SensitivityNo;
        }

        PlayerPrefs.SetFloat("ControlsSlider", SensitivityNo);
        PlayerPrefs.Save();
        OurShooterGameCamera.AimSensitivityUpdate();
    }

    public void TutorialChangeControlsEasy()
    {
        // If the easy group is already selected (alpha exactly 1, the only values written are 1
        // and 0.5), the tap toggles pad and joystick; if expert was selected, the first tap only
        // switches to easy.
        if (EasyCanvasGroup.alpha == 1f)
        {
            if (EasyPadControls)
            {
                EasyControlsImage.sprite = JoySprite;
                EasyPadControls = false;
            }
            else
            {
                EasyControlsImage.sprite = PadSprite;
                EasyPadControls = true;
            }
        }

        // Marks easy as chosen, dims expert to half alpha, saves both choices, then pushes them to
        // the camera.
        EasyControls = true;
        EasyCanvasGroup.alpha = 1f;
        ExpertCanvasGroup.alpha = 0.5f;
        PlayerPrefs.SetInt("EasyControls", 1);
        if (EasyPadControls)
        {
            PlayerPrefs.SetInt("EasyPadControls", 1);
        }
        else
        {
            PlayerPrefs.SetInt("EasyPadControls", 0);
        }
        PlayerPrefs.Save();
        UpdateChangeControls();
    }
    public void TutorialChangeControlsExpert()
    {
        // Mirror of the easy handler: a tap on an already selected expert group toggles pad and
        // joystick, otherwise it only selects expert.
        if (ExpertCanvasGroup.alpha == 1f)
        {
            if (ExpertPadControls)
            {
                ExpertControlsImage.sprite = JoySprite;
                ExpertPadControls = false;
            }
            else
            {
                ExpertControlsImage.sprite = PadSprite;
                ExpertPadControls = true;
            }
        }

        EasyControls = false;
        EasyCanvasGroup.alpha = 0.5f;
        ExpertCanvasGroup.alpha = 1f;
        PlayerPrefs.SetInt("EasyControls", 0);
        if (ExpertPadControls)
        {
            PlayerPrefs.SetInt("ExpertPadControls", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ExpertPadControls", 0);
        }
        PlayerPrefs.Save();
        UpdateChangeControls();
    }
    public void UpdateChangeControls()
    {
        // Lets the menu loop update its copy first, then sets the camera's pad flag from whichever
        // group is at full alpha.
        MenuMainLoop.SetControls();
        OurShooterGameCamera.EasyControls = EasyControls;
        if (EasyCanvasGroup.alpha == 1f)
        {
            if (EasyPadControls)
            {
                OurShooterGameCamera.PadControls = true;
            }
            else
            {
                OurShooterGameCamera.PadControls = false;
            }
        }
        if (ExpertCanvasGroup.alpha == 1f)
        {
            if (ExpertPadControls)
            {
                OurShooterGameCamera.PadControls = true;
            }
            else
            {
                OurShooterGameCamera.PadControls = false;
            }
        }

        OurShooterGameCamera.UpdateControls();
    }

    public void SetControls()
    {
        // Shows the current choices in the tutorial UI without saving anything.
        if (EasyControls)
        {
            EasyCanvasGroup.alpha = 1f;
            ExpertCanvasGroup.alpha = 0.5f;
        }
        else
        {
            EasyCanvasGroup.alpha = 0.5f;
            ExpertCanvasGroup.alpha = 1f;
        }
        if (EasyPadControls)
        {
            EasyControlsImage.sprite = PadSprite;
        }
        else
        {
            EasyControlsImage.sprite = JoySprite;
        }
        if (ExpertPadControls)
        {
            ExpertControlsImage.sprite = PadSprite;
        }
        else
        {
            ExpertControlsImage.sprite = JoySprite;
        }
    }

    public void TutorialChangeControls()
    {
        // Any saved EasyControls value above 0 selects easy controls on the camera.
        PrefAm = PlayerPrefs.GetInt("EasyControls");
        if (PrefAm > 0)
        {
            OurShooterGameCamera.EasyControls = true;
        }
        else
        {
            OurShooterGameCamera.EasyControls = false;
        }
        OurShooterGameCamera.UpdateControls();
    }

    public void GetMenuTweet()
    {
        // Picks the share message for the saved language, 0 to 8; any other value leaves
        // TweetMessageString unchanged.
        int LanguageNo = PlayerPrefs.GetInt("LanguageNo");
        //English
        if (LanguageNo == 0)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages0String[MenuTweetNo];
        }
        //Italian
        if (LanguageNo == 1)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages1String[MenuTweetNo];
        }
        //French
        if (LanguageNo == 2)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages2String[MenuTweetNo];
        }
        //German
        if (LanguageNo == 3)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages3String[MenuTweetNo];
        }
        //Spanish
        if (LanguageNo == 4)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages4String[MenuTweetNo];
        }
        //Portuguese
        if (LanguageNo == 5)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages5String[MenuTweetNo];
        }
        //Russian
        if (LanguageNo == 6)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages6String[MenuTweetNo];
        }
        //Chinese Simplified
        if (LanguageNo == 7)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages7String[MenuTweetNo];
        }
        //Japanese
        if (LanguageNo == 8)
        {
            TweetMessageString = OurAIHumanCharController.PostMessages8String[MenuTweetNo];
        }
    }

    public void TutorialEnd()
    {
        // Hides every tutorial object, gives the player the pistol and closes the item view before
        // play restarts.
        FadeInGameBlank();
        TutorialTeasersObj.SetActive(false);
        TutorialSkipButtonObj.SetActive(false);
        if (AreaOffTutorial)
        {
            AreaOffTutorial.TutorialOff();
        }
        OurAIHumanCharController.UsePistol();
        OurAIHumanCharController.ItemVeiwClose();
        TutorialSceneObj.SetActive(false);
        TutorialPartsObj.SetActive(false);
        TutorialNGUIObj.SetActive(false);
        Tutorial = false;
        // Saving TutorialNo 5 keeps VarInit from entering the tutorial again.
        PlayerPrefs.SetInt("TutorialNo", 5);
        PlayerPrefs.Save();
        if (!DinoSafariGame && !Safari4x4Game)
        {
            // Shows again the areas that FindTutorialTrees hid; the two dino or 4x4 modes activate
            // the character instead.
            MapAreaObj[16].SetActive(true); //map tutorial trees
            MapAreaObj[17].SetActive(true);
            MapAreaObj[19].SetActive(true);
            MapAreaObj[20].SetActive(true);
        }
        else
        {
            OurAIHumanCharController.Activate();
        }
        VarInit();
    }

    public void PrefsUpdate()
    {
        // Reloads language, controls and every saved counter into fields, labels and bars,
        // repairing empty or negative values.
        GameControlScripts.ChangeLanguage();

        UpdateChangeControls();

        // Reads the saved message index, picks the message, then advances and saves the index,
        // wrapping after 14, so each game start shows the next message.
        MenuTweetNo = PlayerPrefs.GetInt("MenuTweetNo");
        GetMenuTweet();
        MenuTweetNo++;
        if (MenuTweetNo > 14)
        {
            MenuTweetNo = 0;
        }
        PlayerPrefs.SetInt("MenuTweetNo", MenuTweetNo);

        TmpLoadValue = 0;
        // More than 2 purchases turns ads off.
        TmpLoadValue = PlayerPrefs.GetInt("HaveBoughtSungas");
        if (TmpLoadValue > 2)
        {
            AdRemove = true;
        }

        TmpLoadValue = PlayerPrefs.GetInt("ControlsGyroOn");
        if (TmpLoadValue == 1)
        {
            GyroOn = true;
        }
        else
        {
            GyroOn = false;
        }
        OurShooterGameCamera.GyroOn = GyroOn;

        // Invert-Y, like gyro, is on only when the saved value is exactly 1.
        TmpLoadValue = PlayerPrefs.GetInt("ControlsInvertYOn");
        if (TmpLoadValue == 1)
        {
            OurShooterGameCamera.InvertYOn = true;
        }
        else
        {
            OurShooterGameCamera.InvertYOn = false;
        }

        //XP points
        SungaAmount = PlayerPrefs.GetInt("SungaAmount");
        // Sunga total is shown as a whole number.
        XPSungaLabel.text = SungaAmount.ToString("f0");

        XPBarNo = PlayerPrefs.GetInt("XPBarNoAmount");
        // A negative saved XP percent is repaired to 0 and written back before it sets the bar
        // width.
        if (XPBarNo < 0)
        {
            XPBarNo = 0;
            PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        }
        XPBarTransform.localScale = new Vector3(XPBarNo, XPBarTransform.localScale.y, XPBarTransform.localScale.z);
        XPBarFloatNo = PlayerPrefs.GetFloat("XPBarFloatNo");
        if (XPBarFloatNo < 0)
        {
            XPBarFloatNo = 0f;
            PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        }
        XPPercentLabel.text = XPBarNo.ToString("f0") + "%";

        //HealthBar
        HealthBarNo = PlayerPrefs.GetInt("HealthBarNoAmount");
        // Zero or negative saved health is reset to 15 percent, so a new game after death starts
        // at 15.
        if (HealthBarNo <= 0)
        {
            HealthBarNo = 15;
            PlayerPrefs.SetInt("HealthBarNoAmount", HealthBarNo);
        }
        HealthPercentLabel.text = HealthBarNo.ToString("f0") + "%";
        HealthBarTransform.localScale = new Vector3(HealthBarNo, HealthBarTransform.localScale.y,
            HealthBarTransform.localScale.z);

        //
        MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
        MediKitsNoLabel.text = MediKitsNo.ToString("f0");

        //
        GasCansNo = PlayerPrefs.GetInt("GasCansNo");
        GasLevelNo = PlayerPrefs.GetInt("GasLevelNo");
        // No saved gas cans gives one full can (level 100), and both values are written back
        // either way.
        if (GasCansNo == 0)
        {
            GasCansNo = 1;
            GasLevelNo = 100;
        }
        PlayerPrefs.SetInt("GasCansNo", GasCansNo);
        PlayerPrefs.SetInt("GasLevelNo", GasLevelNo);
        GasCansNoLabel.text = GasCansNo.ToString("f0");
        GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";

        //Gun Clips
        GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
        OurWeaponStateController.GunClipsNo = GunClipsNo;
        // No saved clips gives 3 clips and 7 bullets and writes them back; otherwise the weapon
        // keeps the saved clip count and its own bullet count.
        if (GunClipsNo == 0)
        {
            OurWeaponStateController.GunClipsNo = 3;
            OurWeaponStateController.bullets = 7;
            PlayerPrefs.SetInt("GunClipsNo", OurWeaponStateController.GunClipsNo);
            PlayerPrefs.SetInt("bullets", OurWeaponStateController.bullets);
        }
        // Hides bullet icons 1 to 7, then shows icons 1 up to the bullet count, so 4 bullets show
        // icons 1 to 4.
        iLoop = 1;
        while (iLoop < 8)
        {
            GunClipBullets[iLoop].SetActive(false);
            iLoop++;
        }
        iLoop = 1;
        while (iLoop < OurWeaponStateController.bullets + 1)
        {
            GunClipBullets[iLoop].SetActive(true);
            iLoop++;
        }
        GunClipsNoLabel.text = OurWeaponStateController.GunClipsNo.ToString("f0");

        OurShooterGameCamera.AimSensitivityUpdate();

        // The two dino or 4x4 modes load 13 trophy emblem slots; other modes load the award slots
        // instead.
        if (Safari4x4Game || DinoSafariGame)
        {
            GetTrophyData[0] = 0;
            GetTrophyData[0] = PlayerPrefs.GetInt("TrophyEmblemDataAmount0");
            GetTrophyData[1] = 0;
            GetTrophyData[1] = PlayerPrefs.GetInt("TrophyEmblemDataAmount1");
            GetTrophyData[2] = 0;
            GetTrophyData[2] = PlayerPrefs.GetInt("TrophyEmblemDataAmount2");
            GetTrophyData[3] = 0;
            GetTrophyData[3] = PlayerPrefs.GetInt("TrophyEmblemDataAmount3");
            GetTrophyData[4] = 0;
            GetTrophyData[4] = PlayerPrefs.GetInt("TrophyEmblemDataAmount4");
            GetTrophyData[5] = 0;
            GetTrophyData[5] = PlayerPrefs.GetInt("TrophyEmblemDataAmount5");
            GetTrophyData[6] = 0;
            GetTrophyData[6] = PlayerPrefs.GetInt("TrophyEmblemDataAmount6");
            GetTrophyData[7] = 0;
            GetTrophyData[7] = PlayerPrefs.GetInt("TrophyEmblemDataAmount7");
            GetTrophyData[8] = 0;
            GetTrophyData[8] = PlayerPrefs.GetInt("TrophyEmblemDataAmount8");
            GetTrophyData[9] = 0;
            GetTrophyData[9] = PlayerPrefs.GetInt("TrophyEmblemDataAmount9");
            GetTrophyData[10] = 0;
            GetTrophyData[10] = PlayerPrefs.GetInt("TrophyEmblemDataAmount10");
            GetTrophyData[11] = 0;
            GetTrophyData[11] = PlayerPrefs.GetInt("TrophyEmblemDataAmount11");
            GetTrophyData[12] = 0;
            GetTrophyData[12] = PlayerPrefs.GetInt("TrophyEmblemDataAmount12");
        }
        else
        {
            OfflineAwards();
        }
        PlayerPrefs.Save();
    }

    public void LoadInitalMaps()
    {
        // At game start, five modes request every area within 135 units of Ranger that is not yet
        // loaded; zombie modes skip this.
        if (AssassinGame || Safari2Game || IceAgeGame || Dino2Game || TrophyHuntGame)
        {
            if (!ZombieGame)
            {
                MapNoGameBegin = 1;
                while (MapNoGameBegin < MapAreaMax)
                {
                    MapAreaDistance = Vector3.Distance(MapArea[MapNoGameBegin].position, Ranger.position);
                    if (MapAreaDistance < 135f)
                    {
                        if (!MapAreaLoaded[MapNoGameBegin])
                        {
                            MapAreaLoaded[MapNoGameBegin] = true;
                            // Scene names are "Map" plus the area number, so area 7 loads scene
                            // Map7, added to the open scenes.
                            MapAreaString = "Map" + MapNoGameBegin.ToString("f0");

                            asyncMap[MapNoGameBegin] =
                                SceneManager.LoadSceneAsync(MapAreaString, LoadSceneMode.Additive);
                        }
                    }
                    MapNoGameBegin++;
                }
            }
        }
    }

    public void FindMapObjects()
    {
        if (AssassinGame || Safari2Game || IceAgeGame || Dino2Game || TrophyHuntGame)
        {
            if (!ZombieGame)
            {
                MapNoGameBegin = 1;
                while (MapNoGameBegin < MapAreaMax)
                {
                    MapAreaDistance = Vector3.Distance(MapArea[MapNoGameBegin].position, Ranger.position);
                    if (MapAreaDistance < 135f)
                    {
                        // Within 135 units, an area without a cached root object is looked up by
                        // prefix plus number, and one already cached is activated.
                        if (!MapAreaObj[MapNoGameBegin])
                        {
                            MapAreaString = MapAreaNameString[MapNoGameBegin] + MapNoGameBegin.ToString("f0");
                            MapAreaObj[MapNoGameBegin] = GameObject.Find(MapAreaString);
                        }
                        else if (MapAreaObj[MapNoGameBegin] != null)
                        {
                            MapAreaObj[MapNoGameBegin].SetActive(true);
                        }
                    }
                    MapNoGameBegin++;
                }
            }
        }
    }

    public void BeginCharacterMaps()
    {
        // Activates the character first so Ranger takes its current position before nearby maps
        // are requested.
        OurAIHumanCharController.Activate();
        Ranger.position = OurAIHumanCharController.HumanTransform.position;
        LoadInitalMaps();
    }

    public void FindTutorialTrees()
    {
        //Find Map for Tutorial pals
        if (!MapFoundTutorialTrees)
        {
            // The first call caches the root objects of the pre-marked areas by name; later calls
            // skip the lookups because MapFoundTutorialTrees stays true.
            if (ZombieGame)
            {
                MapAreaString = MapAreaNameString[9] + "9";
                MapAreaObj[9] = GameObject.Find(MapAreaString);
                MapAreaLoaded[9] = true;
                //
                MapAreaString = MapAreaNameString[13] + "13";
                MapAreaObj[13] = GameObject.Find(MapAreaString);
                MapAreaLoaded[13] = true;
                //
                MapAreaString = MapAreaNameString[24] + "24";
                MapAreaObj[24] = GameObject.Find(MapAreaString);
                MapAreaLoaded[24] = true;
                //
                MapAreaString = MapAreaNameString[25] + "25";
                MapAreaObj[25] = GameObject.Find(MapAreaString);
                MapAreaLoaded[25] = true;
                //
                MapAreaString = MapAreaNameString[27] + "27";
                MapAreaObj[27] = GameObject.Find(MapAreaString);
                MapAreaLoaded[27] = true;
            }
            //
            MapAreaString = MapAreaNameString[16] + "16";
            MapAreaObj[16] = GameObject.Find(MapAreaString);
            MapAreaLoaded[16] = true;
            //
            MapAreaString = MapAreaNameString[17] + "17";
            MapAreaObj[17] = GameObject.Find(MapAreaString);
            MapAreaLoaded[17] = true;
            //
            MapAreaString = MapAreaNameString[19] + "19";
            MapAreaObj[19] = GameObject.Find(MapAreaString);
            MapAreaLoaded[19] = true;
            //
            MapAreaString = MapAreaNameString[20] + "20";
            MapAreaObj[20] = GameObject.Find(MapAreaString);
            MapAreaLoaded[20] = true;
            //
            MapFoundTutorialTrees = true;
        }

        if (ZombieGame)
        {
            // Zombie modes show their five pre-marked areas.
            MapAreaObj[9].SetActive(true);
            MapAreaObj[13].SetActive(true);
            MapAreaObj[24].SetActive(true);
            MapAreaObj[25].SetActive(true);
            MapAreaObj[27].SetActive(true);
        }
        // The four areas used by the tutorial are hidden here and shown again by TutorialEnd.
        MapAreaObj[16].SetActive(false);
        MapAreaObj[17].SetActive(false);
        MapAreaObj[19].SetActive(false);
        MapAreaObj[20].SetActive(false);
        // Play starts as soon as the areas are set.
        VarInit();
    }

    public void MapAreas()
    {
        if (DinoSafariGame || Safari4x4Game || Tutorial)
        {
            return; //no need for open terrain
        }

        // Tests one area every third frame; with MapAreaMax 31, areas 1 to 30 are each revisited
        // every 90 frames, about 3 seconds at the 30 fps target set in VarInit.
        MapAreaTestWait += 1;
        if (MapAreaTestWait >= 3)
        {
            MapAreaTestWait = 0;
            MapAreaTest = MapAreaTest + 1;
            if (MapAreaTest == MapAreaMax)
            {
                MapAreaTest = 1;
            }
            // Distance from the area's reference point to Ranger decides whether the area is
            // loaded, found, shown or hidden.
            MapAreaDistance = Vector3.Distance(MapArea[MapAreaTest].position, Ranger.position);

            // Streaming radius: 200 while driving with the jeep rifle camera, otherwise 220 by
            // default, 145 at quality 0, 150 or 160 at levels 1 and 2 in zombie modes, and 160 or
            // 290 otherwise. At quality 2 an area 250 away loads on foot but is hidden on a later
            // pass once the jeep rifle camera is in use.
            if (OurShooterGameCamera.CanJeepDrive && OurShooterGameCamera.InJeepRifleCam)
            {
                MapAreaCheckDistance = 200;
            }
            else
            {
                MapAreaCheckDistance = 220;
                if (AndroidQuality == 0)
                {
                    MapAreaCheckDistance = 145;
                }
                if (ZombieGame)
                {
                    if (AndroidQuality == 1)
                    {
                        MapAreaCheckDistance = 150;
                    }

                    if (AndroidQuality == 2)
                    {
                        MapAreaCheckDistance = 160;
                    }
                }
                else
                {
                    if (AndroidQuality == 1)
                    {
                        MapAreaCheckDistance = 160;
                    }

                    if (AndroidQuality == 2)
                    {
                        MapAreaCheckDistance = 290;
                    }
                }
            }

            if (MapAreaDistance < MapAreaCheckDistance)
            {
                // First visit in range requests the scene load; zombie modes use the MapZom
                // prefix, others Map.
                if (!MapAreaLoaded[MapAreaTest])
                {
                    MapAreaLoaded[MapAreaTest] = true;

                    if (ZombieGame)
                    {
                        MapAreaString = "MapZom" + MapAreaTest.ToString("f0");
                    }
                    else
                    {
                        MapAreaString = "Map" + MapAreaTest.ToString("f0");
                    }
                    async =
                        SceneManager.LoadSceneAsync(MapAreaString, LoadSceneMode.Additive);
                }
                else if (!MapAreaObj[MapAreaTest])
                {
                    // On a later visit the root object is looked up by name; if the load has not
                    // finished it stays null and the lookup repeats next cycle.
                    MapAreaString = MapAreaNameString[MapAreaTest] + MapAreaTest.ToString("f0");
                    MapAreaObj[MapAreaTest] = GameObject.Find(MapAreaString);
                }
                else if (MapAreaObj[MapAreaTest] != null)
                {
                    // Once cached, the area is shown whenever Ranger is in range.
                    MapAreaObj[MapAreaTest].SetActive(true);
                }
            }
            else if (MapAreaObj[MapAreaTest] != null)
            {
                // Out of range, a cached area is deactivated rather than unloaded, so returning to
                // it needs no new load.
                MapAreaObj[MapAreaTest].SetActive(false);
            }
        }
    }

    public void VarInit()
    {
        // Starts a blank fade, then restores the unlock flag that Awake saved.
        FadeInGameBlank();

        PrefAm = PlayerPrefs.GetInt("AllUnlockedVersion");
        if (PrefAm == 1)
        {
            AllUnlockedVersion = true;
        }
        else
        {
            AllUnlockedVersion = false;
        }

        AdHideCount = 0;
        // Both cameras reset to a 60 degree field of view, and quality settings are reapplied
        // before any objects are shown.
        OurCamera.fieldOfView = 60f;
        OurSkyBoxCamera.fieldOfView = 60f;
        SkyCamerasObj.SetActive(true);
        OurCamera.enabled = true;
        QualityChanged();

        MapGUIObj.SetActive(false);
        HomeButtonObj.SetActive(true);
        ScrollMapObj.SetActive(false);
        ScrollMapItemsObj.SetActive(false);
        TouchZipLineObj.SetActive(false);
        TouchRiffleObj.SetActive(false);
        TouchScreenObj.SetActive(false);
        // Tracker, blood and scroll-map overlays start off, and the pause flags on the scene
        // controller and camera are cleared.
        TrackerSymbolOn.SetActive(false);
        TrackerSymbolOff.SetActive(true);
        StarBurstTrackerOn = false;
        BloodSplashGUIObj.SetActive(false);
        BloodSlashGUIObj.SetActive(false);
        OurQuest.GameOver = false;
        OurSceneController.GamePaused = false;
        OurShooterGameCamera.GamePaused = false;
        GameAudioListener.enabled = true;

        //tutorial On
        TmpLoadValue = PlayerPrefs.GetInt("TutorialNo");
        // The tutorial runs only while the saved TutorialNo is below 1; any completion path saves
        // 5.
        if (TmpLoadValue < 1)
        {
            Tutorial = true;
        }
        else
        {
            Tutorial = false;
        }

        //Make sure controls are off for tutorial
        MenuMainLoop.TVControls.AllOff();

        // TV builds hide the tutorial skip button, control choice and slider.
        if (TVVersion)
        {
            TutorialSkipButtonObj.SetActive(false);
            TutorialControlsObj.SetActive(false);
            TutorialSliderObj.SetActive(false);
        }

        if (!Tutorial)
        {
            VehiclesObj.SetActive(true);
        }

        // In six modes the portal opens when slot 36 is unlocked or an override flag is set;
        // AnimalsSetUp applies the same rule again later for five of these modes.
        if (AssassinGame || Dino2Game || IceAgeGame || ZombieDinoGame || DinoSafariGame || Safari4x4Game)
        {
            if (AnimalsUnlocked[36] || AmazonUnderVersion || AllUnlockedVersion)
            {
                OurAIPortalMirror.PortalActivate = true;
                OurAIHumanCharController.PortalUnlocked = true;
                OurAIPortalMirror.Restart();
            }
            else
            {
                OurAIPortalMirror.PortalActivate = false;
                OurAIHumanCharController.PortalUnlocked = false;
            }
        }

        if (!Tutorial)
        {
            // Outside the tutorial a saved crossbow purchase unlocks slot 49 before the character
            // is activated.
            PrefAm = PlayerPrefs.GetInt("ShopSQBought49");
            if (PrefAm >= 1)
            {
                AnimalsUnlocked[49] = true;
            }
            if (AnimalsUnlocked[49] || AmazonUnderVersion || AllUnlockedVersion)
            {
                OurAIHumanCharController.PistolCrossbowUnlocked = true;
            }
        }
        // The two dino or 4x4 modes leave the human object to be activated elsewhere.
        if (!DinoSafariGame && !Safari4x4Game)
        {
            HumanObj.SetActive(true);
        }
        if (!TutorialPartsObj)
        {
            TutorialPartsObj = GameObject.FindWithTag("TutorialParts");
        }
        OurAIHumanCharController.Activate();

        // The tutorial hides the tracker, its button and all animals; normal play shows XP and
        // animals, runs AnimalsSetUp and starts the day-night cycle.
        if (Tutorial)
        {
            StarBurstTrackerObj.SetActive(false);
            TrackerButtonObj.SetActive(false);
            AnimalsObj.SetActive(false);
        }
        else
        {
            TutorialTeasersObj.SetActive(false);

            // AreaOffTutorial is set by FindParts, so FindParts must have run before non-tutorial
            // play starts.
            AreaOffTutorial.TutorialOff();
            TutorialSceneObj.SetActive(false);
            TutorialPartsObj.SetActive(false);
            TutorialNGUIObj.SetActive(false);

            XPBarAllObj.SetActive(true);
            AnimalsObj.SetActive(true);
            AnimalsSetUp();
            if (OurAIHumanCharController.PistolCrossbowUnlocked)
            {
                OurAIHumanCharController.ItemPistolCrossbowObj.SetActive(true);
            }
            DayNight.enabled = true;
        }

        // Ranger is synced to the human after activation so streaming and the radar start from the
        // right place.
        Ranger.position = OurAIHumanCharController.HumanTransform.position;

        //set the tutorial variable in the gun finger control block.
        //the out of jeep position will be different for tutorial
        OurShooterGameCamera.Tutorial = Tutorial;
        // The camera gets the tutorial flag before restarting, since it places the player
        // differently in the tutorial.
        OurShooterGameCamera.Restart();

        UpdateChangeControls();

        CarMain.Restart();
        BikeMain.Restart();
        RiverBoatMain.Restart();

        // Vehicles and every animal restart, then PrefsUpdate reloads saved counters onto the
        // labels and bars.
        AnimalsObj.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);

        PrefsUpdate();

        // Outside the tutorial a new quest starts, except in the fortress mode.
        if (!Tutorial)
        {
            if (!ZombieFortress)
            {
                OurQuest.NewQuest();
            }
        }

        OurAIHumanCharController.SceneSetUp();

        SungaAwayTweenGUIObj.SetActive(false);
        SungaAwardTweenGUIObj.SetActive(false);


        InMenu = false;
        InPause = false;
        OurNGUIMessages.MapScrollOpening = false;
        OurNGUIMessages.MapScrollClosing = false;
        OurNGUIMessages.MapIsShowing = false;
        CanvasGUIObj.SetActive(true);
        FacebookBonusObj.SetActive(false);

        if (Tutorial)
        {
            // The tutorial slider starts from the saved sensitivity, clamped to 0.1 to 0.9.
            SensitivityNo = PlayerPrefs.GetFloat("ControlsSlider");
            if (SensitivityNo < 0.1f)
            {
                SensitivityNo = 0.1f;
            }
            if (SensitivityNo > 0.9f)
            {
                SensitivityNo = 0.9f;
            }
            SensitivitySliderUI.value = SensitivityNo;

            SetControls();

            if (LowVersion)
            {
                TutorialTeasersObj.SetActive(false);
            }
            else
            {
                TutorialTeasersObj.SetActive(true);
            }

            HorseObj.SetActive(false);

            // Area 20 is hidden during the tutorial if its object has been found.
            if (MapAreaObj[20])
            {
                MapAreaObj[20].SetActive(false);
            }

            if (AreaOffTutorial)
            {
                AreaOffTutorial.TutorialOn();
            }

            TutorialSceneObj.SetActive(true);
            TutorialPartsObj.SetActive(true);
            TutorialNGUIObj.SetActive(true);

            OurStarBurstController.SetUp();

            XPBarAllObj.SetActive(false);
        }
        else
        {
            // Outside the tutorial, areas near the start position are found and shown at once
            // instead of waiting for MapAreas.
            FindMapObjects();
        }

        RadarObj.SetActive(true);
        iLoop = 0;
        AwardCalc = 0f;

        // Gyro aiming replaces the right on-screen stick.
        if (GyroOn)
        {
            JoystickRightGUIObj.SetActive(false);
        }
        else
        {
            JoystickRightGUIObj.SetActive(true);
        }
        JoystickLeftGUIObj.SetActive(true);

        //TV Games
        if (AmazonTVVersion || AndroidTVVersion)
        {
            // TV builds lock and hide the cursor and hide both sticks and the pause button.
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;

            JoystickLeftGUIObj.SetActive(false);
            JoystickRightGUIObj.SetActive(false);
            PauseButtonObj.SetActive(false);
            
        }
        else
        {
            PauseButtonObj.SetActive(true);
            Cursor.visible = false;
        }

        GunFireGUIObj.SetActive(true);

        AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
        AnimalsObj.BroadcastMessage("StartRender", SendMessageOptions.DontRequireReceiver);

        // The parachute timer restarts with a first drop after 1200 to 11999 frames, about 40 to
        // 400 seconds at 30 fps.
        ParachuteOff = true;
        ParachuteCount = 0;
        ParachuteCountMax = Random.Range(1200, 12000);
        ParachuteObj.SetActive(false);
        ParachuteBoxObj.SetActive(false);

        iLoop = 0;
        while (iLoop < 4)
        {
            ParachuteRewardsObj[iLoop].SetActive(false);
            iLoop++;
        }

        // Aspect ratios of 1.7 or more, such as 16:9 (1.78), use the default scopes; narrower
        // ones, such as 16:10 or 4:3, use the box scopes.
        if (Camera.main.aspect >= 1.7)
        {
            iLoop = 0;
            while (iLoop < 4)
            {
                DefaultScopeObj[iLoop].SetActive(true);
                BoxScopeObj[iLoop].SetActive(false);
                iLoop++;
            }
        }
        else if (Camera.main.aspect >= 1.5f)
        {
            iLoop = 0;
            while (iLoop < 4)
            {
                DefaultScopeObj[iLoop].SetActive(false);
                BoxScopeObj[iLoop].SetActive(true);
                iLoop++;
            }
        }
        else
        {
            iLoop = 0;
            while (iLoop < 4)
            {
                DefaultScopeObj[iLoop].SetActive(false);
                BoxScopeObj[iLoop].SetActive(true);
                iLoop++;
            }
        }

        // Low background loading priority makes the additive map loads yield time to gameplay, and
        // the frame target is 30.
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        Application.targetFrameRate = 30;

        // Control passes to the game only after everything above is set, followed by the game
        // fade-in.
        MenuMainLoop.MenuToGame();
        FadeInGame();
        OurSceneController.GamePaused = false;
        OurNGUIMessages.Restart();
        this.MainLoopScript.enabled = true;
        this.OurCamera.enabled = true;
    }

    public void AnimalsSetUp()
    {
        // Recounts unlocks for every shop slot the menu offers; each slot is cleared first, then
        // set only if bought and part of the running mode.
        AnimalsAliveNo = 0;
        iLoop = 0;
        while (iLoop < MenuMainLoop.ShopBuyChoiceObj.Length)
        {
            AnimalsUnlocked[iLoop] = false;
            TmpString = "ShopSQBought" + iLoop.ToString("f0");
            //
            PrefAm = PlayerPrefs.GetInt(TmpString);

            // Either override flag counts every slot as bought.
            if (AmazonUnderVersion || AllUnlockedVersion)
            {
                PrefAm = 1;
            }
            //
            if (PrefAm >= 1)
            {
                // For example, slot 12 bought in Dino2Game with IsDinosaur[12] true is unlocked,
                // counted and turns on quest AnimalQuestOn[AnimalsQuestUnlocked[12]]; a bought
                // slot not in the mode's set stays locked.
                if (DinoSafariGame || Dino2Game || ZombieDinoGame)
                {
                    if (IsDinosaur[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                }

                if (Safari4x4Game || Safari2Game || ZombieSafariGame)
                {
                    if (IsSafari[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                }

                if (IceAgeGame || ZombieIceAgeGame)
                {
                    if (IsIceAge[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                }

                if (TrophyHuntGame || ZombieTrophyGame)
                {
                    if (IsTrophyHunt[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                }

                if (ZombieFortress)
                {
                    if (IsFortress[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                }

                if (AssassinGame)
                {
                    if (IsAssassin[iLoop])
                    {
                        AnimalsUnlocked[iLoop] = true;
                        AnimalsAliveNo++;
                        OurQuest.AnimalQuestOn[AnimalsQuestUnlocked[iLoop]] = true;
                    }
                }
            }

            iLoop++;
        }
        //
        if (IceAgeGame)
        {
            // Slot 21 is forced off in the ice-age mode and on in all others, whatever was bought.
            AnimalsUnlocked[21] = false;
        }
        else
        {
            AnimalsUnlocked[21] = true;
        }
        //
        if (ZombieGame || Safari2Game || TrophyHuntGame || DinoSafariGame || Safari4x4Game)
        {
            // Slot 34 is forced off in zombie, Safari2, trophy-hunt, dino-safari and 4x4 modes and
            // on elsewhere.
            AnimalsUnlocked[34] = false;
        }
        else
        {
            AnimalsUnlocked[34] = true;
        }
        //
        if (AnimalsUnlocked[6] || AmazonUnderVersion || AllUnlockedVersion)
        {
            // Slots 6, 17 and 35 turn on the jeep, bike and horse and their map icons.
            CarMain.JeepOn = true;
            OurNGUIMessages.MapJeepOn = true;
        }
        else
        {
            CarMain.JeepOn = false;
            OurNGUIMessages.MapJeepOn = false;
        }
        //
        if (AnimalsUnlocked[17] || AmazonUnderVersion || AllUnlockedVersion)
        {
            BikeMain.BikeOn = true;
            OurNGUIMessages.MapBikeOn = true;
        }
        else
        {
            BikeMain.BikeOn = false;
            OurNGUIMessages.MapBikeOn = false;
        }
        //
        if (AnimalsUnlocked[35] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurNGUIMessages.MapHorseOn = true;
        }
        else
        {
            OurNGUIMessages.MapHorseOn = false;
        }
        //
        if (DinoSafariGame || Safari4x4Game)
        {
            // The dino or 4x4 modes never have the boat; elsewhere slot 68 or an override flag
            // turns it on.
            RiverBoatMain.BoatOn = false;
            OurNGUIMessages.MapBoatOn = false;
        }
        //
        else if (AnimalsUnlocked[68] || AmazonUnderVersion || AllUnlockedVersion)
        {
            RiverBoatMain.BoatOn = true;
            OurNGUIMessages.MapBoatOn = true;
        }
        else
        {
            RiverBoatMain.BoatOn = false;
            OurNGUIMessages.MapBoatOn = false;
        }
        //
        if (AssassinGame || Dino2Game || IceAgeGame || ZombieDinoGame || DinoSafariGame)
        {
            // Portal access follows slot 36 in five modes, without the Restart call VarInit makes.
            if (AnimalsUnlocked[36] || AmazonUnderVersion || AllUnlockedVersion)
            {
                OurAIPortalMirror.PortalActivate = true;
                OurAIHumanCharController.PortalUnlocked = true;
            }
            else
            {
                OurAIPortalMirror.PortalActivate = false;
                OurAIHumanCharController.PortalUnlocked = false;
            }
        }
        //
        if (AnimalsUnlocked[37] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurQuest.BuildIBaughtPickAxe = true;
        }
        else
        {
            OurQuest.BuildIBaughtPickAxe = false;
        }
        //
        if (AnimalsUnlocked[39] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurWeaponStateController.UnlimitedClips = true;
            // Unlimited clips hide the clip counter; nothing in this class shows it again.
            ClipsNoAmountObj.SetActive(false);
        }
        else
        {
            OurWeaponStateController.UnlimitedClips = false;
        }
        //
        if (AnimalsUnlocked[40] || AmazonUnderVersion || AllUnlockedVersion)
        {
            // Unlimited gas is only ever switched on here, never off.
            BikeMain.UnlimtedGas = true;
            CarMain.UnlimtedGas = true;
        }
        //
        if (AnimalsUnlocked[41] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurAIHumanCharController.MediKitsUnlocked = true;
        }
        else
        {
            OurAIHumanCharController.MediKitsUnlocked = false;
        }
        //
        if (AssassinGame || Dino2Game || IceAgeGame || TrophyHuntGame || Safari2Game || ZombieGame)
        {
            if (AnimalsUnlocked[42] || AmazonUnderVersion || AllUnlockedVersion)
            {
                OurAIHumanCharController.ZipLineUnlocked = true;
            }
            else
            {
                OurAIHumanCharController.ZipLineUnlocked = false;
            }
        }
        //
        if (AnimalsUnlocked[44] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurAIHumanCharController.GasCanisterUnlocked = true;
        }
        else
        {
            OurAIHumanCharController.GasCanisterUnlocked = false;
        }
        //
        if (AnimalsUnlocked[45] || AmazonUnderVersion || AllUnlockedVersion)
        {
            // Mines grant 3 saved charges when they become unlocked for the first time, and on
            // every call under the second override flag.
            if (!OurAIHumanCharController.MinesUnlocked || AmazonUnderVersion)
            {
                PlayerPrefs.SetInt("ProxMineCount", 3);
            }
            OurAIHumanCharController.MinesUnlocked = true;
        }
        else
        {
            OurAIHumanCharController.MinesUnlocked = false;
        }
        //
        PrefAm = PlayerPrefs.GetInt("ShopSQBought49");
        // The crossbow purchase is re-read because the loop above may have cleared slot 49 when it
        // is not in the running mode's set, so the crossbow stays available once bought in any
        // mode.
        if (PrefAm >= 1)
        {
            AnimalsUnlocked[49] = true; //Crossbow
        }
        //
        if (AnimalsUnlocked[65] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurAIHumanCharController.UnlimitedLogsUnlocked = true;
        }
        else
        {
            OurAIHumanCharController.UnlimitedLogsUnlocked = false;
        }
        //
        if (AnimalsUnlocked[71] || AmazonUnderVersion || AllUnlockedVersion) //Night Vison
        {
            OurAIHumanCharController.NightVisonUnlocked = true;
        }
        else
        {
            OurAIHumanCharController.NightVisonUnlocked = false;
        }
        //
        if (AmazonUnderVersion || AllUnlockedVersion)
        {
            // Override builds refill crossbow arrows to 5 on each setup.
            PlayerPrefs.SetInt("CrossbowArrowsNo", 5);
        }
        //
        if (AnimalsUnlocked[49] || AmazonUnderVersion || AllUnlockedVersion)
        {
            OurAIHumanCharController.PistolCrossbowUnlocked = true;
        }
        else
        {
            OurAIHumanCharController.PistolCrossbowUnlocked = false;
        }
        //
        if (AnimalsUnlocked[63] || AmazonUnderVersion || AllUnlockedVersion)
        {
            StarBurstTrackerUnlocked = true;
            // The tracker object itself stays hidden until TrackerToggle turns it on; only the
            // button depends on slot 63.
            StarBurstTrackerObj.SetActive(false);
            TrackerButtonObj.SetActive(true);
        }
        else
        {
            StarBurstTrackerUnlocked = false;
            StarBurstTrackerObj.SetActive(false);
            TrackerButtonObj.SetActive(false);
        }
        //
        OurSceneController.InsectorsaurusDeadCount = 0;
        OurSceneController.NewInsectorsaurusSpawn();
        OurSceneController.NewInsectorsaurusDest();
        OurSceneController.MallardDeadCount = 0;
        OurSceneController.NewMallardSpawn();
        OurSceneController.NewMallardDest();
        OurSceneController.BeeDeadCount = 0;
        OurSceneController.NewBeeSpawn();
        OurSceneController.NewBeeDest();
        OurSceneController.RaptorDeadCount = 0;
        OurSceneController.NewSpawn();
        OurSceneController.VelociraptorDeadCount = 0;
        OurSceneController.NewVelociraptorSpawn();

        //Animals too far away to attack 
        PlesIsTooFar = true;
        CrocIsTooFar = true;
        PteroEagleTooFar = true;
        iLoop = 0;
        while (iLoop < 5)
        {
            BeeIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 3)
        {
            InsIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 5)
        {
            VelIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 5)
        {
            DunkleIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 4)
        {
            MalIsTooFar[iLoop] = true;
            iLoop++;
        }
        iLoop = 0;
        while (iLoop < 12)
        {
            ScarbIsTooFar[iLoop] = true;
            iLoop++;
        }
    }

    public void LateUpdate()
    {
        // The radar does nothing while in the menu.
        if (InMenu)
        {
            return;
        }

        // The radar sits 40 units along its own down axis from Ranger, using last frame's
        // rotation, then turns to the look-at transform's yaw only.
        RadarTransform.position = Ranger.position;
        //
        RadarTransform.position += RadarTransform.TransformDirection(-Vector3.up * 40f);
        RadarTransform.rotation = Quaternion.Euler(0f, RadarLookAtTransform.eulerAngles.y, 0f);
        // The dino or 4x4 modes point the light north marker at north, matching the marker swap
        // made in Awake.
        if (DinoSafariGame || Safari4x4Game)
        {
            RadarNorthLightTrans.LookAt(NorthTrans);
        }
        else
        {
            RadarNorthTrans.LookAt(NorthTrans);
        }
    }

    public void Update()
    {
        if (InMenu)
        {
            return;
        }

        //ad 
        if (FreeVersion && AdHideCount < 500 && !OurSceneController.GamePaused)
        {
            // For the first 500 unpaused frames of a free build, ads are hidden again at frames 1,
            // 30, 60, 90, 330 and 475.
            AdHideCount++;
            if (AdHideCount == 1)
            {
                MenuMainLoop.HideAds();
            }
            if (AdHideCount == 30)
            {
                MenuMainLoop.HideAds();
            }
            if (AdHideCount == 60)
            {
                MenuMainLoop.HideAds();
            }
            if (AdHideCount == 90)
            {
                MenuMainLoop.HideAds();
            }
            if (AdHideCount == 330)
            {
                MenuMainLoop.HideAds();
            }
            if (AdHideCount == 475)
            {
                MenuMainLoop.HideAds();
            }
        }

        // Per-frame work: one map-area step, the parachute timer, then the health bar check.
        MapAreas();

        ParachuteUpdate();

        HealthCheck();
    }

    public void TrackerToggle()
    {
        // Flips the tracker and shows the matching symbol; when turning on, the agent restarts
        // from Ranger toward the target.
        StarBurstTrackerOn = !StarBurstTrackerOn;
        TrackerSymbolOn.SetActive(false);
        TrackerSymbolOff.SetActive(false);
        if (StarBurstTrackerOn)
        {
            TrackerSymbolOn.SetActive(true);
            StarBurstTrackerObj.SetActive(true);
        }
        else
        {
            TrackerSymbolOff.SetActive(true);
            StarBurstTrackerObj.SetActive(false);
        }
        if (StarBurstTrackerOn)
        {
            TrackerUpdate();
            StarBurstNavMeshAgent.enabled = true;
            StarBurstNavMeshAgent.SetDestination(StarBurstNavDest);
        }
    }

    public void TrackerUpdate()
    {
        if (!Tutorial)
        {
            if (StarBurstTrackerOn)
            {
                // The agent is stopped, moved to Ranger's pose and sent to the target, then
                // resumed; skipped in the tutorial.
                StarBurstNavMeshAgent.isStopped = true;
                StarBurstTransform.position = Ranger.position;
                StarBurstTransform.rotation = Ranger.rotation;
                StarBurstNavDest = TrackerTargetTransform.position;
                StarBurstObj.SetActive(true);
                StarBurstNavMeshAgent.destination = StarBurstNavDest;
                StarBurstNavMeshAgent.isStopped = false;
            }
        }
    }

    public void ParachuteUpdate()
    {
        // The drop timer freezes during the tutorial or while the player is dead.
        if (Tutorial || OurAIHumanCharController.RangerDead)
        {
            return;
        }
        if (ParachuteOff)
        {
            // When the count reaches the random limit the parachute reappears at height 150,
            // intact, and the next wait becomes 1000 to 9999 frames.
            ParachuteCount += 1;
            if (ParachuteCount >= ParachuteCountMax)
            {
                ParachuteOff = false;
                ParachuteShot = false;
                ParachuteObj.SetActive(true);
                ParachuteLayer1Obj.SetActive(true);
                ParachuteLayer2Obj.SetActive(true);
                ParachuteBoxObj.SetActive(false);
                ParachuteCount = 0;
                ParachuteCountMax = Random.Range(1000, 10000);
                ParachuteTransform.position = new Vector3(ParachuteTransform.position.x, 150f,
                    ParachuteTransform.position.z);
                if (DinoSafariGame || Safari4x4Game)
                {
                    // Drop spots are random whole numbers: x from -140 to 109 and z from -25 to 44
                    // in dino or 4x4 modes, otherwise x from 30 to 499 and z from 0 to 449.
                    ParachuteTransform.position = new Vector3(Random.Range(-140, 110), ParachuteTransform.position.y,
                                           Random.Range(-25, 45));
                }
                else
                {
                    ParachuteTransform.position = new Vector3(Random.Range(30, 500), ParachuteTransform.position.y,
                                            Random.Range(0, 450));
                }
            }
        }

        if (ParachuteShot)
        {
            // After a hit the crate stays for 321 frames, about 10.7 seconds at 30 fps, then both
            // crate and chute hide and the drop timer restarts.
            ParachuteExplodeCount += 1;
            if (ParachuteExplodeCount > 320)
            {
                ParachuteShot = false;
                ParachuteOff = true;
                ParachuteBoxObj.SetActive(false);
                ParachuteObj.SetActive(false);
            }
        }

        for (var i = 0; i < 4; i++)
        {
            if (ParachuteRewardsObj[i].activeSelf)
            {
                // Any visible reward within 1.25 units of Ranger is hidden and granted according
                // to its index.
                PlayerDistance = Vector3.Distance(ParachuteRewardsTransform[i].position, Ranger.position);
                if (PlayerDistance < 1.25f)
                {
                    ParachuteRewardsObj[i].SetActive(false);

                    if (i == 0)
                    {
                        OurAIHumanCharController.PickUpGunClip();
                    }
                    if (i == 1)
                    {
                        OurAIHumanCharController.PickUpGasCan();
                    }
                    if (i == 2)
                    {
                        OurAIHumanCharController.PickUpMediKit();
                    }
                    if (i == 3)
                    {
                        OurAIHumanCharController.PickUpPistolArrows();
                    }
                }
            }
        }
    }

    public void ParachuteExplode()
    {
        // Runs once per crate; later hits do nothing until ParachuteUpdate clears ParachuteShot.
        if (!ParachuteShot)
        {
            ParachuteShot = true;
            ParachuteExplodeCount = 0;
            ParachuteBoxObj.SetActive(true);
            ParachuteLayer1Obj.SetActive(false);
            ParachuteLayer2Obj.SetActive(false);

            //Drag down the chute for using later
            ParachuteBoxTransform.position = ParachuteBoxStartTrans.position;
            // Rewards burst from a point 2 units above the crate start.
            ParachuteStartTrans.position = ParachuteBoxStartTrans.position;
            ParachuteStartTrans.position = new Vector3(ParachuteStartTrans.position.x,
                ParachuteStartTrans.position.y + 2f, ParachuteStartTrans.position.z);

            iLoop = 0;
            while (iLoop < 4)
            {
                ParachuteRewardsObj[iLoop].SetActive(false);
                iLoop++;
            }

            //pick how many
            rndIntNo = Random.Range(1, 5);
            // Picks 1 to 4 rewards and always uses the first ones in order, so the gun clip drops
            // every time and the arrows only when all four drop.
            for (var i = 0; i < rndIntNo; i++)
            {
                ParachuteRewardsObj[i].SetActive(true);
                ParachuteRewardsRigidbody[i].velocity = new Vector3(0f, 0f, 0f);
                ParachuteRewardsTransform[i].localPosition = Vector3.zero;
                ParachuteRewardsTransform[i].rotation = Quaternion.Euler(new Vector3(Random.Range(0, 360),
                    Random.Range(0, 360), Random.Range(0, 360)));
                ParachuteRewardsTransform[i].position = ParachuteStartTrans.position;
                // Each reward is reset and thrown outward with force 400 to 749 from the burst
                // point, radius 3, with a strong upward bias of 4.
                ParachuteRewardsRigidbody[i].AddExplosionForce(Random.Range(400, 750), ParachuteStartTrans.transform.position, 3f, 4f);
            }

            // Box Parts
            iLoop = 0;
            while (iLoop < 12)
            {
                ParachuteBoxPartsRigidbody[iLoop].velocity = new Vector3(0f, 0f, 0f);
                ParachuteBoxPartsTransform[iLoop].localPosition = Vector3.zero;
                ParachuteBoxPartsTransform[iLoop].rotation = Quaternion.Euler(new Vector3(0, 0, 0));
                // The 12 crate pieces reset to their parent and fly apart with a smaller force of
                // 80 to 249 and little upward lift.
                ParachuteBoxPartsRigidbody[iLoop].AddExplosionForce(Random.Range(80, 250),
                    ParachuteBoxStartTrans.transform.position, 3f, 0.3f);
                iLoop++;
            }
        }
    }

    public void HealthMinus(int AnimalDamge)
    {
        // Health is re-read from PlayerPrefs so the saved value is the source of truth before
        // damage is taken.
        HealthBarNo = PlayerPrefs.GetInt("HealthBarNoAmount");
        // The hit sound only starts if it is not already playing, so rapid hits do not restart it.
        if (!HumanHitSound.isPlaying)
        {
            HumanHitSound.Play();
        }
        HealthBarNo -= AnimalDamge;
        // Health is clamped at 0; for example 10 percent minus 25 damage saves 0 and calls OnDie.
        if (HealthBarNo <= 0)
        {
            HealthBarNo = 0;
        }
        PlayerPrefs.SetInt("HealthBarNoAmount", HealthBarNo);
        HealthPercentLabel.text = HealthBarNo.ToString("f0") + "%";
        HealthBarTransform.localScale = new Vector3(HealthBarNo, HealthBarTransform.localScale.y,
            HealthBarTransform.localScale.z);

        if (HealthBarNo <= 0)
        {
            OurAIHumanCharController.OnDie();
        }
        PlayerPrefs.Save();
    }

    public void BloodFinished()
    {
        BloodSplashGUIObj.SetActive(false);
        BloodSlashGUIObj.SetActive(false);
        SungaAwayTweenGUIObj.SetActive(true);
        ContinueAdObj.SetActive(false);
        ContinueDieObj.SetActive(false);
        ContinueObj.SetActive(true);

        // After the blood effect, the continue panel offers a video if either ad manager has one,
        // otherwise the plain die panel; the second manager is re-checked only when the first has
        // none.
        if (!MenuMainLoop.GameADCAdManager.VideoAvailable)
        {
            MenuMainLoop.ChartboostManager.DieVideoAvailableCheck();
            if (!MenuMainLoop.ChartboostManager.DieRewardedVideoAvailable)
            {
                ContinueDieObj.SetActive(true);

                if (TVVersion)
                {
                    TVControlsGame.DieNoOfferButtonActivate();
                }
            }
        }

        // An available video always replaces the die panel, and TV builds focus the yes button.
        if (MenuMainLoop.GameADCAdManager.VideoAvailable ||
            MenuMainLoop.ChartboostManager.DieRewardedVideoAvailable)
        {
            ContinueAdObj.SetActive(true);
            ContinueDieObj.SetActive(false);

            if (TVVersion)
            {
                TVControlsGame.DieYesButtonActivate();
            }
        }
    }

    public void HealthCheck()
    {
        // While paused the bar is hidden and no threat sampling happens.
        if (OurSceneController.GamePaused)
        {
            HealthAllObj.SetActive(false);
            return;
        }

        HealthCheckedYes = false;
        // Each creature group is sampled on its own frame of the 60-frame cycle (1, 3, 5, 9, 15,
        // 20, 27, 35, 45), so each group is checked once per cycle.
        HealthCheckNo++;
        if (HealthCheckNo > 60)
        {
            HealthCheckNo = 1;
        }

        int j = 0;
        if (HealthCheckNo == 1)
        {
            if (!CrocIsTooFar)
            {
                HealthCheckedYes = true;
            }
        }
        if (HealthCheckNo == 3)
        {
            if (!PteroEagleTooFar)
            {
                HealthCheckedYes = true;
            }
        }
        if (HealthCheckNo == 5)
        {
            j = 0;
            while (j < 5)
            {
                if (!BeeIsTooFar[j])
                {
                    HealthCheckedYes = true;
                }
                j++;
            }
        }
        if (HealthCheckNo == 9)
        {
            if (!PlesIsTooFar)
            {
                HealthCheckedYes = true;
            }
        }
        if (HealthCheckNo == 15)
        {
            j = 0;
            while (j < 3)
            {
                if (!InsIsTooFar[j])
                {
                    HealthCheckedYes = true;
                }
                j++;
            }
        }
        if (HealthCheckNo == 20)
        {
            j = 0;
            while (j < 5)
            {
                if (!VelIsTooFar[j])
                {
                    HealthCheckedYes = true;
                }
                j++;
            }
        }
        if (HealthCheckNo == 27)
        {
            j = 0;
            while (j < 4)
            {
                if (!MalIsTooFar[j])
                {
                    HealthCheckedYes = true;
                }
                j++;
            }
        }
        if (HealthCheckNo == 35)
        {
            j = 0;
            while (j < 5)
            {
                if (!DunkleIsTooFar[j])
                {
                    HealthCheckedYes = true;
                }
                j++;
            }
        }
        if (HealthCheckNo == 45)
        {
            j = 0;
            while (j < 12)
            {
                if (!ScarbIsTooFar[j])
                {
                    HealthCheckedYes = true;
                }
                j++;
            }
        }

        // A threat found resets the disappear counter; because each group is checked every 60
        // frames, the counter never reaches 125 while any group stays close.
        if (HealthCheckedYes)
        {
            HealthAllObj.SetActive(true);
            if (AnimalsUnlocked[41])
            {
                MediKitsAmountObj.SetActive(false);
            }
            HealthAppearCount = 0; //prevent health bar disappearing
        }
        else
        {
            // The counter caps at 150, so the bar is hidden exactly once when it reaches 125,
            // about 4 seconds at 30 fps after the last threat.
            if (HealthAppearCount < 150)
            {
                HealthAppearCount++;
            }
            if (HealthAppearCount == 125)
            {
                HealthAllObj.SetActive(false);
            }
        }
    }

    public void HealthTempShow()
    {
        // Shows the bar as a threat would, so it hides again 125 frames later if no threat
        // appears.
        HealthAllObj.SetActive(true);
        if (AnimalsUnlocked[41])
        {
            MediKitsAmountObj.SetActive(false);
        }
        HealthAppearCount = 0; //prevent health bar disappearing
    }

    public void ShotSomething()
    {
        SungaAwardTweenGUIObj.SetActive(true);
    }

    public void StatsSetUp(int AnimalKill)
    {
       PlayerPrefs.Save();
    }

    //Fading and labels
    public void FadeIn()
    {
        // Each fade first enables the shared fade canvas, then starts the chosen fade on its
        // script.
        MenuMainLoop.FadeCanvasObj.SetActive(true);
        MenuMainLoop.FadeScript.FadeClearBegin();
    }

    public void FadeInTutorial()
    {
        MenuMainLoop.FadeCanvasObj.SetActive(true);
        MenuMainLoop.FadeScript.FadeClearTutorialBegin();
    }

    public void FadeInGame()
    {
        MenuMainLoop.FadeCanvasObj.SetActive(true);
        MenuMainLoop.FadeScript.FadeClearGameBegin();
    }

    public void FadeInGameBlank()
    {
        MenuMainLoop.FadeCanvasObj.SetActive(true);
        MenuMainLoop.FadeScript.FadeClearGameBlank();
    }

    public void FadeOut()
    {
        MenuMainLoop.FadeCanvasObj.SetActive(true);
        MenuMainLoop.FadeScript.FadeBlackBegin();
    }

    public void AwayZombieTweenerBegin()
    {
        // A zero penalty shows as 1 XP for this tween; the general one below uses 5.
        if (AwardMinusCalc == 0f)
        {
            AwardMinusCalc = 1f;
        }
        SungaAwayLabel.text = "-" + AwardMinusCalc.ToString("f0") + "XP";
        SungaAwayTweenGUIObj.SetActive(true);
    }

    public void AwayTweenerBegin()
    {
        // When no penalty is set, 5 XP is shown and later subtracted.
        if (AwardMinusCalc == 0f)
        {
            AwardMinusCalc = 5f;
        }
        SungaAwayLabel.text = "-" + AwardMinusCalc.ToString("f0") + "XP";
        SungaAwayTweenGUIObj.SetActive(true);
    }

    public void AwardTweenerFinished()
    {
        SungaAwardTweenGUIObj.SetActive(false);
        // Adds 1 to the award before using it, so a zero award still gives 1 XP, and the award is
        // zeroed afterwards.
        AwardCalc++;
        XPLoadedSound.Play();
        XPBarFloatNo += AwardCalc;
        XPBarNo = Mathf.FloorToInt(XPBarFloatNo);
        // Only one rollover happens per award; for example 99.5 plus 1 gives 100, which becomes 0
        // with one Sunga added.
        if (XPBarNo >= 100)
        {
            XPBarNo -= 100;
            XPBarFloatNo = XPBarNo;
            SungaAmount = SungaAmount + 1;
            PlayerPrefs.SetInt("SungaAmount", SungaAmount);
        }
        AwardCalc = 0f;
        XPSungaLabel.text = SungaAmount.ToString("f0");
        PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        XPPercentLabel.text = XPBarNo.ToString("f0") + "%";
        XPBarTransform.localScale = new Vector3(XPBarNo, XPBarTransform.localScale.y, XPBarTransform.localScale.z);
        PlayerPrefs.Save();
    }

    public void AwayTweenerFinished()
    {
        SungaAwayTweenGUIObj.SetActive(false);

        // A zero penalty subtracts 1 XP.
        if (AwardMinusCalc == 0f)
        {
            AwardMinusCalc = 1f;
        }

        XPBarFloatNo -= AwardMinusCalc;
        XPBarNo = Mathf.FloorToInt(XPBarFloatNo);
        // XP is clamped at 0; for example 3.4 minus 5 floors to -2 and is saved as 0.
        if (XPBarNo <= 0)
        {
            XPBarNo = 0;
            XPBarFloatNo = 0f;
        }
        PlayerPrefs.SetInt("XPBarNoAmount", XPBarNo);
        PlayerPrefs.SetFloat("XPBarFloatNo", XPBarFloatNo);
        XPPercentLabel.text = XPBarNo.ToString("f0") + "%";
        XPBarTransform.localScale = new Vector3(XPBarNo, XPBarTransform.localScale.y, XPBarTransform.localScale.z);

        PlayerPrefs.Save();
    }
}
