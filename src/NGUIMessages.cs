/*
 * Runs the pause screen as a map scroll: opening it pauses play and shows where the player,
 * vehicles and animals are, and closing it resumes play and puts the controls back. PauseClicked
 * hides the gameplay GUI, pauses the scene and camera, sends MakePause to the animals and plays
 * the open animation. Update then watches that animation: it shows the map part way through and
 * places the icons once it ends. PauseResumeClicked or QuestClicked hides the icons and
 * cross-fades the close animation; when that ends, Update restores fog, sends UnPause and turns
 * the controls back on to match the current vehicle. The flags MapScrollOpening, MapScrollClosing
 * and MapIsShowing are the state all these methods share, and Restart resets them with no
 * animation.
 */
using UnityEngine;
using VacuumShaders.TerrainToMesh;

/// <summary>
/// Holds scene links to the map icons, the tracked world objects, the gameplay GUI and other
/// controllers, all of which the methods below use without null checks apart from the animal icons
/// and animal transforms.
/// </summary>
public class NGUIMessages : MonoBehaviour {

	// Rewired Player
	public Rewired.Player player; // The Rewired Player
	/// <summary>
	/// Read once in Awake to pick the Rewired player, so a change after Awake has no effect.
	/// </summary>
	public int playerId = 0; // The Rewired player id of this character

	public bool GamePaused;
	public bool MobileVersion;

	[Header("Map Scroll")]
	public GameObject		MapObj;
	public GameObject		MapQuestObj;
	public GameObject		MapScrollObj;
	public Animation 		MapScrollAnimation;
	/// <summary>
	/// True from the moment the map appears while opening until the close animation has finished.
	/// </summary>
	public bool	    		MapIsShowing;
	/// <summary>
	/// Set by PauseClicked and cleared by Update when the open animation stops or by
	/// PauseResumeClicked; while it is set, Update takes the opening branch and never the closing
	/// one.
	/// </summary>
	public bool	    		MapScrollOpening;
	/// <summary>
	/// Set by PauseResumeClicked and cleared by Update once the close animation stops playing.
	/// </summary>
	public bool	    		MapScrollClosing;
	public GameObject		MapAllObjects;
	public GameObject		HomeButtonObj;
	public GameObject		TutorialSkipButtonObj;
	public GameObject		MapCamera;
	/// <summary>
	/// These five flags choose which vehicle icons are shown when the map opens; in Ice Age games
	/// MapBikeOn turns on the skidoo icon in place of the bike.
	/// </summary>
	public bool				MapHorseOn;
	public bool				MapBikeOn;
	public bool				MapJeepOn;
	public bool				MapBoatOn;
	public bool				MapAircraftOn;
	public GameObject		MapHorseObj;
	public GameObject		MapBikeObj;
	public GameObject		MapJeepObj;
	public GameObject		MapSkidooObj;
	public GameObject		MapBoatObj;
	public GameObject		MapAircraftObj;
	[Header("Map Actual Links")]
	public Transform 		MapAssassinTransform;
	public Transform 		MapRangerTransform;
	public Transform 		MapJeepTransform;
	public Transform 		MapBikeTransform;
	public Transform 		MapHorseTransform;
	public Transform 		MapSkidooTransform;
	public Transform 		MapBoatTransform;
	public Transform 		MapAircraftTransform;
	[Header("Safari")]
	public Transform 		MapElephantTransform;
	public Transform 		MapGiraffeTransform;
	public Transform 		MapReedBuckTransform;
	public Transform 		MapWildeBeastTransform;
	public Transform 		MapZebraTransform;
	public Transform 		MapRhinoTransform;
	public Transform 		MapLionTransform;
	public Transform 		MapLionessTransform;
	public Transform 		MapLemurTransform;
	public Transform 		MapOstrichTransform;
	public Transform 		MapWarthogTransform;
	public Transform 		MapBuffaloTransform;
	[Header("Ice Age")]
	public Transform 		MapBearTransform;
	public Transform 		MapWolfTransform;
	public Transform 		MapMammothTransform;
	public Transform 		MapMegalocerosTransform;
	public Transform 		MapSabertoothTransform;
	public Transform 		MapWoolyRhinoTransform;
	public Transform 		MapDoedicurusTransform;
	public Transform 		MapDiatrymaTransform;
	[Header("Map Dinosaur")]
	public Transform 		MapDilophosaurusTransform;
	public Transform 		MapTRexTransform;
	public Transform 		MapTriceratopsTransform;
	public Transform 		MapParasaurolohusTransform;
	public Transform 		MapEuoplocephalusTransform;
	public Transform 		MapSpinosaurusTransform;
	public Transform 		MapDimetrodonTransform;
	[Header("Map Trophy")]
	public Transform 		MapBadgerTransform;
	public Transform 		MapBisonTransform;
	public Transform 		MapFoxTransform;
	public Transform 		MapMallardTransform;
	public Transform 		MapMooseTransform;
	public Transform 		MapSquirrelTransform;
	public Transform 		MapStagTransform;
	public Transform 		MapWildBoarTransform;
	[Header("Map Placements")]
	public Transform 		MapGCAssassinTransform;
	public Transform 		MapGCRangerTransform;
	public Transform 		MapGCJeepTransform;
	public Transform 		MapGCBikeTransform;
	public Transform 		MapGCHorseTransform;
	public Transform 		MapGCSkidooTransform;
	public Transform 		MapGCBoatTransform;
	public Transform		MapGCAircraftTransform;
	public GameObject		MapGCAssassinObj;
	public GameObject		MapGCRangerObj;
	[Header("Map Safari")]
	public Transform 		MapGCElephantTransform;
	public Transform 		MapGCGiraffeTransform;
	public Transform 		MapGCReedBuckTransform;
	public Transform 		MapGCWildeBeastTransform;
	public Transform 		MapGCZebraTransform;
	public Transform 		MapGCRhinoTransform;
	public Transform 		MapGCLionTransform;
	public Transform 		MapGCLionessTransform;
	public Transform 		MapGCLemurTransform;
	public Transform 		MapGCOstrichTransform;
	public Transform 		MapGCWarthogTransform;
	public Transform 		MapGCBuffaloTransform;
	[Header("Map Ice Age")]
	public Transform 		MapGCBearTransform;
	public Transform 		MapGCWolfTransform;
	public Transform 		MapGCMammothTransform;
	public Transform 		MapGCMegalocerosTransform;
	public Transform 		MapGCSabertoothTransform;
	public Transform 		MapGCWoolyRhinoTransform;
	public Transform 		MapGCDoedicurusTransform;
	public Transform 		MapGCDiatrymaTransform;
	[Header("Map Dinosaur")]
	public Transform 		MapGCDilophosaurusTransform;
	public Transform 		MapGCTRexTransform;
	public Transform 		MapGCTriceratopsTransform;
	public Transform 		MapGCParasaurolohusTransform;
	public Transform 		MapGCEuoplocephalusTransform;
	public Transform 		MapGCSpinosaurusTransform;
	public Transform 		MapGCDimetrodonTransform;
	[Header("Map Trophy")]
	public Transform 		MapGCBadgerTransform;
	public Transform 		MapGCBisonTransform;
	public Transform 		MapGCFoxTransform;
	public Transform 		MapGCMallardTransform;
	public Transform 		MapGCMooseTransform;
	public Transform 		MapGCSquirrelTransform;
	public Transform 		MapGCStagTransform;
	public Transform 		MapGCWildBoarTransform;

