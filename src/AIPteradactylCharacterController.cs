/*
 * Drives one flying animal, a pteradactyl or, with AnimalEagle set, a slower eagle, through a
 * fixed per-frame cycle. Activate spawns it far from the ranger and fades it in. Update then flies
 * it around, turns it back at the map edges and swoops it onto the ranger to attack. Gas,
 * proximity mines, explosions, arrows or bullets call Die, which hands the body to a ragdoll.
 * Update then waits for the ragdoll to settle, fades it out and calls Activate again, so the same
 * object respawns forever. MakePause and UnPause freeze the others while one animal is being
 * killed in the safari jeep game.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AIPteradactylCharacterController : MonoBehaviour
{
	public bool AnimalOn = false;
	public bool AnimalPause = false;
	public bool GameBegin = true;
	public bool ShadowsOn = false;
	public bool SafariJeepGame = false;
	public bool OldSafari = false;
	
	public int AnimalNo;
	public int AnimalUniqueNo = 0;
	public int AnimalShopNo;
	public bool AnimalEagle = false;
	
	public int rndNo;
	
	public float distanceToGround;
	
	public float AnimalDistance;
	
	public float RangerDistance;
	
	public  bool HighestVersion = false;
	
	public RaycastHit RayHitSomething;
	
	public bool RangerDead = false;
	private Transform Ranger;

	public GameObject HitParticles;
	public LayerMask TerrainLayerMask;
	
	public int SpawnMax = 0;
	
	/// <summary>
	/// Spawn points copied in Start; only the first SpawnMax slots are filled and picked from by
	/// Activate.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[70];
	
	private Vector3 angles;
	private float x;
	private float y;
	private float z;

	public Material PterdactylMaterial;
	public Material FadePterdactylMaterial;
	public Material FadeRagPterdactylMat;
	public GameObject PterRagObj;
	
	public AnimationState PterdactylAniState;
	
	public Transform PterdactylShadowTrans;
	public GameObject PterdactylShadowObj;
	public GameObject PterdactylShadowRealObj;
	
	public GameObject AnimalCodeObj;
	
	public GameObject PterdactylObj;
	public GameObject PterdactylBodyObj;
	public Rigidbody PterdactylRigidbody;
	public Animation PterdactylAnimation;
	public Renderer PterdactylRenderer;
	public Renderer PterdactylRagRenderer;
	public Transform Pterdactyl;
	public Transform PterdactylFaceJeep;
	public Transform PterdactylLookAt;
	public Transform PterdactylColTrans;
	public GameObject PterdactylColObj;
	
	public bool PterdactylDying = false;
	public bool PterdactylDead = false;
	/// <summary>
	/// Alpha shared by the fade-in and fade-out. Below 1 with the animal alive means it is still
	/// fading in, which blocks all flight logic. After death it starts at 1 and falls to 0.
	/// </summary>
	public float PterdactylFadeDead = 0f;
	
	/// <summary>
	/// World units moved forward each frame, not scaled by frame time, so flight speed depends on
	/// frame rate.
	/// </summary>
	public float PterdactylSpeed;
	public int PterdactylHitCount = 0;	
	
	public float XpAddValue;
	
	public float PterdactylAttackFocus;
	public float PterdactylAttackDist;
	
	public bool PterdactylFlap;
	public bool PterdactylGlide;
	public bool PterdactylAttack;
	public bool PterdactylSwoop;
	
	public bool PterdactylFlyLeft;
	public bool PterdactylFlyRight;
	public float PterdactylTurnAm;
	public bool PterdactylFlUp;
	public bool PterdactylFlyDown;
	public float PterdactylHeightAm;
	
	public float PterdactylFlySpeed;
	public float PterdactylSwoopSpeed;
	public float PterdactylGlideSpeed;
	
	public float PterdactylDieFallSpeed;
	
	public int PterdactylIdleCount;
	
	
	public GameObject MineExposion;
	/// <summary>
	/// The mine arrays are indexed by mine number; Update checks only slots 1 to 3.
	/// </summary>
	public GameObject[] ProxMineObj = new GameObject[4];
	public bool[] ProxMineActive = new bool[4];
	public int ProxActiveNo;
	public Transform[] ProxMineTrams = new Transform[4];
	public bool GasCanisterOn = false;
	public Transform GasCanister;
	/// <summary>
	/// Drains 2.5 per frame while within 5 units of the canister. Activate resets it to 100, so 40
	/// such frames kill the animal.
	/// </summary>
	public float GasHealth;
	int rndIntNo;
	int iLoop;
	
	/// <summary>
	/// Set once the animal is well inside the map; the next frame outside the boundary stores its
	/// yaw in TurnX as the start of a 180 degree turn.
	/// </summary>
	public bool FirstTurn = false;
	
	private Vector3 Turnangles;
	/// <summary>
	/// Holds the yaw captured at the start of a boundary turn, not an x coordinate.
	/// </summary>
	private float TurnX;
	private float TurnY;
	private float TurnZ;
	
	public AudioSource PterdactylScreamSound;
	
	public DinosaurMainLoop OurDinoMainLoop;
	public GameObject AnimalsObj;
	public SceneController OurSceneController;
	public GunAimer OurGunAimer;
	public AIHumanCharacterControllerJS OurAIHumanCharacterController;
	public RagdollInstantiator OurRagdollInstantiator;
	
	public void UpdateOn()
	{
		// AnimalShopNo indexes the unlock table; a locked animal is switched off entirely.
		if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo]){
			AnimalOn = true;
		}else{
			AnimalsOff();
		}
	}
	
	//turn animal off
	public void AnimalsOff()
	{
		AnimalOn = false;
		PterdactylObj.SetActive(false);
	}
	
	//animal collisions with the gas canister
	public void TurnGasOn()
	{
		GasCanisterOn = true;
	}
	public void TurnGasOff()
	{
		GasCanisterOn = false;
	}
	
	//called when level begins
	public void Start()
	{
		//get global data
		HighestVersion = OurSceneController.HighestVersion;
		ShadowsOn = OurSceneController.ShadowsOn;
		Ranger = OurAIHumanCharacterController.HumanTransform;
	
		//old 4x4 game only has 130 spawn nodes, so switch it
		if(OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game){
			// Either old game mode takes its spawn points from the human controller's list instead
			// of the scene's list.
			OldSafari = true;
		}
	
		SpawnMax = OurSceneController.DinoSpawnMax;
		if(OldSafari){
			SpawnMax = 130;
		}
		
		//put spawn points in array
		for(iLoop = 0;iLoop < SpawnMax;iLoop++){
			if(OldSafari){
				SpawnTransform[iLoop] = OurAIHumanCharacterController.DinoSafariSpawnTransform[iLoop];
			}else{
				SpawnTransform[iLoop] = OurSceneController.DinoSpawnTransform[iLoop];
			}
		}
		
		// Per-frame speeds for each flight mode; the eagle uses exactly half of each.
		PterdactylFlySpeed = 0.4f;
		PterdactylSwoopSpeed = 0.3f;
		PterdactylGlideSpeed = 0.15f;
		
		if(AnimalEagle){
			PterdactylFlySpeed = 0.2f;
			PterdactylSwoopSpeed = 0.15f;
			PterdactylGlideSpeed = 0.075f;			
		}
		
	}
	
	//main loop for movements and states
	public void Update()
	{
	
		// A switched-off or paused animal skips every state, including the death fade, until
		// UnPause or Activate.
		if(!AnimalOn || AnimalPause)return;
		AnimalDistance = Vector3.Distance(Pterdactyl.position, Ranger.position);
		//turn shadow on & off depending on animals distance
		if(AnimalDistance < 60 && AnimalOn){
			// Shadows appear only for a live, fully faded-in animal within 60 units.
			// HighestVersion chooses the real shadow object over the simple one.
			if(!PterdactylDead && !PterdactylDying && PterdactylFadeDead >= 1 && ShadowsOn){
				if(HighestVersion){
					PterdactylShadowRealObj.SetActive(true);
				}else{
					PterdactylShadowObj.SetActive(true);
				}
			}
		}else{
			if(HighestVersion){
				PterdactylShadowRealObj.SetActive(false);
			}else{
				PterdactylShadowObj.SetActive(false);
			}
		}
		
		//if animal is alive and fully faded in
		if(!PterdactylDead && !PterdactylDying && PterdactylFadeDead >= 1){
			//fly
			if(PterdactylFlap || PterdactylGlide || PterdactylSwoop || PterdactylAttack){			
				// This reuses AnimalDistance for the canister distance. It is recomputed against
				// the ranger further down, before the swoop checks read it.
				if(GasCanisterOn){
					AnimalDistance = Vector3.Distance(Pterdactyl.position, GasCanister.position);				
					if(AnimalDistance < 5){
						GasHealth -= 2.5f;
					}
				
					if(GasHealth <= 0){
						Die();
						return;					
					}				
				}			
				
				//prox mine checks
				for(iLoop = 1;iLoop < 4;iLoop++){
					// A mine within 6 units explodes. The mine object is hidden, and every animal
					// is told to turn that mine off. The human controller's flag is cleared so the
					// mine cannot fire twice.
					if(ProxMineActive[iLoop]){
						RangerDistance = Vector3.Distance(Pterdactyl.position, ProxMineTrams[iLoop].position);
						if(RangerDistance < 6){
							GameObject Explod;						
							Explod = Instantiate(MineExposion, ProxMineTrams[iLoop].position, ProxMineTrams[iLoop].rotation) as GameObject;
							ProxMineObj[iLoop].SetActive(false);
							AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
							OurAIHumanCharacterController.ProxMineActive[iLoop] = false;							
							
							Die();
							return;						
						}
					}
				}			
			
				AnimalDistance = Vector3.Distance(Pterdactyl.position, Ranger.position);
				RangerDead = OurAIHumanCharacterController.RangerDead;
				// Forward flight stops once the ranger is dead, but turning and ground clearance
				// still run.
				if(!RangerDead){
					Pterdactyl.position+=Pterdactyl.TransformDirection(Vector3.forward * PterdactylSpeed );
				}
				
				//If hit boundry area turn
				if(Pterdactyl.position.x < 0 || Pterdactyl.position.x > 550 || Pterdactyl.position.z < -50 || Pterdactyl.position.z > 500){
					if(!PterdactylAnimation.IsPlaying("PteradactylGlide")){
						PterdactylAnimation.CrossFade("PteradactylGlide");					
					}
					
					PterdactylSpeed = PterdactylGlideSpeed;
					PterdactylFlap = false;
					PterdactylGlide = true;
								
					Turnangles = Pterdactyl.eulerAngles;
					TurnY = Turnangles.y;
					float TurnPitch = Turnangles.x;					
					if(FirstTurn){
						TurnX = TurnY;
						FirstTurn = false;
					}					
					
					if(TurnY < TurnX + 180 ){
						TurnY += 0.75f;
					}else{
						PterdactylAnimation.CrossFade("PteradactylFlap");
						PterdactylSpeed = PterdactylFlySpeed;
						PterdactylFlap = true;
						PterdactylGlide = false;					
					}					
					Pterdactyl.rotation = Quaternion.Euler(TurnPitch, TurnY, 0);
					
				}
				
				// The inner box sits 100 units inside the x limits and 50 inside the z limits.
				// Only after re-entering it does the next edge hit capture a new starting yaw.
				if(Pterdactyl.position.x > 100 && Pterdactyl.position.x < 450 && Pterdactyl.position.z > 50 && Pterdactyl.position.z < 400){
					FirstTurn = true;
				}
					
				//random switch between flapping and gliding
				rndNo = Random.Range(0, 500);
				// An int Random.Range excludes its maximum, so this fires about once in 500 frames
				// and toggles between flapping and gliding. It never fires during a swoop.
				if(rndNo == 75 && !PterdactylSwoop){				
					if(PterdactylFlap){
						PterdactylAnimation.CrossFade("PteradactylGlide");							
						PterdactylSpeed = PterdactylGlideSpeed;
						PterdactylFlap = false;
						PterdactylGlide = true;						
					}else{
						PterdactylAnimation.CrossFade("PteradactylFlap");
						PterdactylSpeed = PterdactylFlySpeed;
						PterdactylFlap = true;
						PterdactylGlide = false;
					}
				}	
				
				//gliding turn
				if(PterdactylGlide && !PterdactylSwoop && !PterdactylAttack){					
					Turnangles = Pterdactyl.eulerAngles;
					TurnY = Turnangles.y;
					float TurnPitch = Turnangles.x;				
					
					// While gliding freely, the animal circles right by 0.5 degrees per frame.
					TurnY+=0.5f;
					
					Pterdactyl.rotation = Quaternion.Euler(TurnPitch, TurnY, 0);
				}
				
				//make swoop available
				if(AnimalDistance < 75 && !PterdactylSwoop && !PterdactylAttack && !RangerDead){
					PterdactylAnimation.CrossFade("PteradactylFlap");
					PterdactylAttackFocus = 0.125f;
					PterdactylSwoop = true;					
					PterdactylSpeed = PterdactylSwoopSpeed;
					PterdactylFlap = false;					
					PterdactylFaceJeep.position = PterdactylLookAt.position;				
					PterdactylScreamSound.Play();
				}else if(AnimalDistance > 95){					
					// Beyond 95 units, a low animal climbs 1 unit per frame with its pitch
					// levelled. Swoop and attack stay cancelled until it is above height 30.
					if(Pterdactyl.position.y < 30){
						TurnY = Pterdactyl.position.y + 1;
						Turnangles = Pterdactyl.position;
						Turnangles.y = TurnY;					
						Pterdactyl.position = Turnangles;													
											
						Turnangles = Pterdactyl.eulerAngles;
						TurnY = Turnangles.y;
					
						Pterdactyl.rotation = Quaternion.Euler(0, TurnY, 0);					
						
						if(!PterdactylAnimation.IsPlaying("PteradactylFlap")){
							PterdactylAnimation.CrossFade("PteradactylFlap");	
						}
						
						PterdactylAttack = false;
						PterdactylSwoop = false;
						PterdactylFlap = true;					
	
					}					
				}			
			}
			
			//swoop down to attack player
			if(PterdactylSwoop){
				// Inside 5 units, the swoop becomes an attack with a random slower speed. The
				// eagle's range is about half the pteradactyl's.
				if(Vector3.Distance(Pterdactyl.position, Ranger.position) < 5 && !RangerDead && !PterdactylAttack){					
					PterdactylAttack = true;
					PterdactylAnimation.CrossFade("PteradactylAttack");				
					PterdactylScreamSound.Play();
					
					//random screams
					rndNo = Random.Range(0, 400);
					if(rndNo == 75 && !PterdactylScreamSound.isPlaying){
						PterdactylScreamSound.Play();
					}
					
					if(AnimalEagle){
						PterdactylSpeed = Random.Range(0.03f, 0.1f);
					}else{
						PterdactylSpeed = Random.Range(0.06f, 0.175f);		
					}		
				}
				
				if(PterdactylAttack){
					//random attack pauses
					rndNo = Random.Range(0, 125);
					// About once in 125 frames the attack speed is re-rolled, giving uneven
					// lunges.
					if(rndNo == 55){					
						if(AnimalEagle){
							PterdactylSpeed = Random.Range(0.075f, 0.15f);
						}else{
							PterdactylSpeed = Random.Range(0.1f, 0.2f);			
						}					
					}
					
					//random screams
					rndNo = Random.Range(0, 350);
					if(rndNo == 75 && !PterdactylScreamSound.isPlaying){
						PterdactylScreamSound.Play();
					}	
				
					//kill ranger 
					if(Vector3.Distance(Pterdactyl.position, Ranger.position) < 1.85f && !RangerDead){
						PterdactylSpeed = 0;
						OurAIHumanCharacterController.OnDie();
					}
				}else{
					//land
					TurnY = Pterdactyl.position.y - 0.01f;
					Turnangles = Pterdactyl.position;
					Turnangles.y = TurnY;					
					Pterdactyl.position = Turnangles;													
				}
				
				//look at player
				if(!RangerDead){
					// The face target chases the ranger by a fraction of the gap each frame, 12.5
					// percent normally and 4 percent inside 8 units. Close in, the animal
					// therefore turns more slowly and can overshoot. Pitch and yaw are copied from
					// the pivot, and roll is forced to zero.
					if(AnimalDistance < 8){					
						PterdactylAttackFocus = 0.04f;
					}else{
						PterdactylAttackFocus = 0.125f;					
					}
					
					PterdactylFaceJeep.position =
					Vector3.Lerp(PterdactylFaceJeep.position, Ranger.position , PterdactylAttackFocus);
					
					PterdactylLookAt.LookAt(PterdactylFaceJeep);
					Pterdactyl.rotation = 
					Quaternion.Euler(PterdactylLookAt.eulerAngles.x, PterdactylLookAt.eulerAngles.y, 0);										
				}
			}	
			
			//keep above the ground
			if(Physics.Raycast(Pterdactyl.position, -Vector3.up, out RayHitSomething, 1.4f, TerrainLayerMask)){				
				distanceToGround = RayHitSomething.distance - 1.4f;
				Pterdactyl.Translate(-Vector3.up * distanceToGround, Space.World);			
			}				
		}
		
		if(!PterdactylDead && PterdactylDying){			
			// Dying lasts until the ragdoll's rigidbody slows below 0.5. The animal is then dead,
			// its shadows are hidden, and the ragdoll switches to the fade material at full alpha.
			if(PterdactylRigidbody.velocity.magnitude < 0.5f){
				PterdactylDead = true;
				PterdactylDying = false;
				
				PterdactylShadowObj.SetActive(false);
				PterdactylShadowRealObj.SetActive(false);
				
				PterdactylRagRenderer.material = FadeRagPterdactylMat;
				PterdactylFadeDead = 1.0f;					
				Color RagFadeColor = FadeRagPterdactylMat.color;
				RagFadeColor.a = PterdactylFadeDead;
				FadeRagPterdactylMat.color = RagFadeColor;					
			}
		}
		
		//fade out death rag body
		if(PterdactylDead && PterdactylRagRenderer.enabled){
			// The rag fades by 0.01 alpha per frame, about 100 frames, and reaching zero respawns
			// the animal through Activate.
			if(PterdactylFadeDead > 0){
				PterdactylFadeDead -= 0.01f;
			}			
			
			Color RagFadeColor = FadeRagPterdactylMat.color;
			RagFadeColor.a = PterdactylFadeDead;
			FadeRagPterdactylMat.color = RagFadeColor;
			
			if(FadeRagPterdactylMat.color.a <= 0){
				Activate();
			}		
		}
		
		//Fade in active animal
		if(!PterdactylDead && !PterdactylDying && PterdactylFadeDead < 1){	
			Pterdactyl.position+=Pterdactyl.TransformDirection(Vector3.forward * PterdactylSpeed );		
			
			if(PterdactylFadeDead < 1)PterdactylFadeDead += 0.05f;					
			
			Color FadeColor = FadePterdactylMaterial.color;
			FadeColor.a = PterdactylFadeDead;
			FadePterdactylMaterial.color = FadeColor;	
			
			if(FadePterdactylMaterial.color.a >= 1){
				PterdactylRenderer.material = PterdactylMaterial;
			}						
		}	
		
	}
	
	//explosion fatal check
	public void Explosion(Vector3 ExplodePosition)
	{
		RangerDistance = Vector3.Distance(Pterdactyl.position, ExplodePosition);
		// Any live, switched-on animal within 6 units of the blast dies; it needs no hit test.
		if(AnimalOn && !PterdactylDead && !PterdactylDying && RangerDistance < 6){
			Die();
		}	
	}
	
	//death state
	public void Die()
	{	
		// The reward spawn point moves to the animal before BoneReward runs, and the ragdoll is
		// created before it is looked up by name.
		OurAIHumanCharacterController.BoneStartTransform.position = Pterdactyl.position;
		OurAIHumanCharacterController.BoneReward();	
		OurRagdollInstantiator.Die();	
		
		PterRagObj = GameObject.Find("PterRagBody");
		PterdactylRagRenderer = PterRagObj.renderer;
		
		// In the jeep game, every other animal is paused; MakePause ignores the one whose number
		// matches.
		if(SafariJeepGame){
			AnimalsObj.BroadcastMessage("MakePause", AnimalUniqueNo, SendMessageOptions.DontRequireReceiver);				
		}
		
		if(Physics.Raycast(Pterdactyl.position, -Vector3.up, out RayHitSomething, 50, TerrainLayerMask)){			
			// This is the height above terrain as a fraction of the 50 unit ray. For example, 25
			// units up gives 0.5, and it keeps its old value when no terrain is within 50 units.
			PterdactylDieFallSpeed = RayHitSomething.distance / 50;						
		}
		
		PterdactylDying = true;				
		
		// The XP for this animal is added before the main loop is told that something was shot.
		OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}
		
	//hit by arrow		
	public void OnArrow(Vector3 HitPoint)
	{	
		if(!PterdactylDead && !PterdactylDying){
			if(!OurDinoMainLoop.BulletHitSomething){
				// Hits reach animals that were not struck, so each one compares the shooter's last
				// ray hit against its own rigidbody. The count starts at 0 after Activate, so a
				// single hit kills.
				if(OurAIHumanCharacterController.RayHitSomething.rigidbody == PterdactylRigidbody){								
					GameObject HurtParticle;
					HurtParticle = Instantiate(HitParticles, HitPoint, OurAIHumanCharacterController.RayHitSomething.transform.rotation) as GameObject;
					HurtParticle.transform.parent = PterdactylColTrans.transform;				
					
					PterdactylScreamSound.Play();
					
					PterdactylHitCount+=1;
				
					if(PterdactylHitCount>=1){
						Die();					
					}
				}
			}		
		}
	}
	
	//hit by bullet
	public void OnFire(Vector3 HitPoint)
	{	
		if(!PterdactylDead && !PterdactylDying){		
			if(!OurDinoMainLoop.BulletHitSomething){
				// The same check as for arrows, but against the gun aimer's ray hit; again one hit
				// kills.
				if(OurGunAimer.RayHitSomething.rigidbody == PterdactylRigidbody){		
					GameObject HurtParticle;
					HurtParticle = Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation) as GameObject;
					HurtParticle.transform.parent = PterdactylColTrans.transform;				
					
					PterdactylScreamSound.Play();
					
					PterdactylHitCount++;
									
					if(PterdactylHitCount>=1){
						Die();
					}
				}
			}	
		}
	}
	
	//safari jeep pause system
	public void MakePause(int AnimalKillNo)
	{
		// Frozen animals stop their logic through AnimalPause and their animation through speed 0
		// on every state enumerated from PterdactylAniState.
		if(AnimalUniqueNo != AnimalKillNo){
			AnimalPause = true;
			IEnumerator PterAniStates = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(PterdactylAniState);
			while(PterAniStates.MoveNext()){
				AnimationState PterAniState = (AnimationState)PterAniStates.Current;
				PterAniState.speed = 0;
			}				
		}
	}
	public void UnPause()
	{	
		// This restores every enumerated animation state to normal speed and resumes Update,
		// whichever animal the pause came from.
		IEnumerator PterAniStates = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(PterdactylAniState);
		while(PterAniStates.MoveNext()){
			AnimationState PterAniState = (AnimationState)PterAniStates.Current;
			PterAniState.speed = 1;
		}				
		AnimalPause = false;		
	}
	
	//render animal on or off
	public void StopRender()
	{
		// Hiding the renderer also hides both shadows. StartRender brings back only the body;
		// Update restores the shadows on later frames.
		PterdactylRenderer.enabled = false;
		PterdactylShadowRealObj.SetActive(false);
		PterdactylShadowObj.SetActive(false);
	}
	public void StartRender()
	{
		PterdactylRenderer.enabled = true;
	}
	
	public void Restart()
	{
		// GameBegin is set here but cleared again inside Activate before anything reads it.
		GameBegin = true;
		Activate();
	}
	
	//spawns animal in
	public void Activate()
	{
		if(AnimalOn){						
			//get global data
			HighestVersion = OurSceneController.HighestVersion;
			ShadowsOn = OurSceneController.ShadowsOn;
			Ranger = OurAIHumanCharacterController.HumanTransform;
			
			AnimalCodeObj.SetActive(true);
		
			PterdactylFlap = false;
			PterdactylGlide = false;
			PterdactylAttack = false;
			PterdactylSwoop = false;	
			
			PterdactylFlyLeft = false;
			PterdactylFlyRight = false;
			PterdactylTurnAm = 0;
			PterdactylFlUp = false;
			PterdactylFlyDown = false;
			PterdactylHeightAm = 0;
	
			PterdactylDying = false;
			PterdactylDead = false;
			PterdactylHitCount = 0;	
			
			// All flight, death, hit and gas state is reset so a respawned animal behaves like a
			// new one. The previous ragdoll is destroyed.
			GasHealth = 100;	
			FirstTurn = false;		
			
			// The opaque material is set first, but the fade-in in Update replaces nothing until
			// alpha reaches 1. Alpha 0 starts the fade-in branch.
			PterdactylRenderer.material = PterdactylMaterial;
			PterdactylFadeDead = 0.0f;					
			Color FadeColor = FadePterdactylMaterial.color;
			FadeColor.a = PterdactylFadeDead;
			FadePterdactylMaterial.color = FadeColor;					
			
			PterdactylObj.SetActive(true);	
			PterdactylColObj.SetActive(true);		
			PterdactylBodyObj.SetActive(true);
			OurRagdollInstantiator.DestroyDie();
			
			PterdactylRenderer.enabled = true;
			PterdactylShadowObj.SetActive(false);
			PterdactylShadowRealObj.SetActive(false);	
			
			PterdactylSpeed = PterdactylFlySpeed;
			PterdactylAnimation.Play("PteradactylFlap");
			PterdactylFlap = true;
			
			//make sure spawn is away from player
			Pterdactyl.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
			while(Vector3.Distance(Ranger.position, Pterdactyl.position) < 175){
				Pterdactyl.position = SpawnTransform[Random.Range(0, SpawnMax)].position;		
			}
			
			//give random position and rotation
			GameBegin = false;
			Vector3 SpawnPosition = Pterdactyl.position;
			// The animal is jittered up to 2 units in x and z, placed at height 27 and given a
			// random yaw with zero pitch and roll.
			SpawnPosition.x = SpawnPosition.x + Random.Range(-2f, 2f);
			SpawnPosition.z = SpawnPosition.z + Random.Range(-2f, 2f);
			SpawnPosition.y = 27;
			Pterdactyl.position = SpawnPosition;
			angles = Pterdactyl.eulerAngles;
			x = angles.y;
			y = angles.x;			
			x+= Random.Range(0f, 360f);
			Pterdactyl.rotation = Quaternion.Euler(0, x, 0);
		}else{
			// A switched-off animal stays hidden and never respawns until it is switched on and
			// activated again.
			PterdactylObj.SetActive(false);
		}
	}	
}
