// The host's scene: The zombie modes' civilians and zombies.
using UnityEngine;
using UnityEngine.AI;

public partial class GameScene
{
	// Slots under the animals' root: each a civilian who may turn, or a zombie from the start.
	public const int ZombieSlotCount = 12;
	public const float SpawnSpacing = 15f;
	public AIZombieController[] ZombieSlots = new AIZombieController[0];

	void WireZombies()
	{
		AIZombieController first = Get<AIZombieController>();
		// In modes whose name does not start with "Zombie", only the first slot is turned off and
		// nothing else is wired.
		if (!Game.StartsWith("Zombie"))
		{
			first.gameObject.SetActive(false);
			return;
		}

		// The island's spawn points on a grid around the ranger's start; the civilians' first half spread over it.
		SceneController control = Get<SceneController>();
		for (int i = 0; i < control.HumanSpawnTransform.Length; i++)
		{
			int row = i / 20;
			// Each row holds 20 points, with x running from -142.5 to 142.5 in steps of 15. Row r
			// goes on line (r % 7) * 2 + r / 7 of 14, so rows 0 to 6 take the even lines and rows
			// 7 to 13 the odd ones. For example, i = 0 lands at (-142.5, 0, -97.5) and i = 140 at
			// (-142.5, 0, -82.5).
			control.HumanSpawnTransform[i].position = new Vector3((i % 20 - 9.5f) * SpawnSpacing, 0f, ((row % 7) * 2 + row / 7 - 6.5f) * SpawnSpacing);
		}
		// Points 0 to 139 are rows 0 to 6, the even lines.
		control.HumanSpawnMax = 140;
		control.SafariSpawnMin = 0;
		control.SafariSpawnMax = 140;
		control.ZombieSafariSpawnMin = 0;
		control.ZombieSafariSpawnMax = 140;

		// The slots see as far as the camera: its far plane in the zombie modes, read in their Start.
		Get<MainLoop>().FarClipPlaneMax = 60;

		SceneCharacters characters = Get<SceneCharacters>();
		characters.RangerFollowDistanceMin = 10f;
		characters.RangerFollowDistanceMax = 20f;
		characters.HumanInAreaDistanceMin = 8f;
		characters.HumanInAreaDistanceMax = 16f;
		characters.HumanWalkSpeed = 1.2f;
		characters.HumanRunSpeed = 3.5f;
		characters.ZombieWalkSpeed = 0.8f;
		characters.ZombieRunSpeed = 1.6f;
		characters.ZombieXpAddValue = 10f;

		// The jeep's four passenger seats (shared by name with the ranger script's) ride on its body: one beside the driver, three behind.
		Transform jeep = Get<CarMain>().JeepTransform;
		// Index 0 is never placed, because the loop starts at 1 over the five-seat arrays.
		Vector3[] seats = { Vector3.zero, new Vector3(0.4f, 0.8f, 0f), new Vector3(-0.5f, 0.9f, -1.1f), new Vector3(0f, 0.9f, -1.1f), new Vector3(0.5f, 0.9f, -1.1f) };
		for (int i = 1; i < seats.Length; i++)
		{
			Place(characters.JeepPoObj[i].transform, jeep.gameObject, seats[i]);
			Place(characters.JeepPoTrans[i], jeep.gameObject, seats[i]);
		}

		// HumanObj, HumanTransform, HumanAnimation and HumanRenderer name the ranger's in the other scripts: the civilian gets his own.
		first.HumanObj = new GameObject("AIZombieController.HumanObj");
		Body(first.HumanObj, first.HumanRenderObj, first.HumanColObj, ref first.HumanTransform, ref first.HumanAnimation, ref first.HumanNavMeshAgent, ref first.OurHumanLegAnimator, ref first.HumanMesh, ref first.HumanColTrans, ref first.HumanRigidbody, first.HumanHeadTrans);
		first.HumanObj.transform.parent = first.HumanParentObj.transform;
		first.HumanRenderer = first.HumanMesh;
		Body(first.ZombieObj, first.ZombieRenderObj, first.ZombieColObj, ref first.ZombieTransform, ref first.ZombieAnimation, ref first.ZombieNavMeshAgent, ref first.OurZombieLegAnimator, ref first.ZombieMesh, ref first.ZombieColTrans, ref first.ZombieRigidbody, first.ZombieHeadTrans);
		first.ZombieRenderer = first.ZombieMesh;
		Discard(first.ZombieHeadAudioSource);
		first.ZombieHeadAudioSource = first.ZombieHeadTrans.gameObject.AddComponent<AudioSource>();
		// The clips' lengths: a grab outlasts the civilian's struggle, so the zombie learns whether he was bitten; he falls before his biter kneels to feed.
		Clips(first.HumanAnimation, "Char_Attacked1A", 1f, "Char_Attacked1B", 1.5f, "Char_Attacked1C", 1f, "Char_BattleStance", 1f, "Char_Idle2", 2f, "Char_Cower", 2f, "Zomb_Die1", 1f, "Zomb_Die3", 2f);
		Clips(first.ZombieAnimation, "Zomb_Attack1A", 1f, "Zomb_Attack1B", 4f, "Zomb_Feed-getup", 2.33f, "Zomb_Feed", 3f, "Zomb_GetUp", 2f, "Zomb_Die1", 1.5f, "Zomb_Die3", 2f);
		// The zombie body shows only when a zombie is near or a civilian rises.
		first.ZombieObj.SetActive(false);

		// The other slots are copies of the first, each with its own number on the blackboard.
		first.gameObject.SetActive(false);
		// The first slot was turned off before copying, so the copies come out inactive and none
		// runs Awake or Start until every slot has its number.
		ZombieSlots = new AIZombieController[ZombieSlotCount];
		for (int i = 0; i < ZombieSlotCount; i++)
		{
			AIZombieController slot = i == 0 ? first : Object.Instantiate(first, Vector3.zero, Quaternion.identity);
			slot.transform.parent = AnimalsObj.transform;
			slot.gameObject.name = "ZombieSlot" + i;
			slot.HumanAliveNo = i;
			slot.ZombieAliveNo = i;
			slot.HumanColObj.name = "Civilian" + i;
			slot.ZombieColObj.name = "Zombie" + i;
			ZombieSlots[i] = slot;
		}
		foreach (AIZombieController slot in ZombieSlots) slot.gameObject.SetActive(true);

		characters.HumanAliveNo = ZombieSlotCount;
		characters.ZombieAliveNo = ZombieSlotCount;
		characters.HumanAlive = new bool[ZombieSlotCount];
		characters.HumanBitten = new bool[ZombieSlotCount];
		characters.ZombieAlive = new bool[ZombieSlotCount];
		characters.ZombieGrounded = new bool[ZombieSlotCount];
		characters.ZombieGrabbing = new bool[ZombieSlotCount];
		characters.ZombiePersueNo = new int[ZombieSlotCount];
		foreach (Transform placeholder in characters.HumansAliveTransform) Object.Destroy(placeholder.gameObject);
		foreach (Transform placeholder in characters.ZombieAliveTransform) Object.Destroy(placeholder.gameObject);
		characters.HumansAliveTransform = new Transform[ZombieSlotCount];
		characters.ZombieAliveTransform = new Transform[ZombieSlotCount];
		for (int i = 0; i < ZombieSlotCount; i++)
		{
			characters.HumansAliveTransform[i] = ZombieSlots[i].HumanTransform;
			characters.ZombieAliveTransform[i] = ZombieSlots[i].ZombieTransform;
		}
	}