	/// <summary>
	/// Animal icons indexed by quest animal number; the reset loops start at index 1 and skip null
	/// entries, so index 0 is never switched by them.
	/// </summary>
	public GameObject[] 	MapGCObj = new GameObject[30];

	[Header("Globals")]
	public int MapUpdateCount;
	/// <summary>
	/// Loop counter kept as a field and reused by Update, PauseResumeClicked and Restart.
	/// </summary>
	private int iLoop;
	public bool 			GyroOn;
	public bool WasGunAimTargetOn;
	public Camera 			GameCamera;
	/// <summary>
	/// Field of view saved by PauseClicked before the camera is forced to 60; the close branch
	/// writes it back only when the player is on the jeep rifle.
	/// </summary>
	public float 			GameCameraOldView;
	public Canvas 			CameraUICanvas;

	/// <summary>
	/// Fog start distance saved when the map appears, so it can be written back once the close
	/// animation has finished.
	/// </summary>
	private float			FogPreviousStartNo;

	[Header("GUI")]
	public GameObject		TutorialSliderGUIObj;
	public GameObject		WeaponsGUIObj;
	public GameObject 		GunFireObj;
	public GameObject 		GunAimTarget;
	public GameObject 		JoyLeftObj;
	public GameObject 		JoyRightObj;
	public GameObject 		RiffleAllObj;
	public GameObject 		ScopeHDObj;
	public GameObject 		SliderZoomObj;
	public GameObject 		JeepZoom;
	public GameObject 		JeepZoomOut;
	public GameObject 		WalkButtonBike;
	public GameObject 		WalkButtonJeep;
	public GameObject 		WalkButtonHorse;
	public GameObject 		WalkButtonBoat;
	public GameObject 		DriverSteerGUIObj;
	public GameObject 		BrakeGoGUIObj;

	[Header("Area's")]
	public GameObject		GameSafariObj;
	public GameObject		GameIceAgeObj;
	public GameObject		GameDinoObj;
	public GameObject		GameTrophyObj;

	[Header("Animals Parent")]
	public GameObject 		AnimalsObj;

	[Header("Sounds")]
	public AudioSource 	ButtonSound;
	public AudioSource 	ScrollSound;

	[Header("Outside Scripts")]
	public MainLoop 	OurMainLoop;
	public TVControlsGame	TVControlsGame;
	public CarMain			OurJeep;
	public BikeMain			OurBike;
	public AHorseCharacterController OurHorse;
	public RiverBoatMain RiverBoatMain;
	public Quest 			OurQuest;
	public SceneController 	OurSceneController;
	public ShooterGameCamera	OurShooterGameCamera;
	public AIHumanCharacterController	OurAIHumanCharController;
	public WeaponStateController OurWeaponStateController;

	/// <summary>
	/// Gets the Rewired player before any Update runs, because the idle branch of Update reads its
	/// B and Map buttons.
	/// </summary>
	void Awake(){
		player = Rewired.ReInput.players.GetPlayer (playerId);
	}

