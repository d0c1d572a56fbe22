/*
 * Runs a throwable portal. PortalThrowSetup picks a random spawn point, puts the portal camera
 * there and, outside safari modes, additively loads map scenes near it. Update then waits for the
 * throw animation to end, launches the portal rigidbody toward aimTarget, grows it and starts a
 * five-step countdown. If the ranger comes within 1.9 units of the active portal, the human is
 * moved to that spawn point while the field of view eases from 120 back to 60; if the countdown
 * ends first, the portal closes. Restart clears the shared flags and the counter.
 */
using UnityEngine;

public class AIPortalMirror : MonoBehaviour {

	public bool HighestVersion;
	public bool MobileVersion;

	//local
	public int HumanSpawnMax;
	public GameObject HumanObj;
	public Transform HumanTransform;
	public Animation HumanAnimation;
	public GameObject HumanSubObj;
	public Transform HumanSubTransform;
	public Animation HumanSubAnimation;
	public Transform Ranger;
	/// <summary>
	/// Only the first HumanSpawnMax entries are picked, because Random.Range with ints excludes its
	/// upper bound.
	/// </summary>
	public Transform[] HumanSpawnTransform = new Transform[170];
	public bool HorseRide;
	public bool BikeRide;
	public bool CanJeepDrive;
	public bool RangerDead;
	public bool RangerReady;
	public bool RangerCanRun = true;
	public bool RangerOutofJeep = true;
	public float RangerDistance;
	
	public bool PortalActivate;
	public bool PortalOn;
	public GameObject PortalMirrorObj;
	public Transform PortalMirrorTransform;
	public Rigidbody PortalRigidBody;
	public GameObject PortalCameraObj;
	public Transform PortalCameraTransform;
	public int PortalCameraCount;
	public int PortalCameraNo;
	public int PortalArriveCount;
	public bool PortalHumanArrived;
	public bool PortalHumanThrow;
	public bool PortalAppearing;
	public bool PortalFunctioning;
	public Transform PortalFocusTransform;
	public Transform PortalThrowStartTransform;
	public float PortalXScale;
	public float PortalYScale;
	
	public Camera GameCamera;
	public Transform GameCameraTransform;
	
	public float FieldView;
	public float FieldViewAccel;
	public int iLoop;
	
	public GameObject MainLoopObj;
	public GameObject GunAimGUIObj;
	
	public GameObject EnterCounterObj;
	public Transform EnterCounterTrans;
	public Renderer EnterCounterRenderer;
	/// <summary>
	/// Indexed by EnterCounterNo, which counts down from 5; it is reset to 5 on reaching 0, so the
	/// texture at index 0 is never shown.
	/// </summary>
	public Texture[] SpinCountNosTexture = new Texture[6];
	public int EnterCounterNo;
	public int EnterCounterWait;
	
	public Transform CameraTransform;
	public AudioSource XPSfx;
	public SceneController OurSceneController;
	public MainLoop OurDinoMainLoop;
	public CarMain OurCarMain;
	public ShooterGameCamera OurShooterGameCamera;
	public CharacterController OurCharacterController;
	public WeaponStateController OurWeaponStateController;
	private Vector3 angles;
	private float x;
	private float y;
	private float z;


    [HideInInspector]
    public AnimationState AState;
    public Transform spine;
    public AnimationClip throwAnimation;
	public Transform aimTarget;
	public Vector3 dir;

	//MapArea
	public int MapAreaMax;
	public GameObject MapAreaObj;
	/// <summary>
	/// Index 0 is skipped: every loop over map areas runs from 1 to MapAreaMax - 1.
	/// </summary>
	public Transform[] MapArea = new Transform[31];
	public float MapAreaDistance;
	public string MapAreaString;
	public string[] MapAreaNameString = new string[31];
	public AsyncOperation async;
    public int MapAreaTest;
    public int MapAreaTestWait;

    /// <summary>
    /// Plays the throw once, additively on layer 2 and mixed from the spine down, so it overlays
    /// the current animation. Update polls IsPlaying on this clip, which turns false when the
    /// single play ends.
    /// </summary>
    public void SetupThrowAnimation(AnimationClip animationClip)
    {
        AState = HumanAnimation[animationClip.name];
        AState.wrapMode = WrapMode.Once;
        AState.layer = 2;
        AState.AddMixingTransform(spine);
        AState.blendMode = AnimationBlendMode.Additive;
    }

	public void Awake () {
		MobileVersion = OurSceneController.MobileVersion;
	}

	public void Start ()
    {
        SetupThrowAnimation(throwAnimation);
		MobileVersion = OurSceneController.MobileVersion;
	}
	
	public void KeysUpdate ()
    {
	}

