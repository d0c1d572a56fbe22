/*
 * Every frame, holsters the gun whenever the weapon controller reports it drawn.
 */
using UnityEngine;

public class AIRangerCharacterControllerJS : MonoBehaviour {
 
    public WeaponStateController OurWeaponStateController;
   
	public void Update () {
		if (OurWeaponStateController.gunOn == true) {
			OurWeaponStateController.HolsterGun ();
		}
	}
}
