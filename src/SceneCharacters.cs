using UnityEngine;

public class SceneCharacters : MonoBehaviour
{
	public bool[] HumanAlive;
	public int HumanAliveNo;
	public bool[] HumanBitten;
	public float HumanInAreaDistanceMax;
	public float HumanInAreaDistanceMin;
	public float HumanRunSpeed;
	public float HumanWalkSpeed;
	public Transform[] HumansAliveTransform;
	public int JeepPassengersNo;
	public GameObject[] JeepPoObj;
	public Transform[] JeepPoTrans;
	public float RangerFollowDistanceMax;
	public float RangerFollowDistanceMin;
	public bool[] ZombieAlive;
	public int ZombieAliveNo;
	public Transform[] ZombieAliveTransform;
	public bool[] ZombieGrabbing;
	public bool[] ZombieGrounded;
	public int[] ZombiePersueNo;
	public float ZombieRunSpeed;
	public float ZombieWalkSpeed;
	public float ZombieXpAddValue;
}
