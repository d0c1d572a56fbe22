// The host's scene: The ranger on foot: weapons, aim, camera.
using UnityEngine;

public partial class GameScene
{
	// The test box the ranger practises on, and the ground of the island.
	public static readonly Vector3 TestBoxPosition = new Vector3(10f, 1f, 30f);

	/// <summary>
	/// Lays the "Ground" object that WireItems finds by name. It is 4000 wide around x, z = 1000,
	/// spanning -1000 to 3000, and 1 thick centred at -0.5, so its top is at y = 0.
	/// </summary>
	void WireRanger()
	{
		GameObject ground = new GameObject("Ground");
		ground.transform.parent = Root.transform;
		ground.AddComponent<BoxCollider>();
		ground.transform.position = new Vector3(1000f, -0.5f, 1000f);
		ground.transform.localScale = new Vector3(4000f, 1f, 4000f);

		// His own collider does not take his shots and arrows.
		RangerObj.layer = 2;
		Get<GunAimer>().GunFireLayerMask = Physics.DefaultRaycastLayers;
		AIHumanCharacterController human = Get<AIHumanCharacterController>();
		human.ArrowLayerMask = Physics.DefaultRaycastLayers;
		// The bow's arrows leave from the first-person view.
		human.FPSArrowTransform.parent = CameraObj.transform;
		human.FPSArrowTransform.localPosition = new Vector3(0f, 0f, 0.5f);

		AITestBox box = Get<AITestBox>();
		// Kinematic, so it does not fall. At 2 tall and centred at y = 1, it rests on the ground's
		// top.
		box.AnimalRigidbody.isKinematic = true;
		box.AnimalRigidbody.gameObject.AddComponent<BoxCollider>();
		box.AnimalRigidbody.transform.position = TestBoxPosition;
		box.AnimalRigidbody.transform.localScale = new Vector3(1f, 2f, 1f);

		// The second ranger has his own weapons.
		AIRangerCharacterControllerJS second = Get<AIRangerCharacterControllerJS>();
		second.OurWeaponStateController = second.gameObject.AddComponent<WeaponStateController>();
	}
}
