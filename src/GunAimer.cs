/*
 * Casts one ray from the camera along its forward, up to BulletDetectDistance, on the fire layers.
 * On a hit it sends the hit point to everything under the animals object and to the car, then
 * compares what was hit with the tutorial bottles and the supply parachute.
 */
using UnityEngine;

public class GunAimer : MonoBehaviour
{
	[Header("Shot")]
	public Transform CameraTransform;
	public GameObject AnimalsObj;
	public LayerMask GunFireLayerMask;
	public float BulletDetectDistance = 75f;
	public RaycastHit RayHitSomething;

	[Header("Tutorial Bottles")]
	public int BootleShotCount;
	public bool AllBottlesShot;

	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public StarBurstController OurStarBurstController;
	public CarMain OurCarMain;

	int iLoop;

	// The shot along the aim: every target's OnFire decides whether it was hit
	public void Fire()
	{
		if (Physics.Raycast(CameraTransform.position, CameraTransform.forward, out RayHitSomething, BulletDetectDistance, GunFireLayerMask))
		{
			// DontRequireReceiver stops Unity from logging an error when no object under
			// AnimalsObj has an OnFire method.
			AnimalsObj.BroadcastMessage("OnFire", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
			OurCarMain.OnFire(RayHitSomething.point);

			// Tutorial Bottles
			for (iLoop = 1; iLoop < 4; iLoop++)
			{
				if (RayHitSomething.collider.gameObject == OurStarBurstController.BottleObj[iLoop])
				{
					OurStarBurstController.BottleObj[iLoop].SetActive(false);
					OurStarBurstController.BottleSmashObj[iLoop].SetActive(true);
					BootleShotCount++;
					if (BootleShotCount == 3)
					{
						AllBottlesShot = true;
					}
				}
			}

			// Supply Parachute
			if (RayHitSomething.transform == OurDinoMainLoop.ParachuteTransform)
			{
				OurDinoMainLoop.ParachuteExplode();
			}
		}
	}
}
