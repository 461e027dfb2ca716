/*
 * Drives one meerkat that pops out of a hole, ducks back in when the ranger comes close, and
 * reappears at a new spawn point supplied by the shared SceneController. Update runs a per-frame
 * state machine. It hides the meerkat beyond the camera's far clip plane, cycles Up, Idle and
 * Down, finishes the Die clip, and fades the body out after death and in after each appearance by
 * writing the alpha of AnimalFadeMaterial. OnFire and Explosion arrive from outside and call Die,
 * which credits XP to DinosaurMainLoop. When the fade-out ends, Update calls Activate to reset
 * every flag and respawn.
 */
using UnityEngine;

[System.Serializable]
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
	Transform Ranger;
	public float RangerDistance;
	public float AnimalInRangeDistance;
	public float AnimaHideDistance;
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	public Transform AnimalTransform;
	public int TooFarCount;
	public float AnimalTooFarDistance = 200.0f;
	public float AnimalFadeDead;
	public bool AnimalUp;
	public bool AnimalDown;
	public bool AnimalDying;
	public bool AnimalDead;
	public Animation AnimalAnimation;
	public Material AnimalMaterial;
	public Material AnimalFadeMaterial;
	public Renderer AnimalRenderer;
	public Collider AnimalCollider;
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody;
	public float XpAddValue;
	public int AnimalHitCount;
	public int AnimalHitCountDie = 1;
	public RaycastHit OurRayHit;
	public float NearMissDistance = 25.0f;
	public GameObject HitParticles;
	int rndIntNo;
	public DinosaurMainLoop OurDinoMainLoop;
	public GunAimer OurGunAimer;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurAIHumanCharacterController;
	public AudioSource MeerkatSound;
	public GameObject AnimalsObj;
	
	/// <summary>
	/// Re-reads the shop unlock flag at AnimalShopNo. A locked meerkat is switched off and its
	/// AnimalObj hidden; an unlocked one only gets AnimalCodeObj enabled, and Update or Activate
	/// does the rest.
	/// </summary>
	public virtual void UpdateOn(){
		if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo]){
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}
		else{
			AnimalsOff();
		}
	}

	public virtual void AnimalsOff(){
		AnimalOn = false;
		AnimalObj.SetActive(false);
	}
	/// <summary>
	/// Update reads Ranger every frame, so HumanTransform must be non-null by then; Activate
	/// refreshes both cached values.
	/// </summary>
	public virtual void Awake(){
		Ranger = OurAIHumanCharacterController.HumanTransform;
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
	}

	/// <summary>
	/// While switched off or paused nothing advances, so timers and fades hold rather than run on.
	/// </summary>
	public virtual void Update(){
		if(!AnimalOn || AnimalPause){
			return;
		}
		RangerDistance = Vector3.Distance(AnimalTransform.position,Ranger.position);
		// Beyond the far clip plane plus 3, the whole meerkat is hidden and the rest of Update is
		// skipped, so dying and fading only progress while in view range.
		if(RangerDistance >= OurDinoMainLoop.OurCamera.farClipPlane + 3){
			if(AnimalObj.activeSelf){
				AnimalColObj.SetActive(false);
				AnimalBodyObj.SetActive(false);
				AnimalObj.SetActive(false);
			}
			// Beyond AnimalTooFarDistance, and not mid Up or Down, the counter climbs once per
			// frame and the meerkat moves to a new spawn point on the 60th frame. Returning to
			// range does not clear the counter; only Activate does.
			if(RangerDistance > AnimalTooFarDistance && !AnimalUp && !AnimalDown){
                TooFarCount += 1;
                if (TooFarCount == 60) {
					TooFarCount = 0;
					// SceneController.MeerkatNo is set before NewMeerkatSpawn, and the transform
					// at that index is read after the call. The 0.15 lift places the body slightly
					// above the spawn point's height.
					OurSceneController.MeerkatNo = MeerkatNo;
					OurSceneController.NewMeerkatSpawn();
					AnimalTransform.position = OurSceneController.MeerkatTransform[MeerkatNo].position;
					AnimalTransform.rotation = OurSceneController.MeerkatTransform[MeerkatNo].localRotation;
					float tmpY = (AnimalTransform.position.y + 0.15f);
					var tmpPos = AnimalTransform.position;
					tmpPos.y = tmpY;
					AnimalTransform.position = tmpPos;
				}
			}
			return;
		}
		else{
			// On the first frame back in range, the objects are re-enabled on the fade material at
			// alpha 0, so the meerkat fades in instead of popping in.
			if(!AnimalObj.activeSelf){
				AnimalColObj.SetActive(true);
				AnimalBodyObj.SetActive(true);
				AnimalObj.SetActive(true);
				AnimalRenderer.material = AnimalFadeMaterial;
				AnimalFadeDead = 0;
				var tmpAlpha = AnimalFadeDead;
				var tmpAlphaCol = AnimalFadeMaterial.color;
				tmpAlphaCol.a = tmpAlpha;
				AnimalFadeMaterial.color = tmpAlphaCol;
				if(!AnimalDead && !AnimalDying){
					AnimalAnimation.CrossFade("Idle");
				} 	
			}
			// Up, Down and hiding are handled only once the meerkat is alive and fully faded in.
			// While AnimalUp, it waits for "Up" to end, then idles and returns culling to user
			// bounds.
			if(!AnimalDead && !AnimalDying && AnimalFadeDead >= 1){
				if(AnimalUp){
					if(!AnimalAnimation.IsPlaying("Up")){
						AnimalAnimation.CrossFade("Idle");// Idle animation after Up
						AnimalUp = false;
						AnimalAnimation.cullingType = AnimationCullingType.BasedOnUserBounds;
					}
					return;
				}
				// Once "Down" ends, the meerkat is moved to a fresh spawn point, lifted 0.15, and
				// plays "Up" there. AlwaysAnimate keeps that clip running even if the new spot is
				// off screen.
				if(AnimalDown){
					if(!AnimalAnimation.IsPlaying("Down")){
						OurSceneController.MeerkatNo = MeerkatNo;
						OurSceneController.NewMeerkatSpawn();
						AnimalAnimation.CrossFade("Up");// Up animation after Down
						AnimalUp = true;
						AnimalDown = false;
						AnimalTransform.position = OurSceneController.MeerkatTransform[MeerkatNo].position;
						AnimalTransform.rotation = OurSceneController.MeerkatTransform[MeerkatNo].localRotation;
						float tmpY = (AnimalTransform.position.y + 0.15f);
						var tmpPos = AnimalTransform.position;
						tmpPos.y = tmpY;
						AnimalTransform.position = tmpPos;
						AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
					}
					return;
				}
				// The ranger came within AnimaHideDistance, so the meerkat ducks. The next
				// threshold is drawn from the integers 3 to 17, since Random.Range excludes the
				// int maximum.
				if(RangerDistance < AnimaHideDistance){
					AnimalAnimation.CrossFade("Down");// Down animation for going back in hole
					AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
					AnimalDown = true;
					AnimalUp = false;
					AnimaHideDistance = Random.Range(3,18);
				}
				// Gives roughly a 1 in 900 chance per frame of a call, never overlapping one
				// already playing.
				rndIntNo = Random.Range(0,900);
				if(rndIntNo == 400 && !MeerkatSound.isPlaying){
					MeerkatSound.Play();
				}
			}
		}
		//DyingAnimation
		if(!AnimalDead && AnimalDying){
			// When the Die clip stops, the meerkat counts as dead, reports AnimalTypeNo to
			// StatsSetUp in the jeep mode, and starts its fade-out at full alpha.
			if(!AnimalAnimation.IsPlaying("Die")){
				if(SafariJeepGame){
					 OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);
				}
				AnimalDead = true;
				AnimalDying = false;
				AnimalRenderer.material = AnimalFadeMaterial;
				AnimalFadeDead = 1;
				var tmpAlpha = AnimalFadeDead;
				var tmpAlphaCol = AnimalFadeMaterial.color;
				tmpAlphaCol.a = tmpAlpha;
				AnimalFadeMaterial.color = tmpAlphaCol;
			}
		}
		//SHOT BY RANGER
		if(AnimalDead){
			if(AnimalRenderer.enabled){
				// Losing 0.01 per frame, alpha reaches 0 about 100 frames after death, and
				// Activate then respawns the meerkat. The fade holds while StopRender has the
				// renderer disabled.
				if(AnimalFadeDead > 0){
					AnimalFadeDead -= 0.01f;
				}
				var tmpAlpha = AnimalFadeDead;
				var tmpAlphaCol = AnimalFadeMaterial.color;
				tmpAlphaCol.a = tmpAlpha;
				AnimalFadeMaterial.color = tmpAlphaCol;
				if(AnimalFadeMaterial.color.a <= 0){
					Activate();
				}
			}
		}
		// Fade-in gains 0.05 per frame, about 20 frames from 0. At alpha 1 the opaque
		// AnimalMaterial is put back.
		if(!AnimalDead && !AnimalDying && AnimalFadeDead < 1){
			//fading back IN
			if(AnimalFadeDead < 1){
				AnimalFadeDead += 0.05f;
			}
			var tmpAlpha = AnimalFadeDead;
			var tmpAlphaCol = AnimalFadeMaterial.color;
			tmpAlphaCol.a = tmpAlpha;
			AnimalFadeMaterial.color = tmpAlphaCol;
			if(AnimalFadeMaterial.color.a >= 1){
				AnimalRenderer.material = AnimalMaterial;
			}
		}
	}

	public virtual void Explosion(Vector3 ExplodePosition){
		RangerDistance = Vector3.Distance(AnimalTransform.position,ExplodePosition);
		// A living meerkat that is on within 6 units of the blast dies. RangerDistance is
		// overwritten here and gets recomputed on the next Update.
		if(AnimalOn && !AnimalDead && !AnimalDying && RangerDistance < 6){
			Die();
		}
	}

	/// <summary>
	/// Only starts the death; Update completes it when the clip ends. XP is credited here, and
	/// AlwaysAnimate keeps the clip advancing off screen.
	/// </summary>
	public virtual void Die(){
		AnimalAnimation.CrossFade("Die");
		AnimalDying = true;
		MeerkatSound.Play();
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}

	/// <summary>
	/// A hit counts only if DinosaurMainLoop has no bullet hit registered and the gun aimer's ray
	/// struck this meerkat's rigidbody. With the default AnimalHitCountDie of 1, the first hit
	/// kills.
	/// </summary>
	public virtual void OnFire(Vector3 HitPoint){
		if(!AnimalOn){
			return;
		}
		if(!AnimalDead && !AnimalDying){
			if(!OurDinoMainLoop.BulletHitSomething) {
				if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody){
					var OurHitParticle = (GameObject)Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
					// Parenting the particles to the collider transform makes them move with the
					// body.
					OurHitParticle.transform.parent = AnimalColTrans.transform;
					AnimalHitCount += 1;
					if(AnimalHitCount >= AnimalHitCountDie){
						Die();
					}
				}
				else{
					// A shot landing within NearMissDistance (25 by default) sends the meerkat
					// into its hole, which ends in a respawn elsewhere.
					if(Vector3.Distance(AnimalTransform.position,HitPoint) < NearMissDistance){
						AnimalAnimation.CrossFade("Down");// Down animation for going back in hole
						AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
						AnimalDown = true;
						AnimalUp = false;
					}
				}
			}		
		}
	}

	/// <summary>
	/// Runs the same unlock check as UpdateOn, then a full Activate. GameBegin set here is cleared
	/// by Activate only when the meerkat is on.
	/// </summary>
	public virtual void Restart(){
		if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo]){
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}
		else{
			AnimalsOff();
		}
		GameBegin = true;
		Activate();
	}

	/// <summary>
	/// AnimalUp starts true, so Update waits for the "Up" clip before any hide check. Alpha 0 makes
	/// the meerkat fade in.
	/// </summary>
	public virtual void Activate(){
		if(AnimalOn){
			Ranger = OurAIHumanCharacterController.HumanTransform;
			AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
			AnimalCodeObj.SetActive(true);
			TooFarCount = 0;
			AnimalDying = false;
			AnimalDead = false;
			AnimalUp = true;
			AnimalDown = false;
			AnimalHitCount = 0;
			AnimalRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0;
			var tmpAlpha = AnimalFadeDead;
			var tmpAlphaCol = AnimalFadeMaterial.color;
			tmpAlphaCol.a = tmpAlpha;
			AnimalFadeMaterial.color = tmpAlphaCol;
			AnimalRigidbody.WakeUp();
			AnimalRenderer.enabled = true;
			OurSceneController.MeerkatNo = MeerkatNo;
			OurSceneController.NewMeerkatSpawn();
			AnimalTransform.position = OurSceneController.MeerkatTransform[MeerkatNo].position;
			AnimalTransform.rotation = OurSceneController.MeerkatTransform[MeerkatNo].localRotation;
			float tmpY = (AnimalTransform.position.y + 0.15f);
			var tmpPos = AnimalTransform.position;
			tmpPos.y = tmpY;
			AnimalTransform.position = tmpPos;
			AnimaHideDistance = Random.Range(3,18);
			GameBegin = false;
			AnimalAnimation.CrossFade("Up");// Up animation after being respawned
			AnimalAnimation.cullingType = AnimationCullingType.BasedOnUserBounds;
		}
		else{
			AnimalObj.SetActive(false);
		}
	}

	/// <summary>
	/// Freezes every clip, and Update, for each meerkat except the one whose AnimalUniqueNo equals
	/// AnimalKillNo.
	/// </summary>
	public virtual void MakePause(int AnimalKillNo){
		if(!AnimalOn){
			return;
		}
		//pause=true for Surprise animal so it doesnt get frozen in midanimation
		if(AnimalUniqueNo != AnimalKillNo){
			AnimalPause = true;
			foreach (AnimationState state in AnimalAnimation){
				state.speed = 0;
			}
		}
	}

	/// <summary>
	/// Sets speed 1 on every clip, whatever speed each had before the pause.
	/// </summary>
	public virtual void UnPause(){
		if(!AnimalOn){
			return;
		}
		foreach (AnimationState state in AnimalAnimation){
			state.speed = 1;
		}
		AnimalPause = false;
	}

	/// <summary>
	/// A disabled renderer also holds the death fade where it is.
	/// </summary>
	public virtual void StopRender(){
		AnimalRenderer.enabled = false;
	}

	public virtual void StartRender(){
		AnimalRenderer.enabled = true;
	}

}
