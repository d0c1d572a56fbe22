using UnityEngine;

public class GunAimer : MonoBehaviour
{
	public bool AllBottlesShot;
	public int BootleShotCount;
	public RaycastHit RayHitSomething;
}
