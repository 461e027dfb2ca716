/*
 * Runs a trapped animal that shows only while the ranger is near, kills the ranger on contact, and
 * dies and fades out after enough hits. Each frame, Update hides or shows the animal by distance,
 * checks for a kill, and then steps the fade. OnFire counts hits and starts the dying state that
 * Update finishes. The fade material's alpha is shared state. While the animal is dead it falls
 * toward 0, and at 0 the trap is switched off; otherwise it rises back to 1 and the normal
 * material returns.
 */
using UnityEngine;

[System.Serializable]
public class AIAnimalTrappedController : MonoBehaviour {
	public bool AnimalOn = true; 
	public bool AnimalPause; 


	public bool GameBegin = true; 
	public bool SafariJeepGame; 
	private Transform Ranger; 
	public float RangerDistance; 
	public bool RangerDead; 
	public bool RangerReady; 

	public float AnimalInRangeDistance = 70f; 
	public float AnimalKillDistance  = 2.75f; 

	public GameObject AnimalObj; 
	public GameObject AnimalBodyObj; 

	public Transform AnimalTransform; 
	public Animation AnimalAnimation; 
	public Material AnimalMaterial; 
	public Material AnimalFadeMaterial; 
	public Renderer AnimalRenderer; 
	 
	public Rigidbody AnimalRigidbody; 

	public bool AnimalIdle = true; 
	public bool AnimalDying; 
	public bool AnimalDead; 

	public float XpAddValue; 
	public int AnimalHitCount; 
	public int AnimalHitCountDie = 3; 

	private float AnimalFadeDead; 
	
	public GameObject HitParticles; 
	
	private Vector3 angles; 
	private float x; 
	private float y; 
	private float z;  
	 

		
	public  AudioSource AnimalSfx; 
	

	public RaycastHit OurRayHit; 
	public DinosaurMainLoop OurDinoMainLoop; 
	public SceneController OurSceneController; 
	public AIHumanCharacterControllerJS OurAIHumanCharacterController; 
	public CharacterController OurHumanCharacterController; 
	 
	public GunAimer OurGunAimer; 

	void  Awake (){ 
		Ranger = OurSceneController.RangerTransform; 
		// The range is the main loop's far clip plane plus 10, so a value of 300 gives 310. This
		// replaces the inspector value of 70.
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10; 

	}

	void  Update () { 
		if (!AnimalOn || AnimalPause) return;		 

		RangerDistance = Vector3.Distance(AnimalTransform.position,  
		Ranger.position); 
		RangerDead = OurAIHumanCharacterController.RangerDead; 
		RangerReady = OurAIHumanCharacterController.RangerReady; 
		
		if (RangerDistance < AnimalInRangeDistance) {	
			if (!AnimalObj.activeSelf) {	
				AnimalBodyObj.SetActive(true); 
				AnimalObj.SetActive(true); 
			} 		     
		} else {	
	 	
			if (AnimalObj.activeSelf) {	
				AnimalBodyObj.SetActive(false); 
				AnimalObj.SetActive(false); 
			}
			// When the animal is out of range, the kill check and all fading are skipped, so any
			// fade in progress pauses while it is hidden.
			return; 
		}
		 
		if (RangerDistance < AnimalKillDistance && RangerReady == true && RangerDead == false && !AnimalDying && !AnimalDead) {	
			OurAIHumanCharacterController.OnDie(); 
			
		} 
		


		if (!AnimalDead) {	
			if (AnimalDying) {	
				// The animal counts as dead only after the "Die" clip stops playing. Its renderer
				// then switches to the fade material at full alpha.
				if (!AnimalAnimation.IsPlaying("Die")) {	
					AnimalDead = true;  
					AnimalDying = false;  
 					AnimalRenderer.material = AnimalFadeMaterial; 
					AnimalFadeDead = 1f; 
					Color fadeColor = AnimalFadeMaterial.color; 
					fadeColor.a = AnimalFadeDead; 
					AnimalFadeMaterial.color = fadeColor; 
				} 
			}
		}


		
		if (AnimalDead && AnimalRenderer.enabled) {	
			 
			if (AnimalFadeDead > 0) {	
				// Alpha drops 0.01 per frame, so a full fade from 1 takes about 100 frames and its
				// duration depends on frame rate.
				AnimalFadeDead -= 0.01f; 
			}
			Color fadeColor = AnimalFadeMaterial.color; 
			fadeColor.a = AnimalFadeDead; 
			AnimalFadeMaterial.color = fadeColor; 
		 	
		 
		// Once alpha reaches 0, AnimalOn is cleared. From then on both Update and OnFire return at
		// once.
		if ( AnimalFadeMaterial.color.a - 0f  <= 0) {	
  
				OurAIHumanCharacterController.TrapFadeOut(); 
 
			 	
				AnimalOn = false; 
				AnimalDead = false; 
				AnimalBodyObj.SetActive(false); 
				AnimalObj.SetActive(false); 
			} 
		} 

		if (!AnimalDead) {		 
			// While the animal is alive, alpha rises 0.05 per frame, so it goes from 0 to 1 in
			// about 20 frames. After that the normal material is restored.
			if (!AnimalDying && AnimalFadeDead < 1) {
 
				if (AnimalFadeDead - 1 < 0) {	
					AnimalFadeDead += 0.05f; 
				}
				Color fadeColor = AnimalFadeMaterial.color; 
				fadeColor.a = AnimalFadeDead; 
				AnimalFadeMaterial.color = fadeColor; 
				
				if (AnimalFadeMaterial.color.a - 1  >= 0) {	
					AnimalRenderer.material = AnimalMaterial; 
				} 
			}
		} 
	} 
	
	

	void  OnFire ( Vector3 HitPoint  ){ 		
		if (!AnimalOn)return; 
		// A shot counts only if the main loop reports the bullet hit nothing else and the gun
		// aimer's ray hit this animal's rigidbody.
		if (!AnimalDead && !AnimalDying &&  !OurDinoMainLoop.BulletHitSomething ) { 
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody) { 
				GameObject OurHitParticles = (GameObject)Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation); 
				OurHitParticles.transform.parent = AnimalTransform; 
				AnimalHitCount += 1; 
				AnimalSfx.Play(); 
				
				if (AnimalHitCount >= AnimalHitCountDie) {						 
  
					// The bone reward is placed at the animal's position, then moved up 3 and
					// along x by 6, before BoneReward is called.
					OurAIHumanCharacterController.BoneStartTransform.position = AnimalTransform.position; 

					

					Vector3 bonePosition = OurAIHumanCharacterController.BoneStartTransform.position; 
					bonePosition.y = OurAIHumanCharacterController.BoneStartTransform.position.y + 3; 
					OurAIHumanCharacterController.BoneStartTransform.position = bonePosition; 

					bonePosition = OurAIHumanCharacterController.BoneStartTransform.position; 
					bonePosition.x = OurAIHumanCharacterController.BoneStartTransform.position.x + 6; 
					OurAIHumanCharacterController.BoneStartTransform.position = bonePosition; 
					OurAIHumanCharacterController.BoneReward();					 
 
					
					AnimalAnimation.CrossFade("Die"); 
					AnimalIdle = true; 
					AnimalDying = true; 
					// AlwaysAnimate keeps the Die clip running off-screen. Without it, Update
					// could wait on the clip and the animal might never be marked dead.
					AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate; 
					OurDinoMainLoop.AwardCalc += XpAddValue; 			 
					OurDinoMainLoop.ShotSomething();					 
					  
				} 
			} 
		} 
	} 
}
