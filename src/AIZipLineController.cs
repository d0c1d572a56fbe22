using UnityEngine;
using System;
using UnityEngine.UI;
using Rewired;

public class AIZipLineController : MonoBehaviour 
{
	
	public bool HighestVersion;
	public bool MobileVersion;
	
	public Player player; // The Rewired Player
	public int playerId = 0;
	
	public GameObject HumanObj;
	public Transform HumanTransform;
	public Animation HumanAnimation;
	public GameObject HumanShadow;
	public Renderer HumanRenderer;
	public Material HumanMaterial;
	public Material HumanInvMaterial;
	
	public GameObject HumanSubObj;
	public Transform HumanSubTransform;
	public Animation HumanSubAnimation;
	public GameObject HumanSubRealShadowObj;
	
	public Transform HumanZipLineStartTransform;
	public Transform HumanZipLineFollowTransform;
	public Animation ZipStrapAnimation;
	public GameObject ZipLineStrapObj;
	public GameObject ZipLineMoveObj;
	public Transform ZipLineMoveRestatTrans;
	public Transform ZipLineMoveTrans;
	public bool ZipLineStrapOn;
	public bool ZipLineInMotion;
	public bool ZipLineRelease;
	public bool ZipLineLand;
	public int ZipSwingCount;
	
	public Transform Ranger;
	public bool RangerInJeep = true;
	public bool RangerCanRun = true;
	public bool RangerOutofJeep = true;
	public bool RangerOnlyInJeep;
	public bool HorseRide;
	
	public bool RangerDead;
	public bool RangerReady;
	public int RangerInDangerCount;
	public float RangerDistance;
	public int SpawnMax;
	public int SpawnNo;
	public int iLoop;
	public int WaterCheckCount;
	public int AnimalWaterNo;
	public Transform[] SpawnTransform = new Transform[40];
	public Vector3 SpawnVector;
	public Transform AimTarget;
	public Transform FireAimTargetTrans;
	public Transform CameraTransform;
	
	public GameObject CompoundBowObj;
	public GameObject WhistleGUIObj;
	public GameObject ItemStrapObj;
	public GameObject SnowObj;
	public Transform SnowAreaTransform;
	
	public LayerMask GunFireLayerMask;
	public float BulletDetectDistance = 75;
	public bool BulletHitSomething;
	public RaycastHit RayHitSomething;	
	public RaycastHit OurRayHit;
	public LayerMask TerrainLayerMask;
	
	public GameObject MainLoopObj;
	public GameObject TouchZipLineObj;
	public GameObject GasCanisterObj;
	public GameObject GunAimGUIObj;
	public GameObject WeaponsGUIObj;
	public GameObject JoyLeftObj;
	public GameObject JoyRightObj;
	public GameObject PauseButtonObj;
	
	public Rigidbody RangerRagdollRigidbody;
	public RaycastHit WaterRayHitSomething;
	public Transform WaterCheckTransform;
	public GameObject WaterSplash;
	public Transform WaterSplashTransform;
	public AudioSource WaterSplashAudio;
	public AudioSource XPSfx;
	private Vector3 angles;
	public float angleH;
	public float angleV;
	private float x;
	private float y;
	private float z;
	
	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public CarMain OurCarMain;
	public AHorseCharacterController OurHorseAI;
	public UnityEngine.CharacterController OurCharacterController;
	public AIHumanCharacterController OurAIHumanCharClr;
	public ShooterGameCamera OurShooterGameCamera;
	public WeaponStateController OurWeaponStateController;
	public SceneController OurSceneController;
	
	public void Awake()
	{
		// Rewired player used for the TV build's A button.
		player = ReInput.players.GetPlayer(playerId); 
		
		RangerInJeep = false;
		
		MobileVersion = OurSceneController.MobileVersion;
	}

	public void Start()
	{
		MobileVersion = OurSceneController.MobileVersion;
	}

	public void LateUpdate()
    {
		if(ZipLineInMotion || ZipLineRelease)
		{
			if (ZipLineInMotion)
			{
				ZipLineMoveTrans.position = ZipLineMoveTrans.position + ZipLineMoveTrans.TransformDirection(Vector3.right*0.3f);
				
				HumanSubTransform.position = HumanZipLineFollowTransform.position;
				HumanSubTransform.rotation = HumanZipLineFollowTransform.rotation;
			}
			HumanTransform.position = HumanSubTransform.position;
		}
	}


	public void KeysUpdate()
	{
	}

