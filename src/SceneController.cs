/*
 * Keeps the scene's spawn tables and shared counters, and moves spawn and destination markers. The
 * raptor and velociraptor packs and the bee, Insectorsaurus and mallard flocks each get a random
 * dinosaur spawn point kept away from the ranger. Meerkats and monkeys take a random mound or tree
 * for the slot named by MeerkatNo or MonkeyNo, so callers set that number first. Each Max field is
 * the exclusive upper bound for Random.Range, so it must not exceed its array's length.
 */
using UnityEngine;

//the scene's spawn points per game mode, the spawns of the packs and flocks, and the scene's shared state
public class SceneController : MonoBehaviour
{
	public GameObject AnimalsObj;
	public int BeeDeadCount;
	public int CanyonSpawnMax;
	public Transform[] CanyonSpawnTransform;
	public int CanyonSvannahMax;
	public Transform[] CanyonSvannahTransform;
	public int DinoLocalSpawnMax;
	public int DinoSpawnMax;
	public Transform[] DinoSpawnTransform;
	public Transform FlamingoDest;
	public int FlamingoSpawnMax;
	public Transform[] FlamingoSpawnTransform;
	public bool GamePaused;
	public Transform GasCanisterTrans;
	public bool HighestVersion;
	public int HumanSpawnMax;
	public Transform[] HumanSpawnTransform;
	public int IceAgeSpawnMax;
	public Transform[] IceAgeSpawnTransform;
	public int InsectorsaurusDeadCount;
	public int MallardDeadCount;
	public int MeerkatNo;
	public Transform[] MeerkatTransform;
	public int MeerkatSpawnMax;
	public Transform[] MeerkatSpawnTransform;
	public bool MobileVersion;
	public int MonkeyNo;
	public Transform[] MonkeyTransform;
	public int MonkeySpawnMax;
	public Transform[] MonkeySpawnTransform;
	public Transform[] ProxMineTrans;
	public bool RangerCanRun;
	public bool RangerDead;
	public Transform RangerTransform;
	public int RaptorDeadCount;
	public Transform RaptorSpawnTransform;
	public int SafariSpawnMax;
	public int SafariSpawnMin;
	public Transform[] SafariSpawnTransform;
	public int SafeAreaMax;
	public float[] SafeAreaSize;
	public Transform[] SafeAreaTransform;
	public bool ShadowsOn;
	public bool[] SpawnOccupied;
	public int VelociraptorDeadCount;
	public Transform VelociraptorSpawnTransform;
	public int ZombieSafariSpawnMax;
	public int ZombieSafariSpawnMin;
	public Transform[] ZombieSafariSpawnTransform;

	[Header("Flocks")]
	public Transform BeeSpawnTransform;
	public Transform BeeDestTransform;
	public Transform InsectorsaurusSpawnTransform;
	public Transform InsectorsaurusDestTransform;
	public Transform MallardSpawnTransform;
	public Transform MallardDestTransform;

	/// <summary>
	/// Minimum distance in world units between the ranger and a point from FarDinoSpawn, unless its
	/// redraws run out.
	/// </summary>
	public float SpawnDistance = 75f;
	private int InfiniteLoopCount;

	// Raptor pack spawn, away from the ranger
	public void NewSpawn()
	{
		// The marker object itself is moved, so anything that spawns from RaptorSpawnTransform
		// afterwards uses the new spot.
		RaptorSpawnTransform.position = FarDinoSpawn();
	}

	// Velociraptor pack spawn, away from the ranger
	public void NewVelociraptorSpawn()
	{
		VelociraptorSpawnTransform.position = FarDinoSpawn();
	}

	/// <summary>
	/// A spawn and its destination are drawn independently from the same list, so they can land on
	/// the same point.
	/// </summary>
	public void NewBeeSpawn()
	{
		BeeSpawnTransform.position = FarDinoSpawn();
	}

	public void NewBeeDest()
	{
		BeeDestTransform.position = FarDinoSpawn();
	}

	public void NewInsectorsaurusSpawn()
	{
		InsectorsaurusSpawnTransform.position = FarDinoSpawn();
	}

	public void NewInsectorsaurusDest()
	{
		InsectorsaurusDestTransform.position = FarDinoSpawn();
	}

	public void NewMallardSpawn()
	{
		MallardSpawnTransform.position = FarDinoSpawn();
	}

	public void NewMallardDest()
	{
		MallardDestTransform.position = FarDinoSpawn();
	}

	// Meerkat MeerkatNo pops up at a new mound
	public void NewMeerkatSpawn()
	{
		// Integer Random.Range excludes the max, so indices run from 0 to MeerkatSpawnMax-1. The
		// slot then refers to that spawn transform itself, and nothing is moved, so two meerkats
		// may share one mound.
		MeerkatTransform[MeerkatNo] = MeerkatSpawnTransform[Random.Range(0, MeerkatSpawnMax)];
	}

	// Monkey MonkeyNo sits in a new tree
	public void NewMonkeySpawn()
	{
		MonkeyTransform[MonkeyNo] = MonkeySpawnTransform[Random.Range(0, MonkeySpawnMax)];
	}

	// A dinosaur spawn point out of the ranger's sight
	Vector3 FarDinoSpawn()
	{
		// Makes up to 17 draws: the first, then up to 16 redraws while the point lies within
		// SpawnDistance of the ranger. After the 16th redraw the loop breaks and returns that
		// point even if it is still too close.
		Vector3 SpawnPosition = DinoSpawnTransform[Random.Range(0, DinoSpawnMax)].position;
		InfiniteLoopCount = 0;
		while (Vector3.Distance(RangerTransform.position, SpawnPosition) < SpawnDistance)
		{
			SpawnPosition = DinoSpawnTransform[Random.Range(0, DinoSpawnMax)].position;
			InfiniteLoopCount++;
			if (InfiniteLoopCount > 15)
			{
				break;
			}
		}
		return SpawnPosition;
	}
}
