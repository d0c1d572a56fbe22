// The host's scene: The jeep, bike, boat and horse.
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public partial class GameScene
{
	// The shop's rides: jeep, bike, horse, boat, unlimited gas.
	static readonly int[] RideShopItems = { 6, 17, 35, 40, 68 };
	// The jeep waits off the spawn grids, facing north; a pond lies behind it.
	public static readonly Vector3 JeepStart = new Vector3(-150f, 0f, 150f);
	public static readonly Vector3 PondPosition = new Vector3(-150f, 0f, 125f);

	/// <summary>
	/// Puts the ride items in every mode's shop, lays the pond, and places the jeep, bike, boat and
	/// horse around JeepStart.
	/// </summary>
	void WireRides()
	{
		MainLoop main = Get<MainLoop>();
		foreach (int item in RideShopItems)
		{
			main.IsDinosaur[item] = true;
			main.IsSafari[item] = true;
			main.IsIceAge[item] = true;
			main.IsTrophyHunt[item] = true;
			main.IsFortress[item] = true;
			main.IsAssassin[item] = true;
		}
		// The rides are shown after the tutorial.
		main.VehiclesObj.SetActive(false);

		// A pond: the jeep splashes through it.
		GameObject water = new GameObject("Water");
		water.transform.parent = Root.transform;
		// Setting a tag that the project's tag list lacks throws, so "Water" has to be defined
		// there.
		water.tag = "Water";
		water.transform.position = PondPosition;
		// The pond is 20 by 20 around (-150, 125), covering x -160 to -140 and z 115 to 135, with
		// its top at y = 0.3. JeepStart is 25 north of its centre.
		water.transform.localScale = new Vector3(20f, 0.6f, 20f);
		water.AddComponent<BoxCollider>().isTrigger = true;

		CarMain car = Get<CarMain>();
		car.JeepAllObj.transform.parent = main.VehiclesObj.transform;
		car.JeepStartTransform.position = JeepStart;

		// The jeep's body: rigidbody, car controller and the NPC driver's agent on one object.
		GameObject jeep = car.JeepTransform.gameObject;
		jeep.transform.parent = car.JeepAllObj.transform;
		jeep.transform.position = JeepStart;
		// Each Rehome returns the jeep's own component, so the settings below go to that
		// component.
		car.JeepRigidBody = Rehome(car.JeepRigidBody, jeep);
		car.CarController = Rehome(car.CarController, jeep);
		car.JeepNavMeshAgent = Rehome(car.JeepNavMeshAgent, jeep);
		car.JeepNavMeshAgent.speed = 8f;
		// The island's ground is what the exit test looks for below the door.
		car.ExitLayerMask = 1 << GroundLayer;
		car.BulletLayerMask = Physics.DefaultRaycastLayers;
		car.FarClipPlaneMax = 70f;

		// Seat, rifle camera points and water detector ride with the jeep.
		Place(car.JeepHumanInsideTrans, jeep, new Vector3(-0.4f, 0.8f, 0f));
		Place(car.JeepWaterDetectTrans, jeep, new Vector3(0f, 1f, 0f));
		// The rifle stands over the windscreen; from the back seat (the driver steering) it looks through it.
		Place(car.CameraRifleBackTransform, jeep, new Vector3(0f, 1.3f, -1.2f));
		Place(car.CameraRifleFrontTransform, jeep, new Vector3(0f, 1.8f, 0.3f));
		// Front and focus share one point. The back point is 1.5 behind it and 0.5 lower.
		Place(car.CameraRifleFocusTransform, jeep, new Vector3(0f, 1.8f, 0.3f));

		// The windscreen: its outer and inner glass are what a shot from outside or from the rifle hits.
		Place(car.JeepWindScreenObj.transform, jeep, new Vector3(0f, 1.3f, 0.9f));
		// Two panes 0.02 thick, 0.06 apart. The front one at +0.03 is hit from outside, and the
		// inner one at -0.03 by the rifle inside.
		Hitbox(car.JeepGlassFrontRigidBody, car.JeepWindScreenObj, new Vector3(0f, 0f, 0.03f), new Vector3(1.4f, 0.6f, 0.02f));
		Hitbox(car.JeepGlassInsideRigidBody, car.JeepWindScreenObj, new Vector3(0f, 0f, -0.03f), new Vector3(1.4f, 0.6f, 0.02f));

		// The NPC driver: his collider is what a shot at him hits.
		Place(car.DriverObj.transform, jeep, new Vector3(-0.4f, 0.8f, 0f));
		Place(car.DriverColObj.transform, jeep, Vector3.zero);
		// A box of 0.5 by 0.8 by 0.4 around (-0.4, 1.2, 0), over the seat at x = -0.4.
		Hitbox(car.DriverColRigidBody, car.DriverColObj, new Vector3(-0.4f, 1.2f, 0f), new Vector3(0.5f, 0.8f, 0.4f));

		// The count-down over the jeep after getting out.
		car.JeepEnterCounterObj.SetActive(false);
		car.JeepEnterCounterTrans = car.JeepEnterCounterObj.transform;
		car.JeepEnterCounterRenderer = Rehome(car.JeepEnterCounterRenderer, car.JeepEnterCounterObj);
		Place(car.JeepEnterCounterTrans, jeep, new Vector3(0f, 3f, 0f));

		// The bullet's night vision sits on the bullet camera; the effects start off.
		car.NightVisionEffectBullet = car.BulletCamera.gameObject.AddComponent<NightVisionEffect>();
		car.NightVisionEffectBullet.enabled = false;
		Get<NightVisionEffect>().enabled = false;

		// The 4x4 modes' spawn points, where the driver heads for; the ranger's Awake takes them when the game's flag is on.
		AIHumanCharacterController human = Get<AIHumanCharacterController>();
		for (int i = 0; i < human.SafariJeepSpawnTransform.Length; i++)
		{
			// Eight to a row, 150 apart. Spawn 9 is at (250, 0, 250).
			human.SafariJeepSpawnTransform[i].position = new Vector3(100f + (i % 8) * 150f, 0f, 100f + (i / 8) * 150f);
		}

		BikeMain bike = Get<BikeMain>();
		bike.BikeAllObj.transform.parent = main.VehiclesObj.transform;
		bike.BikeTransform.parent = bike.BikeAllObj.transform;
		// The bike stands 10 east of the jeep at (-140, 0, 150), the horse at (-170, 0, 170), and
		// the boat on the pond's centre.
		bike.BikeStartTransform.position = JeepStart + new Vector3(10f, 0f, 0f);

		RiverBoatMain boat = Get<RiverBoatMain>();
		boat.BoatAllObj.transform.parent = main.VehiclesObj.transform;
		boat.BoatTransform.parent = boat.BoatAllObj.transform;
		boat.BoatStartTransform.position = PondPosition;

		AHorseCharacterController horse = Get<AHorseCharacterController>();
		horse.transform.position = JeepStart + new Vector3(-20f, 0f, 20f);
		horse.HorseNavAgent = Rehome(horse.HorseNavAgent, horse.gameObject);
		horse.HorseNavAgent.speed = 6f;
		horse.HorseNavAgent.stoppingDistance = 4.25f;
		// The car's own placeholder agent is destroyed, and the car then drives the horse's agent.
		Rehome(car.OurHorseNavAgent, horse.gameObject);
		car.OurHorseNavAgent = horse.HorseNavAgent;

		// The pause map's ride icons follow the rides.
		NGUIMessages map = Get<NGUIMessages>();
		map.MapJeepTransform = car.JeepTransform;
		map.MapBikeTransform = bike.BikeTransform;
		map.MapBoatTransform = boat.BoatTransform;
		map.MapHorseTransform = horse.transform;
	}

	/// <summary>
	/// The part takes the body's rotation and follows the body from now on.
	/// </summary>
	static void Place(Transform part, GameObject body, Vector3 local)
	{
		part.parent = body.transform;
		part.localPosition = local;
		part.localRotation = Quaternion.identity;
	}

	// A part's component on the object it belongs to; the placeholder it replaces goes.
	T Rehome<T>(T placeholder, GameObject home) where T : Component
	{
		Drop(placeholder);
		return Part<T>(home);
	}

	// A pane the shots hit: its rigidbody's placeholder becomes a kinematic box on the part.
	static void Hitbox(Rigidbody body, GameObject part, Vector3 local, Vector3 size)
	{
		Place(body.transform, part, local);
		// A BoxCollider added here is a unit box, so the local scale makes the pane exactly this
		// size.
		body.transform.localScale = size;
		body.isKinematic = true;
		body.gameObject.AddComponent<BoxCollider>();
	}
}
