/*
 * Drives one animal that appears during a canyon run. Activate places it at a random spawn point
 * and sends it galloping on a NavMeshAgent toward a random savannah point, then Update moves it
 * through canyon run, idle, walk, run, dying and dead states held in boolean flags. Awake copies
 * the spawn and destination transforms from the scene controller, so it must run before Activate,
 * NewSpawn, NewDest or WalkOff pick from them. Gas, proximity mines and hits reported to OnFire
 * can all lead to Die, which hands out rewards and plays the death clip, after which Update fades
 * the body out. AnimalFadeDead fades the animal in after each spawn, and the alive logic waits
 * until that fade reaches 1.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class AICanyonCharacterController : MonoBehaviour
{
    public bool AnimalOn = true;
    public bool AnimalPause;
    public bool GameBegin = true;
    public bool ShadowsOn;
    public int AnimalNo;
    public int AnimalUniqueNo;
    public int AnimalWaterNo;
    public int AnimalQuestNo;
    public int AnimalTypeNo;
    public int SpawnMax;
    /// <summary>
    /// Filled in Awake from the scene controller; only the first SpawnMax slots are used, so
    /// SpawnMax must not exceed 20.
    /// </summary>
    public Transform[] SpawnTransform = new Transform[20];
    public int SuvannahMax;
    /// <summary>
    /// Destinations for runs and walks, also filled in Awake; only the first SuvannahMax of the 20
    /// slots are used.
    /// </summary>
    public Transform[] SuvannahTransform = new Transform[20];

    //Sfx booleans
    public bool SfxCanCallOut;
    public bool SfxCanRoar;
    private Transform Ranger;
    /// <summary>
    /// Update also uses this as scratch for the distance to the gas canister and to each mine, then
    /// sets it back to the ranger distance before the state checks.
    /// </summary>
    public float RangerDistance;
    public float RangerOverallSpeed;
    public bool RangerDead;
    public bool RangerReady;
    public float RangerAttackDistance;
    public float RangerAttackDistanceMin = 35;
    public float RangerAttackDistanceMax = 50;
    public float AnimalOverallSpeed;
    public int AnimalEndurance = 500;
    public int AnimalRecovery = 500;
    public GameObject AnimalCodeObj;
    public GameObject AnimalObj;
    public GameObject AnimalBodyObj;
    public Transform AnimalTransform;
    public int TooFarCount;
    public float AnimalTooFarDistance = 200;
    public float AnimalSpawnDistance = 75;
    public float AnimalInRangeDistance = 70;
    public float AnimalWalkSpeed = 1;
    public float AnimalRunSpeed = 5.2f;
    public float AnimalMoveSpeed;
    public float AnimalAttackDistance = 6;
    public float AnimaRecordSpeed;
    public float AnimaRecordAccel;
    public int AnimalRunAwayTime;
    public float AnimalNavNearDistance;
    /// <summary>
    /// Alpha of the fade material. Activate sets it to 0, Update raises it 0.05 per frame to 1, and
    /// after death it falls 0.01 per frame; the alive logic only runs at 1 or above.
    /// </summary>
    public float AnimalFadeDead;
    /// <summary>
    /// True from Activate until the animal first stops at or stalls near its destination.
    /// </summary>
    public bool AnimaCanyonRun;
    public bool AnimalIdle;
    public bool AnimalRun;
    public bool AnimalWalk;
    public bool AnimalStandIdle;
    public bool AnimalChaseRanger;
    public bool AnimalRunAwayRanger;
    public float AnimalAttackMidSlow = 0.5f;
    public float AnimalAttackEndStop = 2.5f;
    public float AnimalKillDistance = 1.5f;
    public bool AnimalCanKill = true;
    public bool AnimalDying;
    public bool AnimalDead;
    public bool AnimalScaredOfRanger;
    public bool AnimalScaredOfRangerJeep;
    public bool AnimalCanRunDie;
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
    
    /// <summary>
    /// Scratch for the random turn in Activate, where x holds the yaw (eulerAngles.y) and y holds
    /// the pitch.
    /// </summary>
    private Vector3 angles;
    private float x;
    private float y;
    private float z;
    public RaycastHit OurRayHit;
    public Collider AnimalCollider;
    public Transform AnimalColTrans;
    public GameObject AnimalColObj;
    public Rigidbody AnimalRigidbody;
    public GameObject AnimalWaterSplashStanding;
    public Transform AnimalSplashStandTransform;
    public float AnimalSpawnHeight;
    public float XpAddValue;
    public int AnimalAttackDamage;
    public int AnimalHitCount;
    /// <summary>
    /// Hits on this animal's rigidbody reported to OnFire that trigger Die.
    /// </summary>
    public int AnimalHitCountDie = 3;
    public int WaterCheckCount;
    /// <summary>
    /// A shot landing within this distance without hitting makes an idle or walking animal run.
    /// </summary>
    public float NearMissDistance = 25;
    private Vector3 NavDestination;
    public GameObject HitParticles;
    
    private bool HighestVersion;
    private int IdleCount;

    private int IdleCountMax;
    private int rndIntNo;
    private int iLoop;
    public float RunSpeedNew;
    /// <summary>
    /// Reciprocal of the current agent speed, so velocity times this gives a 0 to 1 animation
    /// speed; agent speed 4 gives 0.25, and a velocity of 2 then plays the clip at 0.5.
    /// </summary>
    public float SpeedCalc;
    public GameObject MineExposion;
    /// <summary>
    /// Indexed by mine number; Update only checks indices 1 to 3.
    /// </summary>
    public bool[] ProxMineActive = new bool[4];
    public Transform[] ProxMineTrams = new Transform[4];
    public bool GasCanisterOn;
    public Transform GasCanister;
    /// <summary>
    /// Activate sets it to 100; it drops 2.5 per frame within 5 units of the canister, so about 40
    /// frames there bring it to 0 and Die.
    /// </summary>
    public float GasHealth;
     public AudioSource AnimalSound;
     public AudioSource AnimalGallopSound;
    public DinosaurMainLoop OurDinoMainLoop;
    public Quest OurQuest;
    public SceneController OurSceneController;
    public AIHumanCharacterControllerJS OurAIHumanCharacterController;
    public CharacterController OurHumanCharacterController;
    public GunAimer OurGunAimer;
    public NavMeshAgent AnimalNavMeshAgent;
    public GameObject AnimalsObj;
    public float DistRemanining;

    /// <summary>
    /// Activates this animal only if the main loop marks it as unlocked; the check uses this
    /// component's own AnimalNo.
    /// </summary>
    public virtual void  CanyonOn ( int  AnimalOnNo  ){
	    if (OurDinoMainLoop.AnimalsUnlocked[AnimalNo])
	    {
	        AnimalOn = true;
	        AnimalCodeObj.SetActive(true);
		    Activate();
	    }
    }

    /// <summary>
    /// Update returns at once while AnimalOn is false, so the animal stays hidden and inert.
    /// </summary>
    public virtual void  AnimalsOff (){
	    AnimalOn = false;
		AnimalObj.SetActive(false);
    }

    public virtual void  TurnGasOn (){
	    GasCanisterOn = true;
    }

    public virtual void  TurnGasOff (){
	    GasCanisterOn = false;
    }

    /// <summary>
    /// MineNo indexes ProxMineActive, so it must be 0 to 3.
    /// </summary>
    public virtual void  TurnMineOn ( int  MineNo  ){
	    ProxMineActive[MineNo] = true;
    }

    public virtual void  TurnMineOff ( int  MineNo  ){
	    ProxMineActive[MineNo] = false;
    }
    //--------------------------------------------
    // Standard startup/update code
    //--------------------------------------------
    public virtual void Awake()
    {
        // Caches the ranger and the scene settings before copying the spawn and savannah
        // transforms that the movement methods choose from.
        HighestVersion = OurSceneController.HighestVersion;
        Ranger = OurSceneController.RangerTransform;
        // The in-range distance follows the main loop's far clip limit.
        AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;
        
        SpawnMax = OurSceneController.CanyonSpawnMax;
        iLoop = 0;
        while (iLoop < SpawnMax)
        {
            SpawnTransform[iLoop] = OurSceneController.CanyonSpawnTransform[iLoop];
            iLoop++;
        }

        SuvannahMax = OurSceneController.CanyonSvannahMax;
        iLoop = 0;
        while (iLoop < SuvannahMax)
        {
            SuvannahTransform[iLoop] = OurSceneController.CanyonSvannahTransform[iLoop];
            iLoop++;
        }
    }

    

    public virtual void Update()
    {

	    // Paused or switched-off animals skip every state, including the fades.
	    if (!AnimalOn || AnimalPause)
	    {
	        return;
	    }

        if (!AnimalObj.activeSelf) return;

	    RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
	    // Distance to the current nav target, read by every arrival and stop check below.
	    DistRemanining = Vector3.Distance(AnimalTransform.position, NavDestination);
	
	    // Alive behaviour waits until the fade-in has finished; dying and dead are handled after
	    // this block.
	    if (!AnimalDead && !AnimalDying && AnimalFadeDead >= 1)
		{
		    if(GasCanisterOn)
		    {
			    RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanister.position);
			
			    if(RangerDistance < 5)
			    {
				    GasHealth -= 2.5f;
				
				    if(AnimalIdle)
				    {
					    MakeRun();
				    }
			    }
			
			    // Returning keeps the rest of this frame from acting on an animal that has just
			    // started dying.
			    if(GasHealth <= 0)
			    {
				    Die();
				    return;
			    }
		    }

	        //proxmines
	        iLoop = 1;
	        // Starts at 1, so mine slot 0 never detonates here.
	        while (iLoop < 4)
	        {
	            if (ProxMineActive[iLoop])
	            {
	                RangerDistance = Vector3.Distance(AnimalTransform.position, ProxMineTrams[iLoop].position);

	                if (RangerDistance < 6)
	                {
	                    // A mine within 6 units explodes: every animal under AnimalsObj and the
	                    // human controller are told it is gone, so it cannot go off twice, and
	                    // this animal dies.
	                    GameObject explosion = (GameObject) Instantiate(MineExposion, ProxMineTrams[iLoop].position,
	                        ProxMineTrams[iLoop].rotation);
	                    AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
	                    ProxMineActive[iLoop] = false;
	                    OurAIHumanCharacterController.TurnMineOff(iLoop);
	                    Die();
	                    return;
	                }
	            }
	            iLoop++;
	        }


	        // Restores the ranger distance after its use as scratch above.
	        RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
	        AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;
	        
		    if (AnimaCanyonRun)
		    {
		        // Matches the Run clip to actual agent velocity, capped at 1 so it never plays
		        // faster than normal.
		        RunSpeedNew = AnimalOverallSpeed*SpeedCalc;
		        
		        
			    if (RunSpeedNew > 1)
			    {
			        RunSpeedNew = 1;
			    }

			    AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;

			    // Range excludes its upper bound, so this is a 1 in 2000 chance per frame of a
			    // call.
			    rndIntNo = UnityEngine.Random.Range(0,2000);

			    if (rndIntNo == 200)
		        {
			        AnimalSound.Play();			        
			    }
		        // A 1 in 900 chance per frame re-rolls speed between AnimalRunSpeed minus 2 and
		        // AnimalRunSpeed, keeping SpeedCalc in step.
		        rndIntNo = UnityEngine.Random.Range(0, 900);
		        if (rndIntNo == 200)
                {
		            AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
		            AnimalNavMeshAgent.speed = AnimalMoveSpeed;
		            SpeedCalc = 1/AnimalMoveSpeed;
                }


			    // The canyon run ends within 2 units of the target or when the path goes stale.
			    if (DistRemanining < 2 || AnimalNavMeshAgent.isPathStale)
			    {
				    AnimalIdle = true;
				    AnimaCanyonRun = false;
				    AnimalAnimation.CrossFade("Idle");
				    AnimalGallopSound.Stop();
					AnimalNavMeshAgent.Stop(true);
			    }

			    //proximity check
			    if (DistRemanining < 50)
			    {
			        // Within 50 units, an agent whose velocity is exactly 0 is treated as stuck
			        // and also ends the run.
			        if (AnimalOverallSpeed == 0)
			        {
			            AnimalIdle = true;
			            AnimaCanyonRun = false;
			            AnimalAnimation.CrossFade("Idle");
			            AnimalGallopSound.Stop();
			            AnimalNavMeshAgent.Stop(true);
			        }
			    }
			
		    }
		    else
		    {
			    // Once the canyon run is over, the ranger coming within 20 units makes an idle or
			    // walking animal flee.
			    if (AnimalIdle || AnimalWalk)
			    {
				    if (RangerDistance < 20)
				    {
					    MakeRun();
				    }
			    }
		    }

		    if (AnimalIdle)
		    {
		        // A 1 in 1500 chance per frame starts a walk to another savannah point.
		        rndIntNo = UnityEngine.Random.Range(0, 1500);

		        if (rndIntNo == 700)
                {
		            WalkOff();
                }

            }

		    if (AnimalWalk)
		    {
			    RunSpeedNew = AnimalOverallSpeed*SpeedCalc;
			    
			    
			    if(RunSpeedNew > 1)
			    {
				    RunSpeedNew = 1;
			    }

			    AnimalAnimation["Walk"].normalizedSpeed = RunSpeedNew;

                rndIntNo = UnityEngine.Random.Range(0, 800);

                // A walk ends at random (1 in 800 per frame) or within 1.5 units of its target.
                if (rndIntNo == 200 || (DistRemanining < 1.5f))
                {
				    AnimalWalk = false;
				    AnimalIdle = true;
				    AnimalAnimation.CrossFade("Idle");
				    AnimalNavMeshAgent.Stop(false);
			    }
		    }
	    
		    if (AnimalRun)
		    {
			    RunSpeedNew = AnimalOverallSpeed*SpeedCalc;

			    if (RunSpeedNew > 1)
			    {
				    RunSpeedNew = 1;
			    }


			    AnimalAnimation["Run"].normalizedSpeed = RunSpeedNew;
			    
			    // While the ranger stays within 20 units, reaching the target picks a new one so
			    // the animal keeps fleeing.
			    if (RangerDistance < 20 && DistRemanining <= 2)
			    {
				    NewDest();
			    }

			    // Beyond 50 units from the ranger, the animal stops and goes idle.
			    if (RangerDistance > 50)
			    {
				    AnimalRun = false;
				    AnimalIdle = true;
				    AnimalAnimation.CrossFade("Idle");
				    AnimalNavMeshAgent.Stop(false);
				    AnimalGallopSound.Stop();
			    }
		    }
	    
	    }//End of still alive if statement
	
	
	    // When the Die clip stops playing, stats are reported and the body switches to the fade
	    // material at full alpha; setting AnimalDead ends this block and starts the fade-out
	    // below.
	    if (!AnimalDead && AnimalDying)
	    {
		    if(!AnimalAnimation.IsPlaying("Die"))
		    {
			    ((MonoBehaviour)this.OurDinoMainLoop).SendMessage("StatsSetUp",AnimalTypeNo);
			    AnimalDead = true;
			    AnimalDying = false;
			    AnimalShadowObj.SetActive(false);
			    AnimalShadowRealObj.SetActive(false);
			    AnimalRenderer.material = AnimalFadeMaterial;
			    AnimalFadeDead = 1;
			    Color fadeColor = AnimalFadeMaterial.color;
			    fadeColor.a = AnimalFadeDead;
			    AnimalFadeMaterial.color = fadeColor;
		    }	
	    }
	
	    // Fades out 0.01 per frame, about 100 frames from 1; halted while StopRender has the
	    // renderer off.
	    if (AnimalDead && AnimalRenderer.enabled == true)
	    {
		    if(AnimalFadeDead > 0)
		    {
			    AnimalFadeDead = AnimalFadeDead - 0.01f;
		    }
		
		    Color fadeColor = AnimalFadeMaterial.color;
		    fadeColor.a = AnimalFadeDead;
		    AnimalFadeMaterial.color = fadeColor;
	    }


	    // Fade-in after Activate: 0.05 per frame from 0 takes about 20 frames, then the opaque
	    // material replaces the fade material.
	    if(!AnimalDead && !AnimalDying && AnimalFadeDead < 1)
	    {
		    if(AnimalFadeDead < 1)
		    {
			    AnimalFadeDead = AnimalFadeDead + 0.05f;
		    }
		
		    Color fadeColor = AnimalFadeMaterial.color;
		    fadeColor.a = AnimalFadeDead;
		    AnimalFadeMaterial.color = fadeColor;
		
		    if (AnimalFadeMaterial.color.a >= 1)
		    {
			    AnimalRenderer.material = AnimalMaterial;
		    }
	    }
    }

    public virtual void  Die (){
	    // The bone reward appears where the animal fell, and the quest is checked against this
	    // animal's quest number.
	    OurAIHumanCharacterController.BoneStartTransform.position = AnimalTransform.position;
	    OurAIHumanCharacterController.BoneReward();
	    OurQuest.AnimalKilledNo = AnimalQuestNo;
	    OurQuest.QuestCheck();
	    AnimalAnimation.CrossFade("Die");
	    AnimalIdle = false;
	    AnimalWalk = false;
	    AnimalRun = false;
	    AnimalDying = true;
	    AnimalGallopSound.Stop();
	    AnimalSound.Play();

	    // Turning the agent off keeps the body in place while it dies.
	    if(AnimalNavMeshAgent.enabled)
	    {
		    AnimalNavMeshAgent.Stop(true);
		    AnimalNavMeshAgent.enabled=false;
	    }
	// Keeps the Die clip advancing off-screen, since Update waits for it to finish before marking
	// the animal dead.
	AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;	
	OurDinoMainLoop.AwardCalc += XpAddValue;
	OurDinoMainLoop.ShotSomething();
    }

    /// <summary>
    /// Ignores shots while the main loop reports the bullet already hit something, or while this
    /// animal is dying or dead.
    /// </summary>
    public virtual void  OnFire ( Vector3  HitPoint  ){
	    if (!AnimalOn)
	    {
	        return;
	    }

	    if (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething)
	    {
		    // Only a ray hit on this animal's own rigidbody counts as a hit.
		    if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
		    {
	            GameObject hitParticle = (GameObject)Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
	            // Parenting makes the particles follow the moving collider.
	            hitParticle.transform.parent = AnimalColTrans.transform;
	            AnimalHitCount++;
				
			    if(AnimalHitCount >= AnimalHitCountDie)
			    {
				    Die();
			    }
		    }
		    else
		    {
			    // A near miss only startles the animal after its canyon run has ended.
			    if (Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance && !AnimaCanyonRun)
			    {
				    if(AnimalIdle || AnimalWalk)
				    {
					    MakeRun();
				    }
			    }
		    }
	    
	    }

    }

    /// <summary>
    /// Resets chase and flee flags, rolls a speed between walk and run speed, and rolls a calm-down
    /// limit from 25 up to AnimalRecovery.
    /// </summary>
    public virtual void  MakeIdle (){
		AnimalIdle = true;
		AnimalStandIdle = true;
		AnimalNavMeshAgent.enabled=true;
	    AnimalNavMeshAgent.speed = UnityEngine.Random.Range(AnimalWalkSpeed, AnimalRunSpeed);
	    AnimalChaseRanger = false;
	    AnimalRunAwayRanger = false;
	    AnimalCalmDownTime = 0;
		AnimalCalmDownTimeMax = UnityEngine.Random.Range(25,AnimalRecovery);
    }

    /// <summary>
    /// Freezes every animal except the one whose AnimalUniqueNo matches AnimalKillNo, recording
    /// agent speed and acceleration for UnPause to restore.
    /// </summary>
    public virtual void MakePause( int AnimalKillNo  )
    {
        if (!AnimalOn)
        {
            return;
        }

        if (AnimalUniqueNo != AnimalKillNo)
        {
            AnimalPause = true;
            AnimaRecordSpeed = AnimalNavMeshAgent.speed;
            AnimaRecordAccel = AnimalNavMeshAgent.acceleration;

            foreach (AnimationState item in AnimalAnimation)
            {
                item.speed = 0;
            }

            if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
            {
                AnimalNavMeshAgent.Stop(true);
            }
        }
    }

    /// <summary>
    /// Speed and acceleration come from the last MakePause, so calls are meant to pair; animation
    /// speed resets to 1 on every state.
    /// </summary>
    public virtual void  UnPause (){
        if (!AnimalOn)
        {
            return;
        }

        foreach (AnimationState item in AnimalAnimation)
        {
            item.speed = 1;
        }

        if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
        {
            AnimalNavMeshAgent.Resume();
        }

        AnimalNavMeshAgent.speed = AnimaRecordSpeed;
        AnimalNavMeshAgent.acceleration = AnimaRecordAccel;
        AnimalPause = false;
    }

    /// <summary>
    /// With the default run speed of 5.2 the agent speed lands between 3.2 and 5.2; NewDest then
    /// picks the flee target and the attack distance is re-rolled between 35 and 50.
    /// </summary>
    public virtual void  MakeRun (){
	    AnimalIdle = false;
        AnimalWalk = false;
        AnimalRun = true;
        AnimalNavMeshAgent.enabled=true;
        AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
        AnimalNavMeshAgent.speed = AnimalMoveSpeed;
        SpeedCalc = 1/AnimalMoveSpeed;
        AnimalNavMeshAgent.updateRotation = true;
        AnimalNavMeshAgent.updatePosition = true;
        AnimalAnimation.CrossFade("Run");
        AnimalGallopSound.Play();
        AnimalSound.Play();
        NewDest();
		RangerAttackDistance = UnityEngine.Random.Range(RangerAttackDistanceMin,RangerAttackDistanceMax);
    }

    /// <summary>
    /// Sets GameBegin and hides the animal object without changing its state flags.
    /// </summary>
    public virtual void  Restart (){
	    GameBegin = true;
	    AnimalObj.SetActive(false);
    }

/// <summary>
/// Fully resets the animal for a new canyon run: state flags, hit count, gas health, fade and
/// shadows.
/// </summary>
public virtual void  Activate (){
    if (!AnimalOn)
    {
        AnimalObj.SetActive(false);
        return;
    }

    AnimalCodeObj.SetActive(true);
	HighestVersion = OurSceneController.HighestVersion;
	ShadowsOn = OurSceneController.ShadowsOn;
	Ranger = OurSceneController.RangerTransform;
	AnimalObj.SetActive(true);
	TooFarCount = 0;
	AnimalIdle = false;
	AnimalWalk = false;
	AnimalRun = false;
	AnimalDying = false;
	AnimalDead = false;
	AnimaCanyonRun = true;
	AnimalHitCount = 0;
	GasHealth = 100;
	AnimalRenderer.material = AnimalFadeMaterial;
	AnimalFadeDead = 0;
	Color fadeColor = AnimalFadeMaterial.color;
	fadeColor.a = AnimalFadeDead;
	AnimalFadeMaterial.color = fadeColor;
	AnimalShadowObj.SetActive(false);
	AnimalShadowRealObj.SetActive(false);
	AnimalRigidbody.WakeUp();
	RangerAttackDistance = UnityEngine.Random.Range(RangerAttackDistanceMin,RangerAttackDistanceMax);
	AnimalRenderer.enabled = true;
	// The agent is off while NewSpawn moves the transform, and NewSpawn turns it back on at the
	// new position.
	AnimalNavMeshAgent.enabled = false;
	NewSpawn();
	// A random start point in the Run clip keeps animals spawned together from moving in step.
	AnimalAnimation["Run"].normalizedTime = UnityEngine.Random.Range(0.05f,0.95f);
	AnimalAnimation.CrossFade("Run");
	AnimalGallopSound.Play();
	GameBegin = false;
	// Shifts the spawn by up to 0.1 on x and z.
	Vector3 jitterPosition = AnimalTransform.position;
	jitterPosition.x = AnimalTransform.position.x + UnityEngine.Random.Range(-0.1f,0.1f);
	AnimalTransform.position = jitterPosition;
	jitterPosition = AnimalTransform.position;
	jitterPosition.z = AnimalTransform.position.z + UnityEngine.Random.Range(-0.1f,0.1f);
	AnimalTransform.position = jitterPosition;
	
	// Adds a random yaw, keeps the pitch and zeroes the roll.
	angles = AnimalTransform.eulerAngles;
	x = angles.y;
	y = angles.x;
	x = x + (UnityEngine.Random.Range(0.0f,360.0f));
	
	AnimalTransform.rotation = Quaternion.Euler(y, x, 0);
	AnimalWaterSplashStanding.SetActive(false);
	
	HighestVersion = OurSceneController.HighestVersion;
	
	// Off-screen animation is skipped again until Die sets AlwaysAnimate.
	AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
	
	AnimalNavMeshAgent.Resume();
}

/// <summary>
/// Places the animal at a random spawn point lowered by AnimalSpawnHeight and sends it to a random
/// savannah point with acceleration 2.
/// </summary>
public virtual void  NewSpawn (){
	AnimalTransform.position = SpawnTransform[UnityEngine.Random.Range(0,SpawnMax)].position;
	Vector3 spawnPosition = AnimalTransform.position;
	spawnPosition.y = AnimalTransform.position.y - AnimalSpawnHeight;
	AnimalTransform.position = spawnPosition;
	NavDestination = SuvannahTransform[UnityEngine.Random.Range(0,SuvannahMax)].position;
	AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
	AnimalNavMeshAgent.speed = AnimalMoveSpeed;
	AnimalNavMeshAgent.acceleration = 2;
	SpeedCalc = 1/AnimalMoveSpeed;
	AnimalNavMeshAgent.enabled=true;
	AnimalNavMeshAgent.SetDestination(NavDestination);
}

    /// <summary>
    /// Redraws savannah points until one is at least 5 units away, then sets a fresh run speed and
    /// heads there.
    /// </summary>
    public virtual void  NewDest (){
	    NavDestination = SuvannahTransform[UnityEngine.Random.Range(0,SuvannahMax)].position;
	
	    while (Vector3.Distance(NavDestination, AnimalTransform.position) < 5)
	    {
		    NavDestination = SuvannahTransform[UnityEngine.Random.Range(0,SuvannahMax)].position;
	    }
	
	    AnimalMoveSpeed = UnityEngine.Random.Range(AnimalRunSpeed - 2, AnimalRunSpeed);
	    AnimalNavMeshAgent.speed = AnimalMoveSpeed;
	    SpeedCalc = 1/AnimalMoveSpeed;
	    AnimalNavMeshAgent.enabled=true;
	    AnimalNavMeshAgent.SetDestination(NavDestination);
    }

    /// <summary>
    /// Picks a savannah point at least 10 units away and walks there at AnimalWalkSpeed; at the
    /// default of 1, SpeedCalc is 1 and velocity maps straight to clip speed.
    /// </summary>
    public virtual void  WalkOff (){
	    AnimalStandIdle = false;
	    IdleCount = 0;
	    IdleCountMax = UnityEngine.Random.Range(90, 600);
	    AnimalWalk = true;
	    AnimalIdle = false;
	    AnimalAnimation.CrossFade("Walk");
	    AnimalNavNearDistance = UnityEngine.Random.Range(0.0f, 10.0f);
	    NavDestination = SuvannahTransform[UnityEngine.Random.Range(0,(SuvannahMax))].position;

	    while (Vector3.Distance(NavDestination, AnimalTransform.position) < 10)
	    {
		    NavDestination = SuvannahTransform[UnityEngine.Random.Range(0,(SuvannahMax))].position;
	    }
	
	    AnimalNavMeshAgent.speed = AnimalWalkSpeed;
	    SpeedCalc = 1/AnimalWalkSpeed;
	    AnimalNavMeshAgent.enabled=true;
	    AnimalNavMeshAgent.SetDestination(NavDestination);
		AnimalNavMeshAgent.Resume();
    }

    /// <summary>
    /// Hides the body and both shadows; with the renderer off, Update also holds the death fade
    /// where it is.
    /// </summary>
    public virtual void  StopRender (){
	    AnimalRenderer.enabled=false;
	    AnimalShadowRealObj.SetActive(false);
	    AnimalShadowObj.SetActive(false);
    }

    public virtual void  StartRender (){
	    AnimalRenderer.enabled=true;
    }

    public virtual void Main()
    {
      
    }
}
