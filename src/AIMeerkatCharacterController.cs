/*
 * Drives one meerkat in the scene. Each frame it measures the distance to the ranger and shows or
 * hides the animal around the camera's far clip range. It also runs a pop-up and hide cycle with
 * the "Up", "Down" and "Idle" animations. Hits arrive through OnFire and Explosion, which call
 * Die; Update then waits for the "Die" clip, fades the body out and calls Activate, which resets
 * the flags and asks SceneController for a new spawn point. While fading, the renderer uses
 * AnimalFadeMaterial with a stepped alpha, and it returns to AnimalMaterial once fully opaque.
 */
using UnityEngine;

public class AIMeerkatCharacterController : MonoBehaviour {

	public bool AnimalOn = true;
	public bool AnimalPause;
	public bool GameBegin = true;	
	public bool SafariJeepGame;
	
	public int AnimalNo;
	public int AnimalUniqueNo;
	public int AnimalShopNo;
	public int AnimalTypeNo;
	public int MeerkatNo;
	public bool Safari;
	
	/// <summary>
	/// Transform of the human character, taken from OurHumanAI in Start and again in Activate;
	/// every show, hide and hide-distance check measures from it.
	/// </summary>
	Transform Ranger;	
	public float RangerDistance;
	public float AnimalInRangeDistance; 
	public float AnimalTooFarDistance = 200;
	/// <summary>
	/// Ranger distance that makes an idle meerkat drop with "Down"; Activate and each drop reroll
	/// it to an integer from 3 to 17, since Random.Range with int arguments excludes the upper
	/// bound.
	/// </summary>
	public float AnimaHideDistance; 	
	//---------------------------------------------------
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	
	public Transform AnimalTransform;
	/// <summary>
	/// Frames counted while the meerkat is beyond AnimalTooFarDistance and hidden; at 60 it is
	/// moved to a fresh spawn point.
	/// </summary>
	public int TooFarCount;
	
	/// <summary>
	/// Alpha written into AnimalFadeMaterial, where 0 is invisible and 1 is opaque; the idle and
	/// pop-up logic in Update waits for it to reach 1.
	/// </summary>
	public float AnimalFadeDead;
	public bool AnimalUp;
	public bool AnimalDown;
	public bool AnimalDying;
	public bool AnimalDead;
	/// <summary>
	/// Hits needed before Die is called; with the default of 1 the first hit kills.
	/// </summary>
	public int AnimalHitCountDie = 1;	
	public Animation  AnimalAnimation;
	public Material  AnimalMaterial; 
	public Material  AnimalFadeMaterial;   
	
	public Renderer  AnimalRenderer;
	public Collider  AnimalCollider;
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody;
	
	public float XpAddValue;
	public int AnimalHitCount;
	
	public RaycastHit OurRayHit;
	public GameObject HitParticles;
	
	public float NearMissDistance = 25;
	
	//--------------------------------    
	// Outside scripts		 
	public MainLoop OurDinoMainLoop;
	public SceneController OurSceneController; 
	public AIHumanCharacterController OurHumanAI;
	public GunAimer OurGunAimer;
	
	private int rndIntNo;
	
