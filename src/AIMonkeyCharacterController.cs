/*
 * Drives one monkey that idles at a spawn point supplied by the shared SceneController, dies from
 * gunfire, arrows or explosions, fades out and respawns. Update hides it beyond
 * AnimalInRangeDistance and moves it to a new spawn point after 60 frames past
 * AnimalTooFarDistance. It also fades the monkey in on return and steps through Die, dead,
 * fade-out and Activate by writing the alpha of AnimalFadeMaterial. Die credits XpAddValue to
 * DinosaurMainLoop. MakePause and UnPause freeze and restore clip speeds while AnimalPause stops
 * Update.
 */
using UnityEngine;

[System.Serializable]
public class AIMonkeyCharacterController : MonoBehaviour {
	public bool AnimalOn = true;
	public bool AnimalPause;
	public bool GameBegin = true;
	public bool SafariJeepGame;
	public int AnimalNo;
	public int AnimalUniqueNo;
	public int AnimalShopNo;
	public int AnimalTypeNo;
	public int MonkeyNo;
	public bool Safari;
	Transform Ranger;
	public float RangerDistance;
	public float AnimalInRangeDistance;
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	public Transform AnimalTransform;
	public int TooFarCount;
	public float AnimalTooFarDistance = 200.0f;
	public float AnimalFadeDead;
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
	public AudioSource MonkeySound;
	public GameObject AnimalsObj;
/// <summary>
/// Re-reads the unlock flag at AnimalShopNo, enabling AnimalCodeObj if unlocked or switching the
/// monkey off if not.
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
	/// For example, a FarClipPlaneMax of 150 gives an AnimalInRangeDistance of 160, beyond which
	/// Update hides the monkey.
	/// </summary>
	public virtual void Awake(){
		Ranger = OurAIHumanCharacterController.HumanTransform;
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
	}

