/*
 * Runs a drivable jeep with a scoped rifle that is fired from the cabin, and moves the player
 * between on-foot, entering, driving, rifle-aiming, lowering-rifle and exiting states through
 * public boolean flags. The *Setup methods start a transition. Update does nothing unless JeepOn;
 * it pins the seated figure in place, finishes a transition once its animation stops, and returns
 * early so only one transition is handled per frame. While CanJeepDrive holds, FixedUpdate turns
 * touch or Rewired input into CarController.Move calls; when an NPC drives, it leaves the steering
 * to the NavMeshAgent. FireButtonClicked launches a simulated bullet that RiffleFire advances each
 * frame under its own camera until EndBulletCam restores the view, and fuel level, spare cans and
 * a trophy count persist through PlayerPrefs.
 */
using UnityEngine;
using System;
using UnityStandardAssets.Vehicles.Car;
using Rewired;

/// <summary>
/// Awake dereferences OurSceneController and OurDinoMainLoop, so both must be assigned before the
/// component wakes. The only null checks in this class are on JeepNavMeshAgent (in some paths) and
/// PortalMirrorObj; every other reference is used as assigned.
/// </summary>
public class CarMain : MonoBehaviour
{
    /// <summary>
    /// Gates all of Update, and in StopJeep decides whether the whole jeep, its shadows and its
    /// windscreen are hidden.
    /// </summary>
    public bool JeepOn;
    public bool MobileVersion;
    public bool AssassinGame;
    public bool IceAgeGame;
    public bool Dino2Game;
    public bool DinoSafariGame;
    public bool ZombieDinoGame;

    /// <summary>
    /// True while the player sits at the wheel, and FixedUpdate reads input only then. Exiting,
    /// raising the rifle, death, Restart and StopJeep clear it; finishing an entry or lowering the
    /// rifle sets it again.
    /// </summary>
    public bool CanJeepDrive = true;
    public bool ReverseRequiresStop = true;
    /// <summary>
    /// Seconds the idle engine loop keeps playing after the jeep last moved forward; FixedUpdate
    /// turns it into the killEngine deadline.
    /// </summary>
    public float killEngineSoundTimeout = 3f;

    private Player player;
    public int playerId = 0; // The Rewired player id of this character

    public GameObject SnowObj;
    public Transform SnowAreaTransform;

    public GameObject HumanObj;
    public Transform HumanTransform;
    public Animation HumanAnimation;
    public GameObject HumanWaterSplash;

    /// <summary>
    /// Copied from OurAIHumanCharController at the top of each Update.
    /// </summary>
    public bool RangerDead;
    /// <summary>
    /// Scratch distance reused in turn for the jeep-to-ranger, portal-mirror-to-ranger,
    /// snow-area-to-ranger and mine-to-seat checks, so its value only means something inside the
    /// block that just set it.
    /// </summary>
    public float RangerDistance;

    [Header("Human Sub")]
    public GameObject HumanSubObj;
    public Transform HumanSubTransform;
    public Animation HumanSubAnimation;
    public GameObject HumanSubWaterSplash;
    public GameObject HumanSubRealShadowObj;
    public Transform HumanExitTestTransform;

    public GameObject DriverObj;
    public GameObject DriverColObj;
    public GameObject DriverDieObj;
    public Rigidbody DriverColRigidBody;
    public Rigidbody DriverHeadColRigidBody;

    public UnityEngine.AI.NavMeshAgent JeepNavMeshAgent;
    public GameObject JeepNavMeshAgentObstacle;

    [Header("Jeep Glass")]
    public bool JeepGlassBreaking;
    public GameObject JeepWindScreenObj;

    public GameObject JeepGlassOutsideObj;

    public GameObject JeepGlassFrontObj;
    public Rigidbody JeepGlassFrontRigidBody;
    public Animation JeepGlassFrontAnimation;

    public GameObject JeepGlassInsideObj;
    public Rigidbody JeepGlassInsideRigidBody;
    public Animation JeepGlassInsideAnimation;

    [Header("Jeep Riffle")]
    public GameObject RiffleObj;
    public Animation JeepRiffleAnimation;

    [Header("Jeep")]
    public GameObject JeepAllObj;

    /// <summary>
    /// When true, a NavMeshAgent drives the jeep while the player holds the rifle. FixedUpdate then
    /// returns at once, and Update keeps choosing new random destinations.
    /// </summary>
    public bool DriverSteer;
    public bool JeepDead;
    public bool BrakeGoAction;
    public bool BrakeStopAction;
    /// <summary>
    /// JeepEnter, JeepExit, JeepPickRiffle and JeepLayRiffle mark transitions in progress. Update
    /// tests them in that order and returns after handling the first one that is set. The enter,
    /// exit and pick-up setup methods refuse to start while any of the four is set.
    /// </summary>
    public bool JeepEnter;
    public bool JeepExit;
    public bool JeepPickRiffle;
    public bool JeepLayRiffle;
    public bool JeepGettingOut;

    public Transform JeepTransform;
    public Transform JeepStartTransform;

    public Transform CameraRifleBackTransform;
    public Transform CameraRifleFrontTransform;
    public Transform CameraRifleFocusTransform;

    public Rigidbody JeepRigidBody;

    public GameObject JeepShadwoRealObj;
    public GameObject JeepShadwoObj;
    public GameObject JeepDoorRealShadowObj;
    public Animation JeepDoorAnimation;

    public Transform JeepHumanInsideTrans;
    public Transform JeepHumanExitTrans;

    /// <summary>
    /// Time.time after which FixedUpdate may stop the idle engine sound; every physics step with
    /// positive forward speed pushes it forward by killEngineSoundTimeout.
    /// </summary>
    public float killEngine;

    /// <summary>
    /// Steering input clamped to -1..1; Update also reads its sign to pose the seated figure's
    /// hands on the wheel.
    /// </summary>
    public float steerValue;

    /// <summary>
    /// A single throttle axis in -1..1, passed to CarController.Move as both accelerator and
    /// footbrake.
    /// </summary>
    public float forwardValue;
    public float reverseValue;
    /// <summary>
    /// 0 while driving by hand, 1 whenever input is blocked, a transition runs or the jeep is
    /// stopped.
    /// </summary>
    public float handbrakeValue;

    public float OurSteer;
    public float OurAccel;

    public GameObject RadarObj;
    public GameObject PauseAreaObj;

    public GameObject ItemMirrorObj;

    public GameObject ItemStrapObj;
    public GameObject ItemMediKitObj;
    public GameObject ItemStrapAmountObj;
    public GameObject ItemMediKitAmountObj;
    public GameObject GasCanisterObj;
    public GameObject GunAimTarget;


    public GameObject CarSmokeObj;
    public GameObject GasCansGUIObj;
    public GameObject WeaponsGUIObj;
    public GameObject WalkButtonGUIObj;
    public GameObject ZoomGUIObj;
    public GameObject DriverSteerGUIObj;
    public GameObject BrakeGoGUIObj;
    public GameObject BrakeStopGUIObj;

    [Header("Gas")]
    public bool UnlimtedGas;
    /// <summary>
    /// Frames counted toward the next 1% fuel drop; GasLevels resets it after each drop.
    /// </summary>
    public int GasLevelCountNo;
    /// <summary>
    /// Fuel in the current can as a percent, 0..100; using a spare can refills it to 100.
    /// </summary>
    public int GasLevelNo;
    /// <summary>
    /// Spare cans, loaded from and saved to PlayerPrefs under "GasCansNo".
    /// </summary>
    public int GasCansNo;
    /// <summary>
    /// Frames per 1% of fuel. GasLevels compares with &gt;, so the level drops once every
    /// GasCountWait + 1 calls, for example every 76 frames at 75. Restart sets 75, or 125 in Safari
    /// modes outside the tutorial.
    /// </summary>
    public int GasCountWait = 75;
    /// <summary>
    /// GasLevels uses slots 0 to 3 as a four-step fuel gauge.
    /// </summary>
    public GameObject[] GasCansGUIImageObj = new GameObject[5];
    public UnityEngine.UI.Text GasCansNoLabel;
    public UnityEngine.UI.Text GasCansPercentLabel;

    [Header("Keys Riffle")]
    public float ZoomKeyY;
    /// <summary>
    /// Zoom value recorded when the zoom sound last started; ZoomTouched compares against it so
    /// that an unmoved slider changes nothing.
    /// </summary>
    public float OldZoomKeyY;

    [Header("Bullet")]
    public Transform BulletTransform;
    public Camera BulletCamera;
    public float BulletCamFieldView;
    /// <summary>
    /// Per-frame amount by which the bullet camera narrows; it grows by 0.025 each frame.
    /// </summary>
    public float BulletCamViewAm;
    public GameObject Bullet60ImageObj;
    public GameObject BulletImageObj;
    public GameObject BulletObj;
    public GameObject BulletCameraObj;
    public bool BulletFiring;
    /// <summary>
    /// Distance the simulated bullet travels per frame; it starts at 2.5 and shrinks by 0.0002 per
    /// frame down to a floor of 0.1.
    /// </summary>
    public float BulletSpeed;
    /// <summary>
    /// Distance from the main camera to the bullet, recomputed each frame. 145 units is the
    /// hit-test range, and at 175 the flight ends.
    /// </summary>
    public float BulletDistance;
    /// <summary>
    /// Downward step applied each frame; it grows by 0.0000011 per frame, so the bullet drops along
    /// a curve.
    /// </summary>
    public float BulletHeight;
    public bool BulletSlowMo;
    public GameObject BulletRendObj;
    public ParticleRenderer BulletPartRend;
    /// <summary>
    /// Frames counted during slow motion; the bullet view ends after 120 of them.
    /// </summary>
    public int BulletHitWait;
    public LayerMask BulletLayerMask;
    /// <summary>
    /// What is left of the 145-unit range when a new shot forces the bullet still in flight to
    /// resolve at once.
    /// </summary>
    public float BulletRemainDistance;
    public LayerMask ExitLayerMask;

    /// <summary>
    /// The last bullet raycast hit, filled by the raycasts in FireButtonClicked, RiffleFire and
    /// RifleEndBulletCam and read by HitSomething.
    /// </summary>
    public RaycastHit RayHitSomething;

