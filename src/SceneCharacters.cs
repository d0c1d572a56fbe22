/*
 * Holds shared scene data and has no behaviour of its own: counts plus per-slot flag and transform
 * arrays for humans and zombies, jeep seat objects and transforms, and Ranger, Human and Zombie
 * tuning floats.
 */
using UnityEngine;

public class SceneCharacters : MonoBehaviour
{
	[Header("Slots")]
	public int HumanAliveNo;
	public int ZombieAliveNo;
	public bool[] HumanAlive;
	public bool[] HumanBitten;
	public Transform[] HumansAliveTransform;
	public bool[] ZombieAlive;
	public bool[] ZombieGrounded;
	public bool[] ZombieGrabbing;
	public int[] ZombiePersueNo;
	public Transform[] ZombieAliveTransform;
	[Header("Jeep Seats")]
	public GameObject[] JeepPoObj = new GameObject[5];
	public Transform[] JeepPoTrans = new Transform[5];
	public int JeepPassengersNo;
	[Header("Ranger")]
	public float RangerFollowDistanceMin;
	public float RangerFollowDistanceMax;
	[Header("Human")]
	public float HumanInAreaDistanceMin;
	public float HumanInAreaDistanceMax;
	public float HumanWalkSpeed;
	public float HumanRunSpeed;
	[Header("Zombie")]
	public float ZombieWalkSpeed;
	public float ZombieRunSpeed;
	public float ZombieXpAddValue;
}