	public AudioSource MeerkatSound;
	public GameObject AnimalsObj;
	public GameControlScripts GameScript;
	//--------------------------------
	public void UpdateOn()
	{
		// AnimalShopNo indexes the MainLoop unlock table; a locked animal is switched off, and
		// Update then returns at once.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo] == true)
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true); 
		}		
		else 
		{
			AnimalsOff();
		}	
	}	
	public void AnimalsOff()
	{
		AnimalOn = false;
		AnimalObj.SetActive(false);
	}

	public void Awake() {
		// Shared references come from the GameControlScripts component on the object tagged
		// AreaParts, so that object must exist when Awake runs.
		GameScript = GameObject.FindWithTag("AreaParts").GetComponent <GameControlScripts>();
		if (GameScript != null)
		{		
			OurDinoMainLoop = GameScript.OurDinoMainLoop;
			OurSceneController = GameScript.OurSceneController;
			OurHumanAI = GameScript.OurHumanAI;
			OurGunAimer = GameScript.OurGunAimer;
		}	
		AnimalsObj = OurSceneController.AnimalsObj;	
	}
	//Use this for initialization
	public void Start ()
	{
		Ranger = OurHumanAI.HumanTransform;		
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax+10;
	}
	//Update is called once per frame
	public void  Update ()
	{
		if ((AnimalOn==false)||(AnimalPause==true)) return;

		// Recomputed every frame; Explosion also writes this field, with the distance to the blast
		// instead.
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);	
		
		// Within the far clip plane plus a 3 unit margin the meerkat is shown; beyond it the
		// collider, body and root objects are all deactivated, so it neither renders nor collides.
		if (RangerDistance<(OurDinoMainLoop.OurCamera.farClipPlane+3))
		{
			if (AnimalObj.activeSelf == false)
			{					
				AnimalColObj.SetActive(true);
				AnimalBodyObj.SetActive(true);				
				AnimalObj.SetActive(true);
				
				// A reappearing meerkat starts fully transparent, so the fade-in block at the end
				// of Update brings it up over about 20 frames.
				AnimalRenderer.material = AnimalFadeMaterial;				
				AnimalFadeDead = 0;
				Color TransparentCol = AnimalFadeMaterial.color;
				TransparentCol.a = AnimalFadeDead;
				AnimalFadeMaterial.color = TransparentCol;  
				if ((AnimalDead==false)&&(AnimalDying==false))AnimalAnimation.CrossFade("Idle");       			
			}	
		}		
		else
		{	
			if (AnimalObj.activeSelf == true)
			{
				AnimalColObj.SetActive(false);
				AnimalBodyObj.SetActive(false);				
				AnimalObj.SetActive(false);
			}	

			if (RangerDistance>AnimalTooFarDistance)
			{
				// No frames are counted while an Up or Down clip is under way, so a meerkat
				// mid-cycle is not moved.
				if ((AnimalUp==false)&&(AnimalDown==false))
				{
					TooFarCount++;
					if (TooFarCount==60)
					{	
						TooFarCount=0;			
						OurSceneController.MeerkatNo = MeerkatNo;
						OurSceneController.NewMeerkatSpawn();
						// NewMeerkatSpawn is given MeerkatNo first; the chosen point is then read
						// back from MeerkatTransform at that index and raised 0.15 units.
						AnimalTransform.position = OurSceneController.MeerkatTransform[MeerkatNo].position;
						AnimalTransform.rotation = OurSceneController.MeerkatTransform[MeerkatNo].localRotation;
						AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y+0.15f, AnimalTransform.position.z);							
					}
				}			
			}
			
			return;
		}			
		// The pop-up cycle runs only for a living meerkat whose fade-in has finished.
		if ((AnimalDead==false)&&(AnimalDying==false)&&(AnimalFadeDead>=1.0f))
		{	
			// Once "Up" ends it settles to "Idle", and culling goes back to renderer-based, so
			// off-screen meerkats stop animating.
			if (AnimalUp==true)
			{
				if (AnimalAnimation.IsPlaying("Up")==false)
				{				
					AnimalAnimation.CrossFade("Idle");     
					AnimalUp = false;
					AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
				}       				
				return;
			}
			else
			if (AnimalDown==true)
			{
				// When "Down" ends the meerkat resurfaces at a new spawn point with "Up";
				// AlwaysAnimate keeps the clip advancing even while off-screen.
				if (AnimalAnimation.IsPlaying("Down")==false)
				{	
					OurSceneController.MeerkatNo = MeerkatNo;
					OurSceneController.NewMeerkatSpawn();
					AnimalAnimation.CrossFade("Up");
					AnimalUp = true;
					AnimalDown = false;
					AnimalTransform.position = OurSceneController.MeerkatTransform[MeerkatNo].position;
					AnimalTransform.rotation = OurSceneController.MeerkatTransform[MeerkatNo].localRotation;
					AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y+0.15f, AnimalTransform.position.z);					
					AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;											
				}      			
				return;
			}
			else
			{
				// An idle meerkat hides when the ranger comes closer than AnimaHideDistance; with
				// a roll of 10, a ranger at 9 units triggers it.
				if (RangerDistance<AnimaHideDistance)
				{
					AnimalAnimation.CrossFade("Down");
					AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
					AnimalDown = true;
					AnimalUp = false;						
					AnimaHideDistance = UnityEngine.Random.Range(3,18);							
				}
			}								
			// Range(0,900) yields 0 to 899, so the call sound has a 1 in 900 chance per idle
			// frame, and it is skipped while already playing.
			rndIntNo = Random.Range(0,900);
			if ((rndIntNo==400)&&(MeerkatSound.isPlaying==false))MeerkatSound.Play();			
		}		
		if ((AnimalDead==false)&&(AnimalDying==true))
		{
			// Die() started this clip; when it stops, the animal counts as dead and the fade-out
			// begins from full alpha.
			if (AnimalAnimation.IsPlaying("Die")==false)
			{	
				// StatsSetUp is sent to MainLoop by name, with the animal type, only in the safari
				// jeep mode.
				if (SafariJeepGame==true) OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);				
				AnimalDead = true;
				AnimalDying = false;
				AnimalRenderer.material = AnimalFadeMaterial;			
				AnimalFadeDead = 1;
				Color TransparentCol = AnimalFadeMaterial.color;
				TransparentCol.a = AnimalFadeDead;
				AnimalFadeMaterial.color = TransparentCol;	
			}										
		}		
		if ((AnimalDead==true)&&(AnimalRenderer.enabled==true))
		{	
			// Steps of 0.01 take about 100 frames to go from 1 to 0; the fade halts while
			// StopRender keeps the renderer disabled.
			if (AnimalFadeDead>0)AnimalFadeDead -= 0.01f;				
			Color TransparentCol = AnimalFadeMaterial.color;
			TransparentCol.a = AnimalFadeDead;
			AnimalFadeMaterial.color = TransparentCol;  			
			if ((AnimalFadeMaterial.color.a)<=0) 
			{
				// At zero alpha Activate respawns the meerkat, reusing this same component.
				Activate();
			}
		}
		if ((AnimalDead==false)&&(AnimalDying==false)&&(AnimalFadeDead<1.0f))
		{		
			// Steps of 0.05 reach 1 in about 20 frames, and then the opaque material is put back.
			if (AnimalFadeDead<1.0f)AnimalFadeDead += 0.05f;				
			Color TransparentCol = AnimalFadeMaterial.color;
			TransparentCol.a = AnimalFadeDead;
			AnimalFadeMaterial.color = TransparentCol;  			
			if ((AnimalFadeMaterial.color.a)>=1)AnimalRenderer.material = AnimalMaterial;		
        }	
	}
	
	public void Explosion(Vector3 ExplodePosition)
	{
		if (AnimalOn==false) return;
		RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
		// Living meerkats within 6 units of the blast die; dying or dead ones are skipped, so XP
		// is not added twice.
		if ((RangerDistance<6)&&(AnimalDead==false)&&(AnimalDying==false)) Die();			
	}	
	
	/// <summary>
	/// Starts the death by adding XpAddValue to MainLoop.AwardCalc and reporting the kill; Update
	/// completes it once the "Die" clip stops.
	/// </summary>
	public void Die()
	{
		AnimalAnimation.CrossFade("Die");
		AnimalDying = true;
		MeerkatSound.Play();
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		OurDinoMainLoop.AwardCalc += XpAddValue;	
		OurDinoMainLoop.ShotSomething();
	}
	
	public void OnFire(Vector3 HitPoint)
	{	
		if (AnimalOn==false) return;		
		
		// Shots count only while MainLoop has not set BulletHitSomething, and only against a
		// living meerkat.
		if ((AnimalDead==false)&&(AnimalDying==false)&&(OurDinoMainLoop.BulletHitSomething==false))
		{		
			// A hit is recognised by the gun aimer's ray striking this meerkat's Rigidbody; the
			// particles are parented to the collider transform so that they move with it.
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{		
				GameObject InstantiatedExplosion;					
				InstantiatedExplosion = Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);					
				InstantiatedExplosion.transform.parent = AnimalColTrans.transform;				
				AnimalHitCount++;						
				if (AnimalHitCount>=AnimalHitCountDie)
				{				
					Die();					
				}		
			}
			else
			{
				// A miss landing within NearMissDistance (25 by default) scares the meerkat into
				// "Down", just as a close ranger does.
				if (Vector3.Distance(AnimalTransform.position, HitPoint)<NearMissDistance)
				{
					AnimalAnimation.CrossFade("Down");
					AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
					AnimalDown = true;
					AnimalUp = false;							
				}
			}
		}				
	}	

	public void Restart()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo] == true)
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true); 
		}		
		else 
		{
			AnimalsOff();
		}	
		
		GameBegin = true;		
		// Activate respawns the animal, or only hides it if the unlock check above switched it
		// off.
		Activate();
	}	
	
	/// <summary>
	/// Resets the hit and life flags, fades in from alpha 0, and places the meerkat at a new spawn
	/// point playing "Up"; AnimalUp is set so that Update waits for that clip before idling.
	/// </summary>
	public void Activate()
	{
		if (AnimalOn==true)	
		{
			Ranger = OurHumanAI.HumanTransform;
			AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax+10;
			AnimalCodeObj.SetActive(true);
			TooFarCount = 0;
			AnimalDying = false;
			AnimalDead = false;
			AnimalUp = true;
			AnimalDown = false;
			AnimalHitCount=0;
			
			AnimalRenderer.material = AnimalFadeMaterial;			
			AnimalFadeDead = 0;
			Color TransparentCol = AnimalFadeMaterial.color;
			TransparentCol.a = AnimalFadeDead;
			AnimalFadeMaterial.color = TransparentCol; 		
			// Wakes the Rigidbody at the new position after the respawn.
			AnimalRigidbody.WakeUp();

			AnimalRenderer.enabled = true;	
			
			OurSceneController.MeerkatNo = MeerkatNo;
			OurSceneController.NewMeerkatSpawn();		
			AnimalTransform.position = OurSceneController.MeerkatTransform[MeerkatNo].position;
			AnimalTransform.rotation = OurSceneController.MeerkatTransform[MeerkatNo].localRotation;
			AnimalTransform.position = new Vector3(AnimalTransform.position.x, AnimalTransform.position.y+0.15f, AnimalTransform.position.z);
			AnimaHideDistance = UnityEngine.Random.Range(3,18);	
			
			GameBegin = false;			
			AnimalAnimation.CrossFade("Up");
			AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;				
		}	
		else
		{
			AnimalObj.SetActive(false);
		}		
	}	
	
	/// <summary>
	/// Freezes every animation state at speed 0 and stops Update, except on the animal whose
	/// AnimalUniqueNo equals AnimalKillNo.
	/// </summary>
	public void MakePause(int AnimalKillNo)
	{
		if (AnimalOn==false) return;
		
		if (AnimalUniqueNo!=AnimalKillNo)
		{
			AnimalPause = true;		
			foreach (AnimationState TestAnim in AnimalAnimation) 	
			{
				TestAnim.speed = 0.0f;
			}	
		}	  
	}	
	
	/// <summary>
	/// Restores speed 1 on every animation state and lets Update run again.
	/// </summary>
	public void UnPause()
	{
		if (AnimalOn==false) return;
		
		foreach (AnimationState TestAnim in AnimalAnimation) 	
		{
			TestAnim.speed = 1.0f;
		}		
		AnimalPause = false;
	}
	/// <summary>
	/// Hiding only the renderer also holds the death fade in place, because that fade requires the
	/// renderer to be enabled.
	/// </summary>
	public void StopRender()    
	{
		AnimalRenderer.enabled = false;
	}	
	public void StartRender()    
	{
		AnimalRenderer.enabled = true;
	}	
}