	public void Update()
	{	
		if(!MobileVersion)
		{
			KeysUpdate();
		}

		//TV Version
		if(OurDinoMainLoop.TVVersion)
		{
			// Early release on TV builds. ZipLineReleaseSetUp repeats the 50-frame check itself.
			if(player.GetButtonDown("A")
			   || Input.GetKeyDown(KeyCode.JoystickButton0))
			{
				if(ZipLineInMotion && ZipSwingCount>50)
				{
					//Release Zip Line
					ZipLineReleaseSetUp();
				}						
			}
			
		}
		
		// While the player is dead, none of the zip line states advance.
		RangerDead = OurAIHumanCharClr.RangerDead;
		if(RangerDead)
		{
			return;
		}

		if(ZipLineStrapOn)
		{
			// Motion starts once the take-off clip has played past one second, before it ends.
			// When the clip stops, the swing animation takes over.
			if(HumanSubAnimation["ZipLineTakeOff"].time>1 && !ZipLineInMotion)
			{
				ZipLineInMotion = true;
			}
			
			if(!HumanSubAnimation.IsPlaying("ZipLineTakeOff"))
			{
				ZipLineStrapOn = false;
				HumanSubAnimation.CrossFade("ZipLineSwing");
			}
		}
		
		if(ZipLineInMotion)
		{
			// Counts frames of riding. At 164 the release is forced, and since the count is then
			// over 50, ZipLineReleaseSetUp accepts it.
			ZipSwingCount ++;
			if(ZipSwingCount >= 164)
			{
				ZipLineReleaseSetUp();
			}
		}
		else if(ZipLineStrapOn)
		{
		}
		else if(ZipLineRelease)
		{
			if(Physics.Raycast(HumanSubTransform.position
			                   , -Vector3.up
			                   , out OurRayHit
			                   , 100
			                   , TerrainLayerMask))
			{
				HumanSubTransform.position = HumanSubTransform.position + HumanSubTransform.TransformDirection(Vector3.forward*0.1f);
				
				if(OurRayHit.distance>7)
				{
					HumanSubTransform.position = new Vector3(HumanSubTransform.position.x, 
					                                         HumanSubTransform.position.y - 7, 
					                                         HumanSubTransform.position.z);
				}else if(OurRayHit.distance>5)
				{
					HumanSubTransform.position = new Vector3(HumanSubTransform.position.x, 
					                                         HumanSubTransform.position.y - 4, 
					                                         HumanSubTransform.position.z);
				}else
				{
					HumanSubTransform.position = new Vector3(HumanSubTransform.position.x, 
					                                         HumanSubTransform.position.y - OurRayHit.distance, 
					                                         HumanSubTransform.position.z);

					ZipLineRelease = false;
					ZipLineLand = true;
					
					HumanTransform.position = HumanSubTransform.position;

					HumanSubAnimation.CrossFade("ZipLineLand");
				}
			}
		}else if(ZipLineLand)
		{
			if(!HumanSubAnimation.IsPlaying("ZipLineLand"))
			{
				ZipLineLand = false;
				
				HumanTransform.position = HumanSubTransform.position;
				
				angles = HumanTransform.eulerAngles;
				angleH = angles.y;
				angleV = 0;
				
				HumanObj.SetActive(true);
				HumanSubObj.SetActive(false);
				
				WeaponsGUIObj.SetActive(true);
				
				if(!OurDinoMainLoop.TVVersion)
				{
					JoyLeftObj.SetActive(true);
				}
				if(!OurDinoMainLoop.GyroOn && !OurDinoMainLoop.TVVersion)
				{
					JoyRightObj.SetActive(true);
				}
				
				PauseButtonObj.SetActive(true);

				OurAIHumanCharClr.UsePistol();
			}
		}else
		{
			// Outside any ride, standing within 1 unit of the start point shows the strap prompt
			// unless the items view is open. Leaving that radius hides it again.
			RangerDistance = Vector3.Distance(HumanZipLineStartTransform.position, Ranger.position);
			if(RangerDistance < 1)
			{
				if(!OurAIHumanCharClr.ItemsView)
				{
					ItemStrapObj.SetActive(true);
				}

				if(OurDinoMainLoop.TVVersion)
				{
					if(player.GetButtonDown("A")
					   || Input.GetKeyDown(KeyCode.JoystickButton0))
					{
						if(!ZipLineStrapOn && !ZipLineInMotion)
						{
							ZipLineStrapOnSetUp();
						}
					}
					
				}

			}else
			{
				if(ItemStrapObj.activeSelf)
				{
					ItemStrapObj.SetActive(false);
				}
			}
		}
	}

	public void ZipLineStrapOnSetUp()
	{
		ZipLineStrapOn = true;
		
		OurDinoMainLoop.FadeIn();
		
		CompoundBowObj.SetActive(false);
		
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;

		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		
		ItemStrapObj.SetActive(false);
		
		WeaponsGUIObj.SetActive(false);
		JoyLeftObj.SetActive(false);
		JoyRightObj.SetActive(false);
		PauseButtonObj.SetActive(false);
		
		ZipLineInMotion = false;
		ZipLineRelease = false;
		ZipLineLand = false;
		ZipLineMoveTrans.position = ZipLineMoveRestatTrans.position;
		
		ZipLineStrapObj.SetActive(false);
		HumanObj.SetActive(false);
		HumanSubObj.SetActive(true);
		
		TouchZipLineObj.SetActive(true);
		GasCanisterObj.SetActive(false);
		GunAimGUIObj.SetActive(false);
		
		ZipLineStrapObj.SetActive(true);
		
		HumanSubAnimation.CrossFade("ZipLineTakeOff");
		
		HumanSubRealShadowObj.SetActive(false);
		
		HumanSubTransform.position = HumanZipLineStartTransform.position;
		HumanSubTransform.rotation = HumanZipLineStartTransform.rotation;
		
		HumanTransform.position = HumanSubTransform.position;

		ZipSwingCount = 0;
	}
	
	/// <summary>
	/// Ignored unless the ride is in motion and past 50 frames. Otherwise it switches to the
	/// release state, whose fall is handled in Update.
	/// </summary>
	public void ZipLineReleaseSetUp()
	{
		if(ZipLineInMotion && ZipSwingCount>50)
		{
			//Release Zip Line
			OurDinoMainLoop.FadeOut();
			
			TouchZipLineObj.SetActive(false);
			ZipLineStrapObj.SetActive(false);
			ZipLineInMotion = false;
			ZipLineRelease = true;
			
			HumanSubAnimation.CrossFade("ZipLineRelease");
			
			HumanSubRealShadowObj.SetActive(true);
		}
	}
	
}
