using UnityEngine;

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
	public bool MobileVersion;
	public int MonkeyNo;
	public Transform[] MonkeyTransform;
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

	public void NewBeeDest()
	{
	}

	public void NewBeeSpawn()
	{
	}

	public void NewInsectorsaurusDest()
	{
	}

	public void NewInsectorsaurusSpawn()
	{
	}

	public void NewMallardDest()
	{
	}

	public void NewMallardSpawn()
	{
	}

	public void NewMeerkatSpawn()
	{
	}

	public void NewMonkeySpawn()
	{
	}

	public void NewSpawn()
	{
	}

	public void NewVelociraptorSpawn()
	{
	}
}