	/// <summary>
	/// While switched off or paused, fades, counters and the death sequence all hold.
	/// </summary>
	public virtual void Update(){
		if(!AnimalOn || AnimalPause){
			return;
		}
		RangerDistance = Vector3.Distance(AnimalTransform.position,Ranger.position);
		// Out of range, the whole monkey is hidden and the rest of Update is skipped, so dying and
		// fading advance only in range.
		if(RangerDistance >= AnimalInRangeDistance){
			if(AnimalObj.activeSelf){
				AnimalColObj.SetActive(false);
				AnimalBodyObj.SetActive(false);
				AnimalObj.SetActive(false);
			}
			// Beyond AnimalTooFarDistance, the counter climbs once per frame and the monkey
			// respawns on the 60th frame. Only Activate or that respawn clears the counter.
			if(RangerDistance > AnimalTooFarDistance){
				TooFarCount += 1;
				if(TooFarCount == 60){
					TooFarCount = 0;
					OurSceneController.MonkeyNo = MonkeyNo;
					OurSceneController.NewMonkeySpawn();
					AnimalTransform.position = OurSceneController.MonkeyTransform[MonkeyNo].position;
					AnimalTransform.rotation = OurSceneController.MonkeyTransform[MonkeyNo].rotation;
				}
			}
			return;
		}
		else{
			// On the first frame back in range, the monkey reappears on the fade material at alpha
			// 0 and fades in.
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
			if(!AnimalDead && !AnimalDying && AnimalFadeDead >= 1){
				//DO IDLE
				rndIntNo = Random.Range(0,1000);
				if(rndIntNo == 400 && !MonkeySound.isPlaying && AnimalObj.activeSelf){
					MonkeySound.Play();
				}
			}
		}
		//DyingAnimation
		if(!AnimalDead && AnimalDying){
			// When the Die clip stops, the monkey counts as dead, reports AnimalTypeNo to
			// StatsSetUp in the jeep mode, and starts fading from full alpha.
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
		//SHOT BY GUN
		if(AnimalDead){
			if(AnimalRenderer.enabled){
				// At 0.01 per frame, alpha reaches 0 about 100 frames after death, and Activate
				// then respawns the monkey. The fade holds while StopRender has the renderer
				// disabled.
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
		// Gains 0.05 per frame, about 20 frames from 0, then switches back to the opaque
		// AnimalMaterial.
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

	/// <summary>
	/// A blast within 6 units kills a living, switched-on monkey. RangerDistance stays overwritten
	/// until the next Update.
	/// </summary>
	public virtual void Explosion(Vector3 ExplodePosition){
		RangerDistance = Vector3.Distance(AnimalTransform.position,ExplodePosition);
		if(AnimalOn && !AnimalDead && !AnimalDying && RangerDistance < 6){
			Die();
		}
	}

	/// <summary>
	/// Starts the death and credits XP at once; Update completes it when the clip ends, and
	/// AlwaysAnimate keeps the clip advancing off screen.
	/// </summary>
	public virtual void Die(){
		AnimalAnimation.CrossFade("Die");
		AnimalDying = true;
		MonkeySound.Play();
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}
	
	/// <summary>
	/// Arrow hits are checked against the human controller's ray instead of the gun aimer's, and
	/// are ignored while the monkey is hidden. Otherwise hits are counted as in OnFire.
	/// </summary>
	public virtual void OnArrow(Vector3 HitPoint){
		if(!AnimalOn || !AnimalObj.activeSelf){
			return;
		}
		if(!AnimalDead && !AnimalDying){
			if(!OurDinoMainLoop.BulletHitSomething) {
				if (OurAIHumanCharacterController.RayHitSomething.rigidbody == AnimalRigidbody){
					var OurHitParticle = (GameObject)Instantiate(HitParticles, HitPoint, OurAIHumanCharacterController.RayHitSomething.transform.rotation);
					OurHitParticle.transform.parent = AnimalColTrans.transform;
					AnimalHitCount += 1;
					if(AnimalHitCount >= AnimalHitCountDie){
						Die();
					}
				}
			}		
		}
	}
	

	/// <summary>
	/// A hit counts only if no bullet hit is registered yet and the gun aimer's ray struck this
	/// rigidbody. A shot that misses has no effect on the monkey.
	/// </summary>
	public virtual void OnFire(Vector3 HitPoint){
		if(!AnimalOn){
			return;
		}
		if(!AnimalDead && !AnimalDying){
			if(!OurDinoMainLoop.BulletHitSomething) {
				if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody){
					var OurHitParticle = (GameObject)Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
					OurHitParticle.transform.parent = AnimalColTrans.transform;
					AnimalHitCount += 1;
					if(AnimalHitCount >= AnimalHitCountDie){
						Die();
					}
				}
			}		
		}
	}

	/// <summary>
	/// Re-checks the unlock flag, then runs Activate, which clears GameBegin only when the monkey
	/// is on.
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
	/// Resets all per-life state, respawns at the SceneController transform for MonkeyNo, plays
	/// "Idle" and starts at alpha 0 so Update fades the monkey in.
	/// </summary>
	public virtual void Activate(){
		if(AnimalOn){
			Ranger = OurAIHumanCharacterController.HumanTransform;
			AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
			AnimalCodeObj.SetActive(true);
			TooFarCount = 0;
			AnimalDying = false;
			AnimalDead = false;
			AnimalHitCount = 0;
			AnimalRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 0;
			var tmpAlpha = AnimalFadeDead;
			var tmpAlphaCol = AnimalFadeMaterial.color;
			tmpAlphaCol.a = tmpAlpha;
			AnimalFadeMaterial.color = tmpAlphaCol;
			AnimalRigidbody.WakeUp();
			AnimalRenderer.enabled = true;
			OurSceneController.MonkeyNo = MonkeyNo;
			OurSceneController.NewMonkeySpawn();
			AnimalTransform.position = OurSceneController.MonkeyTransform[MonkeyNo].position;
			AnimalTransform.rotation = OurSceneController.MonkeyTransform[MonkeyNo].rotation;
			GameBegin = false;
			AnimalAnimation.CrossFade("Idle");
			AnimalAnimation.cullingType = AnimationCullingType.BasedOnUserBounds;
		}
		else{
			AnimalObj.SetActive(false);
		}
	}

	/// <summary>
	/// Freezes clips and Update for each monkey except the one whose AnimalUniqueNo equals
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
	/// Sets every clip back to speed 1, whatever speed each had before the pause.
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