	public void Update () {
		
		if(!PortalActivate)
			return;
		
		if( OurShooterGameCamera.HorseRide || OurShooterGameCamera.BikeRide || OurShooterGameCamera.CanJeepDrive)
			return;

		// Launch waits until the throw animation has finished playing.
		if(PortalHumanThrow && !HumanAnimation.IsPlaying("AssassinThrow"))
		{
			
			PortalAppearing = true;
			PortalHumanThrow = false;
			
			PortalMirrorTransform.position = PortalThrowStartTransform.position;
			PortalMirrorTransform.rotation = PortalFocusTransform.rotation;
			
			PortalMirrorObj.SetActive(true);
			PortalRigidBody.isKinematic = false;
			PortalRigidBody.velocity = Vector3.zero;
			// Only horizontal direction is scaled; vertical force is a fixed 100. A target
			// straight ahead on +z gives a force of (0, 100, 510).
			dir = aimTarget.position - PortalThrowStartTransform.position;
			dir.Normalize();
			dir.x *= 510;
			dir.z *= 510;
			PortalRigidBody.AddForce(dir.x,100,dir.z);
		}
		
		
		if(PortalAppearing)
		{
			PortalCameraCount ++;
			// Hides the portal camera on the second frame of appearing.
			if(PortalCameraCount == 2)
			{
				PortalCameraObj.SetActive(false);
			}
			// Scale starts at 0.1 and gains 0.05 per frame, reaching 1 after about 18 frames; then
			// the countdown starts at 5.
			if(PortalXScale < 1)
			{
				PortalXScale += 0.05f;
			}else{
				PortalAppearing = false;
				EnterCounterObj.SetActive(true);
				EnterCounterNo = 5;
				EnterCounterWait = 0;
				EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
				EnterCounterTrans.LookAt(CameraTransform,Vector3.up);
			}
			
			if(PortalYScale < 1)
			{
				PortalYScale += 0.05f;	
			}
			
			PortalMirrorTransform.localScale = new Vector3(PortalXScale,PortalYScale,PortalMirrorTransform.localScale.z);
			// Returning here means arrival and the countdown are not checked while the portal is
			// still growing.
			return;
		}
		
		if(PortalFunctioning)
		{
			// Faces the focus point but keeps only yaw, so the portal stays upright.
			PortalMirrorTransform.LookAt(PortalFocusTransform);
			angles = PortalMirrorTransform.eulerAngles;
			x = angles.y;
			PortalMirrorTransform.rotation = Quaternion.Euler(0, x, 0);	
		}
		
		RangerDistance = Vector3.Distance(PortalMirrorTransform.position,Ranger.position);
		
		// The activeSelf check stops arrival once the portal has closed or not yet been thrown.
		if(RangerDistance < 1.9f && !PortalHumanArrived && PortalMirrorObj.activeSelf)
		{
			PortalHumanArrived = true;
			PortalArriveCount = 0;
			GameCamera.fieldOfView = 120;
			FieldView = 120;
			FieldViewAccel = 0;			
			
			HumanObj.SetActive(false);
			// The spawn array must match the one PortalChange drew PortalCameraNo from, since the
			// index is only valid there.
			if(OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
			{
				HumanTransform.position = OurSceneController.HumanSpawnTransform[PortalCameraNo].position;
			}else{
				HumanTransform.position = HumanSpawnTransform[PortalCameraNo].position;
			}
			GameCameraTransform.position = HumanTransform.position;
			
			PortalMirrorObj.SetActive(false);
			PortalRigidBody.isKinematic = true;
			OurDinoMainLoop.FadeIn();
		}
		
		
		if(PortalHumanArrived)
		{
			PortalArriveCount ++;
			// This runs in the same frame that arrival is detected, so the human is switched off
			// and back on within one Update.
			if(PortalArriveCount == 1)
			{
				HumanObj.SetActive(true);
				OurWeaponStateController.UnHolsterGun();
				
				PortalMirrorObj.SetActive(false);
				
				iLoop = 1;
				while(iLoop < MapAreaMax)
				{
				OurDinoMainLoop.MapPortalAreaLoaded[iLoop] = false;
			
					iLoop ++;
				}	
			}
			
			
			// The zoom speeds up each frame: 120, 118.4, 115.2, 110.4, 104, 96, 86.4, 75.2, 62.4,
			// then clamps to 60. The next frame ends the arrival and sets PortalOn false.
			if(FieldView <= 60)
			{
				PortalHumanArrived = false;
				GameCamera.fieldOfView = 60;
				PortalOn = false;
			}else{
				FieldViewAccel += 1.6f;
				FieldView -= FieldViewAccel;
				if(FieldView <= 60)
					FieldView = 60;
				GameCamera.fieldOfView = FieldView;
			}
		}
		
		if(EnterCounterObj.activeSelf)
		{
			EnterCounterTrans.LookAt(CameraTransform,Vector3.up);
			EnterCounterWait ++;
			// Each count step lasts 51 frames, so the full countdown from 5 takes 255 frames.
			if(EnterCounterWait > 50)
			{
				EnterCounterWait = 0;
				EnterCounterNo --;
				if(EnterCounterNo > 0)
				{
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
				}
				if(EnterCounterNo == 0)
				{
					EnterCounterObj.SetActive(false);
					EnterCounterNo = 5;
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
					
					
					PortalMirrorObj.SetActive(false);
					
					
					PortalRigidBody.isKinematic = true;
					PortalOn = false;
					PortalFunctioning = false;
					
					// Only the portal-load flags are cleared here; MapAreaLoaded entries set by
					// PortalChange stay true.
					iLoop = 1;
					while(iLoop < MapAreaMax)
					{
					OurDinoMainLoop.MapPortalAreaLoaded[iLoop] = false;
				
						iLoop ++;
					}
					
				}				 
			}
		}
	}

	public void PortalThrowSetup()
	{
		
		// A throw already in progress blocks a new one until arrival, countdown end or Restart
		// clears PortalOn.
		if(PortalOn)
			return;
		
		PortalOn = true;
		// Spawn point and scene loading are chosen before the throw animation starts.
		PortalChange();
		HumanAnimation.CrossFade("AssassinThrow");

		PortalXScale = 0.1f;
		PortalYScale = 0.1f;
		
		PortalMirrorTransform.localScale = new Vector3(0.1f,0.1f,PortalMirrorTransform.localScale.z);
		PortalArriveCount = 0;
		PortalCameraCount = 0;
		EnterCounterNo = 5;
		EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
		EnterCounterObj.SetActive(false);
		PortalCameraObj.SetActive(true);
		PortalMirrorObj.SetActive(false);
		
		PortalHumanThrow = true;
		PortalHumanArrived = false;
		PortalAppearing = false;
		PortalFunctioning = true;
		
		PortalRigidBody.isKinematic = true;
	}
	
	/// <summary>
	/// Chooses the destination. In safari modes it uses the scene controller's spawn list and loads
	/// nothing; otherwise it uses this object's list and loads nearby areas.
	/// </summary>
	public void PortalChange()
	{
		PortalHumanArrived = false;

		if(OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
		{
			PortalCameraNo = Random.Range(0,OurSceneController.HumanSpawnMax);
			PortalCameraTransform.position = OurSceneController.HumanSpawnTransform[PortalCameraNo].position;
			PortalCameraTransform.rotation = OurSceneController.HumanSpawnTransform[PortalCameraNo].rotation;	
		}else{
			PortalCameraNo = Random.Range(0,HumanSpawnMax);
			PortalCameraTransform.position = HumanSpawnTransform[PortalCameraNo].position;
			PortalCameraTransform.rotation = HumanSpawnTransform[PortalCameraNo].rotation;					
		
			iLoop = 1;
			while(iLoop < MapAreaMax)
			{
				MapAreaDistance = Vector3.Distance(MapArea[iLoop].position,PortalCameraTransform.position);
				
				// Areas within 135 units that are not yet loaded get both flags set, so each one
				// is requested only once.
				if(MapAreaDistance < 135 && !OurDinoMainLoop.MapAreaLoaded[iLoop])
				{
					OurDinoMainLoop.MapAreaLoaded[iLoop] = true;
					OurDinoMainLoop.MapPortalAreaLoaded[iLoop] = true;
					
					if(OurDinoMainLoop.ZombieGame)
						MapAreaString = "MapZom"+iLoop.ToString("f0");
					else
						MapAreaString = "Map"+iLoop.ToString("f0");	
					// Each load overwrites async, so only the last request started stays
					// referenced.
					async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(MapAreaString, UnityEngine.SceneManagement.LoadSceneMode.Additive);      
				}
				iLoop++;			
			}
			
		}
		// Applies in both modes: the camera is lifted 3.1 units above the spawn point.
		PortalCameraTransform.position = new Vector3(PortalCameraTransform.position.x,
			PortalCameraTransform.position.y + 3.1f,
			PortalCameraTransform.position.z);
	}
	
	/// <summary>
	/// Returns to the idle state: flags off, counters zeroed, counter and portal hidden, rigidbody
	/// kinematic.
	/// </summary>
	public void Restart()
	{
		PortalOn = false;
		PortalHumanThrow = false;
		PortalHumanArrived = false;
		PortalAppearing = false;
		PortalFunctioning = false;
		PortalArriveCount = 0;
		PortalCameraCount = 0;
		
		iLoop = 1;
		while(iLoop < MapAreaMax)
		{
		OurDinoMainLoop.MapPortalAreaLoaded[iLoop] = false;
	
			iLoop ++;
		}
		
		EnterCounterNo = 5;
		EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
		EnterCounterObj.SetActive(false);
		PortalMirrorObj.SetActive(false);
		PortalRigidBody.isKinematic = true;
	}

}
