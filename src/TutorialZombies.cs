/*
 * Holds inspector references only: the whole tutorial zombie group, and each zombie's animation
 * and collider object.
 */
using UnityEngine;

public class TutorialZombies : MonoBehaviour
{
	public GameObject AllZombieObj;
	public Animation Zombie1Animation;
	public GameObject Zombie1ColObj;
	public Animation Zombie2Animation;
	public GameObject Zombie2ColObj;
	public Animation Zombie3Animation;
	public GameObject Zombie3ColObj;
}