	/// <summary>
	/// Each frame runs one of three branches: opening the scroll, closing it, or idle (refreshing
	/// icons while the map shows, and reading pause input).
	/// </summary>
	void Update () {
		
		if (MapScrollOpening)
		{

			if (!MapIsShowing)
			{
				// The map is shown once the open animation passes 40 percent of its length, not at
				// its end; the MapIsShowing guard makes this block run only once per opening.
				if (MapScrollAnimation["ScrollQuestOpen"].normalizedTime > 0.4f)
				{
					MapIsShowing = true;
					OurMainLoop.MenuMainLoop.ShowAds();

					//############# Keep Levels inside Camera View
					FogPreviousStartNo = RenderSettings.fogStartDistance;
					// With fog starting at zero distance, the stored value from the line above is
					// put back by the closing branch.
					RenderSettings.fogStartDistance = 0f;

					//############# Show Map and Home Button
					MapObj.SetActive(true);
					HomeButtonObj.SetActive(true);

					// The quest panel on the map is hidden in the tutorial and in the zombie
					// fortress mode and shown in every other mode.
					if (OurMainLoop.Tutorial || OurMainLoop.ZombieFortress)
					{
						MapQuestObj.SetActive(false);
					}else
					{
						MapQuestObj.SetActive(true);
					}

				}
			}

			// Runs on the first frame after the open animation stops; clearing MapScrollOpening
			// here lets the idle branch take over on later frames.
			if (!MapScrollAnimation.IsPlaying("ScrollQuestOpen"))
			{
				MapScrollOpening = false;

				//########## Show All Map Inside Objects 
				MapAllObjects.SetActive(true);

				// Animal icons are placed now and then refreshed each frame by the idle branch
				// while MapIsShowing stays true.
				MapUpdatePositions();

				//########### Map Camera Overlay
				CameraUICanvas.renderMode = RenderMode.ScreenSpaceCamera;

				//############ Default Disable Map Icons
				if (OurMainLoop.AssassinGame)
				{
					// Only one of the two player icons is shown: the assassin icon in the assassin
					// game, the ranger icon in every other game.
					MapGCAssassinObj.SetActive(true);
					MapGCRangerObj.SetActive(false);
				}else
				{
					MapGCAssassinObj.SetActive(false);
					MapGCRangerObj.SetActive(true);
				}

				MapGCAssassinTransform.position = MapAssassinTransform.position;
				// Keeps the x and z of the tracked object and replaces its height with a fixed
				// value: 14 for the player icons, 13 for jeep, boat and aircraft, 12 for bike or
				// skidoo and 11 for horse.
				MapGCAssassinTransform.position = new Vector3(MapGCAssassinTransform.position.x,14f,MapGCAssassinTransform.position.z);
				MapGCRangerTransform.position = MapRangerTransform.position;
				MapGCRangerTransform.position = new Vector3(MapGCRangerTransform.position.x,14f,MapGCRangerTransform.position.z);

				MapGCJeepTransform.position = MapJeepTransform.position;
				MapGCJeepTransform.position = new Vector3(MapGCJeepTransform.position.x,13f,MapGCJeepTransform.position.z);

				MapGCBoatTransform.position = MapBoatTransform.position;
				MapGCBoatTransform.position = new Vector3(MapGCBoatTransform.position.x,13f,MapGCBoatTransform.position.z);

				MapGCAircraftTransform.position = MapAircraftTransform.position;
				MapGCAircraftTransform.position = new Vector3(MapGCAircraftTransform.position.x,13f,MapGCAircraftTransform.position.z);

				// Only one of skidoo or bike gets its position copied, based on whether this is an
				// Ice Age game.
				if (OurMainLoop.IceAgeGame)
				{
					MapGCSkidooTransform.position = MapSkidooTransform.position;
					MapGCSkidooTransform.position = new Vector3(MapGCSkidooTransform.position.x,12f,MapGCSkidooTransform.position.z);
				}else
				{
					MapGCBikeTransform.position = MapBikeTransform.position;
					MapGCBikeTransform.position = new Vector3(MapGCBikeTransform.position.x,12f,MapGCBikeTransform.position.z);
				}

				MapGCHorseTransform.position = MapHorseTransform.position;
				MapGCHorseTransform.position = new Vector3(MapGCHorseTransform.position.x,11f,MapGCHorseTransform.position.z);

				//############ Default Disable Animal Icons
				for (iLoop = 1;iLoop < 36;iLoop++)
				{
					// All animal icons start hidden, so that the branch below can show just the
					// current quest animal.
					if (MapGCObj[iLoop] != null)
					{
						MapGCObj[iLoop].SetActive(false);
					}
				}

				//############ Disable Quest or Vehicles
				if (OurMainLoop.Tutorial)
				{
					// In the tutorial the quest animal's icon and every vehicle icon stay hidden.
					if (MapGCObj[OurQuest.AnimalQuestNo] != null)
					{
						MapGCObj[OurQuest.AnimalQuestNo].SetActive(false);
					}

					MapHorseObj.SetActive(false);
					MapBikeObj.SetActive(false);
					MapJeepObj.SetActive(false);
					MapSkidooObj.SetActive(false);
					MapBoatObj.SetActive(false);
					MapAircraftObj.SetActive(false);

				}else
				{
					// Outside the tutorial only the current quest animal's icon is shown, taken
					// from OurQuest.AnimalQuestNo.
					if (MapGCObj[OurQuest.AnimalQuestNo] != null)
					{
						MapGCObj[OurQuest.AnimalQuestNo].SetActive(true);
					}

					// ####### On Vehicles
					if (MapHorseOn)
					{
						MapHorseObj.SetActive(true);
					}else
					{
						MapHorseObj.SetActive(false);
					}

					if (MapJeepOn)
					{
						MapJeepObj.SetActive(true);
					}else
					{
						MapJeepObj.SetActive(false);
					}

					if (MapBoatOn)
					{
						MapBoatObj.SetActive(true);
					}else
					{
						MapBoatObj.SetActive(false);
					}

					if (MapAircraftOn)
					{
						MapAircraftObj.SetActive(true);
					}else
					{
						MapAircraftObj.SetActive(false);
					}
					// Skidoo and bike share MapBikeOn; the icon that does not fit the game type is
					// always hidden.
					if (OurMainLoop.IceAgeGame)
					{
						if (MapBikeOn)
						{
							MapSkidooObj.SetActive(true);
						}else
						{
							MapSkidooObj.SetActive(false);
						}
						MapBikeObj.SetActive(false);
					}else
					{
						if (MapBikeOn)
						{
							MapBikeObj.SetActive(true);
						}else
						{
							MapBikeObj.SetActive(false);
						}
						MapSkidooObj.SetActive(false);
					}
				}


			}

		}else if (MapScrollClosing)
		{
			// PauseResumeClicked started ScrollQuestClose with CrossFade; everything below runs on
			// the first frame after it stops.
			if (!MapScrollAnimation.IsPlaying("ScrollQuestClose"))
			{
				MapScrollClosing = false;
				MapIsShowing = false;

				// Puts back the fog start that was saved when the map appeared.
				RenderSettings.fogStartDistance = FogPreviousStartNo;

				//############ GUI for Animals Back
				AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);

				//############# Hide Map
				MapScrollObj.SetActive(false);

				// On TV versions the tutorial slider and the left joystick are not turned back on.
				if (!OurMainLoop.TVVersion)
				{
					TutorialSliderGUIObj.SetActive(true);
				}

				// Clears the pause flag that PauseClicked checks, so pausing works again from here
				// on.
				OurSceneController.GamePaused = false;

				// The aim target follows the gun state, and is then turned off again when driving
				// the jeep without picking the rifle.
				if (OurWeaponStateController.gunOn)
				{
					GunAimTarget.SetActive(true);
				}else
				{
					GunAimTarget.SetActive(false);
				}

				// Driving the jeep without the rifle hides the aim target even when gunOn is true.
				if (OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle)
				{
					GunAimTarget.SetActive(false);
				}

				if (!OurMainLoop.TVVersion)
				{
					JoyLeftObj.SetActive(true);
				}

				// The right joystick and weapons GUI come back only on foot: not driving or on the
				// jeep rifle, not on bike, horse or boat; the right joystick also stays hidden
				// with gyro aiming or on TV.
				if (!OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle && !OurBike.BikeRide && !OurHorse.HorseRide && !RiverBoatMain.CanDriveBoat)
				{
					if (!OurMainLoop.GyroOn && !OurMainLoop.TVVersion)
					{
						JoyRightObj.SetActive(true);
					}
					WeaponsGUIObj.SetActive(true);
					if (OurMainLoop.TVVersion)
					{
						TVControlsGame.CompoundBowButtonActivate();
					}
				}

				// Amazon and Android TV builds hide both joysticks again, overriding the lines
				// above.
				if (OurMainLoop.AmazonTVVersion || OurMainLoop.AndroidTVVersion)
				{
					JoyLeftObj.SetActive(false);
					JoyRightObj.SetActive(false);
				}

				// Jeep rifle mode brings back the scope, rifle, zoom slider and aim target, plus
				// brake and go controls when DriverSteer is set, and puts back the field of view
				// saved on pause.
				if (OurJeep.JeepPickRiffle)
				{
					GunAimTarget.SetActive(true);
					ScopeHDObj.SetActive(true);
					RiffleAllObj.SetActive(true);
					SliderZoomObj.SetActive(true);
					JeepZoomOut.SetActive(true);

					if (OurJeep.DriverSteer)
					{
						BrakeGoGUIObj.SetActive(true);
					}
					GameCamera.fieldOfView = GameCameraOldView;
				}

				// The driver steering GUI is shown only in the dino safari and safari 4x4 games.
				if (OurJeep.CanJeepDrive)
				{
					WalkButtonJeep.SetActive(true);
					JeepZoom.SetActive(true);

					if (OurMainLoop.DinoSafariGame || OurMainLoop.Safari4x4Game)
					{
						DriverSteerGUIObj.SetActive(true);
					}
				}

				if (OurBike.BikeRide)
				{
					WalkButtonBike.SetActive(true);
				}
				if (OurHorse.HorseRide)
				{
					WalkButtonHorse.SetActive(true);
				}
				if (RiverBoatMain.CanDriveBoat)
				{
					WalkButtonBoat.SetActive(true);
				}

				// The camera is unpaused last, after all the GUI has been put back.
				OurShooterGameCamera.GamePaused = false;


			}
		}else
		{
			//###############  Map Update Points of interest
			if (MapIsShowing)
			{
				// While the map is fully open, animal icons follow their animals each frame.
				MapUpdatePositions();
			}



			// Pause input is ignored while the jeep scope is shown, the map is open or the archery
			// hit state is set.
			if (!OurJeep.DisplayScope && !MapIsShowing && !TVControlsGame.ArcheryHit)
			{

				// While ArcheryCanPress is set, releasing B or Escape only clears the flag and
				// does not pause; a later press then pauses.
				if (TVControlsGame.ArcheryCanPress)
				{
					if (player.GetButtonUp("B") || Input.GetKeyUp(KeyCode.Escape))
					{
						TVControlsGame.ArcheryCanPress = false;
					}
				}else
				{
					// B or Escape pauses and also calls PauseHomeButtonActivate on the TV
					// controls; the Map button below pauses without that call.
					if (player.GetButtonDown("B") || Input.GetKeyDown(KeyCode.Escape))
					{
						PauseClicked();
						TVControlsGame.PauseHomeButtonActivate();
					}
					if (player.GetButtonDown("Map"))
					{
						PauseClicked();
					}
				}
			}
		}


	}

	/// <summary>
	/// Copies each animal's position to its map icon with a fixed height, one block per game type.
	/// Lookups are lazy: the first call finds the group by tag, a later call finds each animal by
	/// child name, and only after that are positions copied. For example, when both start null the
	/// icon first moves on the third call. If a lookup returns null, it is tried again on every
	/// call.
	/// </summary>
	public void MapUpdatePositions(){


		//########################### Safari Animals
		if (OurMainLoop.Safari4x4Game || OurMainLoop.Safari2Game || OurMainLoop.AssassinGame || OurMainLoop.ZombieSafariGame)
		{
			// The group is only looked up on this call; the animals inside it are handled from the
			// next call on.
			if (GameSafariObj == null)
			{
				GameSafariObj = GameObject.FindWithTag("SafariAnimals");
			}else
			{
				// Safari icon heights range from 1 to 8; several animals share a height, such as
				// Lion and Lemur at 7.
				if (MapElephantTransform != null)
				{
					MapGCElephantTransform.position = MapElephantTransform.position;
					MapGCElephantTransform.position = new Vector3(MapGCElephantTransform.position.x,4f,MapGCElephantTransform.position.z);
				}else
				{
					MapElephantTransform = GameSafariObj.transform.Find("Elephant");
				}
				if (MapGiraffeTransform != null)
				{
					MapGCGiraffeTransform.position = MapGiraffeTransform.position;
					MapGCGiraffeTransform.position = new Vector3(MapGCGiraffeTransform.position.x,5f,MapGCGiraffeTransform.position.z);
				}else
				{
					MapGiraffeTransform = GameSafariObj.transform.Find("Giraffe");
				}
				if (MapReedBuckTransform != null)
				{
					MapGCReedBuckTransform.position = MapReedBuckTransform.position;
					MapGCReedBuckTransform.position = new Vector3(MapGCReedBuckTransform.position.x,1f,MapGCReedBuckTransform.position.z);
				}else
				{
					MapReedBuckTransform = GameSafariObj.transform.Find("Reedbuck");
				}
				if (MapWildeBeastTransform != null)
				{
					MapGCWildeBeastTransform.position = MapWildeBeastTransform.position;
					MapGCWildeBeastTransform.position = new Vector3(MapGCWildeBeastTransform.position.x,2f,MapGCWildeBeastTransform.position.z);
				}else
				{
					MapWildeBeastTransform = GameSafariObj.transform.Find("Wildebeast");
				}
				if (MapZebraTransform != null)
				{
					MapGCZebraTransform.position = MapZebraTransform.position;
					MapGCZebraTransform.position = new Vector3(MapGCZebraTransform.position.x,3f,MapGCZebraTransform.position.z);
				}else
				{
					MapZebraTransform = GameSafariObj.transform.Find("Zebra");
				}
				if (MapRhinoTransform != null)
				{
					MapGCRhinoTransform.position = MapRhinoTransform.position;
					MapGCRhinoTransform.position = new Vector3(MapGCRhinoTransform.position.x,6f,MapGCRhinoTransform.position.z);
				}else
				{
					MapRhinoTransform = GameSafariObj.transform.Find("Rhino");
				}
				if (MapLionTransform != null)
				{
					MapGCLionTransform.position = MapLionTransform.position;
					MapGCLionTransform.position = new Vector3(MapGCLionTransform.position.x,7f,MapGCLionTransform.position.z);
				}else
				{
					MapLionTransform = GameSafariObj.transform.Find("Lion");
				}
				if (MapLionessTransform != null)
				{
					MapGCLionessTransform.position = MapLionessTransform.position;
					MapGCLionessTransform.position = new Vector3(MapGCLionessTransform.position.x,8f,MapGCLionessTransform.position.z);
				}else
				{
					MapLionessTransform = GameSafariObj.transform.Find("Lioness");
				}
				if (MapLemurTransform != null)
				{
					MapGCLemurTransform.position = MapLemurTransform.position;
					MapGCLemurTransform.position = new Vector3(MapGCLemurTransform.position.x,7f,MapGCLemurTransform.position.z);
				}else
				{
					MapLemurTransform = GameSafariObj.transform.Find("Lemur");
				}
				if (MapOstrichTransform != null)
				{
					MapGCOstrichTransform.position = MapOstrichTransform.position;
					MapGCOstrichTransform.position = new Vector3(MapGCOstrichTransform.position.x,6f,MapGCOstrichTransform.position.z);
				}else
				{
					MapOstrichTransform = GameSafariObj.transform.Find("Ostrich");
				}
				if (MapWarthogTransform != null)
				{
					MapGCWarthogTransform.position = MapWarthogTransform.position;
					MapGCWarthogTransform.position = new Vector3(MapGCWarthogTransform.position.x,5f,MapGCWarthogTransform.position.z);
				}else
				{
					MapWarthogTransform = GameSafariObj.transform.Find("Warthog");
				}
				if (MapBuffaloTransform != null)
				{
					MapGCBuffaloTransform.position = MapBuffaloTransform.position;
					MapGCBuffaloTransform.position = new Vector3(MapGCBuffaloTransform.position.x,4f,MapGCBuffaloTransform.position.z);
				}else
				{
					MapBuffaloTransform = GameSafariObj.transform.Find("Buffalo");
				}
			}
		}


		////############################ ICE AGE animals 
		if (OurMainLoop.IceAgeGame || OurMainLoop.AssassinGame || OurMainLoop.ZombieIceAgeGame)
		{
			// Ice Age animals are also tracked in the assassin game, so more than one block can
			// run on the same call.
			if (GameIceAgeObj == null)
			{
				GameIceAgeObj = GameObject.FindWithTag("IceAgeAnimals");
			}else
			{
				if (MapBearTransform != null)
				{
					MapGCBearTransform.position = MapBearTransform.position;
					MapGCBearTransform.position = new Vector3(MapGCBearTransform.position.x,5f,MapGCBearTransform.position.z);
				}else
				{
					MapBearTransform = GameIceAgeObj.transform.Find("Bear");
				}
				if (MapWolfTransform != null)
				{
					MapGCWolfTransform.position = MapWolfTransform.position;
					MapGCWolfTransform.position = new Vector3(MapGCWolfTransform.position.x,4f,MapGCWolfTransform.position.z);
				}else
				{
					MapWolfTransform = GameIceAgeObj.transform.Find("Wolf");
				}
				if (MapMammothTransform != null)
				{
					MapGCMammothTransform.position = MapMammothTransform.position;
					MapGCMammothTransform.position = new Vector3(MapGCMammothTransform.position.x,2f,MapGCMammothTransform.position.z);
				}else
				{
					MapMammothTransform = GameIceAgeObj.transform.Find("Mammoth");
				}
				if (MapMegalocerosTransform != null)
				{
					MapGCMegalocerosTransform.position = MapMegalocerosTransform.position;
					MapGCMegalocerosTransform.position = new Vector3(MapGCMegalocerosTransform.position.x,1f,MapGCMegalocerosTransform.position.z);
				}else
				{
					MapMegalocerosTransform = GameIceAgeObj.transform.Find("Megaloceros");
				}
				if (MapSabertoothTransform != null)
				{
					MapGCSabertoothTransform.position = MapSabertoothTransform.position;
					MapGCSabertoothTransform.position = new Vector3(MapGCSabertoothTransform.position.x,6f,MapGCSabertoothTransform.position.z);
				}else
				{
					MapSabertoothTransform = GameIceAgeObj.transform.Find("Sabertooth");
				}
				if (MapWoolyRhinoTransform != null)
				{
					MapGCWoolyRhinoTransform.position = MapWoolyRhinoTransform.position;
					MapGCWoolyRhinoTransform.position = new Vector3(MapGCWoolyRhinoTransform.position.x,3f,MapGCWoolyRhinoTransform.position.z);
				}else
				{
					MapWoolyRhinoTransform = GameIceAgeObj.transform.Find("WoolyRhino");
				}
				if (MapDoedicurusTransform != null)
				{
					MapGCDoedicurusTransform.position = MapDoedicurusTransform.position;
					MapGCDoedicurusTransform.position = new Vector3(MapGCDoedicurusTransform.position.x,7f,MapGCDoedicurusTransform.position.z);
				}else
				{
					MapDoedicurusTransform = GameIceAgeObj.transform.Find("Doedicurus");
				}
				if (MapDiatrymaTransform != null)
				{
					MapGCDiatrymaTransform.position = MapDiatrymaTransform.position;
					MapGCDiatrymaTransform.position = new Vector3(MapGCDiatrymaTransform.position.x,8f,MapGCDiatrymaTransform.position.z);
				}else
				{
					MapDiatrymaTransform = GameIceAgeObj.transform.Find("Diatryma");
				}
			}
		}

		////##################### Dino Safari Animals
		if (OurMainLoop.DinoSafariGame || OurMainLoop.AssassinGame  || OurMainLoop.Dino2Game  || OurMainLoop.ZombieDinoGame)
		{
			// Dinosaurs are tracked in the dino games and also in the assassin game.
			if (GameDinoObj == null)
			{
				GameDinoObj = GameObject.FindWithTag("DinoAnimals");
			}else
			{
				if (MapDilophosaurusTransform != null)
				{
					MapGCDilophosaurusTransform.position = MapDilophosaurusTransform.position;
					MapGCDilophosaurusTransform.position = new Vector3(MapGCDilophosaurusTransform.position.x,4f,MapGCDilophosaurusTransform.position.z);
				}else
				{
					MapDilophosaurusTransform = GameDinoObj.transform.Find("Dilophosaurus");
				}
				if (MapTRexTransform != null)
				{
					MapGCTRexTransform.position = MapTRexTransform.position;
					MapGCTRexTransform.position = new Vector3(MapGCTRexTransform.position.x,5f,MapGCTRexTransform.position.z);
				}else
				{
					MapTRexTransform = GameDinoObj.transform.Find("TRex");
				}
				if (MapTriceratopsTransform != null)
				{
					MapGCTriceratopsTransform.position = MapTriceratopsTransform.position;
					MapGCTriceratopsTransform.position = new Vector3(MapGCTriceratopsTransform.position.x,2f,MapGCTriceratopsTransform.position.z);
				}else
				{
					MapTriceratopsTransform = GameDinoObj.transform.Find("Triceratops");
				}
				if (MapParasaurolohusTransform != null)
				{
					MapGCParasaurolohusTransform.position = MapParasaurolohusTransform.position;
					MapGCParasaurolohusTransform.position = new Vector3(MapGCParasaurolohusTransform.position.x,1f,MapGCParasaurolohusTransform.position.z);
				}else
				{
					MapParasaurolohusTransform = GameDinoObj.transform.Find("Parasaurolophus");
				}
				if (MapEuoplocephalusTransform != null)
				{
					MapGCEuoplocephalusTransform.position = MapEuoplocephalusTransform.position;
					MapGCEuoplocephalusTransform.position = new Vector3(MapGCEuoplocephalusTransform.position.x,3f,MapGCEuoplocephalusTransform.position.z);
				}else
				{
					MapEuoplocephalusTransform = GameDinoObj.transform.Find("Euoplocephalus");
				}
				if (MapSpinosaurusTransform != null)
				{
					MapGCSpinosaurusTransform.position = MapSpinosaurusTransform.position;
					MapGCSpinosaurusTransform.position = new Vector3(MapGCSpinosaurusTransform.position.x,6f,MapGCSpinosaurusTransform.position.z);
				}else
				{
					MapSpinosaurusTransform = GameDinoObj.transform.Find("Spinosaurus");
				}
				if (MapDimetrodonTransform != null)
				{
					MapGCDimetrodonTransform.position = MapDimetrodonTransform.position;
					MapGCDimetrodonTransform.position = new Vector3(MapGCDimetrodonTransform.position.x,7f,MapGCDimetrodonTransform.position.z);
				}else
				{
					MapDimetrodonTransform = GameDinoObj.transform.Find("Dimetrodon");
				}
			}

		}

		////################### Trophy Hunt animals
		if (OurMainLoop.TrophyHuntGame || OurMainLoop.ZombieTrophyGame)
		{
			// The trophy block uses the same bear and wolf fields as the Ice Age block, but finds
			// them under the names "Bear 0" and "Wolf 0".
			if (GameTrophyObj == null)
			{
				GameTrophyObj = GameObject.FindWithTag("TrophyAnimals");
			}else
			{
				// The bear and wolf icons get the same heights, 5 and 4, as in the Ice Age block.
				if (MapBearTransform != null)
				{
					MapGCBearTransform.position = MapBearTransform.position;
					MapGCBearTransform.position = new Vector3(MapGCBearTransform.position.x,5f,MapGCBearTransform.position.z);
				}else
				{
					MapBearTransform = GameTrophyObj.transform.Find("Bear 0");
				}
				if (MapWolfTransform != null)
				{
					MapGCWolfTransform.position = MapWolfTransform.position;
					MapGCWolfTransform.position = new Vector3(MapGCWolfTransform.position.x,4f,MapGCWolfTransform.position.z);
				}else
				{
					MapWolfTransform = GameTrophyObj.transform.Find("Wolf 0");
				}
				if (MapBadgerTransform != null)
				{
					MapGCBadgerTransform.position = MapBadgerTransform.position;
					MapGCBadgerTransform.position = new Vector3(MapGCBadgerTransform.position.x,3f,MapGCBadgerTransform.position.z);
				}else
				{
					MapBadgerTransform = GameTrophyObj.transform.Find("Badger");
				}
				if (MapBisonTransform != null)
				{
					MapGCBisonTransform.position = MapBisonTransform.position;
					MapGCBisonTransform.position = new Vector3(MapGCBisonTransform.position.x,8f,MapGCBisonTransform.position.z);
				}else
				{
					MapBisonTransform = GameTrophyObj.transform.Find("Bison");
				}
				if (MapFoxTransform != null)
				{
					MapGCFoxTransform.position = MapFoxTransform.position;
					MapGCFoxTransform.position = new Vector3(MapGCFoxTransform.position.x,9f,MapGCFoxTransform.position.z);
				}else
				{
					MapFoxTransform = GameTrophyObj.transform.Find("Fox");
				}
				if (MapMallardTransform != null)
				{
					MapGCMallardTransform.position = MapMallardTransform.position;
					MapGCMallardTransform.position = new Vector3(MapGCMallardTransform.position.x,2f,MapGCMallardTransform.position.z);
				}else
				{
					MapMallardTransform = GameTrophyObj.transform.Find("Mallard 0");
				}
				if (MapMooseTransform != null)
				{
					MapGCMooseTransform.position = MapMooseTransform.position;
					MapGCMooseTransform.position = new Vector3(MapGCMooseTransform.position.x,1f,MapGCMooseTransform.position.z);
				}else
				{
					MapMooseTransform = GameTrophyObj.transform.Find("Moose");
				}
				if (MapSquirrelTransform != null)
				{
					MapGCSquirrelTransform.position = MapSquirrelTransform.position;
					MapGCSquirrelTransform.position = new Vector3(MapGCSquirrelTransform.position.x,3f,MapGCSquirrelTransform.position.z);
				}else
				{
					MapSquirrelTransform = GameTrophyObj.transform.Find("Squirrel");
				}
				if (MapStagTransform != null)
				{
					MapGCStagTransform.position = MapStagTransform.position;
					MapGCStagTransform.position = new Vector3(MapGCStagTransform.position.x,6f,MapGCStagTransform.position.z);
				}else
				{
					MapStagTransform = GameTrophyObj.transform.Find("Stag");
				}
				if (MapWildBoarTransform != null)
				{
					MapGCWildBoarTransform.position = MapWildBoarTransform.position;
					MapGCWildBoarTransform.position = new Vector3(MapGCWildBoarTransform.position.x,7f,MapGCWildBoarTransform.position.z);
				}else
				{
					MapWildBoarTransform = GameTrophyObj.transform.Find("WildBoar 0");
				}
			}

		}
	}

	/// <summary>
	/// Opens the quest panel if it is not already showing, then starts closing the map, so the
	/// quest is seen once play resumes.
	/// </summary>
	public void QuestClicked(){
		if (!OurQuest.AnimalQuestShowing)
		{
			OurQuest.QuestOpen();
		}
		PauseResumeClicked();
	}

	/// <summary>
	/// Starts the pause: hides the play GUI, saves the field of view, pauses the scene, animals and
	/// camera, and plays the scroll open animation; Update finishes the rest.
	/// </summary>
	public void PauseClicked(){
		if (OurSceneController.GamePaused || OurAIHumanCharController.RangerDead)
		{
			return;
		}

		// A second press while the scroll is still animating would restart the animation and save
		// the field of view twice, so it is ignored.
		if (MapScrollOpening || MapScrollClosing )
		{
			return;
		}

		TutorialSliderGUIObj.SetActive(false);
		WeaponsGUIObj.SetActive(false);

		ButtonSound.Play();

		// Saved before the change so the close branch can put it back; a fixed 60 is used while
		// the map is open.
		GameCameraOldView = GameCamera.fieldOfView;
		GameCamera.fieldOfView = 60f;

		if (OurQuest.QuestObj.activeSelf)
		{
			OurQuest.QuestClose();
		}
		// Cleared even when the quest was not open, so a quest that was still opening does not go
		// on behind the map.
		OurQuest.QuestOpening = false;

		// Set before the animation starts, so the very next Update takes the opening branch.
		MapScrollOpening = true;
		// Sends MakePause with 999 to every component on AnimalsObj and its children; with
		// DontRequireReceiver, objects that have no such method raise no error.
		AnimalsObj.BroadcastMessage("MakePause", 999, SendMessageOptions.DontRequireReceiver);
		MapScrollObj.SetActive(true);
		MapScrollAnimation.Play("ScrollQuestOpen");

		// Setting the scene pause flag makes any further PauseClicked call return at the first
		// guard until the close branch clears it.
		OurSceneController.GamePaused = true;
		OurShooterGameCamera.GamePaused = true;

		// Records whether the aim target was on just before it is hidden below.
		if (GunAimTarget.activeSelf)
		{
			WasGunAimTargetOn = true;
		}else
		{
			WasGunAimTargetOn = false;
		}

		// Every vehicle, zoom, joystick and rifle control is hidden here no matter which are on;
		// the close branch decides which ones come back.
		WalkButtonBike.SetActive(false);
		WalkButtonJeep.SetActive(false);
		WalkButtonHorse.SetActive(false);
		WalkButtonBoat.SetActive(false);
		OurJeep.PauseBrakeStop();
		JeepZoom.SetActive(false);
		JeepZoomOut.SetActive(false);
		GunAimTarget.SetActive(false);
		JoyLeftObj.SetActive(false);
		JoyRightObj.SetActive(false);
		ScopeHDObj.SetActive(false);
		RiffleAllObj.SetActive(false);
		SliderZoomObj.SetActive(false);

		// The bottom ad is requested here, and the closing path calls HideAds.
		OurMainLoop.MenuMainLoop.ShowAdsBottom();
	}

	/// <summary>
	/// Starts closing the map: hides the map and all icons at once, cross-fades the close animation
	/// and puts the canvas back to overlay; Update finishes once the animation stops.
	/// </summary>
	public void PauseResumeClicked(){

		TVControlsGame.TVPauseScreen = false;

		// Clearing MapScrollOpening is needed because Update checks opening before closing, so the
		// closing branch would never run while it stayed set.
		MapScrollClosing = true;
		MapScrollOpening = false;
		MapObj.SetActive(false);

		// The tutorial skip button stays visible only in the tutorial on a non-TV build.
		if (!OurMainLoop.Tutorial || OurMainLoop.TVVersion)
		{
			TutorialSkipButtonObj.SetActive(false);
		}
		MapAllObjects.SetActive(false);

		for (iLoop = 1;iLoop < 36;iLoop++)
		{
			if (MapGCObj[iLoop] != null)
			{
				MapGCObj[iLoop].SetActive(false);
			}
		}

		//########### Disable Map Icons
		MapHorseObj.SetActive(false);
		MapBikeObj.SetActive(false);
		MapJeepObj.SetActive(false);
		MapSkidooObj.SetActive(false);
		MapBoatObj.SetActive(false);
		MapAircraftObj.SetActive(false);

		// CrossFade blends from the open animation into the close one; Update waits until
		// IsPlaying reports it has stopped.
		MapScrollAnimation.CrossFade("ScrollQuestClose");
		// Matches the ScreenSpaceCamera mode set when the open animation finished.
		CameraUICanvas.renderMode = RenderMode.ScreenSpaceOverlay;

		//############# Hide  Ads
		OurMainLoop.MenuMainLoop.AdHideCount = 0;
		// AdHideCount is set to zero just before HideAds is called.
		OurMainLoop.MenuMainLoop.HideAds();

		ScrollSound.Play();
	}

	/// <summary>
	/// Puts the map and pause state back to closed at once, with no animation, and turns the
	/// on-foot controls back on.
	/// </summary>
	public void Restart(){

		// Copies the scene controller's MobileVersion and clears the local GamePaused flag.
		MobileVersion = OurSceneController.MobileVersion;

		GamePaused = false;
		CameraUICanvas.renderMode = RenderMode.ScreenSpaceOverlay;

		//################ Un-Pause Animal GUI icons
		for (iLoop = 1;iLoop < 36;iLoop++)
		{
			if (MapGCObj[iLoop] != null)
			{
				MapGCObj[iLoop].SetActive(false);
			}
		}

		MapHorseObj.SetActive(false);
		MapBikeObj.SetActive(false);
		MapJeepObj.SetActive(false);
		MapSkidooObj.SetActive(false);
		MapBoatObj.SetActive(false);
		MapAircraftObj.SetActive(false);

		//############## Disable Map
		MapScrollObj.SetActive(false);
		MapObj.SetActive(false);

		// Clearing all three flags sends Update to the idle branch, so the closing branch's fog
		// restore and UnPause broadcast do not run on this path.
		MapScrollOpening = false;
		MapScrollClosing = false;
		MapIsShowing = false;

		// The dino safari and safari 4x4 games leave the aim target, joysticks and weapons GUI as
		// they are; every other game gets the same rules as the close branch of Update.
		if (!OurMainLoop.DinoSafariGame && !OurMainLoop.Safari4x4Game)
		{
			if (OurWeaponStateController.gunOn)
			{
				GunAimTarget.SetActive(true);
			}else
			{
				GunAimTarget.SetActive(false);
			}

			if (OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle)
			{
				GunAimTarget.SetActive(false);
			}

			if (!OurMainLoop.TVVersion)
			{
				JoyLeftObj.SetActive(true);
			}

			if (!OurJeep.CanJeepDrive && !OurJeep.JeepPickRiffle && !OurBike.BikeRide && !OurHorse.HorseRide && !RiverBoatMain.CanDriveBoat)
			{
				if (!OurMainLoop.GyroOn && !OurMainLoop.TVVersion)
				{
					JoyRightObj.SetActive(true);
				}
				WeaponsGUIObj.SetActive(true);
				if (OurMainLoop.TVVersion)
				{
					TVControlsGame.CompoundBowButtonActivate();
				}
			}

			if (OurMainLoop.AmazonTVVersion || OurMainLoop.AndroidTVVersion)
			{
				JoyLeftObj.SetActive(false);
				JoyRightObj.SetActive(false);
			}
		}
	}


}
