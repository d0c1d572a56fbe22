/*
 * Drives one canyon animal through spawning, fading in, running to a waypoint, idling, wandering,
 * fleeing and dying, with a NavMeshAgent moving it and legacy Animation clips "Run", "Walk",
 * "Idle" and "Die" playing to match. Awake copies scene references and the spawn and waypoint
 * transforms from the scene controller, and CanyonOn or Activate then place the animal at a random
 * spawn point and send it running to a random waypoint. Each Update, while on, unpaused and
 * active, checks gas and mine kills, then runs whichever state flags are set, and afterwards steps
 * the death or fade-in alpha on the fade material. OnArrow and OnFire turn weapon rays into
 * HitAnimal or MissedAnimal, and Die passes rewards, quest progress and XP to other controllers.
 * MakePause and UnPause freeze and restore animation and agent state.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Profiling;
using System;

/// <summary>
/// One instance per animal; the state is held in separate bool flags (AnimaCanyonRun, AnimalIdle,
/// AnimalWalk, AnimalRun, AnimalDying, AnimalDead) that the methods below set and clear together.
/// </summary>
public class AICanyonCharacterController: MonoBehaviour
{
    /// <summary>
    /// Gates Update, OnArrow, OnFire, MakePause, UnPause and Activate; when false they return
    /// early, and Activate hides AnimalObj instead of spawning.
    /// </summary>
    public bool AnimalOn = true;
    /// <summary>
    /// Set by MakePause and cleared by UnPause; while true, Update returns before doing anything.
    /// </summary>
    public bool AnimalPause = false;

    // Game Manager set values:
    public bool GameBegin = true;
    public bool ShadowsOn;
    public int AnimalNo = 0;
    /// <summary>
    /// Compared with the number passed to MakePause; the animal whose number matches is left
    /// running while the others pause.
    /// </summary>
    public int AnimalUniqueNo = 0;
    /// <summary>
    /// Written into Quest.AnimalKilledNo by Die before QuestCheck runs.
    /// </summary>
    public int AnimalQuestNo=0;
    /// <summary>
    /// Index into OurDinoMainLoop.AnimalsUnlocked; CanyonOn does nothing unless that slot is true.
    /// </summary>
    public int AnimalShopNo = 0;
    public int AnimalWaterNo = 0;
    /// <summary>
    /// Sent to the main loop's StatsSetUp once the Die clip has finished.
    /// </summary>
    public int AnimalTypeNo = 0;
   

    // Spawn Points
    public Transform[] SpawnTransform = new Transform[20];
    /// <summary>
    /// Only the first SpawnMax entries of SpawnTransform are filled, and NewSpawn draws from
    /// exactly that range, because the int Random.Range excludes its upper bound.
    /// </summary>
    public int SpawnMax;
    // Spawn Points
    public Transform[] SuvannahTransform = new Transform[20];
    /// <summary>
    /// Count of waypoints used by NewSpawn, NewDest and WalkOff; each of them picks an index from 0
    /// to SuvannahMax - 1.
    /// </summary>
    public int SuvannahMax;

    // Sfx Sound group time stamp for calling around
    public bool SfxCanCallOut = false;
    public bool SfxCanRoar = false;

    private Transform Ranger;
    /// <summary>
    /// Used as a scratch distance inside Update: it first holds the distance to the gas canister,
    /// then to each active mine, and is recomputed to the ranger before the state logic reads it.
    /// </summary>
    public float RangerDistance = 0f;
    // Ranger Speed calc
    public float RangerAttackDistance = 0f;
    /// <summary>
    /// RangerAttackDistance is drawn between this and the Max value each time MakeRun or Activate
    /// runs.
    /// </summary>
    public float RangerAttackDistanceMin = 35f;
    public float RangerAttackDistanceMax = 50f;


    // Animal Speed Find and Set values
    public float RangerOverallSpeed = 0.0f;
    /// <summary>
    /// Set each living frame from the agent's velocity magnitude; multiplied by SpeedCalc to get
    /// the clip playback speed.
    /// </summary>
    public float AnimalOverallSpeed = 0f;
    public bool RangerDead = false;
    public bool RangerReady = false;

    // Animal Game Object In World
    public GameObject AnimalCodeObj;
    public GameObject AnimalObj; // main object group Animal Object group
    public GameObject AnimalBodyObj; // Animal Body object group

    // Model Main Transform
    public Transform AnimalTransform;

    // Attacking
    public int TooFarCount = 0;

    // Animal Set and alter these values in inspector for each Animal
    public float AnimalMoveSpeed = 0f;
    /// <summary>
    /// AnimaRecordSpeed and AnimaRecordAccel hold the agent's speed and acceleration from MakePause
    /// so that UnPause can put them back.
    /// </summary>
    public float AnimaRecordSpeed = 0f;
    public float AnimaRecordAccel = 0f;
    /// <summary>
    /// True only when MakePause itself stopped an agent that was moving along a path, so UnPause
    /// restarts only agents it had stopped.
    /// </summary>
    public bool AnimalPauseStopped = false;

    // Walk alter the having in time the Animal takes to decide if Animal stays during Run or Walk
    public int AnimalEndurance = 500;
    /// <summary>
    /// Upper bound (exclusive) for AnimalCalmDownTimeMax, which MakeIdle draws from 25 upward.
    /// </summary>
    public int AnimalRecovery = 500;
    // Alter how far away a Animal must be before it stops tracking
    public float AnimalTooFarDistance = 200;
    public float AnimalSpawnDistance = 75;
    public float AnimalInRangeDistance = 70;
    public float AnimalWalkSpeed = 1;
    /// <summary>
    /// Run speeds are drawn from AnimalRunSpeed - 2 to AnimalRunSpeed; with 5.2 that gives 3.2 to
    /// 5.2.
    /// </summary>
    public float AnimalRunSpeed = 5.2f;
    public float AnimalAttackDistance = 6.0f;
    public float AnimalAttackMidSlow = .5f;
    public float AnimalAttackEndStop = 2.5f;

    // Kill bite Ranger Radius distance
    public float AnimalKillDistance = 1.5f;
    /// <summary>
    /// Kill bite settings.
    /// </summary>
    public bool AnimalCanKill = true;

    // Number of hits before die
    public int AnimalHitCountDie = 3;
    /// <summary>
    /// A miss that lands within this many units of an idle animal makes it flee (see MissedAnimal).
    /// </summary>
    public float NearMissDistance = 25f;

    // how long the Animal has left the player before they stop chasing
    public int AnimalRunAwayTime = 0;

    // how close the Animal is to the players last know location
    public float AnimalNavNearDistance = 0f;

    // states
    public float AnimalFadeDead = 0f;
    /// <summary>
    /// AnimaCanyonRun is the first run from spawn point to waypoint, set by Activate; it is
    /// separate from AnimalRun, the flee state set by MakeRun.
    /// </summary>
    public bool AnimaCanyonRun = false;
    public bool AnimalIdle = false;
    public bool AnimalRun = false;
    public bool AnimalWalk = false;
    public bool AnimalStandIdle = false;
    public bool AnimalChaseRanger = false;
    public bool AnimalRunAwayRanger = false;
    public bool AnimalDying = false;
    public bool AnimalDead = false;
    public bool AnimalScaredOfRanger = false;
    public bool AnimalScaredOfRangerJeep = false;
    /// <summary>
    /// The loops in Awake and Update only touch indices 1 to 3 of ProxMineActive and ProxMineTrans.
    /// </summary>
    public bool[] ProxMineActive = new bool[4];
    public Transform[] ProxMineTrans = new Transform[4];

    /// <summary>
    /// Flags for run-dying.
    /// </summary>
    public bool AnimalCanRunDie = false;

    // time that ranger chases
    public int AnimalChaseTime = 0;
    public int AnimalChaseTimeMax = 0;

    // time that animal calms down
    public int AnimalCalmDownTime = 0;
    public int AnimalCalmDownTimeMax = 0;
    public int AnimalAttackCount = 0;

    public Transform AnimalAttackTransform;
    // Animal Animation 
    public Animation AnimalAnimation;

    // Animal Materials
    public Material AnimalMaterial;
    public Material AnimalFadeMaterial;
    public Renderer AnimalRenderer;

    // Shadow object group 
    public GameObject AnimalShadowObj;
    public GameObject AnimalShadowRealObj;
    public RaycastHit WaterRayHitSomething;
    public RaycastHit OurRayHit;

    // Animal Colliders
    public Collider AnimalCollider;
    public Transform AnimalColTrans;
    public GameObject AnimalColObj;

    // Animal rigidbody
    public Rigidbody AnimalRigidbody;


    // Animal count on death
    public float AnimalHitCount = 0;

    // Water
    // water object splash is triggered by AnimalCollider collision
    public int WaterCheckCount = 0;
    public GameObject AnimalWaterSplashStanding;
    public Transform AnimalSplashStandTransform;

    // Animal World Spawn Height
    public float AnimalSpawnHeight = 0;

    // Quest count data
    public float XpAddValue = 0f;

    // Animal Attack Damage
    public int AnimalAttackDamage = 0;

    // Calc Rotation values etc
    Vector3 angles;
    float x;
    float y;
    float z;

    // Nav Destincation
    private Vector3 NavDestination;

    // Random value for Vercasaurus so he stops for just a little while 
    private int rndIntNo = 0;

    // Nav Mesh Agent Controller
    public NavMeshAgent AnimalNavMeshAgent;

    private int iLoop = 0;

    // animal sounds 
    [Header("Animal Sounds")]
    public AudioSource AnimalSound;
    public AudioSource AnimalGallopSound;

    [Header("Mines/Gas")]
    // hit effects
    public GameObject HitParticles;
    public Vector3 HitLocation;


    // Particle effect
    public GameObject MineExposion;
    public bool GasCanisterOn = false;
    public Transform GasCanisterTrans;
    /// <summary>
    /// Drained by 2.5 each frame the animal stands within 5 units of an active gas canister; from
    /// 100 that is 40 frames until Die.
    /// </summary>
    public float GasHealth = 100f;


    //Animal array group for pause time etc
    public GameObject AnimalsObj;

    // Set speed and distance ratios
    public float SpeedCalc = 0f;
    /// <summary>
    /// SpeedCalc is 1 / target speed, so velocity * SpeedCalc is the fraction of target speed
    /// reached, clamped to 1 for the clip's normalizedSpeed; at target 4 and velocity 2 the clip
    /// plays at 0.5.
    /// </summary>
    public float RunSpeedNew;
    [Header("Outside Scripts")]
    // Go Questing find AreaGame Parts
    public GameControlScripts GameScript;
    public MainLoop OurDinoMainLoop;
    public Quest OurQuest;
    // Data used for Loading and saving etc
    public SceneController OurSceneController;
    // Human AI Controller
    public AIHumanCharacterController OurHumanAI;
    // Ranger Character Controller
    public CharacterController OurHumanCharacterController;
    // Find GunAimer so we can work out what we shot at etc
    public GunAimer OurGunAimer;

    public WeaponStateController OurWeaponStateController;

    // Calc the remaining dist
    public float DistRemanining;

    /// <summary>
    /// Gathers references from the object tagged "AreaParts"; the lines after the null check read
    /// OurSceneController and OurDinoMainLoop directly, so GameScript must have both assigned.
    /// </summary>
    public void Awake()
    {
        // We can start to Quest now find the area game parts
        GameScript = GameObject.FindWithTag("AreaParts").GetComponent<GameControlScripts>();

        // Quest information
        if (GameScript != null)
        {
            OurDinoMainLoop = GameScript.OurDinoMainLoop;
            OurQuest = GameScript.OurQuest;
            OurSceneController = GameScript.OurSceneController;
            OurHumanAI = GameScript.OurHumanAI;
            OurHumanCharacterController = GameScript.OurHumanCharacterController;
            OurGunAimer = GameScript.OurGunAimer;
            OurWeaponStateController = GameScript.OurWeaponStateController;
            Ranger = GameScript.RangerTransform;
        }

        GasCanisterTrans = OurSceneController.GasCanisterTrans;
        AnimalsObj = OurSceneController.AnimalsObj;

        // Copies mine transforms for slots 1 to 3, the same range Update checks.
        for (iLoop = 1; iLoop < 4; iLoop++)
        {
            ProxMineTrans[iLoop] = OurSceneController.ProxMineTrans[iLoop];
        }

        // Replaces the ranger transform taken from GameScript with the scene controller's one.
        Ranger = OurSceneController.RangerTransform;

        //Distance code
        AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;

        // Pull down spawn values for created spawn for each map but can be var'd inside
        SpawnMax = OurSceneController.CanyonSpawnMax;
        // The canyon spawn pool and the waypoint pool are copied separately, so spawn points and
        // destinations can differ.
        for (iLoop = 0; iLoop < SpawnMax; iLoop++)
        {
            SpawnTransform[iLoop] = OurSceneController.CanyonSpawnTransform[iLoop];
        }
        // For now spawn is the same pool as the suvannah
        SuvannahMax = OurSceneController.CanyonSvannahMax;
        for (iLoop = 0; iLoop < SuvannahMax; iLoop++)
        {
            SuvannahTransform[iLoop] = OurSceneController.CanyonSvannahTransform[iLoop];
        }
    }

    /// <summary>
    /// Turns the animal on and spawns it only when its shop slot is unlocked; otherwise AnimalOn
    /// and the objects stay as they were.
    /// </summary>
    public void CanyonOn(int AnimalOnNo)
    {
        if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo] == true)
        {
            AnimalOn = true;
            AnimalCodeObj.SetActive(true);
            Activate();
        }
    }

    /// <summary>
    /// AnimalsOff and CanyonOff have the same effect: AnimalOn is cleared and AnimalObj hidden,
    /// while AnimalCodeObj is left active.
    /// </summary>
    public void AnimalsOff()
    {
        AnimalOn = false;
        AnimalObj.SetActive(false);
    }

    public void CanyonOff()
    {
        AnimalOn = false;
        AnimalObj.SetActive(false);
    }

    public void TurnGasOn()
    {
        GasCanisterOn = true;
    }
    public void TurnGasOff()
    {
        GasCanisterOn = false;
    }

    /// <summary>
    /// MineNo indexes ProxMineActive; Update only reacts to mines 1 to 3.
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
    /// Runs in a fixed order each frame: gas and mine kills, then the state flags, then the death
    /// handoff, the fade-out and the fade-in. The life block only runs once the fade-in has brought
    /// AnimalFadeDead to 1.
    /// </summary>
    public void Update()
    {
        // basic things
        if (AnimalOn == false)
        {
            return;
        }
        if (AnimalPause == true)
        {
            return;
        }
        if (AnimalObj.activeSelf == false)
        {
            return;
        }


        // Get the distance
        RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
        // Straight-line distance to the current destination, not the remaining path length.
        DistRemanining = Vector3.Distance(AnimalTransform.position, NavDestination);
        // Check life states
        if ((AnimalDead == false) && (AnimalDying == false) && (AnimalFadeDead >= 1f))
        {
            // did we kill it with the gas
            if (GasCanisterOn == true)
            {
                RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanisterTrans.position);

                // Within 5 units of the canyon, 2.5 gas health is lost per frame, and an idle
                // animal starts to flee.
                if (RangerDistance < 5)
                {
                    GasHealth = GasHealth - 2.5f;
                    if (AnimalIdle == true)
                    {
                        MakeRun();
                    }
                }

                // Die sets AnimalDying, so this whole block is skipped on later frames; the return
                // also skips the state logic for this frame.
                if (GasHealth <= 0)
                {
                    Die();
                    return;
                }
            }


            // did we kill it with the mines
            for (iLoop = 1; iLoop < 4; iLoop++)
            {
                // An active mine within 6 units explodes, is switched off in every animal under
                // AnimalsObj through BroadcastMessage and in the human AI, and kills this animal.
                if (ProxMineActive[iLoop] == true)
                {
                    RangerDistance = Vector3.Distance(AnimalTransform.position, ProxMineTrans[iLoop].position);

                    if (RangerDistance < 6)
                    {

                        Instantiate(MineExposion, ProxMineTrans[iLoop].position, ProxMineTrans[iLoop].rotation);
                        AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
                        ProxMineActive[iLoop] = false;
                        OurHumanAI.TurnMineOff(iLoop);
                        Die();

                        return;
                    }
                }
            }

            // Recomputed because the gas and mine checks above overwrote RangerDistance.
            RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
            // Find animals speed
            AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;


            // Basically all the below are states
            if (AnimaCanyonRun == true)
            {

                // Scales the Run clip to how near the agent is to its target speed, so a
                // slow-moving animal does not play a full-speed run cycle.
                RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
                if (RunSpeedNew > 1)
                {
                    RunSpeedNew = 1;
                }

                AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;

                // About a 1 in 2000 chance each frame to play the animal's call while running.
                rndIntNo = UnityEngine.Random.Range(0, 2000);
                if (rndIntNo == 200)
                {
                    AnimalSound.Play();
                }

                // About a 1 in 900 chance each frame to pick a new run speed; SpeedCalc is
                // refreshed with it so the clip scaling stays in step.
                rndIntNo = UnityEngine.Random.Range(0, 900);
                if (rndIntNo == 200)
                {
                    AnimalMoveSpeed = UnityEngine.Random.Range( AnimalRunSpeed - 2,  AnimalRunSpeed);
                    AnimalNavMeshAgent.speed = AnimalMoveSpeed;
                    SpeedCalc = 1 /  AnimalMoveSpeed;
                }

                // Arrived or path lost
                if ((DistRemanining < 2) || (AnimalNavMeshAgent.isPathStale))
                {
                    // Within 2 units of the waypoint, or with a stale path, the spawn run ends in
                    // Idle and the agent stops.
                    AnimalIdle = true;
                    AnimaCanyonRun = false;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalGallopSound.Stop();
                    AnimalNavMeshAgent.isStopped = true;
                }

                // Within 50 units and with the agent's velocity exactly zero, the animal is
                // treated as stuck and also goes idle.
                if ((DistRemanining < 50) && (AnimalOverallSpeed == 0))
                {
                    AnimalIdle = true;
                    AnimaCanyonRun = false;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalGallopSound.Stop();
                    AnimalNavMeshAgent.isStopped = true;
                }

            }
            else
            {

                // Outside the spawn run, an idle or walking animal flees once the ranger is within
                // 20 units.
                if ((AnimalIdle == true) || (AnimalWalk == true))
                {
                    if (RangerDistance < 20)
                    {
                        MakeRun();
                    }

                }
            }

            // Do Nothing Stand and Sniff the air and ground
            if (AnimalIdle == true)
            {
                // About a 1 in 1500 chance each idle frame to start wandering to another waypoint.
                rndIntNo = UnityEngine.Random.Range(0, 1500);
                if (rndIntNo == 700)
                {
                    WalkOff();
                }
            }

            // Just moseying around scratch that fing dino
            if (AnimalWalk == true)
            {

                RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
                if (RunSpeedNew > 1)
                {
                    RunSpeedNew = 1;
                }

                // Walk clip speed uses the same ratio as the run, with SpeedCalc set from
                // AnimalWalkSpeed in WalkOff.
                AnimalAnimation["Walk"].normalizedSpeed = RunSpeedNew;
                // Make it IDLE
                rndIntNo =UnityEngine.Random.Range(0, 800);
                // A walk ends by chance (about 1 in 800 per frame) or on arrival within 1.5 units.
                if ((rndIntNo == 200) || (DistRemanining < 1.5))
                {
                    AnimalWalk = false;
                    AnimalIdle = true;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalNavMeshAgent.isStopped = true;
                }

            }

            if (AnimalRun == true)
            {
                RunSpeedNew = AnimalOverallSpeed * SpeedCalc;
                if (RunSpeedNew > 1)
                {
                    RunSpeedNew = 1;
                }

                AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;

                // A fleeing animal that reaches its waypoint while the ranger is still within 20
                // units picks a new waypoint and keeps running.
                if ((RangerDistance < 20) && (DistRemanining <= 2))
                {
                    NewDest();
                }
                // Too Far Chase player
                if (RangerDistance > 50)
                {
                    // Once the ranger is more than 50 units away, fleeing stops and the animal
                    // stands idle.
                    AnimalRun = false;
                    AnimalIdle = true;
                    AnimalAnimation.CrossFade("Idle");
                    AnimalNavMeshAgent.isStopped = true;
                    AnimalGallopSound.Stop();
                }
            }

        }



        // Stuff to do on death
        if ((AnimalDead == false) && (AnimalDying == true) && (AnimalAnimation.IsPlaying("Die") == false))
        {
            // If still alive
            OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);
            // Runs once after the Die clip ends, because AnimalDead is set and AnimalDying cleared
            // here; it switches to the fade material at full alpha so the fade-out can begin.
            AnimalDead = true;
            AnimalDying = false;
            AnimalShadowObj.SetActive(false);
            AnimalShadowRealObj.SetActive(false);
            AnimalRenderer.material = AnimalFadeMaterial;


            AnimalFadeDead = 1;
            Color iColor = AnimalFadeMaterial.color;
            iColor.a = AnimalFadeDead;
            AnimalFadeMaterial.color = iColor;
        }


        // we are dead wait while we fade
        if ((AnimalDead == true) && (AnimalRenderer.enabled == true))
        {// fade
            // Steps alpha down by 0.01 each frame, about 100 frames from 1 to 0, for as long as
            // the renderer stays enabled.
            if (AnimalFadeDead > 0f)
            {
                AnimalFadeDead = AnimalFadeDead - 0.01f;
            }

            // Changes go to the Material object itself, so any renderer sharing AnimalFadeMaterial
            // sees the same alpha.
            Color iColor = AnimalFadeMaterial.color;
            iColor.a = AnimalFadeDead;
            AnimalFadeMaterial.color = iColor;

        }


        // we has spawned fade on 
        if ((AnimalDead == false) && (AnimalDying == false) && (AnimalFadeDead < 1f))
        {// fade on
            // After Activate sets alpha to 0, it rises by 0.05 each frame, 20 frames to 1; then
            // the opaque material is restored, and from the next frame the life block above runs
            // instead.
            if (AnimalFadeDead < 1f)
            {
                AnimalFadeDead = AnimalFadeDead + 0.05f;
            }

            Color iColor = AnimalFadeMaterial.color;
            iColor.a = AnimalFadeDead;
            AnimalFadeMaterial.color = iColor;

            if (AnimalFadeMaterial.color.a >= 1)
            {
                AnimalRenderer.material = AnimalMaterial;
            }
        }

    }

    /// <summary>
    /// Places the bone reward at the animal's position before BoneReward runs, reports the kill to
    /// the quest, and starts the Die clip. AlwaysAnimate keeps that clip playing off-screen, which
    /// matters because Update waits for IsPlaying("Die") to turn false.
    /// </summary>
    public void Die()
    {
        OurHumanAI.BoneStartTransform.position = AnimalTransform.position;
        OurHumanAI.BoneReward();
        OurQuest.AnimalKilledNo = AnimalQuestNo;
        OurQuest.QuestCheck();
        AnimalAnimation.CrossFade("Die");
        AnimalIdle = false;
        AnimalWalk = false;
        AnimalRun = false;
        AnimalDying = true;
        AnimalGallopSound.Stop();
        AnimalSound.Play();
        if (AnimalNavMeshAgent.enabled == true)
        {
            AnimalNavMeshAgent.isStopped = true;
            // The agent is disabled so it no longer moves the body while it dies; Activate
            // re-enables it through NewSpawn.
            AnimalNavMeshAgent.enabled = false;
        }
        AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
        // Dino Xp Award
        OurDinoMainLoop.AwardCalc += XpAddValue;
        OurDinoMainLoop.ShotSomething();
    }

    /// <summary>
    /// Arrow hits test the human AI's ray; a hit only counts when that ray's rigidbody is this
    /// animal's, and otherwise the point is treated as a possible near miss.
    /// </summary>
    public void OnArrow(Vector3 HitPoint)
    {
        if (AnimalOn == false)
        {
            return;
        }

        if (AnimalObj.activeSelf == false)
        {
            return;
        }

        // Skipped while OurDinoMainLoop.BulletHitSomething is set, and for animals already dying
        // or dead.
        if ((AnimalDead == false) && (AnimalDying == false) && (OurDinoMainLoop.BulletHitSomething == false))
        {
            if (OurHumanAI.RayHitSomething.rigidbody == AnimalRigidbody)
            {
                HitLocation = HitPoint;

                HitAnimal();

            }
            else
            {
                HitLocation = HitPoint;
                MissedAnimal();
            }
        }
    }

    /// <summary>
    /// Same as OnArrow, but tests the GunAimer's ray for gun shots.
    /// </summary>
    public void OnFire(Vector3 HitPoint)
    {
        if (AnimalOn == false)
        {
            return;
        }

        if (AnimalObj.activeSelf == false)
        {
            return;
        }

        if ((AnimalDead == false) && (AnimalDying == false) && (OurDinoMainLoop.BulletHitSomething == false))
        {
            if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
            {
                HitLocation = HitPoint;

                HitAnimal();

            }
            else
            {
                HitLocation = HitPoint;
                MissedAnimal();
            }
        }
    }

    /// <summary>
    /// A bow hit adds 0.75 and any other hit adds 1, so with AnimalHitCountDie of 3 the animal dies
    /// after three gun hits or four bow hits (4 × 0.75 = 3). The particles are parented to the
    /// collider so they move with the body.
    /// </summary>
    public void HitAnimal()
    {
        GameObject hitParticleObj;
        if (OurWeaponStateController.CompoundBowOn == true)
        {
            AnimalHitCount = AnimalHitCount + 0.75f;
            hitParticleObj = Instantiate(HitParticles, HitLocation, OurHumanAI.RayHitSomething.transform.rotation);
        }
        else
        {
            AnimalHitCount = AnimalHitCount + 1;
            hitParticleObj = Instantiate(HitParticles, HitLocation, OurGunAimer.RayHitSomething.transform.rotation);
        }

        hitParticleObj.transform.parent = AnimalColTrans.transform;

        if (AnimalHitCount >= AnimalHitCountDie)
        {
            Die();
        }
    }

    /// <summary>
    /// Only an idle animal that is not on its spawn run reacts, and only when the miss lands within
    /// NearMissDistance of it.
    /// </summary>
    public void MissedAnimal()
    {
        if ((Vector3.Distance(AnimalTransform.position, HitLocation)) < (NearMissDistance) && (AnimaCanyonRun == false) && (AnimalIdle == true))
        {
            MakeRun();
        }
    }

    /// <summary>
    /// Sets the idle flags, enables the agent at a random speed between walk and run, and rolls a
    /// calm-down limit from 25 to AnimalRecovery - 1; it does not stop the agent or change the
    /// clip.
    /// </summary>
    public void MakeIdle()
    {
        AnimalIdle = true;
        AnimalStandIdle = true;
        AnimalNavMeshAgent.enabled = true;
        AnimalNavMeshAgent.speed = UnityEngine.Random.Range(AnimalWalkSpeed, AnimalRunSpeed);

        AnimalChaseRanger = false;
        AnimalRunAwayRanger = false;
        AnimalCalmDownTime = 0;
        AnimalCalmDownTimeMax = UnityEngine.Random.Range(25, AnimalRecovery);
    }

    /// <summary>
    /// Freezes every animation state at speed 0 and records the agent's speed and acceleration; the
    /// agent is stopped only if it was moving along a path.
    /// </summary>
    public void MakePause( int AnimalKillNo)
    {
        if (AnimalOn == false)
        {
            return;
        }

        if (  AnimalUniqueNo != AnimalKillNo)
        {
            AnimalPause = true;
            AnimaRecordSpeed =  AnimalNavMeshAgent.speed;
            AnimaRecordAccel =  AnimalNavMeshAgent.acceleration;

            foreach (AnimationState state in  AnimalAnimation)
            {
                state.speed = 0;
            }

            if ((AnimalNavMeshAgent.enabled == true) && ( AnimalNavMeshAgent.hasPath) && (AnimalNavMeshAgent.isStopped == false))
            {
                AnimalNavMeshAgent.isStopped = true;
                AnimalPauseStopped = true;
            }
        }
    }

    /// <summary>
    /// Sets every animation state back to speed 1, whatever speed it had before the pause, and
    /// restores the recorded agent speed and acceleration.
    /// </summary>
    public void UnPause()
    {
        if (AnimalOn == false)
        {
            return;
        }

        foreach (AnimationState state in  AnimalAnimation)
        {
            state.speed = 1;
        }

        if ((AnimalNavMeshAgent.enabled == true) && ( AnimalNavMeshAgent.hasPath) && (AnimalPauseStopped == true))
        {
            AnimalNavMeshAgent.isStopped = false;
        }
        AnimalPauseStopped = false;

        AnimalNavMeshAgent.speed =  AnimaRecordSpeed;
        AnimalNavMeshAgent.acceleration =  AnimaRecordAccel;
        AnimalPause = false;
    }

    /// <summary>
    /// Enters the flee state: enables the agent, rolls a run speed and the matching SpeedCalc,
    /// plays the run clip and sounds, and picks a new waypoint through NewDest.
    /// </summary>
    public void MakeRun()
    {
        AnimalIdle = false;
        AnimalWalk = false;
        AnimalRun = true;
        AnimalNavMeshAgent.enabled = true;

        AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        SpeedCalc = 1 / AnimalMoveSpeed;

        AnimalNavMeshAgent.updateRotation = true;
        AnimalNavMeshAgent.updatePosition = true;
        AnimalNavMeshAgent.isStopped = false;

        AnimalAnimation.CrossFade("Run");
        AnimalGallopSound.Play();
        AnimalSound.Play();

        NewDest();

        RangerAttackDistance = UnityEngine.Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
    }


    /// <summary>
    /// Hides the animal and marks the game as beginning again; Activate clears GameBegin when it
    /// next spawns.
    /// </summary>
    public void Restart()
    {
        GameBegin = true;
        AnimalObj.SetActive(false);

    }

    /// <summary>
    /// Fully resets the animal: clears the state flags, restores hit count and gas health, and sets
    /// alpha to 0 so Update fades it in. The agent is disabled first so NewSpawn can place the
    /// transform directly; NewSpawn then re-enables it and sets the destination.
    /// </summary>
    public void Activate()
    {

        if (AnimalOn == true)
        {
            AnimalCodeObj.SetActive(true);
            ShadowsOn = OurSceneController.ShadowsOn;

            Ranger = OurSceneController.RangerTransform;

            AnimalObj.SetActive(true);
            TooFarCount = 0;

            AnimalIdle = false;
            AnimalWalk = false;
            AnimalRun = false;
            AnimalDying = false;
            AnimalDead = false;
            AnimaCanyonRun = true;

            AnimalHitCount = 0;
            GasHealth = 100f;

            AnimalRenderer.material = AnimalFadeMaterial;
            AnimalFadeDead = 0f;
            Color iColor = AnimalFadeMaterial.color;
            iColor.a = AnimalFadeDead;
            AnimalFadeMaterial.color = iColor;

            AnimalShadowObj.SetActive(false);
            AnimalShadowRealObj.SetActive(false);

            // Rewake rigidbody
            AnimalRigidbody.WakeUp();

            RangerAttackDistance = UnityEngine.Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);

            AnimalRenderer.enabled = true;

            // New anim
            AnimalNavMeshAgent.enabled = false;
            NewSpawn();
            // Starts the Run clip at a random point between 5% and 95%, so animals spawned
            // together do not share the same step phase.
            AnimalAnimation["Run"].normalizedTime = UnityEngine.Random.Range(0.05f, 0.95f);


            AnimalAnimation.CrossFade("Run");
            AnimalGallopSound.Play();
            GameBegin = false;

            // Nudges the position by up to 0.1 units on X and Z.
            AnimalTransform.position = new Vector3(AnimalTransform.position.x + UnityEngine.Random.Range(-0.1f, 0.1f), AnimalTransform.position.y, AnimalTransform.position.z + UnityEngine.Random.Range(-0.1f, 0.1f));

            // x takes the yaw (euler Y) and y the pitch (euler X); adding 0 to 360 to the yaw and
            // rebuilding with zero roll gives a random heading with the pitch kept.
            angles = AnimalTransform.eulerAngles;
            x = angles.y;
            y = angles.x;

            x = x + UnityEngine.Random.Range(0f, 360f);

            AnimalTransform.rotation = Quaternion.Euler(y, x, 0);
            AnimalWaterSplashStanding.SetActive(false);

            // Undoes the AlwaysAnimate that Die set, so the animation is culled again when no
            // renderer is visible.
            AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
            AnimalNavMeshAgent.isStopped = false;
        }
        else
        {
            AnimalObj.SetActive(false);
        }

    }

    /// <summary>
    /// Places the animal at a random spawn point lowered by AnimalSpawnHeight, and sends it to a
    /// random waypoint with acceleration 2 and a run speed 0 to 2 below AnimalRunSpeed.
    /// </summary>
    public void NewSpawn()
    {
        AnimalTransform.position = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
        AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y - AnimalSpawnHeight, AnimalTransform.position.z);

        NavDestination = SuvannahTransform[UnityEngine.Random.Range(0, SuvannahMax)].position;

        AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        AnimalNavMeshAgent.acceleration = 2f;
        SpeedCalc = 1f / AnimalMoveSpeed;
        AnimalNavMeshAgent.enabled = true;
        AnimalNavMeshAgent.SetDestination(NavDestination);
    }

    /// <summary>
    /// Rerolls the waypoint until it is at least 5 units away, so at least one waypoint must be
    /// that far from the animal or the loop does not end.
    /// </summary>
    public void NewDest()
    {
        NavDestination = SuvannahTransform[UnityEngine.Random.Range(0, SuvannahMax)].position;
        while (Vector3.Distance(NavDestination, AnimalTransform.position) < 5)
        {
            NavDestination = SuvannahTransform[UnityEngine.Random.Range(0, SuvannahMax)].position;
        }


        AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        SpeedCalc = 1 / AnimalMoveSpeed;
        AnimalNavMeshAgent.enabled = true;

        AnimalNavMeshAgent.SetDestination(NavDestination);
    }

    /// <summary>
    /// Switches to walking toward a waypoint at least 10 units away, at AnimalWalkSpeed; the same
    /// requirement holds, so at least one waypoint must be 10 or more units away.
    /// </summary>
    public void WalkOff()
    {
        AnimalStandIdle = false;
        AnimalWalk = true;
        AnimalIdle = false;

        AnimalAnimation.CrossFade("Walk");
        // AnimalNavNearDistance gets a new random value from 0 to 10 each time a walk starts.
        AnimalNavNearDistance = UnityEngine.Random.Range(0f, 10f);

        NavDestination = SuvannahTransform[UnityEngine.Random.Range(0, SuvannahMax)].position;
        while (Vector3.Distance(NavDestination, AnimalTransform.position) < 10)
        {
            NavDestination = SuvannahTransform[UnityEngine.Random.Range(0, SuvannahMax)].position;
        }
        AnimalNavMeshAgent.speed = AnimalWalkSpeed;
        SpeedCalc = 1 / AnimalWalkSpeed;
        AnimalNavMeshAgent.enabled = true;

        AnimalNavMeshAgent.SetDestination(NavDestination);
        AnimalNavMeshAgent.isStopped = false;
    }

    /// <summary>
    /// Hides the body and both shadow objects; the death fade in Update runs only while the
    /// renderer is enabled, so it halts until StartRender.
    /// </summary>
    public void StopRender()
    {
        AnimalRenderer.enabled = false;
        AnimalShadowRealObj.SetActive(false);
        AnimalShadowObj.SetActive(false);
    }
    /// <summary>
    /// Only the renderer comes back; the shadow objects stay hidden.
    /// </summary>
    public void StartRender()
    {
        AnimalRenderer.enabled = true;

    }
}
