/*
 * Runs the per-frame AI of one animal (wandering, chasing or fleeing the ranger, attacking,
 * getting hurt, dying, fading and respawning), steered by the distance to the ranger. Awake copies
 * the spawn and safe-area data from the scene controller. Activate resets the state and places the
 * animal. Update then drives it through a set of boolean mode flags and per-frame counters. Calls
 * from outside (OnFire, Explosion, MakePause/UnPause, MakeRaptorRun, MakeVelociraptorRun) move it
 * between modes through MakeIdle, MakeRun and Die. All timers here count Update calls, not
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class AIBrontosaurusController : MonoBehaviour
{
	
	/// <summary>
	/// When false, Update, OnFire, MakePause and UnPause return at once, and Activate only hides
	/// AnimalObj.
	/// </summary>
	public bool AnimalOn = true;
	/// <summary>
	/// Set by MakePause and cleared by UnPause; while it is set, Update does nothing at all.
	/// </summary>
	public bool AnimalPause;
	/// <summary>
	/// When true, Activate places the animal with NewSpawn; otherwise it uses TooFarSpawn. Activate
	/// clears the flag after use, and Restart sets it again.
	/// </summary>
	public bool GameBegin = true;
	
	public bool ShadowsOn;
	
	public bool SafariJeepGame;
	/// <summary>
	/// Index into OurDinoMainLoop.AnimalsUnlocked, checked by UpdateOn and Restart before the
	/// animal is switched on.
	/// </summary>
	public int AnimalNo;
	/// <summary>
	/// MakePause pauses every animal whose number differs from its argument, so the matching animal
	/// keeps moving.
	/// </summary>
	public int AnimalUniqueNo;

	/// <summary>
	/// Added to the water raycast interval: 0 checks every 31st Update, 4 every 35th.
	/// </summary>
	public int AnimalWaterNo;
	/// <summary>
	/// Sent with StatsSetUp when a death finishes in a SafariJeepGame.
	/// </summary>
	public int AnimalTypeNo = 0;
	// 0 - Safari
	// 1 - Dinosaur
	
	public bool Safari;
	/// <summary>
	/// These pick which scene spawn list Awake copies. If several are set, the last matching
	/// assignment wins, in the order Safari, Dinosaur, IceAge.
	/// </summary>
	public bool Dinosaur;
	public bool IceAge;
	
	public int SpawnMax;
	/// <summary>
	/// Spawn points reused as wander and flee destinations; only the first SpawnMax entries are
	/// ever picked.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[70];
	
	public int SafeAreaMax;
	public Transform[] SafeAreaTransform = new Transform[15];
	public float[] SafeAreaSize = new float[15];
	public int SafeAreaTime;
	public int SafeAreaTimeMax;
	
	/// <summary>
	/// MakeRun prefers a call-out, then a roar, and falls back to the OnDie sound when neither flag
	/// is set.
	/// </summary>
	public bool SfxCanCallOut;
	public bool SfxCanRoar;
	
	/// <summary>
	/// Read from the scene controller in Awake and Activate; every range and kill test measures to
	/// this transform.
	/// </summary>
	private Transform Ranger;
	public float RangerDistance;
	public float RangerOverallSpeed;
	public bool RangerDead;
	public bool RangerReady;
	/// <summary>
	/// Rolled between Min and Max by MakeRun and Activate (35 to 50 by default). An idle animal
	/// inside it may react to the ranger.
	/// </summary>
	public float RangerAttackDistance;
	public float RangerAttackDistanceMin = 35f;
	public float RangerAttackDistanceMax = 50f;
	
	public bool Brontosaurus;
	public bool Raptor;
	public bool Velociraptor;
	
	public float AnimalOverallSpeed;
	/// <summary>
	/// Upper bounds of the integer Random.Range rolls for AnimalChaseTimeMax (200 up to
	/// Endurance-1) and AnimalCalmDownTimeMax (25 up to Recovery-1).
	/// </summary>
	public int AnimalEndurance = 500;
	public int AnimalRecovery = 500;
	
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	public Transform AnimalTransform;
	
	/// <summary>
	/// Counts out-of-range Updates beyond AnimalTooFarDistance; on the 120th such Update the animal
	/// is moved by TooFarSpawn.
	/// </summary>
	public int TooFarCount;
	public float AnimalTooFarDistance = 200f;
	public float AnimalSpawnDistance = 75f;
	/// <summary>
	/// Awake replaces this inspector value with the camera's far clip plus 10.
	/// </summary>
	public float AnimalInRangeDistance = 70f;
	public float AnimalWalkSpeed = 1f;
	public float AnimalRunSpeed = 5.2f;
	public float AnimalAttackDistance = 6.0f;
	public int AnimalRunAwayTime;
	public float AnimalNavNearDistance;
	/// <summary>
	/// Fade alpha, from 0 (invisible) to 1 (opaque). The main AI only runs at 1 or above. Fading in
	/// adds 0.05 per Update (about 20 Updates from 0), and fading out after death subtracts 0.01
	/// (about 100 Updates).
	/// </summary>
	public float AnimalFadeDead;
	
	public bool AnimalIdle = true;
	public bool AnimalStandIdle;
	public bool AnimalChaseRanger;
	public bool AnimalRunAwayRanger;
	public bool AnimalCanRunLeap;
	public bool AnimalRunLeap;
	public bool AnimalAttack;
	public bool AnimalRushAttack;
	public bool AnimalJumpAttack;
	
	/// <summary>
	/// Times in seconds into the "Attack" clip for jump attacks. Past MidSlow the agent loses
	/// 0.0025 speed per Update; from EndStop on, its speed is 0.
	/// </summary>
	public float AnimalAttackMidSlow = 0.5f;
	public float AnimalAttackEndStop = 2.5f;
	/// <summary>
	/// A ranger closer than this is killed outright, or only damaged if the animal is a
	/// Velociraptor.
	/// </summary>
	public float AnimalKillDistance = 1.5f;
	public bool AnimalCanKill = true;
	public bool AnimalDying;
	public bool AnimalDead;
	public bool AnimalScaredOfRanger;
	public bool AnimalScaredOfRangerJeep;
	public bool AnimalCanRunDie;
	public bool AnimalCanHurt;
	public bool AnimalHurt;
	public bool AnimalDetectsMoveOnly;
	public int AnimalChaseTime;
	public int AnimalChaseTimeMax;
	public int AnimalCalmDownTime;
	public int AnimalCalmDownTimeMax;
	public int AnimalAttackCount;
	
	public Transform AnimalAttackTransform;
	
	public Animation AnimalAnimation;
	public Material AnimalMaterial;
	public Material AnimalFadeMaterial;
	public Renderer AnimalRenderer;
	public GameObject AnimalShadowObj;
	public GameObject AnimalShadowRealObj;
	
	public RaycastHit WaterRayHitSomething;
	public RaycastHit OurRayHit;
	public int AnimalHitCount;
	/// <summary>
	/// OnFire calls Die on the hit that reaches this count; with 3, the third hit kills.
	/// </summary>
	public int AnimalHitCountDie = 3;
	public int WaterCheckCount;
	
	public Collider AnimalCollider;
	public Transform AnimalColTrans;
	public GameObject AnimalColObj;
	public Rigidbody AnimalRigidbody;
	
	public bool AnimalHasTail;
	public Transform AnimalTailColTrans;
	public Rigidbody AnimalTailRigidbody;
	public float TailHitDistance;
	
	public GameObject AnimalWaterSplashStanding;
	public Transform AnimalSplashStandTransform;
		
	public float AnimalSpawnHeight;
	public float XpAddValue;
	public int AnimalAttackDamage;
	
	/// <summary>
	/// A shot landing within this distance of an idle animal, without hitting it, makes it run.
	/// </summary>
	public float NearMissDistance = 25f;

	public GameObject HitParticles;
	
	private Vector3 angles;
	private float x;
	private float y;
	private float z;
	private Vector3 NavDestination;
	private bool HighestVersion;

	private int IdleCount;
	private int IdleCountMax;
	private int AfterAttackCount;
	private int AfterAttackMax;
	private int rndIntNo;

	private int iLoop;

	public DinosaurMainLoop OurDinoMainLoop;
   	public  SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurAIHumanCharacterController;
	public HeadLookController OurHeadLookController;
    public CharacterController OurHumanCharacterController;
	public GunAimer OurGunAimer;
   	public LegAnimator OurLegAnimator;
   	public NavMeshAgent AnimalNavMeshAgent;
   	public NavMeshAgent JeepRangerNavMeshAgent;
	public AnimalSFXController OurAnimalSFXController;

	public GameObject AnimalsObj;
	
	public virtual void UpdateOn()
	{
		// Only unlocked animals are switched on; otherwise nothing changes.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalNo])
		{
		// Turn ON Control Script
		AnimalOn = true;
		AnimalCodeObj.SetActive(true);
		}
	}
		
	public virtual void AnimalsOff()
	{
	}
		
	public virtual void Awake()
	{
	HighestVersion = OurSceneController.HighestVersion;
	
	ShadowsOn = OurSceneController.ShadowsOn;
		
	Ranger = OurSceneController.RangerTransform;	
	// Makes animals appear 10 units beyond the far clip plane, e.g. a far clip of 300 gives 310.
	AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10;
	
	// A Brontosaurus keeps its inspector spawn points, and Update never relocates it for being too
	// far away.
	if (!Brontosaurus)
	{
	 if (Safari) SpawnMax = OurSceneController.SafariSpawnMax;
	 if (Dinosaur) SpawnMax = OurSceneController.DinoSpawnMax;
	 if (IceAge) SpawnMax = OurSceneController.IceAgeSpawnMax;
	 
	 // Copies SpawnMax entries index by index from the chosen scene list.
	 for (iLoop=0; iLoop < SpawnMax; iLoop++)
		{
	 	
		if (Safari) SpawnTransform[iLoop] = OurSceneController.SafariSpawnTransform[iLoop];
		if (Dinosaur) SpawnTransform[iLoop] = OurSceneController.DinoSpawnTransform[iLoop];
		if (IceAge) SpawnTransform[iLoop] = OurSceneController.IceAgeSpawnTransform[iLoop];

		}

	
	}
	
		// SafeArea Transforms
		SafeAreaMax = OurSceneController.SafeAreaMax;
		
		// Safe-area points and sizes are copied pairwise, so both scene arrays need at least
		// SafeAreaMax entries.
		for (iLoop=0; iLoop < SafeAreaMax; iLoop++)
		{
		SafeAreaTransform[iLoop] = OurSceneController.SafeAreaTransform[iLoop];
		SafeAreaSize[iLoop] = OurSceneController.SafeAreaSize[iLoop];
		}

	}
	
	public virtual void Update()
	{
	// Turn ON/OFF Control Script	
	if (!AnimalOn || AnimalPause) return;
	
	// Computed first each frame; the in-range check, the kill and attack tests and MakeRaptorRun
	// all read this value.
	RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
	
	// Within Animal In Range Distance?
	if (RangerDistance < AnimalInRangeDistance)
		{
		// IF animal not activated, then
		if (!AnimalObj.activeSelf)
		{
		// On re-entering range the animal's objects come back, and MakeIdle gives it a fresh
		// wander target. The splash stays off until the next water raycast.
		AnimalColObj.SetActive(true);
		AnimalBodyObj.SetActive(true);
		AnimalObj.SetActive(true);	
			// Turn Shadows On if ON
			if (ShadowsOn) if (HighestVersion) AnimalShadowRealObj.SetActive(true); else AnimalShadowObj.SetActive(true);
		
		AnimalWaterSplashStanding.SetActive(false);
		MakeIdle();
		}
		}
		else
		{
		// Animal In Range Distance is false
		if (AnimalObj.activeSelf)
			{
			// Turn NavMeshAgent OFF
			if (AnimalNavMeshAgent.enabled) AnimalNavMeshAgent.Stop();
			
			// Turn Animal GameObjects OFF
			AnimalColObj.SetActive(false);
			// Leaving range hides the animal and its shadows and stops the agent, but its AI flags
			// are kept.
			AnimalBodyObj.SetActive(false);
			AnimalObj.SetActive(false);	

			// Turn Shadows Off
			AnimalShadowRealObj.SetActive(false);			
			AnimalShadowObj.SetActive(false);	

			// Turn Water Splash OFf
			AnimalWaterSplashStanding.SetActive(false);
			
			AnimalStandIdle = true;
			IdleCount = 0;
			IdleCountMax = Random.Range(90, 600);
			
			}
			
			// TooFarCount only advances beyond AnimalTooFarDistance and isn't reset between the
			// two distances. TooFarSpawn picks a point outside AnimalInRangeDistance, so the
			// animal stays hidden after the move.
			if ((RangerDistance > AnimalTooFarDistance) && !Brontosaurus)
			{
			TooFarCount++;
			if (TooFarCount == 120)
			{
			TooFarCount = 0;
			TooFarSpawn();
			}	
			}
			
		// While out of range, AI, water checks and fading are all skipped.
		return;
		}
		
		
		
	// If not DEAD or Dying Or Fading Then	
	if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
	{
	// AnimalOverallSpeed is kept for Die, which chooses RunDie when it is above 0.3.
	AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;
	
	// On foot the ranger's speed comes from his CharacterController; when RangerOnlyInJeep is set,
	// it comes from the jeep's agent.
	if (!OurAIHumanCharacterController.RangerOnlyInJeep) RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude; else RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;
	
	RangerDead = OurAIHumanCharacterController.RangerDead;
	RangerReady = OurAIHumanCharacterController.RangerReady;
	
	
	// If Animal Idle
	if (AnimalIdle)
	{
	 	// Idling alternates two phases of 90 to 599 Updates each: standing, then IdleDest walks to
	 	// a new spawn point; walking, then the agent stops and the animal stands again.
	 	if (AnimalStandIdle)
			{
			IdleCount++;
			if (IdleCount >= IdleCountMax) IdleDest();
			} else
			{
			IdleCount++;
			if (IdleCount >= IdleCountMax)
				{
				AnimalStandIdle = true;
				IdleCount = 0;
				IdleCountMax = Random.Range(90, 600);
				AnimalNavMeshAgent.Stop();
				}
			}
			
			
			
			
	 //  Animal In Attack Range Distance? And Ranger Not Dead And Ranger Is Ready Then		
	 if ((RangerDistance < RangerAttackDistance) && !RangerDead && RangerReady)
		{
		// Move-only detectors run at any ranger movement above 0.01. Other animals first wait out
		// AnimalCalmDownTime while the ranger is over 8 units away. After that, or at 8 units or
		// less, they run if he moves faster than 1.23 on foot, or at once while he is in the jeep.
		if (AnimalDetectsMoveOnly)
			{
			if (RangerOverallSpeed > 0.01f) MakeRun();
			} else
			{
			// We Had To Allow Animals Run At Ranger More Often, So Made This
			
			if ((AnimalCalmDownTime < AnimalCalmDownTimeMax) && (RangerDistance > 8))
				AnimalCalmDownTime++;
			
			else if (!OurAIHumanCharacterController.RangerOnlyInJeep)
			{
			//  If Momentum Is Greater Than Possible Human Speed Then	Run
			if (RangerOverallSpeed > 1.23f) MakeRun(); 
				
			} else
			MakeRun();
			
			}
		
		} // In  Attack Distance

	} else
// Else Animal Run Stuff	
	{
		// ## If The Animal Is Hurt Then	... And Is Running Away
		if (AnimalHurt)
		{
		// Ease Down NavMeshAgent.speed
			if (AnimalNavMeshAgent.speed > 0) AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 8; else AnimalNavMeshAgent.speed = 0;
		
			// While the Hurt clip plays, agent speed drops by 8 per Update down to 0, and the
			// return skips chasing and attacking. When the clip ends, locomotion, run speed and
			// head look are restored.
			if (!AnimalAnimation.IsPlaying("Hurt"))
			{
			AnimalAnimation.CrossFade("locomotion", 0.85f);
			AnimalHurt = false;
			
			AnimalNavMeshAgent.speed = AnimalRunSpeed;
			
			AnimalNavMeshAgent.Resume();
			OurHeadLookController.NoLook = false;
			}
			
			return;
			
		}
		
		
		
		// ## If The Animal Can Kill Then
		if (AnimalCanKill)
		{
			// #1A If Animal In Kill Distance Then (a velociraptor only damages, below)
			if (RangerDistance < AnimalKillDistance && RangerReady && !RangerDead && !Velociraptor)
			{
			// The collider is switched off and the rigidbody put to sleep once the ranger is
			// killed.
			OurAIHumanCharacterController.OnDie();
			
			AnimalColObj.SetActive(false);
			AnimalRigidbody.Sleep();
			}

			
			// #2B If Animal Runs In To Ranger Then
			if (RangerDistance < AnimalKillDistance && RangerReady && !RangerDead)
			if (Velociraptor)
			{
			// Damage only comes on Updates where AnimalAttackCount is exactly 5. It is set to 0
			// when an attack starts and rises by one per attack Update.
			if (AnimalAttackCount == 5) // some where around animation
			OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);
			
			}
			else
			{
			OurAIHumanCharacterController.OnDie();
			AnimalColObj.SetActive(false);
			AnimalRigidbody.Sleep();	
			}
			
		
			// ## Please Run Away From Dead Ranger 
			if (RangerDead && !AnimalAttack && !AnimalRunLeap && !AnimalIdle)
			{
			// After the ranger dies, a chasing or fleeing animal that is not mid-attack or
			// mid-leap returns to wandering.
			MakeIdle();
			
			return;
			}

		
		}
	
		
		// ## If The Animal Is Not Idle Then

			// If Animal Chase Ranger = true
			if(AnimalChaseRanger)
			{
			// And If Animal Detects Only Moving Then	
			if (AnimalDetectsMoveOnly)
			{
			
			// Ranger Moving?					
			if ((RangerOverallSpeed <= 0.01f) && !AnimalAttack && !AnimalHurt && !AnimalRunLeap)
			{
			// A move-only detector loses interest as soon as the ranger stands still.
			MakeIdle();
			return;
			}
			
			}
			
	
	
		// #2 Attack
		if (AnimalAttack)
			{
			// Keep Locked On
			AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
			// The destination follows AnimalAttackTransform every Update, so the lunge tracks the
			// ranger.
			AnimalAttackCount++;
			
			if (AnimalJumpAttack)
			{
			// Jump attacks slow by clip time; other attacks lose 2 speed per Update down to 0.
			if (AnimalAnimation["Attack"].time > AnimalAttackMidSlow) AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 0.0025f;
			if (AnimalAnimation["Attack"].time >= AnimalAttackEndStop) AnimalNavMeshAgent.speed = 0;
			}
			else
			if (AnimalNavMeshAgent.speed > 0) AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 2;
			else AnimalNavMeshAgent.speed = 0;
			
			
			
				// The attack ends when the Attack clip stops. Run speed is restored so the chase
				// can continue.
				if (!AnimalAnimation.IsPlaying("Attack"))
				{
				AnimalAttack = false;
				
				AnimalNavMeshAgent.speed = AnimalRunSpeed;
				
				OurHeadLookController.NoLook = false;
				AnimalAnimation.CrossFade("locomotion");
				}
			
				// If Animal Has Tail
				if (AnimalHasTail)
				{
				// During any attack Update, a ranger within 1.75 of the tail collider dies,
				// without the RangerReady test used for the body.
				TailHitDistance = Vector3.Distance(AnimalTailColTrans.position, Ranger.position);
				if (TailHitDistance < 1.75f)OurAIHumanCharacterController.OnDie();
				}
			}
			
			
		
		// #1A Play Leap Attack
		else
		if (!AnimalHurt) if (AnimalRunLeap)
			{
				// Keep Locked On
				AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
				
				// After 0.7 s into RunLeap, speed drops by 0.001 per Update. When the clip ends,
				// run speed returns.
				if (AnimalAnimation["RunLeap"].time > 0.7f) AnimalNavMeshAgent.speed = AnimalNavMeshAgent.speed - 0.001f;
				
			
				if (!AnimalAnimation.IsPlaying("RunLeap"))
				{
				AnimalAnimation.CrossFade("locomotion");
				AnimalRunLeap = false;
				AnimalNavMeshAgent.speed = AnimalRunSpeed;
				}
			}
		else
			// #1B Not In Leap Attack - Hunt Ranger
			{
				// The chase target is refreshed to the ranger's current position every Update.
				AnimalNavMeshAgent.destination = Ranger.position;
				
				// ## If AnimalRunLeap = true Then	
				if (AnimalCanRunLeap)
				{
				// Random.Range(0, 100) yields 0 to 99, so a leap starts with a 1 in 100 chance per
				// chasing Update.
				rndIntNo = Random.Range(0, 100);
					if (rndIntNo == 50)
					{
					AnimalAnimation.CrossFade("RunLeap");
					AnimalRunLeap = true;
					return;
					}
			
				}
				
			
				// ## Overall Speed & Distance - Not Reset To Idle, So Let Move
				// Animal In Attack Range And Not Currently In Attack? And Ranger Not Dead And AfterAttackCount Max 75?
				if ((RangerDistance < AnimalAttackDistance) && !AnimalAttack && !RangerDead && AfterAttackCount > 75)
				{
				
					// An attack needs AfterAttackCount above 75, so there are at least 76 chase
					// Updates between attacks. It then fires with a 1 in 45 chance per Update (0
					// to 44 equal to 7), or at once for rush attackers.
					rndIntNo = Random.Range(0, 45);
					if (rndIntNo == 7 || AnimalRushAttack)
					{
					AnimalAttack = true;
					AnimalAttackCount = 0;
				
						// Animals with tails play the tail sound; the others use the OnDie sound
						// as their attack cry.
						if (AnimalHasTail) OurAnimalSFXController.OnTail(); else OurAnimalSFXController.OnDie();
					
					
					AnimalAnimation.CrossFade("Attack", 0.75f);	
					
					AfterAttackCount = 0;
					OurHeadLookController.NoLook = true;
				
					AnimalNavMeshAgent.speed = AnimalRunSpeed;
					return;
					}
				
				} else
				if (AfterAttackCount < 100) AfterAttackCount++;
				
				
				// ## Animal Chase Max Time Achieved Relax
				AnimalChaseTime++;
				// The chase gives up after AnimalChaseTimeMax Updates, unless a leap is in
				// progress.
				if (AnimalChaseTime > AnimalChaseTimeMax)
				{
				  if (!AnimalRunLeap)
					{
					MakeIdle();
					return;	
					}
				}
				
				
				
			}
		
			}
			
			
			// Animal Run Away From Ranger
			if(AnimalRunAwayRanger)
			{
			// On reaching within 1 unit of its target (once the path is computed), the animal gets
			// a new flee point. NewDest resets AnimalRunAwayTime, so the 150-Update limit counts
			// from the latest flee point.
			if (!AnimalHurt)
				{
				// Go To Destination Point
				if ((AnimalNavMeshAgent.remainingDistance < 1) && !AnimalNavMeshAgent.pathPending) NewDest();
				
				// ## Animal Run Away Max Time Achieved Relax
				AnimalRunAwayTime++;
				if (AnimalRunAwayTime > 150) MakeIdle();
				}
			}
		
	} // IdleElseLoop - Animal Controller
	
	} // IF not DEAD		
	
	// Turn Water Splash On When Standing In Water, Off Otherwise
	WaterCheckCount++;
	// Casts 10 units straight down. The splash is placed 0.03 above the hit point: an animal at y
	// 5 with a hit distance of 1.2 gives 3.83. A non-water hit hides it, and no hit leaves it as
	// it was.
	if (WaterCheckCount >= 31+AnimalWaterNo)
	{
	WaterCheckCount = 0;
	
	// Show Water Splash
	if (Physics.Raycast (AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10))
	if(WaterRayHitSomething.collider.tag == "Water")
	{
		if(!AnimalWaterSplashStanding.activeSelf) AnimalWaterSplashStanding.SetActive(true);
		float splashY = AnimalTransform.position.y -WaterRayHitSomething.distance+0.03f;
		Vector3 splashPos = AnimalSplashStandTransform.position;
		splashPos.y = splashY;
		AnimalSplashStandTransform.position = splashPos;
		
	}
	else
	if(AnimalWaterSplashStanding.activeSelf) AnimalWaterSplashStanding.SetActive(false);

	
	}
	
	
	// We don't have a dying animation IDLE standing, so just had to check here
	// ## If Animal Dying Set Animal To Dead & And Fade Out
	if (!AnimalDead && AnimalDying)
		{
		// Dying turns into dead once no clip named Die is playing.
		if (!AnimalAnimation.IsPlaying("Die"))
			{
			if (SafariJeepGame)
			OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);
			
			AnimalDead = true;
			AnimalDying = false;
			
			// Turn Off Shadows
			AnimalShadowObj.SetActive(false);
			AnimalShadowRealObj.SetActive(false);
			
		// Switching to the fade material at alpha 1 lets the dead fade-out below start from fully
		// opaque.
		AnimalRenderer.material = AnimalFadeMaterial;
		
		AnimalFadeDead = 1;	
		float fadeValue = AnimalFadeDead;
		Color fadeColor = AnimalFadeMaterial.color;
		fadeColor.a = fadeValue;
		AnimalFadeMaterial.color = fadeColor;
		
			}
		}
	
	
	// If Animal Dead & Animal = true
	if (AnimalDead && AnimalRenderer.enabled)
	{
	// Fade Out Animal
	if (AnimalFadeDead > 0)	AnimalFadeDead = AnimalFadeDead - 0.01f;
		
		
			// The fade-out only runs while the renderer is enabled, so StopRender holds it. At
			// alpha 0, Activate resets the animal and respawns it with TooFarSpawn.
			float fadeValue = AnimalFadeDead;
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = fadeValue;
			AnimalFadeMaterial.color = fadeColor;
		
			if (AnimalFadeMaterial.color.a <= 0) Activate();
	}
	
	
	
	// If not dead or dying Then Fade In	
	if(!AnimalDead && !AnimalDying && AnimalFadeDead < 1)
		{
		// Fade In Animal
		if (AnimalFadeDead < 1) AnimalFadeDead = AnimalFadeDead + 0.05f;
		
			// Activate leaves alpha at 0, so this fades the animal in. At full alpha the opaque
			// material is put back, and from then on the main AI runs.
			float fadeValue = AnimalFadeDead;
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = fadeValue;
			AnimalFadeMaterial.color = fadeColor;
		
			if (AnimalFadeMaterial.color.a >= 1) AnimalRenderer.material = AnimalMaterial;
		
		}
		

	}
	
	public virtual void Explosion(Vector3 ExplodePosition)
	{
	
	// RangerDistance briefly holds the distance to the blast; the next Update overwrites it.
	RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
	// Any explosion within 6 units kills a living animal that is on outright, whatever the hit count.
	if (AnimalOn && !AnimalDead && !AnimalDying && RangerDistance < 6.0f) Die();	
		
	}
	
	/// <summary>
	/// The RunDie clip is used while the animal moves faster than 0.3 and AnimalCanRunDie is set;
	/// otherwise Die.
	/// </summary>
	public virtual void Die()
	{	
	
	//  If Momentum Is Greater Than Possible Human Speed Then
	if((AnimalOverallSpeed > 0.3f) && AnimalCanRunDie)
	AnimalAnimation.CrossFade("RunDie");
	
	else
	AnimalAnimation.CrossFade("Die");
	
	AnimalIdle = true;
	// AnimalDying stops the main AI in Update until the death clip ends.
	AnimalDying = true;
	
	OurAnimalSFXController.OnDie();
	
	// The agent is disabled; MakeIdle, MakeRun, NewDest and IdleDest each enable it again.
	if (AnimalNavMeshAgent.enabled)
	{
	AnimalNavMeshAgent.Stop(true);
	AnimalNavMeshAgent.enabled = false;
	}
	
	// Turn Head Look Off
	OurHeadLookController.NoLook = true;
	
	// Keep Animating When Off Screen, While Dying
	AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
	
	// Give Player Experience Points
	OurDinoMainLoop.AwardCalc += XpAddValue;
	
	// Display Score Totals
	OurDinoMainLoop.ShotSomething();
	
	}

	
	/// <summary>
	/// A hit counts only when the gun's ray rigidbody is this animal's and BulletHitSomething is
	/// false. Otherwise a landing point within NearMissDistance startles an idle animal.
	/// </summary>
	public virtual void OnFire(Vector3 HitPoint)
	{
		
	if (!AnimalOn) return;
	
	if (!AnimalDead && !AnimalDying)
		if (!OurDinoMainLoop.BulletHitSomething)
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				
				// The particles are parented to the collider transform so they move with the body.
				GameObject tempObject = Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation) as GameObject;
				tempObject.transform.parent = AnimalColTrans.transform;
			
				AnimalHitCount++;
			
				if (AnimalHitCount >= AnimalHitCountDie)
				{
				Die();	
				} else
				{
				
				// An idle animal is provoked into running; one already active just cries out.
				if (AnimalIdle)
				MakeRun();
				else
				OurAnimalSFXController.OnDie();
				
					// Hurt cancels any attack and stops the agent. Update's hurt branch resumes it
					// when the Hurt clip ends.
					if (AnimalCanHurt) // Animal Set Properties
					{
				
						AnimalAttack = false;
				
						AnimalAnimation.CrossFade("Hurt");
				
						AnimalHurt = true;   // Takes Over From Chase / AttackStatement
                    	OurHeadLookController.NoLook = true;
					
				    	if (AnimalNavMeshAgent.enabled) AnimalNavMeshAgent.Stop(true);
						
						
					   
					}

					
					
				}
					
				
				
				
				
				
			} else
			// ### Near Miss - Close Call
			if (Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance)
			if (AnimalIdle)
				{
				// Measured from the hit point, so even a shot that hit something else can set off
				// a nearby idle animal.
				MakeRun();
				}
				


	}
	

	
	/// <summary>
	/// IdleDest re-rolls the speed and clears AnimalStandIdle, so the animal starts walking at
	/// once, not standing.
	/// </summary>
	public virtual void MakeIdle()
	{
	AnimalIdle = true;
	AnimalStandIdle = true;
	
	AnimalNavMeshAgent.enabled = true;
	
	AnimalNavMeshAgent.speed = Random.Range(AnimalWalkSpeed,AnimalRunSpeed);
	
	IdleDest();
	
	// Turn Head Off
	OurHeadLookController.RangerLook = false;
	OurHeadLookController.NoLook = false;
	
	AnimalAttack = false;
	AnimalChaseRanger = false;
	AnimalRunAwayRanger = false;
	
	AnimalCalmDownTime = 0;
	// The calm-down roll, 25 up to AnimalRecovery-1 Updates, is how long a slow ranger is ignored
	// while more than 8 units away.
	AnimalCalmDownTimeMax = Random.Range(25, AnimalRecovery);
	
	}
	
	/// <summary>
	/// Animation speed 0 freezes every clip, and the agent only stops if it has a path.
	/// </summary>
	public virtual void MakePause(int AnimalKillNo)
	{
	if (!AnimalOn) return;
	
		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;
			foreach(AnimationState AnimalState in AnimalAnimation)
			{
			AnimalState.speed = 0;
			}
			
		if(AnimalNavMeshAgent.enabled) 
		if (AnimalNavMeshAgent.hasPath) AnimalNavMeshAgent.Stop(true);
		}
	
	}
	
	/// <summary>
	/// Resumes every animal that is on, including the one MakePause skipped; the agent resumes only
	/// if it still has a path.
	/// </summary>
	public virtual void UnPause()
	{		
	
	if (!AnimalOn) return;
	
	foreach(AnimationState AnimalState in AnimalAnimation)
	{
	AnimalState.speed = 1f;
	}
	
	if(AnimalNavMeshAgent.enabled) 
	if (AnimalNavMeshAgent.hasPath) AnimalNavMeshAgent.Resume();

	AnimalPause = false;
	
	}
		
	
	
	/// <summary>
	/// Only a visible, living, fully faded-in Raptor that is in range and idle reacts. OnCallOut
	/// plays on top of the sound MakeRun picks.
	/// </summary>
	public virtual void MakeRaptorRun()
	{
	
	if(AnimalObj.activeSelf)
	if(Raptor)
	if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
	if(RangerDistance < AnimalInRangeDistance)
	if(AnimalIdle)
	{
	MakeRun();
	OurAnimalSFXController.OnCallOut();
	}
	
	
	
	}
	
	
	/// <summary>
	/// Same as MakeRaptorRun, for Velociraptor animals.
	/// </summary>
	public virtual void MakeVelociraptorRun()
	{
	
	if(AnimalObj.activeSelf)
	if(Velociraptor)
	if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
	if(RangerDistance < AnimalInRangeDistance)
	if(AnimalIdle)
	{
	MakeRun();
	OurAnimalSFXController.OnCallOut();
	}
	
	
	
	}	
	
	
	
	/// <summary>
	/// The early return makes this a no-op unless the animal is idle, so repeated calls don't
	/// re-roll the timers.
	/// </summary>
	public virtual void MakeRun()
	{
	
	if (!AnimalIdle) return;
	AnimalIdle = false;
	
	AnimalNavMeshAgent.enabled = true;
	
	AnimalNavMeshAgent.speed = AnimalRunSpeed;
	
	AnimalNavMeshAgent.updateRotation = true;
	AnimalNavMeshAgent.updatePosition = true;
	
	// Head Look At Ranger
	OurHeadLookController.RangerLook = true;
	OurHeadLookController.NoLook = false;
	
	
	if (SfxCanCallOut)
	{
	if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
	OurAnimalSFXController.OnCallOut();
	}
	else
	if (SfxCanRoar)
	{
	OurAnimalSFXController.OnRoar();
	}
	else
	{
	OurAnimalSFXController.OnDie();
	}
	
	
	// On foot and able to run, the ranger is judged by AnimalScaredOfRanger; otherwise (in the
	// jeep) by AnimalScaredOfRangerJeep. A scared animal flees through NewDest, and any other
	// chases.
	if (OurAIHumanCharacterController.RangerOutofJeep && OurAIHumanCharacterController.RangerCanRun)
	{
		// Ranger On Foot
		if (AnimalScaredOfRanger)NewDest(); else
		{
		AnimalNavMeshAgent.destination = Ranger.position; 
		AnimalChaseRanger = true;
		}
		
		
	} else
	{
		 if (AnimalScaredOfRangerJeep) NewDest(); else
			{
			AnimalNavMeshAgent.destination = Ranger.position; 
			AnimalChaseRanger = true;
			}
		
		
	}
	
	
	// AnimalChaseRanger = true - Run
	if (AnimalChaseRanger)
	{
	// Chase length is 200 up to AnimalEndurance-1 Updates.
	AnimalChaseTime = 0;
	AnimalChaseTimeMax = Random.Range(200, AnimalEndurance);
	
	SafeAreaTime = 0;
	SafeAreaTimeMax = Random.Range(150, 600);
	}
	RangerAttackDistance = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);


	}
	

		
	/// <summary>
	/// Setting GameBegin makes Activate use NewSpawn, keeping AnimalSpawnDistance from the ranger.
	/// </summary>
	public virtual void Restart()
	{
	
	if (OurDinoMainLoop.AnimalsUnlocked[AnimalNo])
	{
	// Turn ON Control Script
	AnimalOn = true;
	AnimalCodeObj.SetActive(true);
	}

	GameBegin = true;
	Activate();
	
	}
	
	public virtual void Activate()
	{
		
	// Resets every mode flag and counter, sets alpha 0 for the fade-in, and places the animal. It
	// then hides the body so Update brings it back when the ranger comes in range. An animal that
	// is off is only hidden.
	if (AnimalOn)
	{	
	HighestVersion = OurSceneController.HighestVersion;
	
	ShadowsOn = OurSceneController.ShadowsOn;
		
	Ranger = OurSceneController.RangerTransform;
	
	AnimalCodeObj.SetActive(true);
	TooFarCount = 0;
	AnimalIdle = true;
	AnimalHurt = false;
	AnimalAttack = false;
	AnimalChaseRanger = false;
	AnimalRunAwayRanger = false;
	AnimalCanRunLeap = false;
	AnimalRunLeap = false;
	AnimalDying = false;
	AnimalDead = false;
	AnimalHitCount = 0;
	AnimalChaseTime = 0;
	AnimalChaseTimeMax = 0;
	
	AnimalRenderer.material = AnimalFadeMaterial;
	
	AnimalFadeDead = 0;	
	float fadeValue = AnimalFadeDead;
	Color fadeColor = AnimalFadeMaterial.color;
	fadeColor.a = fadeValue;
	AnimalFadeMaterial.color = fadeColor;
		
	// Turn Shadows Off
	AnimalShadowObj.SetActive(false);
	AnimalShadowRealObj.SetActive(false);
	AnimalRigidbody.WakeUp();
					
	RangerAttackDistance = Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
	
	AnimalRenderer.enabled = true;
	
	// The first placement keeps AnimalSpawnDistance away; later ones go outside
	// AnimalInRangeDistance.
	if (GameBegin) NewSpawn(); else TooFarSpawn();
	GameBegin = false;
		
	// Jitters x and z by up to 0.1 so animals sharing a spawn point don't overlap.
	float newX = AnimalTransform.position.x + Random.Range(-0.1f, 0.1f);
	Vector3 newXPos = AnimalTransform.position;
	newXPos.x = newX;
	AnimalTransform.position = newXPos;
	
	float newZ = AnimalTransform.position.z + Random.Range(-0.1f, 0.1f);
	Vector3 newZPos = AnimalTransform.position;
	newZPos.z = newZ;
	AnimalTransform.position = newZPos;
	
	angles = AnimalTransform.eulerAngles;
	
				x = angles.y;
				y = angles.x;
				
				// Random yaw; pitch is kept and roll is set to 0.
				x += Random.Range(0f, 360f);	
				AnimalTransform.rotation = Quaternion.Euler (y, x, 0);
				
				AnimalWaterSplashStanding.SetActive(false);
			
			
			// Restores normal culling after Die switched it to always animate.
			AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			
			// Turn Body OFF & GameObject OFF
			if (AnimalObj.activeSelf)
			{
			AnimalBodyObj.SetActive(false);
			AnimalObj.SetActive(false);
			AnimalWaterSplashStanding.SetActive(false);
			}
			
			OurHeadLookController.NoLook = false;
	} else
	AnimalObj.SetActive(false);
	}
	
	public virtual void NewSpawn()
	{
	// Requires at least one of the first SpawnMax points to be AnimalSpawnDistance from the
	// ranger, or this loop doesn't end. The result is lowered by AnimalSpawnHeight.
	AnimalTransform.position = SpawnTransform[ Random.Range(0, SpawnMax)].position;
	while(Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalSpawnDistance)
	AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
	
	Vector3 spawnPosition = AnimalTransform.position;
	spawnPosition.y = AnimalTransform.position.y - AnimalSpawnHeight;
	AnimalTransform.position = spawnPosition;
	
	}
	
	public virtual void TooFarSpawn()
	{
	// Like NewSpawn, but the point must lie outside AnimalInRangeDistance.
	AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
	while(Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalInRangeDistance)
	AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
	
	Vector3 spawnPosition = AnimalTransform.position;
	spawnPosition.y = AnimalTransform.position.y - AnimalSpawnHeight;
	AnimalTransform.position = spawnPosition;
	}
	
	public virtual void RaptorTooFarSpawn()
	{
	// Raptors come back at a fixed scene point with ±0.5 jitter in x and z, a random yaw, and the
	// same lowering by AnimalSpawnHeight.
	if (Velociraptor) AnimalTransform.position = OurSceneController.VelociraptorSpawnTransform.position; else AnimalTransform.position = OurSceneController.RaptorSpawnTransform.position;

	float newX = AnimalTransform.position.x + Random.Range(-0.5f, 0.5f);
	Vector3 newXPos = AnimalTransform.position;
	newXPos.x = newX;
	AnimalTransform.position = newXPos;
	
	float newZ = AnimalTransform.position.z + Random.Range(-0.5f, 0.5f);
	Vector3 newZPos = AnimalTransform.position;
	newZPos.z = newZ;
	AnimalTransform.position = newZPos;
	
	angles = AnimalTransform.eulerAngles;
				x = angles.y;
				y = angles.x;
				
				x += Random.Range(0f, 360f);	
				AnimalTransform.rotation = Quaternion.Euler (y, x, 0);
				
				AnimalWaterSplashStanding.SetActive(false);
			
			Vector3 spawnPosition = AnimalTransform.position;
			spawnPosition.y = AnimalTransform.position.y - AnimalSpawnHeight;
			AnimalTransform.position = spawnPosition;
	}

	public virtual void NewDest() 
	{ 
	 	// Puts the animal in flee mode and restarts its 150-Update flee limit.
	 	AnimalRunAwayRanger = true;
	 	AnimalRunAwayTime = 0;
	
		AnimalNavNearDistance = Random.Range(0f, 10f);
	
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
		// The loop repeats until a spawn point at least 10 units from the animal is found, so one
		// must exist.
		while(Vector3.Distance(NavDestination, AnimalTransform.position) < 10)
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;

			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.SetDestination(NavDestination);
			AnimalNavMeshAgent.Resume();

	}
	
		public virtual void IdleDest() 
	{ 
	 	// Starts a walk phase of 90 to 599 Updates at a speed between walk and run speed.
	 	AnimalStandIdle = false;
	 	
	 	IdleCount = 0;
		IdleCountMax = Random.Range(90, 600);
	
		AnimalNavNearDistance = Random.Range(0f, 10f);
	
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
		
		while(Vector3.Distance(NavDestination, AnimalTransform.position) < 10)
		NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;

			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.SetDestination(NavDestination);
			AnimalNavMeshAgent.speed = Random.Range(AnimalWalkSpeed,AnimalRunSpeed);
			AnimalNavMeshAgent.Resume();

	}
	
	public virtual void StopRender() 
	{
	// With the renderer off, Update's dead fade-out pauses, because it requires an enabled
	// renderer.
	AnimalRenderer.enabled = false;
	AnimalShadowRealObj.SetActive(false);
	AnimalShadowObj.SetActive(false);
	}
	
	public virtual void StartRender()
	{
	// Only the renderer is switched back on; the shadow objects are left as they are.
	AnimalRenderer.enabled = true; 
	}

} // CLOSE