    /// <summary>
    /// ZoomTouchUpdate sets it whenever zoom changes. Update consumes it to keep the zoom sound
    /// going and stops the sound on the first frame it is not set.
    /// </summary>
    public bool ZoomSfx;

    /// <summary>
    /// Field of view in degrees for both cameras: 60 when unzoomed, down to 1 at full zoom.
    /// </summary>
    public float ZoomLength;

    public bool ScopeZooming;
    /// <summary>
    /// True once the rifle view is up and input is being read; false during the pick-up animation.
    /// </summary>
    public bool DisplayScope;
    public UnityEngine.UI.Slider ScopeZoomSliderUI;

    [Header("Camera's")]
    public GameObject CameraObj;
    public Camera OurCamera;
    public Camera OurSkyBoxCamera;
    public float FarClipPlaneMax;

    public GameObject AnimalQuestObj;

    public int JeepRifleBulletsNo;

    public GameObject RiffleAllObj;
    public GameObject RiffleBulletObj;
    public GameObject ZoomOffButtonObj;
    public GameObject TouchRiffleObj;
    public GameObject TouchScreenObj;
    public GameObject ZoomScopeImage;
    public GameObject ScopeZoomGUIObj;
    public GameObject CompoundBowObj;
    public GameObject JoystickGUIObj;
    public GameObject JoystickRightGUIObj;

    public GameObject[] RiffleBulletGUIObj = new GameObject[4];

    [Header("Portal Mirror")]
    public GameObject PortalMirrorObj;
    public Transform PortalMirrorTransform;

    [Header("Jeep Counter")]
    public GameObject JeepEnterCounterObj;
    public Transform JeepEnterCounterTrans;
    public Renderer JeepEnterCounterRenderer;
    /// <summary>
    /// Indexed by JeepEnterCounterNo, which runs from 5 down to 1 while the counter is displayed.
    /// </summary>
    public Texture[] SpinCountNosTexture = new Texture[6];
    /// <summary>
    /// Countdown shown after exiting; while its object is active, the jeep cannot be re-entered.
    /// </summary>
    public int JeepEnterCounterNo;
    /// <summary>
    /// Frames toward the next countdown step; the counter steps once every 21 frames.
    /// </summary>
    public int JeepEnterCounterWait;
    public Transform CameraTransform;

    [Header("Jeep Script Controller")]

    public float speedForward;
    public float peedSideways;
    /// <summary>
    /// Ground hit under the exit test point, set by JeepExitSetup.
    /// </summary>
    public RaycastHit OurRayHit;

    [Header("Time")]
    public float TimeSinceLastPlay;
    /// <summary>
    /// Cooldown in seconds after a shot: 0.5 normally, 0.75 after the reload that follows the third
    /// shot.
    /// </summary>
    public float MinTimeBetweenPlays;

    [Header("Water")]
    public int WaterCheckCount;
    public RaycastHit WaterRayHitSomething;
    public GameObject WaterSplash;
    public Transform WaterSplashTransform;
    public Transform JeepWaterDetectTrans;

    public GameObject HitParticles;
    public AudioClip HitSound;

    [Header("Sounds")]
    public AudioSource EngineStartSound;
    public AudioSource EngineIdleSound;
    public AudioSource HeartBeatSound;
    public AudioSource GlassSmashSound;
    public AudioSource ZoomSound;
    public AudioSource RiffleFireSound;
    public AudioSource RiffleReloadSound;

    /// <summary>
    /// Loop index used only by the proximity-mine loop in Update.
    /// </summary>
    int iLoop;
    int PrefAmount;
    Vector3 angles;

    public float angleH = 0f;
    public float angleV = 0f;

    public GameObject MineExposion;

    /// <summary>
    /// Per-layer cull distances handed to OurCamera.layerCullDistances, where Unity treats 0 as the
    /// far clip plane. This class writes only index 2, setting it to the current far clip.
    /// </summary>
    public float[] distances = new float[32];

    /// <summary>
    /// Frames the seated player has spent within 6 units of each proximity mine; indices 1 to 3 are
    /// used, and a count above 90 detonates the mine.
    /// </summary>
    public int[] ProxMineExplodeCount = new int[4];
    /// <summary>
    /// Warning sounds for the same mine indices; pitch 2 while in range, 1 otherwise.
    /// </summary>
    public AudioSource[] ProxMinesSound = new AudioSource[4];
    /// <summary>
    /// Current NavMeshAgent target, a spawn point at least 40 units from the jeep.
    /// </summary>
    Vector3 NavDestination;
    /// <summary>
    /// Copied from OurSceneController; when true, the real-time jeep shadow is used instead of the
    /// simple one.
    /// </summary>
    private bool HighestVersion;
    public GameObject AnimalsObj;

    [Header("Outside Scripts")]
    public MainLoop OurDinoMainLoop;
    public TVControlsGame TVControlsGame;
    public DayNight DayNight;
    public NightVisionEffect NightVisionEffectBullet;
    public NightVisionEffect NightVisionEffect;
    public Quest OurQuest;
    public AHorseCharacterController OurHorse;
    public UnityEngine.AI.NavMeshAgent OurHorseNavAgent;
    public GunAimer OurGunAimer;
    public ShooterGameCamera OurShooterGameCamera;
    public WeaponStateController OurWeaponStateController;
    public SceneController OurSceneController;
    public AIHumanCharacterController OurAIHumanCharController;
    public CarController CarController;

    [Header("Game Center")]
    public int[] GetAwardsData = new int[17];
    /// <summary>
    /// Trophy counters, loaded in Start for indices 1 to 9; EndBulletCam increments index 7 and
    /// saves it.
    /// </summary>
    public int[] GetTrophyData = new int[20];

    /// <summary>
    /// Caches the Rewired player for playerId and copies the ranger transform, device flags and
    /// game-mode flags from the two controllers. Restart refreshes the ranger transform,
    /// HighestVersion and MobileVersion, but not the game-mode flags.
    /// </summary>
    public void Awake()
    {
        // Get the Rewired Player object for this player.
        player = ReInput.players.GetPlayer(playerId);
        HumanTransform = OurSceneController.RangerTransform;
        HighestVersion = OurSceneController.HighestVersion;
        MobileVersion = OurSceneController.MobileVersion;

        AssassinGame = OurDinoMainLoop.AssassinGame;
        IceAgeGame = OurDinoMainLoop.IceAgeGame;
        Dino2Game = OurDinoMainLoop.Dino2Game;
        DinoSafariGame = OurDinoMainLoop.DinoSafariGame;
        ZombieDinoGame = OurDinoMainLoop.ZombieDinoGame;
    }

    public void Start()
    {
        MobileVersion = OurSceneController.MobileVersion;

        // PlayerPrefs.GetInt returns 0 for a missing key, so each count starts at zero when
        // nothing is saved; index 0 and indices 10 to 19 are never loaded.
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
    }

