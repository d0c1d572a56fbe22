using UnityEngine;

public class WeaponStateController : MonoBehaviour
{
	public bool CompoundBowOn;
	public int GunClipsNo;
	public bool PistolCrossbowOn;
	public bool UnlimitedClips;
	public int bullets;
	public bool gunOn;

	public void CrossbowFire()
	{
	}

	public void CrossbowReload()
	{
	}

	public void Fire()
	{
	}

	public void HolsterGun()
	{
	}

	public void UnHolsterGun()
	{
	}
}
