/*
 * Keeps the pistol magazine, spare clips and crossbow arrows, and saves the counts in PlayerPrefs.
 * Fire and CrossbowFire spend ammunition, update the clip and arrow displays held by MainLoop and
 * AIHumanCharacterController, and pass the shot to GunAimer.Fire. Update hides the muzzle flash
 * and reloads the crossbow after set frame counts.
 */
using UnityEngine;

public class WeaponStateController : MonoBehaviour
{
	[Header("Pistol")]
	public bool gunOn = true;
	public int bullets;
	public int ClipBullets = 7;
	public int GunClipsNo;
	public bool UnlimitedClips;
	public int MuzzleFlashCount;
	public int MuzzleFlashFrames = 3;

	[Header("Bow and Crossbow")]
	public bool CompoundBowOn;
	public bool PistolCrossbowOn;
	public bool CrossbowLoaded;
	public int CrossbowArrowsNo;
	public int CrossbowReloadWait;
	public int CrossbowReloadFrames = 45;

	[Header("Outside Scripts")]
	public MainLoop OurDinoMainLoop;
	public AIHumanCharacterController OurHumanAI;
	public GunAimer OurGunAimer;

	int iLoop;

	public void Awake()
	{
		// Keys that were never saved read as 0, so a first run starts with no bullets and no
		// clips.
		bullets = PlayerPrefs.GetInt("bullets");
		GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
	}

	public void Update()
	{
		// This counts frames, not time: with MuzzleFlashFrames = 3 the flash turns off on the
		// third Update after Fire.
		if (MuzzleFlashCount > 0)
		{
			MuzzleFlashCount--;
			if (MuzzleFlashCount == 0)
			{
				OurHumanAI.MuzzleFlashRenderer.enabled = false;
			}
		}

		// CrossbowFire zeroes the wait, so with CrossbowReloadFrames = 45 the bow is loaded again
		// on the 45th Update after a shot.
		if (PistolCrossbowOn && !CrossbowLoaded)
		{
			CrossbowReloadWait++;
			if (CrossbowReloadWait >= CrossbowReloadFrames)
			{
				CrossbowReload();
			}
		}
	}

	// Pistol shot
	public void Fire()
	{
		if (!gunOn)
		{
			return;
		}

		// Empty magazine, load a clip (with unlimited clips one is always there)
		if (bullets < 1 && (GunClipsNo > 0 || UnlimitedClips))
		{
			// The reload and the first shot of the new clip happen in one call: 0 bullets and 2
			// clips become 6 bullets and 1 clip.
			if (!UnlimitedClips)
			{
				GunClipsNo--;
			}
			bullets = ClipBullets;
		}

		if (bullets < 1)
		{
			return;
		}

		bullets--;

		PlayerPrefs.SetInt("bullets", bullets);
		PlayerPrefs.SetInt("GunClipsNo", GunClipsNo);

		// Bullets shown in the clip
		for (iLoop = 1; iLoop < 8; iLoop++)
		{
			// Display slots 1 to 7 are lit up to the number of bullets left; slot 0 is never
			// changed.
			OurDinoMainLoop.GunClipBullets[iLoop].SetActive(iLoop <= bullets);
		}
		OurDinoMainLoop.GunClipsNoLabel.text = GunClipsNo.ToString("f0");

		OurHumanAI.MuzzleFlashRenderer.enabled = true;
		MuzzleFlashCount = MuzzleFlashFrames;

		OurGunAimer.Fire();
	}

	public void CrossbowFire()
	{
		if (!PistolCrossbowOn || !CrossbowLoaded)
		{
			return;
		}

		// The saved count is read again here, so it, not this field, decides whether an arrow is
		// left.
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");
		if (CrossbowArrowsNo < 1)
		{
			return;
		}

		CrossbowArrowsNo--;
		PlayerPrefs.SetInt("CrossbowArrowsNo", CrossbowArrowsNo);
		OurHumanAI.CrossbowArrowsNo = CrossbowArrowsNo;
		OurHumanAI.CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");

		CrossbowLoaded = false;
		CrossbowReloadWait = 0;

		OurGunAimer.Fire();
	}

	public void CrossbowReload()
	{
		CrossbowLoaded = true;
		CrossbowReloadWait = 0;
	}

	public void HolsterGun()
	{
		gunOn = false;
	}

	public void UnHolsterGun()
	{
		gunOn = true;
	}
}