	// A body as its prefab holds it: Animation, agent and legs on the body; the skinned mesh, the collider with its rigidbody and the head below.
	static void Body(GameObject body, GameObject render, GameObject col, ref Transform bodyTransform, ref Animation animation, ref NavMeshAgent agent, ref LegAnimator legs, ref SkinnedMeshRenderer mesh, ref Transform colTransform, ref Rigidbody rigidbody, Transform head)
	{
		Move(ref animation, body);
		Move(ref agent, body);
		Move(ref legs, body);
		Move(ref mesh, render);
		Move(ref rigidbody, col);
		Discard(bodyTransform);
		bodyTransform = body.transform;
		Discard(colTransform);
		colTransform = col.transform;
		// The rigidbody is kinematic, so physics never pushes the collider and it only follows the
		// body.
		rigidbody.isKinematic = true;
		col.AddComponent<BoxCollider>();
		render.transform.parent = body.transform;
		col.transform.parent = body.transform;
		// The box is 1.8 high with its centre at 0.9, so it spans the body from the feet up and
		// holds the head at 1.65.
		col.transform.localPosition = new Vector3(0f, 0.9f, 0f);
		col.transform.localScale = new Vector3(0.6f, 1.8f, 0.6f);
		head.parent = body.transform;
		head.localPosition = new Vector3(0f, 1.65f, 0f);
	}

	// A part the generic wiring put on a placeholder of its own, made on the body's object instead.
	static void Move<T>(ref T part, GameObject on) where T : Component
	{
		Discard(part);
		part = on.AddComponent<T>();
	}

	// The slot's own placeholder goes; one shared with the other scripts stays.
	static void Discard(Component part)
	{
		// Only objects whose name starts with "AIZombieController.", like the slot's own HumanObj,
		// are destroyed.
		if (part.gameObject.name.StartsWith("AIZombieController.")) Object.Destroy(part.gameObject);
	}

	static void Clips(Animation animation, params object[] lengths)
	{
		// Arguments come in name and length pairs. An odd count runs past the end, and a length
		// that is not a float, such as 2 for 2f, fails the unboxing cast.
		for (int i = 0; i < lengths.Length; i += 2) animation[(string)lengths[i]].length = (float)lengths[i + 1];
	}
}