    /// <summary>
    /// Per-frame state machine. The death branch tears down the controls. Otherwise the bullet
    /// advances, the re-entry counter ticks, and the first transition flag that is set gets
    /// serviced before Update returns. With no flag set, Update handles proximity entry and snow,
    /// and while driving it also handles gas, mines, the steering pose and the water splash.
    /// </summary>
    public void Update()
    {
        if (!JeepOn)
            return;

        RangerDead = OurAIHumanCharController.RangerDead;

        // Runs before the death check, so shattered glass still clears after the ranger dies.
        JeepGlassSmash();

        // Runs on every frame while dead and reapplies the same teardown each time.
        if (RangerDead)
        {
            CanJeepDrive = false;
            OurShooterGameCamera.CanJeepDrive = false;
            OurAIHumanCharController.CanJeepDrive = false;

            RiffleAllObj.SetActive(false);

            JoystickGUIObj.SetActive(false);

            // The right joystick is hidden only when the jeep itself is dead, not merely the
            // ranger.
            if (JeepDead)
            {
                JoystickRightGUIObj.SetActive(false);
            }

            ZoomOffButtonObj.SetActive(false);
            TouchRiffleObj.SetActive(false);
            ZoomScopeImage.SetActive(false);

            if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
            {
                DriverSteerGUIObj.SetActive(false);
                BrakeGoGUIObj.SetActive(false);
                BrakeStopGUIObj.SetActive(false);

                DriverObj.SetActive(false);

                // The dying driver model replaces the live one only when the NPC was driving.
                if (DriverSteer)
                {
                    DriverDieObj.SetActive(true);
                }

                DriverColObj.SetActive(false);

            }

            // isStopped is set only while the agent is enabled, because NavMeshAgent path control
            // needs an active agent.
            if (JeepNavMeshAgent != null)
            {
                if (JeepNavMeshAgent.enabled)
                {
                    JeepNavMeshAgent.isStopped = true;
                }
                JeepNavMeshAgent.enabled = false;
            }

            GasCansGUIObj.SetActive(false);
            WalkButtonGUIObj.SetActive(false);
            ZoomGUIObj.SetActive(false);
            TouchScreenObj.SetActive(false);
            ScopeZoomGUIObj.SetActive(false);

            JeepRiffleAnimation.Play("RiffleInJeep");
            OurCamera.fieldOfView = 60f;

            NightVisionEffect.enabled = false;

            ZoomSound.Stop();

            // Forward speed is the velocity projected onto the jeep's facing, and reversing gives
            // a negative value that clamps to pitch 0. For example, 3 units/s forward becomes 2.95
            // after the 0.05 cut, giving a pitch of 2.95 / 6 ≈ 0.49.
            speedForward = Vector3.Dot(JeepRigidBody.velocity, JeepTransform.forward);

            if (speedForward > 0f)
            {
                speedForward = speedForward - 0.05f;
            }

            // OurShooterGameCamera.CanJeepDrive was just cleared, so FixedUpdate returns before
            // its own pitch code and this is the only pitch update while dead.
            EngineIdleSound.pitch = Mathf.Clamp(speedForward / 6f, 0f, 2.5f);
        }
        else
        {
            if (JeepNavMeshAgent != null)
            {
                if (DriverSteer && JeepNavMeshAgent.enabled)
                {
                    // A new destination is chosen only when the agent is within 1 unit of the old
                    // one and no path is still being computed, so it does not re-target while a
                    // path is pending.
                    if (JeepNavMeshAgent.remainingDistance < 1f && !JeepNavMeshAgent.pathPending)
                    {

                        // Integer Random.Range excludes its upper bound, so spawn indices 0 to 39
                        // are drawn; the draw repeats until the point is at least 40 units from
                        // the jeep.
                        NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
                        while (Vector3.Distance(NavDestination, JeepTransform.position) < 40)
                        {
                            NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
                        }

                        JeepNavMeshAgent.SetDestination(NavDestination);
                        JeepNavMeshAgent.isStopped = false;
                    }
                }
            }

            // The bullet moves on every frame whatever the jeep state, before any transition
            // branch can return.
            RiffleFire();

            if (JeepEnterCounterObj.activeSelf)
            {
                // Turns the counter to face the camera each frame.
                JeepEnterCounterTrans.LookAt(CameraTransform, Vector3.up);

                JeepEnterCounterWait++;

                // One step every 21 frames: starting from 5, the counter reaches 0 after 105
                // frames, then hides itself and re-entry becomes possible.
                if (JeepEnterCounterWait > 20)
                {
                    JeepEnterCounterWait = 0;
                    JeepEnterCounterNo = JeepEnterCounterNo - 1;

                    // The texture changes only for 1 to 4; at 0 the object is hidden instead.
                    if (JeepEnterCounterNo > 0)
                    {
                        JeepEnterCounterRenderer.material.mainTexture = SpinCountNosTexture[JeepEnterCounterNo];
                    }

                    if (JeepEnterCounterNo == 0)
                    {
                        EngineIdleSound.volume = 0.8f;
                        EngineIdleSound.Stop();

                        JeepEnterCounterObj.SetActive(false);
                    }

                }
            }

            // Pins the seated figure to the seat every frame and moves the on-foot ranger's
            // transform with it while the EnterJeep clip plays.
            if (JeepEnter)
            {
                HumanSubTransform.position = JeepHumanInsideTrans.position;
                HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
                HumanTransform.position = HumanSubTransform.position;

                JoystickRightGUIObj.SetActive(false);

                // Entering ends when the EnterJeep clip stops; only then does driving input begin.
                if (!HumanSubAnimation.IsPlaying("EnterJeep"))
                {
                    CanJeepDrive = true;
                    JeepEnter = false;

                    JeepGlassOutsideObj.SetActive(false);

                    if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
                    {
                        DriverSteerGUIObj.SetActive(true);
                        DriverColObj.SetActive(false);
                    }

                    OurWeaponStateController.gunOn = false;

                    HumanSubRealShadowObj.SetActive(false);

                    WalkButtonGUIObj.SetActive(true);
                    ZoomGUIObj.SetActive(true);

                    RadarObj.SetActive(true);
                    PauseAreaObj.SetActive(true);
                }

                // Returning here keeps the driving, gas and steering code from running during the
                // transition.
                return;
            }
            else if (JeepExit)
            {
                // The handbrake holds the jeep while the exit animation plays.
                handbrakeValue = 1f;

                // For the first 1.1 seconds of ExitJeep the figure stays pinned to the seat; after
                // that its position is no longer reset each frame.
                if (HumanSubAnimation["ExitJeep"].time < 1.1f)
                {
                    HumanSubTransform.position = JeepHumanInsideTrans.position;
                    HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
                    HumanTransform.position = HumanSubTransform.position;
                }

                if (!HumanSubAnimation.IsPlaying("ExitJeep"))
                {
                    JeepExit = false;
                    JeepGettingOut = true;

                    OurDinoMainLoop.FadeIn();

                    // JeepExitSetup placed JeepHumanExitTrans 0.2 units above the ground beside
                    // the jeep.
                    HumanTransform.position = JeepHumanExitTrans.position;

                    // Copies the ranger's yaw into angleH and resets angleV to 0.
                    angles = HumanTransform.eulerAngles;
                    angleH = angles.y;
                    angleV = 0;

                    HumanObj.SetActive(true);

                    OurWeaponStateController.UnHolsterGun();

                    OurShooterGameCamera.CanJeepDrive = false;
                    OurAIHumanCharController.RangerInJeep = false;

                    if (!OurDinoMainLoop.GyroOn && !OurDinoMainLoop.TVVersion)
                    {
                        JoystickRightGUIObj.SetActive(true);
                    }

                    // Night is any hour after 18 or before 5; at night the fog is pulled in to
                    // -20..10 while on foot.
                    if (DayNight.timeInHours > 18f || DayNight.timeInHours < 5f)
                    {
                        RenderSettings.fogStartDistance = -20f;
                        RenderSettings.fogEndDistance = 10f;
                    }

                    OurAIHumanCharController.UsePistol();

                    OurAIHumanCharController.RangerAbleToEnter = true;

                    HumanSubObj.SetActive(false);
                    GunAimTarget.SetActive(true);

                    JeepDoorRealShadowObj.SetActive(false);

                    CarSmokeObj.SetActive(false);

                    // Starts the 5-step re-entry countdown; while it shows, Update will not let
                    // the ranger get back in.
                    JeepEnterCounterObj.SetActive(true);
                    JeepEnterCounterNo = 5;
                    JeepEnterCounterWait = 0;
                    JeepEnterCounterRenderer.material.mainTexture = SpinCountNosTexture[JeepEnterCounterNo];
                    JeepEnterCounterTrans.LookAt(CameraTransform, Vector3.up);

                    WeaponsGUIObj.SetActive(true);

                    if (OurDinoMainLoop.TVVersion)
                    {
                        TVControlsGame.CompoundBowButtonActivate();
                    }

                    // Restores the horse's stopping distance, which JeepEnterSetup raised to 12.
                    OurHorseNavAgent.stoppingDistance = 4.25f;

                    RadarObj.SetActive(true);
                    PauseAreaObj.SetActive(true);
                }

                return;
            }
            else if (JeepPickRiffle)
            {
                // First comes the pick-up phase: until DisplayScope is set, Update waits for the
                // HumanPickUpRiffle clip to stop, then shows the scope controls once.
                handbrakeValue = 1f;

                HumanSubTransform.position = JeepHumanInsideTrans.position;
                HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
                HumanTransform.position = HumanSubTransform.position;

                if (!DisplayScope)
                {
                    if (!HumanSubAnimation.IsPlaying("HumanPickUpRiffle"))
                    {
                        TouchScreenObj.SetActive(true);
                        ZoomOffButtonObj.SetActive(true);

                        // At night, while aiming, the fog is pushed out to the main loop's far
                        // clip plane.
                        if (DayNight.timeInHours > 18f || DayNight.timeInHours < 5f)
                        {
                            RenderSettings.fogStartDistance = -50f;
                            RenderSettings.fogEndDistance = OurDinoMainLoop.FarClipPlaneMax;
                        }

                        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
                        {

                            // The Go button and driver model appear only when the NPC is set to
                            // drive.
                            if (DriverSteer)
                            {
                                BrakeGoGUIObj.SetActive(true);

                                DriverObj.SetActive(true);
                            }

                            BrakeStopGUIObj.SetActive(false);
                        }

                        if (!OurShooterGameCamera.GyroOn && !OurDinoMainLoop.TVVersion)
                        {
                            JoystickGUIObj.SetActive(true);
                        }

                        DisplayScope = true;
                    }
                }

                if (DisplayScope)
                {
                    if (!BulletFiring)
                    {
                        // Holding the axis changes zoom by 0.01 per frame, about 100 frames from
                        // no zoom to full. ZoomKeyTouch clamps the value to 0..1 and pushes it to
                        // the slider.
                        if (player.GetButton("Vertical"))
                        {
                            ZoomKeyY += 0.01f;

                            ZoomKeyTouch();
                        }

                        if (player.GetNegativeButton("Vertical"))
                        {
                            ZoomKeyY -= 0.01f;

                            ZoomKeyTouch();
                        }

                        // Y lowers the rifle, A fires, and X toggles between go and stop according
                        // to which of the two buttons is shown.
                        if (player.GetButtonDown("Y"))
                        {
                            JeepLayRiffleSetup();
                        }

                        if (player.GetButtonDown("A"))
                        {
                            FireButtonClicked();
                        }

                        if (player.GetButtonDown("X"))
                        {
                            if (BrakeGoGUIObj.activeSelf)
                            {
                                BrakeGo();
                            }
                            else
                            {
                                if (BrakeStopGUIObj.activeSelf)
                                {
                                    BrakeStop();
                                }
                            }
                        }

                        // ZoomSfx is true on frames where the zoom changed, including changes made
                        // just above, so the sound keeps playing while changes continue and stops
                        // on the first frame without one.
                        if (ZoomSfx)
                        {
                            ZoomSfx = false;
                            OldZoomKeyY = ZoomKeyY;
                            ZoomSfxOn();
                        }
                        else
                        {
                            ZoomCheckSfxOff();
                        }
                    }
                }

                return;
            }
            else if (JeepLayRiffle)
            {
                // Lowering the rifle: JeepLayRiffleSetup runs the pick-up clip backwards, and when
                // it stops, driving is restored.
                if (!HumanSubAnimation.IsPlaying("HumanPickUpRiffle"))
                {
                    JeepLayRiffle = false;
                    CanJeepDrive = true;

                    if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
                    {
                        DriverSteerGUIObj.SetActive(true);
                        DriverColObj.SetActive(false);
                    }

                    WalkButtonGUIObj.SetActive(true);
                    ZoomGUIObj.SetActive(true);

                    RadarObj.SetActive(true);
                    PauseAreaObj.SetActive(true);

                    if (!OurDinoMainLoop.TVVersion)
                    {
                        JoystickGUIObj.SetActive(true);
                    }
                }

                // The figure is pinned every frame, including the frame on which the transition
                // ends.
                HumanSubTransform.position = JeepHumanInsideTrans.position;
                HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
                HumanTransform.position = HumanSubTransform.position;

                return;
            }
            else
            {
                // On foot or idle: beyond 80 units, both shadows are hidden and Update returns,
                // skipping entry, snow and driving work.
                RangerDistance = Vector3.Distance(JeepTransform.position, HumanTransform.position);

                if (RangerDistance < 80f)
                {
                    // Within range, one shadow is turned on if neither is active yet: the
                    // real-time one on HighestVersion, the simple one otherwise.
                    if (!JeepShadwoRealObj.activeSelf && !JeepShadwoObj.activeSelf)
                    {
                        if (HighestVersion)
                        {
                            JeepShadwoRealObj.SetActive(true);
                        }
                        else
                        {
                            JeepShadwoObj.SetActive(true);
                        }
                    }
                }
                else
                {
                    JeepShadwoRealObj.SetActive(false);
                    JeepShadwoObj.SetActive(false);

                    return;
                }

                // Entry needs the countdown gone, nobody driving, and a live ranger who is not on
                // a horse or bike, is allowed to enter and stands within 2 units.
                if (!JeepEnterCounterObj.activeSelf)
                {
                    if (!CanJeepDrive)
                    {
                        if (!RangerDead)
                        {
                            if (!OurAIHumanCharController.HorseRide && !OurAIHumanCharController.BikeRide && OurAIHumanCharController.RangerAbleToEnter)
                            {
                                if (RangerDistance < 2f)
                                {
                                    // Fuel is reloaded from PlayerPrefs here. With no spare can,
                                    // an empty tank and limited gas, only the gas GUI is shown and
                                    // the ranger stays outside.
                                    GasLevelNo = PlayerPrefs.GetInt("GasLevelNo");
                                    GasCansNo = PlayerPrefs.GetInt("GasCansNo");

                                    if (GasCansNo == 0 && GasLevelNo == 0 && !UnlimtedGas)
                                    {
                                        GasCansGUIObj.SetActive(true);
                                    }
                                    else
                                    {
                                        // "f0" prints whole numbers, for example "x2" and "45%".
                                        GasCansNoLabel.text = "x" + GasCansNo.ToString("f0");
                                        GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";

                                        // In these game modes the ranger must also be more than 5
                                        // units from the portal mirror.
                                        if (AssassinGame || DinoSafariGame || Dino2Game || ZombieDinoGame || IceAgeGame)
                                        {

                                            RangerDistance = Vector3.Distance(PortalMirrorTransform.position, HumanTransform.position);

                                            if (RangerDistance > 5f)
                                            {
                                                JeepEnterSetup();
                                            }
                                        }
                                        else
                                        {
                                            JeepEnterSetup();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The snow object is toggled only in AssassinGame and IceAgeGame, shown within 115
            // units of the snow area.
            if (AssassinGame || IceAgeGame)
            {
                RangerDistance = Vector3.Distance(SnowAreaTransform.position, HumanTransform.position);

                if (RangerDistance < 115f)
                {
                    if (!SnowObj.activeSelf)
                    {
                        SnowObj.SetActive(true);
                    }
                }
                else
                {
                    SnowObj.SetActive(false);
                }
            }

            // Driving phase: buttons start transitions only when no bullet is in flight and the
            // game is not paused, while the pinning and world checks below run every frame.
            if (CanJeepDrive)
            {
                if (DisplayScope)
                {
                     
                }
                else
                {
                    if (!BulletFiring)
                    {
                        if (!OurSceneController.GamePaused)
                        {
                            // A exits, Y raises the rifle, and X hands the wheel to the NPC driver
                            // when that button is shown.
                            if (player.GetButtonDown("A"))
                            {
                                JeepExitSetup();
                            }

                            if (player.GetButtonDown("Y"))
                            {
                                JeepPickRiffleSetup();
                            }

                            if (player.GetButtonDown("X"))
                            {
                                if (DriverSteerGUIObj.activeSelf)
                                {
                                    DriverSteerSetUp();
                                }
                            }
                        }
                    }
                }

                HumanSubTransform.position = JeepHumanInsideTrans.position;
                HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
                HumanTransform.position = HumanSubTransform.position;

                if (!UnlimtedGas)
                {
                    GasLevels();
                }


                // Mines 1 to 3 are checked against the seated figure each frame; index 0 is not
                // checked.
                for (iLoop = 1; iLoop < 4; iLoop++)
                {
                    if (OurAIHumanCharController.ProxMineActive[iLoop])
                    {
                        RangerDistance = Vector3.Distance(HumanSubTransform.position, OurAIHumanCharController.ProxMineTransform[iLoop].position);

                        // Inside 6 units the warning pitch rises and a per-mine counter runs. On
                        // the 91st frame in range the mine explodes, the animals and the AI
                        // controller are told it is off, the ranger dies, and this Update ends.
                        // Leaving the radius resets the count.
                        if (RangerDistance < 6)
                        {
                            ProxMinesSound[iLoop].pitch = 2f;
                            ProxMineExplodeCount[iLoop] = ProxMineExplodeCount[iLoop] + 1;
                            if (ProxMineExplodeCount[iLoop] > 90)
                            {
                                Instantiate(MineExposion, OurAIHumanCharController.ProxMineTransform[iLoop].position, OurAIHumanCharController.ProxMineTransform[iLoop].rotation);
                                AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
                                OurAIHumanCharController.TurnMineOff(iLoop);
                                OurAIHumanCharController.OnDie();
                                return;
                            }
                        }
                        else
                        {
                            ProxMinesSound[iLoop].pitch = 1f;
                            ProxMineExplodeCount[iLoop] = 0;
                        }
                    }
                }

                // One clip poses the wheel, starting at normalized time 0.4. Positive input plays
                // it backwards and freezes it at 0.1; negative input plays it forwards and freezes
                // it at 0.9. With zero input neither branch runs, and the clip keeps its last
                // speed.
                if (steerValue > 0f)
                {
                    if (!HumanSubAnimation.IsPlaying("HumanSteerRight"))
                    {
                        HumanSubAnimation.CrossFade("HumanSteerRight");
                        HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.4f;
                    }

                    if (HumanSubAnimation["HumanSteerRight"].normalizedTime <= 0.1f)
                    {
                        HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.1f;
                        HumanSubAnimation["HumanSteerRight"].speed = 0f;
                    }
                    else
                    {
                        HumanSubAnimation["HumanSteerRight"].speed = -1f;
                    }
                }

                if (steerValue < 0f)
                {
                    if (!HumanSubAnimation.IsPlaying("HumanSteerRight"))
                    {
                        HumanSubAnimation.CrossFade("HumanSteerRight");
                        HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.4f;
                    }

                    if (HumanSubAnimation["HumanSteerRight"].normalizedTime >= 0.9f)
                    {
                        HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.9f;
                        HumanSubAnimation["HumanSteerRight"].speed = 0f;
                    }
                    else
                    {
                        HumanSubAnimation["HumanSteerRight"].speed = 1f;
                    }
                }

                // Water is sampled every 21st frame with a 10-unit ray straight down from
                // JeepWaterDetectTrans.
                WaterCheckCount = WaterCheckCount + 1;

                if (WaterCheckCount >= 21)
                {
                    WaterCheckCount = 0;

                    if (Physics.Raycast(JeepWaterDetectTrans.position, -Vector3.up, out WaterRayHitSomething, 10))
                    {
                        if (WaterRayHitSomething.collider.tag == "Water")
                        {
                            if (!WaterSplash.activeSelf)
                            {
                                WaterSplash.SetActive(true);
                            }

                            // The surface height is the ray origin's y minus the hit distance, and
                            // the splash sits 0.03 above it; for example, origin 5.0 and distance
                            // 4.5 give 0.53. A ray that hits nothing leaves the splash as it was.
                            WaterSplashTransform.position = new Vector3(WaterSplashTransform.position.x, JeepWaterDetectTrans.position.y - WaterRayHitSomething.distance + 0.03f, WaterSplashTransform.position.z);
                        }
                        else if (WaterSplash.activeSelf)
                        {
                            WaterSplash.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    public void FixedUpdate()
    {
        // With the NPC driving, the NavMeshAgent moves the jeep and no input is read and no
        // CarController call is made.
        if (DriverSteer)
        {
            return;
        }

        if (CanJeepDrive)
        {
            // Touch axes from ETCInput take priority; Rewired is read only when both touch axes
            // are exactly 0.
            steerValue = Mathf.Clamp(ETCInput.GetAxis("Horizontal"), -1f, 1f);
            forwardValue = Mathf.Clamp(ETCInput.GetAxis("Vertical"), -1f, 1f);

            if (steerValue == 0f && forwardValue == 0f)
            {
                steerValue = Mathf.Clamp(player.GetAxis("Horizontal"), -1f, 1f);
                forwardValue = Mathf.Clamp(player.GetAxis("Vertical"), -1f, 1f);
            }

            handbrakeValue = 0f;
        }

        // When blocked or paused, all inputs are cleared and the handbrake applied, overriding
        // whatever was just read.
        if (!CanJeepDrive || OurSceneController.GamePaused)
        {
            steerValue = 0f;
            forwardValue = 0f;
            reverseValue = 0f;
            handbrakeValue = 1f;
        }

        // While the camera's flag is false, CarController.Move is not called and the engine sound
        // is left alone; JeepEnterSetup sets the flag, and finishing an exit or dying clears it.
        if (!OurShooterGameCamera.CanJeepDrive)
        {
            return;
        }

        // The Standard Assets CarController.Move clamps accel to 0..1 and uses only the negative
        // part of footbrake, so one axis drives forward when positive and brakes or reverses when
        // negative.
        CarController.Move(steerValue, forwardValue, forwardValue, handbrakeValue);

         speedForward = Vector3.Dot(JeepRigidBody.velocity, JeepTransform.forward);

        // The idle pitch rises with forward speed as 1 + speed / 6, kept within 0.75..2.5. For
        // example, 6 units/s gives 2, and reversing at 3 gives 0.5, which clamps to 0.75.
        EngineIdleSound.pitch = Mathf.Clamp(1f + speedForward / 6, 0.75f, 2.5f);

        // Forward motion starts the loop and pushes the stop deadline out. The sound stops only
        // when forward speed is exactly 0 and that deadline has passed, so reversing neither
        // extends nor ends it.
        if (speedForward > 0)
        {
            if (!EngineIdleSound.isPlaying)
            {
                EngineIdleSound.Play();
            }

            killEngine = Time.time + killEngineSoundTimeout;
        }
        else if (speedForward == 0 && EngineIdleSound.isPlaying && Time.time > killEngine)
        {
            EngineIdleSound.Stop();
        }
    }

    /// <summary>
    /// Hands the wheel to the NPC. DriverSteer is set first so JeepPickRiffleSetup takes its driver
    /// branch, which shows the scope at once without the pick-up animation.
    /// </summary>
    public void DriverSteerSetUp()
    {
        DriverSteer = true;

        BrakeGoAction = false;
        BrakeStopAction = false;

        // The splash is updated only in Update's driving block, which stops running once the rifle
        // is up, so it is hidden here.
        if (WaterSplash.activeSelf)
        {
            WaterSplash.SetActive(false);
        }
        
        JeepPickRiffleSetup();
    }

    /// <summary>
    /// Starts NPC driving toward a random spawn point (indices 0 to 39) at least 40 units away,
    /// then swaps the Go button for Stop in Safari modes; on each arrival Update chooses a new
    /// target.
    /// </summary>
    public void BrakeGo()
    {
        NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;

        while (Vector3.Distance(NavDestination, JeepTransform.position) <40 )
        {
            NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
        }

        // The agent is enabled before SetDestination, which needs an active agent.
        JeepNavMeshAgent.enabled = true;
        JeepNavMeshAgent.SetDestination(NavDestination);
        JeepNavMeshAgent.isStopped = false;

        EngineStartSound.Play();
        EngineIdleSound.Play();

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            BrakeGoGUIObj.SetActive(false);
            BrakeStopGUIObj.SetActive(true);
        }
    }

    /// <summary>
    /// Expects JeepNavMeshAgent to be assigned and enabled: it halts the agent, disables it and
    /// stops the idle loop, then swaps Stop back to Go in Safari modes.
    /// </summary>
    public void BrakeStop()
    {
        JeepNavMeshAgent.isStopped = true;
        JeepNavMeshAgent.enabled = false;

        EngineIdleSound.Stop();

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            BrakeGoGUIObj.SetActive(true);
            BrakeStopGUIObj.SetActive(false);
        }
    }

    /// <summary>
    /// Performs the same halt, but guarded against a missing or already disabled agent, and hides
    /// all three driver buttons instead of showing Go.
    /// </summary>
    public void PauseBrakeStop()
    {
        if (JeepNavMeshAgent != null)
        {
            if (JeepNavMeshAgent.enabled)
            {
                JeepNavMeshAgent.isStopped = true;
                JeepNavMeshAgent.enabled = false;
            }
        }

        EngineIdleSound.Stop();

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            BrakeGoGUIObj.SetActive(false);
            BrakeStopGUIObj.SetActive(false);
            DriverSteerGUIObj.SetActive(false);
        }
    }

    /// <summary>
    /// Begins entering, and is refused while any transition flag is set. It hides the on-foot
    /// ranger, plays the door and EnterJeep clips, unfreezes the rigidbody that StopJeep left
    /// kinematic, and sets the follow camera's jeep height and distance. Update's JeepEnter branch
    /// finishes once EnterJeep stops. Callers are Update's proximity check and Restart in Safari
    /// modes outside the tutorial.
    /// </summary>
    public void JeepEnterSetup()
    {
        if (JeepEnter)
        {
            return;
        }
        else
        {
            if (JeepExit)
            {
                return;
            }
            else
            {
                if (JeepPickRiffle)
                {
                    return;
                }
                else
                {
                    if (JeepLayRiffle)
                    {
                        return;
                    }
                }
            }
        }

        JeepEnter = true;
        JeepGettingOut = false;

        OurHorse.HorseWhistled = false;

        RadarObj.SetActive(false);
        PauseAreaObj.SetActive(false);

        // The horse's stopping distance stays at 12 until a finished exit restores 4.25.
        OurHorseNavAgent.stoppingDistance = 12f;
        OurDinoMainLoop.FadeIn();

        OurAIHumanCharController.CampFireButtonObj.SetActive(false);

        OurAIHumanCharController.NightVisionOff();

        if (PortalMirrorObj != null)
        {
            PortalMirrorObj.SetActive(false);
        }

        EngineStartSound.Play();
        EngineIdleSound.volume = 0.8f;

        HumanObj.SetActive(false);
        HumanSubObj.SetActive(true);

        JeepDoorAnimation.Play("DoorEnter");
        HumanSubAnimation.Play("EnterJeep");

        GasCanisterObj.SetActive(false);

        HumanSubRealShadowObj.SetActive(false);

        HumanSubTransform.position = JeepHumanInsideTrans.position;
        HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
        HumanTransform.position = HumanSubTransform.position;

        JeepDoorRealShadowObj.SetActive(false);

        GunAimTarget.SetActive(false);

        OurShooterGameCamera.CanJeepDrive = true;

        OurAIHumanCharController.RangerInJeep = true;

        OurShooterGameCamera.SmoothFollowJeepHeight = 2f;
        OurShooterGameCamera.SmoothFollowJeepDistance = 7f;

        CarSmokeObj.SetActive(true);

        // WakeUp followed by clearing isKinematic lets the body respond to CarController forces
        // again.
        JeepRigidBody.WakeUp();

        JeepRigidBody.isKinematic = false;

        handbrakeValue = 0f;

        CompoundBowObj.SetActive(false);
        OurWeaponStateController.CompoundBowOn = false;

        OurAIHumanCharController.RangerInJeep = true;
        OurAIHumanCharController.RangerAbleToEnter = false;

        OurAIHumanCharController.ItemVeiwClose();

        ItemMirrorObj.SetActive(false);

        ItemStrapObj.SetActive(false);
        ItemMediKitObj.SetActive(false);

        ItemStrapAmountObj.SetActive(false);
        ItemMediKitAmountObj.SetActive(false);

        JoystickRightGUIObj.SetActive(false);

        if (OurDinoMainLoop.TVVersion)
        {
            TVControlsGame.TVGameScreen = false;
        }

        // Night fog while driving spans 0 to 20.
        if (DayNight.timeInHours > 18f || DayNight.timeInHours < 5f)
        {
            RenderSettings.fogStartDistance = 0f;
            RenderSettings.fogEndDistance = 20f;
        }

        WeaponsGUIObj.SetActive(false);


        // The gas GUI is shown only when fuel is limited.
        if (!UnlimtedGas)
        {
            GasCansGUIObj.SetActive(true);
        }
    }

    /// <summary>
    /// Begins exiting, and is refused while any transition runs or when there is no ground to step
    /// onto beside the jeep.
    /// </summary>
    public void JeepExitSetup()
    {
        if (JeepEnter)
        {
            return;
        }
        else
        {
            if (JeepExit)
            {
                return;
            }
            else
            {
                if (JeepPickRiffle)
                {
                    return;
                }
                else
                {
                    if (JeepLayRiffle)
                    {
                        return;
                    }
                }
            }
        }

        // Builds the exit test point: it starts at the jeep, steps 1.6 units to the jeep's left
        // and 0.2 back, then rises 3 units in its parent's space through localPosition, ready to
        // cast down.
        HumanExitTestTransform.position = JeepTransform.position;
        HumanExitTestTransform.position = HumanExitTestTransform.position + JeepTransform.TransformDirection(Vector3.left * 1.6f);
        HumanExitTestTransform.position = HumanExitTestTransform.position + JeepTransform.TransformDirection(-Vector3.forward * 0.2f);
        HumanExitTestTransform.localPosition = new Vector3(HumanExitTestTransform.localPosition.x, HumanExitTestTransform.localPosition.y + 3f, HumanExitTestTransform.localPosition.z);

        // Casts a ray down up to 25 units on ExitLayerMask. No hit, a "Wall" hit, or ground within
        // 0.5 units each abort the exit and leave the player driving.
        if (Physics.Raycast(HumanExitTestTransform.position, -Vector3.up, out OurRayHit, 25f, ExitLayerMask))
        {
            if (OurRayHit.collider.tag == "Wall")
            {
                return;
            }
            else
            {
                if (OurRayHit.distance > 0.5f)
                {
                    JeepHumanExitTrans.position = HumanExitTestTransform.position;
                    // The exit point is set 0.2 units above the hit ground; for example, a test y
                    // of 10 and a hit distance of 3 give y 7.2.
                    JeepHumanExitTrans.position = new Vector3(JeepHumanExitTrans.position.x, HumanExitTestTransform.position.y - OurRayHit.distance + 0.2f, JeepHumanExitTrans.position.z);
                }
                else
                {
                    return;
                }
            }
        }
        else
        {
            return;
        }

        JeepExit = true;
        RadarObj.SetActive(false);
        PauseAreaObj.SetActive(false);

        // Clearing CanJeepDrive makes FixedUpdate zero the input and apply the handbrake until
        // re-entry.
        CanJeepDrive = false;

        handbrakeValue = 1f;

        JeepDoorAnimation.Play("DoorExit");
        HumanSubAnimation.Play("ExitJeep");

        HumanSubRealShadowObj.SetActive(false);

        HumanWaterSplash.SetActive(false);
        HumanSubWaterSplash.SetActive(false);

        WaterSplash.SetActive(false);

        JeepGlassOutsideObj.SetActive(true);

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            DriverSteerGUIObj.SetActive(false);
            DriverObj.SetActive(false);
            DriverColObj.SetActive(false);
            BrakeGoGUIObj.SetActive(false);
            BrakeStopGUIObj.SetActive(false);
        }

        GasCansGUIObj.SetActive(false);
        WalkButtonGUIObj.SetActive(false);
        ZoomGUIObj.SetActive(false);

        CarSmokeObj.SetActive(false);

        HeartBeatSound.Stop();
    }

    /// <summary>
    /// Raises the rifle, and is refused while any transition runs. With the NPC driving, it shows
    /// the scope and brake buttons at once. Otherwise it plays the pick-up clips forwards, and
    /// Update shows the scope when they stop. Both paths reset zoom to 60 degrees and load 3
    /// rounds.
    /// </summary>
    public void JeepPickRiffleSetup()
    {
        if (JeepEnter)
        {
            return;
        }
        else
        {
            if (JeepExit)
            {
                return;
            }
            else
            {
                if (JeepPickRiffle)
                {
                    return;
                }
                else
                {
                    if (JeepLayRiffle)
                    {
                        return;
                    }
                }
            }
        }

        // Any open quest panel is closed first.
        if (OurQuest.QuestObj.activeSelf)
        {
            OurQuest.QuestClose();
        }

        JeepPickRiffle = true;
        RadarObj.SetActive(false);
        PauseAreaObj.SetActive(false);

        CanJeepDrive = false;

        handbrakeValue = 1f;

        if (DriverSteer)
        {
            OurShooterGameCamera.ZoomInEnd();

            TouchScreenObj.SetActive(true);
            ZoomOffButtonObj.SetActive(true);

            if (DriverSteer)
            {
                BrakeGoGUIObj.SetActive(true);

                DriverObj.SetActive(true);
                DriverColObj.SetActive(true);
            }
            
            BrakeStopGUIObj.SetActive(false);

            if (!OurShooterGameCamera.GyroOn && !OurDinoMainLoop.TVVersion)
            {
                JoystickGUIObj.SetActive(true);
            }

            DisplayScope = true;
        }
        else
        {
            OurShooterGameCamera.CameraJeepZoom = true;
            DisplayScope = false;

            HumanSubAnimation.CrossFade("HumanPickUpRiffle");
            JeepRiffleAnimation.CrossFade("RifflePickUp");
            HumanSubAnimation["HumanPickUpRiffle"].speed = 1f;
            JeepRiffleAnimation["RifflePickUp"].speed = 1f;

            JoystickGUIObj.SetActive(false);
        }

        OurShooterGameCamera.CameraJeepZoomOut = false;

        // The follow camera sits behind the jeep when the NPC drives, and at the focus transform
        // when aiming by hand.
        if (DriverSteer)
        {
            OurShooterGameCamera.SmoothFollowJeepTarget = CameraRifleBackTransform;
        }
        else
        {
            OurShooterGameCamera.SmoothFollowJeepTarget = CameraRifleFocusTransform;
        }

        // Resets the zoom: both cameras go to 60 degrees, the slider to 0, and the far clip and
        // layer 2's cull distance to the main loop's maximum.
        ZoomLength = 60f;

        OurCamera.fieldOfView = ZoomLength;
        OurCamera.farClipPlane = OurDinoMainLoop.FarClipPlaneMax;
        ScopeZoomSliderUI.value = 0f;
        OurSkyBoxCamera.fieldOfView = ZoomLength;

        distances[2] = OurCamera.farClipPlane;
        OurCamera.layerCullDistances = distances;

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            DriverSteerGUIObj.SetActive(false);
        }

        WalkButtonGUIObj.SetActive(false);
        ZoomGUIObj.SetActive(false);

        AnimalQuestObj.SetActive(false);

        // The magazine is refilled to 3 on every pick-up.
        JeepRifleBulletsNo = 3;
    }

    /// <summary>
    /// Lowers the rifle. It does not test JeepPickRiffle, because it is entered from that state and
    /// clears it. It undoes the rifle view, ends NPC driving, unfreezes the rigidbody and plays the
    /// pick-up clips backwards so that Update's JeepLayRiffle branch can finish.
    /// </summary>
    public void JeepLayRiffleSetup()
    {
        if (JeepEnter)
        {
            return;
        }
        else
        {
            if (JeepExit)
            {
                return;
            }
            else
            {
                if (JeepLayRiffle)
                {
                    return;
                }
            }
        }

        JeepLayRiffle = true;

        // Replaces the focus target for good, so later manual pick-ups aim the camera at
        // CameraRifleFrontTransform.
        CameraRifleFocusTransform = CameraRifleFrontTransform;

        RadarObj.SetActive(false);
        PauseAreaObj.SetActive(false);

        JeepPickRiffle = false;
        DisplayScope = false;

        // In Safari modes the NavMesh obstacle is enabled and an enabled agent is disabled.
        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            if (JeepNavMeshAgent != null)
            {
                JeepNavMeshAgentObstacle.SetActive(true);

                if (JeepNavMeshAgent.enabled)
                {
                    JeepNavMeshAgent.isStopped = false;
                    JeepNavMeshAgent.enabled = false;
                }
            }
        }

        OurShooterGameCamera.CameraJeepZoomOut = true;
        OurShooterGameCamera.CameraJeepZoom = false;
        OurShooterGameCamera.InJeepRifleCam = false;

        ZoomSound.Stop();
        ZoomSfx = false;

        HeartBeatSound.Stop();

        JeepRigidBody.WakeUp();
        JeepRigidBody.isKinematic = false;

        ZoomLength = 60f;

        OurCamera.fieldOfView = ZoomLength;
        OurCamera.farClipPlane = OurDinoMainLoop.FarClipPlaneMax;
        OurSkyBoxCamera.fieldOfView = ZoomLength;

        distances[2] = OurCamera.farClipPlane;
        OurCamera.layerCullDistances = distances;
        NightVisionEffect.enabled = false;

        // The fog start returns to 0 at any hour; the end is set to 20 only at night.
        RenderSettings.fogStartDistance = 0f;

        if (DayNight.timeInHours > 18f || DayNight.timeInHours < 5f)
        {
            RenderSettings.fogEndDistance = 20f;
        }

        // Keeps the shooter camera's own zoom in step with the 60-degree reset.
        OurShooterGameCamera.ZoomLength = ZoomLength;

        DriverSteer = false;

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            DriverObj.SetActive(false);
            BrakeGoGUIObj.SetActive(false);
            BrakeStopGUIObj.SetActive(false);
        }

        HumanSubObj.SetActive(true);

        RiffleObj.SetActive(true);

        TouchScreenObj.SetActive(false);
        ZoomOffButtonObj.SetActive(false);

        GunAimTarget.SetActive(false);

        ZoomScopeImage.SetActive(false);
        ScopeZoomGUIObj.SetActive(false);

        JoystickGUIObj.SetActive(false);

        RiffleAllObj.SetActive(false);

        RiffleBulletGUIObj[1].SetActive(false);
        RiffleBulletGUIObj[2].SetActive(false);
        RiffleBulletGUIObj[3].SetActive(false);

        // Setting normalized time to 1 and speed to -1 before CrossFade plays the pick-up in
        // reverse, from raised to lowered.
        HumanSubAnimation["HumanPickUpRiffle"].normalizedTime = 1f;
        JeepRiffleAnimation["RifflePickUp"].normalizedTime = 1f;
        HumanSubAnimation["HumanPickUpRiffle"].speed = -1f;
        JeepRiffleAnimation["RifflePickUp"].speed = -1f;
        HumanSubAnimation.CrossFade("HumanPickUpRiffle");
        JeepRiffleAnimation.CrossFade("RifflePickUp");

        if (HighestVersion)
        {
            JeepShadwoRealObj.SetActive(true);
        }
        else
        {
            JeepShadwoObj.SetActive(true);
        }
    }

    /// <summary>
    /// Ends the bullet view. A flight still under way is first resolved with one ray over the rest
    /// of the 145-unit range; for example, after 100 units the ray covers 45.
    /// </summary>
    public void RifleEndBulletCam()
    {
        if (BulletFiring)
        {
            if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, 145f - BulletDistance, BulletLayerMask))
            {
                HitSomething();
            }
        }

        EndBulletCam();
    }

    /// <summary>
    /// Hides the bullet, clears BulletFiring, brings back the main camera and scope controls,
    /// awards the long-shot trophy and refreshes the round icons.
    /// </summary>
    public void EndBulletCam()
    {
        RiffleBulletObj.SetActive(false);

        BulletFiring = false;
        CameraObj.SetActive(true);

        if (OurQuest.AnimalQuestShowing)
        {
            AnimalQuestObj.SetActive(true);
        }

        ScopeZoomGUIObj.SetActive(true);

        // On non-mobile builds the joystick is switched off again straight away, so it shows only
        // on mobile without gyro or TV input.
        if (!OurShooterGameCamera.GyroOn && !OurDinoMainLoop.TVVersion)
        {
            JoystickGUIObj.SetActive(true);
        }

        if (!MobileVersion)
        {
            JoystickGUIObj.SetActive(false);
        }
        else
        {
            TouchScreenObj.SetActive(true);
            ZoomOffButtonObj.SetActive(true);
        }

        ZoomOffButtonObj.SetActive(true);

        // A shot that flew more than 95 units adds one to trophy 7, which is saved immediately.
        if (BulletDistance > 95)
        {
            GetTrophyData[7] = GetTrophyData[7] + 1;
            PlayerPrefs.SetInt("TrophyEmblemDataAmount7", GetTrophyData[7]);
            PlayerPrefs.Save();
        }

        TouchRiffleObj.SetActive(false);

        RiffleBulletSetup();

        HeartBeatSound.Play();
    }

    /// <summary>
    /// Applies RayHitSomething: it passes the hit to OurGunAimer, broadcasts OnFire with the hit
    /// point to every component under AnimalsObj, then handles jeep-specific targets.
    /// </summary>
    public void HitSomething()
    {
        OurGunAimer.RayHitSomething = RayHitSomething;

        AnimalsObj.BroadcastMessage("OnFire", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            // In Safari modes, hitting the NPC driver's collider kills through JeepDie and skips
            // the glass and impact effects.
            if (RayHitSomething.rigidbody == DriverColRigidBody)
            {
                OurAIHumanCharController.JeepDie();
                return;
            }
        }

        // Hitting the inner windscreen pane swaps the intact screen for the shattering pieces;
        // JeepGlassSmash hides those once the front-glass animation stops.
        if (RayHitSomething.rigidbody == JeepGlassInsideRigidBody)
        {
            JeepWindScreenObj.SetActive(false);

            JeepGlassFrontObj.SetActive(true);
            JeepGlassInsideObj.SetActive(true);

            GlassSmashSound.pitch = 1f;
            GlassSmashSound.Play();

            JeepGlassBreaking = true;

            OurDinoMainLoop.AwayTweenerBegin();
        }
        else
        {
            // Impact particles and sound play only when the main loop's BulletHitSomething is not
            // already set.
            if (!OurDinoMainLoop.BulletHitSomething)
            {
              
                Instantiate(HitParticles, RayHitSomething.point, RayHitSomething.transform.rotation);
               
                AudioSource.PlayClipAtPoint(HitSound, RayHitSomething.transform.position, 0.6f);
            }
        }
    }

    /// <summary>
    /// Shatters the windscreen when the last hit stored in OurGunAimer landed on either glass
    /// rigidbody; both panes lead to the same result.
    /// </summary>
    public void OnFire(Vector3 HitPoint)
    {
        if (OurGunAimer.RayHitSomething.rigidbody == JeepGlassFrontRigidBody)
        {
            JeepWindScreenObj.SetActive(false);

            JeepGlassFrontObj.SetActive(true);
            JeepGlassInsideObj.SetActive(true);

            GlassSmashSound.pitch = 1f;
            GlassSmashSound.Play();

            JeepGlassBreaking = true;

            OurDinoMainLoop.AwayTweenerBegin();
        }
        else
        {
            if (OurGunAimer.RayHitSomething.rigidbody == JeepGlassInsideRigidBody)
            {
                JeepWindScreenObj.SetActive(false);

                JeepGlassFrontObj.SetActive(true);
                JeepGlassInsideObj.SetActive(true);

                GlassSmashSound.pitch = 1f;
                GlassSmashSound.Play();

                JeepGlassBreaking = true;

                OurDinoMainLoop.AwayTweenerBegin();
            }
        }
    }

    /// <summary>
    /// Called at the start of each jeep Update. Once the front-glass animation is no longer
    /// playing, the breaking state ends and both shard objects are hidden, leaving no windscreen
    /// until Restart shows it again.
    /// </summary>
    public void JeepGlassSmash()
    {
        if (JeepGlassBreaking)
        {
            if (!JeepGlassFrontAnimation.isPlaying)
            {
                JeepGlassBreaking = false;

                JeepGlassFrontObj.SetActive(false);
                JeepGlassInsideObj.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Burns fuel while driving, one percent per GasCountWait + 1 unpaused calls from Update. At 0
    /// percent a spare can refills the tank to 100, and with no cans left it tries to get the
    /// ranger out. The values are saved after each tick, and the gauge is refreshed on every call.
    /// </summary>
    public void GasLevels()
    {
        if (OurSceneController.GamePaused)
        {
            return;
        }

        if (UnlimtedGas)
        {
            return;
        }

        GasLevelCountNo = GasLevelCountNo + 1;

        if (GasLevelCountNo > GasCountWait)
        {
            GasLevelCountNo = 0;

            // For example, 0 percent with 2 cans becomes 100 percent with 1. At 0 with no cans,
            // JeepExitSetup is called; if it refuses, it is called again on the next tick.
            if (GasLevelNo > 0)
            {
                GasLevelNo = GasLevelNo - 1;
                GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";
            }
            else
            {
                if (GasCansNo > 0)
                {
                    GasLevelNo = 100;

                    GasCansNo = GasCansNo - 1;
                    GasCansNoLabel.text = "x" + GasCansNo.ToString("f0");
                    GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";
                }
                else
                {
                    JeepExitSetup();
                }
            }

            PlayerPrefs.SetInt("GasCansNo", GasCansNo);
            PlayerPrefs.SetInt("GasLevelNo", GasLevelNo);
            PlayerPrefs.Save();
        }



        // Gauge thresholds: above 70 shows slot 3, above 35 slot 2, above 10 slot 1, and anything
        // else slot 0. For example, 50 percent shows only slot 2.
        if (GasLevelNo > 70)
        {
            GasCansGUIImageObj[3].SetActive(true);
            GasCansGUIImageObj[2].SetActive(false);
            GasCansGUIImageObj[1].SetActive(false);
            GasCansGUIImageObj[0].SetActive(false);
        }
        else
        {
            if (GasLevelNo > 35)
            {
                GasCansGUIImageObj[2].SetActive(true);
                GasCansGUIImageObj[3].SetActive(false);
                GasCansGUIImageObj[1].SetActive(false);
                GasCansGUIImageObj[0].SetActive(false);
            }
            else
            {
                if (GasLevelNo > 10)
                {
                    GasCansGUIImageObj[1].SetActive(true);
                    GasCansGUIImageObj[3].SetActive(false);
                    GasCansGUIImageObj[2].SetActive(false);
                    GasCansGUIImageObj[0].SetActive(false);
                }
                else
                {
                    GasCansGUIImageObj[0].SetActive(true);
                    GasCansGUIImageObj[3].SetActive(false);
                    GasCansGUIImageObj[2].SetActive(false);
                    GasCansGUIImageObj[1].SetActive(false);
                }
            }
        }
    }

    public void ZoomSfxOn()
    {
        if (!ZoomSound.isPlaying)
        {
            ZoomSound.Play();
        }

    }

    public void ZoomSfxOff()
    {
        ZoomSound.Stop();
    }

    /// <summary>
    /// Called by Update on every frame without a zoom change, which ends the zoom sound.
    /// </summary>
    public void ZoomCheckSfxOff()
    {
        ZoomSound.Stop();
    }

    /// <summary>
    /// Reads the slider into ZoomKeyY without clamping, and applies it only if it differs from
    /// OldZoomKeyY.
    /// </summary>
    public void ZoomTouched()
    {
        ZoomKeyY = ScopeZoomSliderUI.value;

        if (ZoomKeyY != OldZoomKeyY)
        {
            ZoomTouchUpdate();
        }
    }

    /// <summary>
    /// Clamps key-driven zoom to 0..1 and writes it back to the slider so the UI follows the keys.
    /// </summary>
    public void ZoomKeyTouch()
    {
        ZoomKeyY = Mathf.Clamp(ZoomKeyY, 0f, 1f);
        ScopeZoomSliderUI.value = ZoomKeyY;

        if (ZoomKeyY != OldZoomKeyY)
        {
            ZoomTouchUpdate();
        }
    }

    /// <summary>
    /// Applies ZoomKeyY to both cameras and flags the zoom sound for Update.
    /// </summary>
    public void ZoomTouchUpdate()
    {
        ZoomSfx = true;


        // The field of view falls linearly from 60 to 0 as zoom goes from 0 to 1, then is held at
        // 1 or above; zoom 0.5 gives 30, and zoom 1 gives 1.
        ZoomLength = 60f - (60f  * ZoomKeyY);


        if (ZoomLength < 1f)
        {
            ZoomLength = 1f;
        }

        // The far clip grows as the view narrows, to FarClipPlaneMax + 60 - ZoomLength, so zoom
        // 0.5 adds 30. This line reads this class's FarClipPlaneMax field, while the rifle setup
        // methods read OurDinoMainLoop.FarClipPlaneMax.
        OurCamera.farClipPlane = FarClipPlaneMax + 60f - ZoomLength;
        distances[2] = OurCamera.farClipPlane;
        OurCamera.layerCullDistances = distances;

        OurCamera.fieldOfView = ZoomLength;
        OurSkyBoxCamera.fieldOfView = ZoomLength;
    }

    /// <summary>
    /// Fires one round when the scope is up and the cooldown has passed. It counts down the
    /// magazine, resolves any bullet still in flight, tries a 30-unit hitscan, and otherwise
    /// launches a simulated bullet for RiffleFire.
    /// </summary>
    public void FireButtonClicked()
    {
        // Ignored while the main loop's BulletHitSomething is set.
        if (OurDinoMainLoop.BulletHitSomething)
        {
            return;
        }

        ZoomSound.Stop();

        ZoomSfx = false;

        // The cooldown: a shot needs Time.time to be past the last shot plus MinTimeBetweenPlays.
        if (Time.time > (MinTimeBetweenPlays + TimeSinceLastPlay))
        {
            if (DisplayScope)
            {
                TimeSinceLastPlay = Time.time;
                AnimalQuestObj.SetActive(false);
                RadarObj.SetActive(false);
                PauseAreaObj.SetActive(false);

                TouchScreenObj.SetActive(false);
                ZoomOffButtonObj.SetActive(false);

                RiffleFireSound.Play();

                // Three rounds per magazine. Going from 3 to 2 and from 2 to 1 sets a 0.5 s
                // cooldown; the third shot plays the reload, sets 0.75 s and refills to 3 at once.
                JeepRifleBulletsNo = JeepRifleBulletsNo - 1;

                if (JeepRifleBulletsNo < 1)
                {
                    RiffleReloadSound.Play();
                    MinTimeBetweenPlays = 0.75f;

                    JeepRifleBulletsNo = 3;
                }
                else
                {
                    MinTimeBetweenPlays = 0.5f;
                }

                RiffleBulletSetup();

                OurDinoMainLoop.BulletHitSomething = false;

                // A bullet still flying is resolved instantly over what remains of its 145-unit
                // range, at least 1 unit, before the new shot starts.
                if (BulletFiring)
                {
                    BulletRemainDistance = 145f - BulletDistance;

                    if (BulletRemainDistance < 1f)
                    {
                        BulletRemainDistance = 1f;
                    }

                    if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, BulletRemainDistance, BulletLayerMask))
                    {
                        HitSomething();
                        EndBulletCam();
                        return;
                    }
                }

                // The new shot starts from the main camera, and anything within 30 units is hit at
                // once without the bullet camera.
                BulletTransform.position = CameraTransform.position;
                BulletTransform.rotation = CameraTransform.rotation;

                if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, 30f, BulletLayerMask))
                {
                    HitSomething();
                    EndBulletCam();
                    return;
                }

                BulletFiring = true;

                // The simulated bullet begins 1.25 units ahead of the camera.
                BulletTransform.position = BulletTransform.position + BulletTransform.TransformDirection(Vector3.forward * 1.25f);

                RiffleBulletObj.SetActive(true);

                // The bullet camera's night vision follows the main camera's setting.
                if (NightVisionEffect.enabled)
                {
                    NightVisionEffectBullet.enabled = true;
                }
                else
                {
                    NightVisionEffectBullet.enabled = false;
                }

                // Fresh flight state: 2.5 units per frame, no drop, a 90-degree bullet camera and
                // no slow motion.
                BulletSpeed = 2.5f;
                BulletDistance = 0f;

                BulletHeight = 0f;

                BulletHitWait = 0;

                if (!MobileVersion)
                {
                    BulletCamera.farClipPlane = 60f;
                }

                BulletCamFieldView = 90f;
                BulletCamera.fieldOfView = BulletCamFieldView;
                BulletCamViewAm = 0f;
                BulletSlowMo = false;

                Bullet60ImageObj.SetActive(false);

                ScopeZoomGUIObj.SetActive(false);

                JoystickGUIObj.SetActive(false);

                TouchRiffleObj.SetActive(true);

                // The main camera is switched off while the bullet camera shows the flight.
                CameraObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Advances the bullet one step per Update while BulletFiring is set.
    /// </summary>
    public void RiffleFire()
    {
        if (BulletFiring)
        {
            // In slow motion, frames are counted up to 120 before the view ends. Meanwhile the
            // bullet creeps backwards by 0.0003 of its distance per frame, for example 0.03 units
            // at 100 units out, under a 45-degree view.
            if (BulletSlowMo)
            {
                BulletHitWait = BulletHitWait + 1;

                if (BulletHitWait > 120)
                {
                    EndBulletCam();
                }

                BulletTransform.position = BulletTransform.position + BulletTransform.TransformDirection(Vector3.forward * -(BulletDistance * 0.0003f));
                BulletCamera.fieldOfView = 45f;
            }
            else
            {
                // An 8-unit look-ahead ray covers the next step, which starts at 2.5 units, so a
                // hit ends the flight before the bullet moves past the target.
                if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, 8f, BulletLayerMask))
                {
                    HitSomething();
                    EndBulletCam();
                    return;
                }

                // Past 25 units the view narrows from 90 toward 25 by a growing step (0, 0.025,
                // 0.05, ...). After n steps it has narrowed 0.0125 × n × (n - 1) degrees, so it
                // takes 73 steps to reach 25 or below, where it stops.
                if (BulletCamFieldView > 25f)
                {
                    if (BulletDistance > 25f)
                    {
                        BulletCamFieldView = BulletCamFieldView - BulletCamViewAm;
                        BulletCamera.fieldOfView = BulletCamFieldView;

                        BulletCamViewAm = BulletCamViewAm + 0.025f;
                    }
                }

                // The bullet moves forward by BulletSpeed, then drops by BulletHeight, which grows
                // by 0.0000011 per frame; the speed shrinks by 0.0002 per frame down to a floor of
                // 0.1.
                BulletTransform.position = BulletTransform.position + BulletTransform.TransformDirection(Vector3.forward * BulletSpeed);
                BulletTransform.position = new Vector3(BulletTransform.position.x, BulletTransform.position.y - BulletHeight, BulletTransform.position.z);
                BulletHeight = BulletHeight + 0.0000011f;

                BulletSpeed = BulletSpeed - 0.0002f;

                if (BulletSpeed < 0.1f)
                {
                    BulletSpeed = 0.1f;
                }

                // The distance is measured from the camera's current position; beyond 175 units
                // the flight ends without a hit.
                BulletDistance = Vector3.Distance(BulletTransform.position, CameraTransform.position);

                if (BulletDistance > 175f)
                {
                    EndBulletCam();
                }
            }
        }
    }

    /// <summary>
    /// Shows one icon per remaining round in slots 1 to 3; 0 rounds shows none.
    /// </summary>
    public void RiffleBulletSetup()
    {
        RiffleBulletGUIObj[1].SetActive(false);
        RiffleBulletGUIObj[2].SetActive(false);
        RiffleBulletGUIObj[3].SetActive(false);

        if (JeepRifleBulletsNo >= 1)
        {
            RiffleBulletGUIObj[1].SetActive(true);
        }

        if (JeepRifleBulletsNo >= 2)
        {
            RiffleBulletGUIObj[2].SetActive(true);
        }

        if (JeepRifleBulletsNo >= 3)
        {
            RiffleBulletGUIObj[3].SetActive(true);
        }
    }

    /// <summary>
    /// Returns the jeep to a fresh, unentered state: it clears the transition and rifle flags,
    /// restores the glass, shadow and rifle, places the jeep and stops it. In Safari modes outside
    /// the tutorial, the jeep appears at the ranger with the current spawn point's rotation, fuel
    /// burns at one step per 126 frames, and the ranger is put straight in.
    /// </summary>
    public void Restart()
    {
        RangerDead = false;
        JeepDead = false;

        HumanTransform = OurSceneController.RangerTransform;
        HighestVersion = OurSceneController.HighestVersion;
        MobileVersion = OurSceneController.MobileVersion;

        JeepAllObj.SetActive(true);

        JeepEnter = false;
        JeepExit = false;
        JeepPickRiffle = false;
        JeepLayRiffle = false;
        ScopeZooming = false;
        DisplayScope = false;
        BulletFiring = false;

        CarSmokeObj.SetActive(false);

        HumanSubRealShadowObj.SetActive(false);

        HumanWaterSplash.SetActive(false);
        HumanSubWaterSplash.SetActive(false);

        WaterSplash.SetActive(false);

        RiffleObj.SetActive(true);

        GasCountWait = 75;

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            if (OurDinoMainLoop.Tutorial)
            {
                JeepTransform.position = JeepStartTransform.position;
                JeepTransform.rotation = JeepStartTransform.rotation;
            }
            else
            {
                GasCountWait = 125;

                JeepTransform.position = OurAIHumanCharController.HumanTransform.position;
                JeepTransform.rotation = OurAIHumanCharController.HumanSpawnTransform[OurAIHumanCharController.SpawnNo].rotation;

                JoystickRightGUIObj.SetActive(false);
            }
           
        }
        else
        {
            JeepTransform.position = JeepStartTransform.position;
            JeepTransform.rotation = JeepStartTransform.rotation;
        }

        JeepGlassBreaking = false;

        JeepWindScreenObj.SetActive(true);
        JeepGlassFrontObj.SetActive(false);
        JeepGlassInsideObj.SetActive(false);

        JeepShadwoRealObj.SetActive(false);
        JeepShadwoObj.SetActive(false);
        if (HighestVersion)
        {
            JeepShadwoRealObj.SetActive(true);
        }
        else
        {
            JeepShadwoObj.SetActive(true);
        }

        JeepDoorRealShadowObj.SetActive(false);

        JeepRiffleAnimation["RiffleInJeep"].speed = 1f;
        JeepRiffleAnimation.Play("RiffleInJeep");

        ZoomOffButtonObj.SetActive(false);
        TouchRiffleObj.SetActive(false);
        TouchScreenObj.SetActive(false);
        ZoomScopeImage.SetActive(false);

        DriverSteerGUIObj.SetActive(false);
        DriverColObj.SetActive(false);
        BrakeGoGUIObj.SetActive(false);
        BrakeStopGUIObj.SetActive(false);

        DriverObj.SetActive(false);
        DriverDieObj.SetActive(false);

        JeepNavMeshAgent.enabled = false;

        // The NavMesh obstacle is on in Zombie and Safari 4x4 games and off elsewhere.
        if (OurDinoMainLoop.ZombieGame || OurDinoMainLoop.Safari4x4Game)
        {
            JeepNavMeshAgentObstacle.SetActive(true);
        }
        else
        {
            JeepNavMeshAgentObstacle.SetActive(false);
        }





        GasCansGUIObj.SetActive(false);
        WalkButtonGUIObj.SetActive(false);
        ZoomGUIObj.SetActive(false);

        WalkButtonGUIObj.SetActive(false);
        ZoomGUIObj.SetActive(false);

        ScopeZoomGUIObj.SetActive(false);

        RiffleAllObj.SetActive(false);

        ReverseRequiresStop = false;

        DriverSteer = false;

        // Order matters here: StopJeep's braking part runs only while CanJeepDrive is true, so it
        // must be called before the flag is cleared.
        StopJeep();
        CanJeepDrive = false;

        if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
        {
            if (!OurDinoMainLoop.Tutorial)
            {
                // JeepEnterSetup's guard passes, because all four transition flags were cleared
                // above.
                JeepEnterSetup();
            }
        }
    }

    /// <summary>
    /// Brings the jeep to rest. When JeepOn is false, the jeep, its shadows and its windscreen are
    /// hidden; the rest runs only if the jeep was being driven.
    /// </summary>
    public void StopJeep()
    {
        if (!JeepOn)
        {
            JeepAllObj.SetActive(false);
            JeepShadwoRealObj.SetActive(false);
            JeepShadwoObj.SetActive(false);

            JeepWindScreenObj.SetActive(false);
        }

        WaterSplash.SetActive(false);

        HeartBeatSound.Stop();

        if (!CanJeepDrive)
        {
            return;
        }

        HumanSubObj.SetActive(false);

        CarSmokeObj.SetActive(false);

        CanJeepDrive = false;

        speedForward = 0f;

        EngineIdleSound.volume = 0.8f;
        EngineIdleSound.Stop();

        steerValue = 0f;

        handbrakeValue = 1f;

        ScopeZoomSliderUI.value = 0f;

        JeepEnterCounterObj.SetActive(false);

        // The velocities are zeroed before the body turns kinematic, and it stays frozen until
        // JeepEnterSetup or JeepLayRiffleSetup clears isKinematic.
        JeepRigidBody.velocity = Vector3.zero;
        JeepRigidBody.angularVelocity = Vector3.zero;

        JeepRigidBody.WakeUp();
        JeepRigidBody.isKinematic = true;

        if (!JeepOn)
        {
            JeepAllObj.SetActive(false);
            JeepShadwoRealObj.SetActive(false);
            JeepShadwoObj.SetActive(false);

            JeepWindScreenObj.SetActive(false);
        }
    }
}
