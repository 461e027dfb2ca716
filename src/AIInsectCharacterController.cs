/*
 * Drives one flying animal (a bee, a mallard or another flying type) through spawning, fading in,
 * flying to a hive point, waking, chasing or fleeing the Ranger transform, attacking, dying and
 * fading out. Update runs each frame: while the Ranger is out of range it hides the body and keeps
 * the agent wandering; otherwise it runs the behaviour picked by the state flags, then a staggered
 * water raycast and the fade-in or fade-out alpha steps. Shots, explosions, gas and broadcast
 * messages (MakeInsectorsaurusFly, MakePause, MakeFlyingAnimalsRespawn) arrive from outside and
 * flip those flags. Per-animal too-far flags live in DinosaurMainLoop and per-group dead counts in
 * SceneController, so each instance writes shared state. Start fills the spawn point list that
 * NewDest and TooFarSpawn draw from, so it must run before them.
 */
using UnityEngine;

[System.Serializable]
public class AIInsectCharacterController : MonoBehaviour
{
    /// <summary>
    /// When false, Update does nothing and most message handlers return early; UpdateOn and Restart
    /// set it from the unlock table.
    /// </summary>
    public bool AnimalOn = true;
    /// <summary>
    /// Set by MakePause and cleared by UnPause; while true, Update returns at once, so fading and
    /// sinking also stop.
    /// </summary>
    public bool AnimalPause;
    public bool GameBegin = true;
    public bool ShadowsOn;
    public bool SafariJeepGame;
    public bool AnimalBee;
    public bool AnimalMallard;
    public int AnimalNo;
    /// <summary>
    /// Picks this animal's slot in the main loop's too-far flags: 121 to 125 map to bee slots 0 to
    /// 4, 150 to 153 to mallard slots 0 to 3, and 30 to 32 to InsIsTooFar slots 0 to 2. It also
    /// sets the Fly animation phase and is compared in MakePause.
    /// </summary>
    public int AnimalUniqueNo;
    /// <summary>
    /// Added to 31 to give the water raycast period in frames, so animals with different values
    /// cast on different frames.
    /// </summary>
    public int AnimalWaterNo;
    /// <summary>
    /// Index into DinosaurMainLoop.AnimalsUnlocked that decides whether this animal is turned on.
    /// </summary>
    public int AnimalShopNo;
    /// <summary>
    /// Sent with StatsSetUp once the death animation ends, in a SafariJeepGame only.
    /// </summary>
    public int AnimalTypeNo;
    public bool Safari;
    public bool Dinosaur;
    public bool IceAge;
    /// <summary>
    /// Set by Start for DinoSafariGame and Safari4x4Game, which also clears the other three type
    /// flags.
    /// </summary>
    public bool OldSafari;
    
    public bool AssassinGame;
    public bool IceAgeGame;
    public bool Safari2Game;
    public bool Dino2Game;
    public bool TrophyHuntGame;
    public bool DinoSafariGame;
    public bool Safari4x4Game;
    	
    /// <summary>
    /// Count of usable SpawnTransform entries; random picks use indices 0 to SpawnMax minus one.
    /// </summary>
    public int SpawnMax;
    public Transform[] SpawnTransform = new Transform[70];
    
    public int SafeAreaMax;
    public Transform[] SafeAreaTransform = new Transform[15];
    public float[] SafeAreaSize = new float[15];
    public int SafeAreaTime = 0;
    public int SafeAreaTimeMax = 0;
    
    public bool SfxCanCallOut;
    public bool SfxCanRoar;
    
    private Transform Ranger;
    /// <summary>
    /// Recomputed at the start of each in-range Update; MakeInsectorsaurusFly reads it later, so it
    /// sees the last frame's value.
    /// </summary>
    public float RangerDistance;
    public float RangerOverallSpeed;
    public bool RangerDead;
    public bool RangerReady;
    
    /// <summary>
    /// Rolled between the Min and Max fields in Activate and MakeFly; an idle animal starts
    /// counting toward waking inside it, and a fleeing one calms down beyond it.
    /// </summary>
    public float RangerAttackDistance;
    public float RangerAttackDistanceMin = 35;
    public float RangerAttackDistanceMax = 50;
    
    public bool Raptor;
    public bool Velociraptor;
    
    public float AnimalOverallSpeed;   
    /// <summary>
    /// Exclusive upper bound for the chase length in frames, rolled from 200 in MakeFly;
    /// AnimalRecovery bounds the calm-down count the same way from 25 in MakeIdle.
    /// </summary>
    public int AnimalEndurance = 500;
    public int AnimalRecovery = 500;
    
    public GameObject AnimalCodeObj;
    public GameObject AnimalObj;
    public GameObject AnimalBodyObj;
    public GameObject AnimalBodyWingsObj;
    public Transform AnimalTransform;
    
    public int TooFarCount;
    /// <summary>
    /// Farthest a TooFarSpawn position may be from the Ranger.
    /// </summary>
    public float AnimalTooFarDistance = 200;
    
    public float AnimalSpawnDistance = 75;
    /// <summary>
    /// Start overwrites it with the camera's far clip maximum and Activate with that plus 10;
    /// Update treats the animal as out of range from this value plus 3.
    /// </summary>
    public float AnimalInRangeDistance = 70;
    
    public float AnimalFlySpeed = 5.2f;
    public float AnimalSlowFlySpeed = 2.2f;
    public float AnimalAttackDistance = 6;
    /// <summary>
    /// Rolled from 0 to 10 in Activate and NewDest; when the agent's remaining distance drops below
    /// it, NewDest picks the next point.
    /// </summary>
    public float AnimalNavNearDistance;
    
    /// <summary>
    /// Alpha of the fade material, 0 to 1. Below 1 on a living animal it means fading in and the
    /// behaviour code waits; after death it counts down to 0.
    /// </summary>
    public float AnimalFadeDead;
    
    public bool AnimalIdle = true;
    public bool AnimalChaseRanger;
    public bool AnimalRunAwayRanger;
    
    public bool AnimalCanRunLeap;
    public bool AnimalRunLeap;
    
    public bool AnimalAttack;
    public bool AnimalJumpAttack;
    public float AnimalAttackMidSlow = 0.5f;
    public float AnimalAttackEndStop = 2.5f;
    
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
    
    public bool AnimalHasTail;
    
    /// <summary>
    /// Frames spent in the current chase; MakeIdle is called once it passes AnimalChaseTimeMax.
    /// </summary>
    public int AnimalChaseTime;
    public int AnimalChaseTimeMax;
    
    /// <summary>
    /// Frames an idle animal has tolerated the Ranger inside RangerAttackDistance; waking happens
    /// when it reaches AnimalCalmDownTimeMax.
    /// </summary>
    public int AnimalCalmDownTime;
    public int AnimalCalmDownTimeMax;
    
    /// <summary>
    /// Frames since the current attack began: damage can land on frames 5, 10 and 15, and the
    /// attack ends after 30.
    /// </summary>
    public int AnimalAttackCount;
    public Transform AnimalAttackTransform;
    
    public Animation AnimalAnimation;
    
    public Material AnimalMaterial;
    public Material AnimalWingsMaterial;
    public Material AnimalFadeMaterial;
    public Renderer AnimalRenderer;
    public Renderer AnimalWing1Renderer;
    public Renderer AnimalWing2Renderer;
    public GameObject AnimalShadowObj;
    public GameObject AnimalShadowRealObj;
    
    /// <summary>
    /// Result of the periodic downward water raycast in Update.
    /// </summary>
    public RaycastHit WaterRayHitSomething;
    public RaycastHit OurRayHit;
    
    public Collider AnimalCollider;
    public Transform AnimalColTrans;
    public GameObject AnimalColObj;
    public Rigidbody AnimalRigidbody;
    public Transform AnimalTailColTrans;
    public Rigidbody AnimalTailRigidbody;
    public float TailHitDistance;
    
    public GameObject AnimalWaterSplashStanding;
    public Transform AnimalSplashStandTransform;
    public float AnimalSpawnHeight;
    
    public GameObject HealthGUIObj;
    public float XpAddValue;
    
    /// <summary>
    /// Frames spent hovering at the hive point; after 750 the animal calls MakeIdle.
    /// </summary>
    public int AnimalAtHiveCount;
    
    public int AnimalAttackDamage;
    public int AnimalHitCount;
    /// <summary>
    /// Hits from OnArrow or OnFire needed to kill; with the default 3, the third hit calls Die.
    /// </summary>
    public int AnimalHitCountDie = 3;
    public int WaterCheckCount;
    
    /// <summary>
    /// A missed shot landing within this distance of a non-mallard wakes every idle animal.
    /// </summary>
    public float NearMissDistance = 25;
    
    public GameObject HitParticles;
    
    /// <summary>
    /// Activate stores yaw in x and pitch in y when it randomises the heading.
    /// </summary>
    private Vector3 angles;
    private float x;
    private float y;
    private float z;
    
    private Vector3 NavDestination;

    private bool HighestVersion;
    private int rndIntNo;
    /// <summary>
    /// Loop counter kept as a field and shared by both loops in Start.
    /// </summary>
    private int iLoop;
    
    public bool GasCanisterOn = false;
    public Transform GasCanister;
    /// <summary>
    /// Reset to 100 by Activate; Update takes 2.5 per frame within 5 units of the gas canister, so
    /// 40 frames there kill the animal.
    /// </summary>
    public float GasHealth;
    
    //Scripts
    public DinosaurMainLoop OurDinoMainLoop;
    public SceneController OurSceneController;
    public AIHumanCharacterControllerJS OurAIHumanCharacterController;
    public GunAimer OurGunAimer;
    public CharacterController OurHumanCharacterController;
    public NavMeshAgent AnimalNavMeshAgent;
    public NavMeshAgent JeepRangerNavMeshAgent;
    public AnimalSFXController OurAnimalSFXController;
    public GameObject AnimalsObj;
    
    /// <summary>
    /// Turns the animal on, or off through AnimalsOff, from the unlock flag at AnimalShopNo.
    /// </summary>
    public void UpdateOn()
    {
    	if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
    	{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}else{
			AnimalsOff();
		}
	}
	
	/// <summary>
	/// Hides AnimalObj but leaves AnimalCodeObj alone; with AnimalOn false, Update does nothing.
	/// </summary>
	public void AnimalsOff()
	{
		AnimalOn = false;
		AnimalObj.SetActive(false);
	}
	
	/// <summary>
	/// While the gas flag is on, Update drains GasHealth whenever the GasCanister transform is
	/// within 5 units.
	/// </summary>
	public void TurnGasOn(){GasCanisterOn=true;}
	public void TurnGasOff(){GasCanisterOn=false;}
	
    /// <summary>
    /// Copies quality settings, the Ranger transform, range and game-mode flags, then fills the
    /// spawn and safe-area arrays from the shared controllers.
    /// </summary>
    public void Start()
    {
    	HighestVersion = OurSceneController.HighestVersion;
        ShadowsOn = OurSceneController.ShadowsOn;
        
        Ranger = OurAIHumanCharacterController.HumanTransform;
    	
    	AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;
    	
    	AssassinGame = OurDinoMainLoop.AssassinGame;
        IceAgeGame = OurDinoMainLoop.IceAgeGame;
        Safari2Game = OurDinoMainLoop.Safari2Game;
        Dino2Game = OurDinoMainLoop.Dino2Game;
        TrophyHuntGame = OurDinoMainLoop.TrophyHuntGame;
        DinoSafariGame = OurDinoMainLoop.DinoSafariGame;
    	Safari4x4Game = OurDinoMainLoop.Safari4x4Game;
        
        // These two modes override the inspector type flags, so only the OldSafari spawn source is
        // used.
        if(OurDinoMainLoop.DinoSafariGame||OurDinoMainLoop.Safari4x4Game)
        {
    	  OldSafari = true;
          Safari = false;
          Dinosaur = false;
          IceAge = false; 
        }
        
        if(Safari){SpawnMax = OurSceneController.SafariSpawnMax;}
        if(Dinosaur){SpawnMax = OurSceneController.DinoSpawnMax;}
        if(IceAge){SpawnMax = OurSceneController.IceAgeSpawnMax;}
        if(OldSafari){SpawnMax = 130;}
        
        // The four newer game modes set 176 whatever the type flags are, and take spawn points
        // from the human controller's HumanSpawnTransform list.
        if(Safari2Game||IceAgeGame||Dino2Game||TrophyHuntGame){SpawnMax = 176;}
        
        for(iLoop = 0;iLoop<SpawnMax;iLoop++)
        {
        	if(Safari2Game||IceAgeGame||Dino2Game||TrophyHuntGame)
    		SpawnTransform[iLoop] = OurAIHumanCharacterController.HumanSpawnTransform[iLoop];
    		else
    		{
    			// The type checks are separate ifs, so if several flags are set, the last matching
    			// source wins for each slot.
    			if(Safari){SpawnTransform[iLoop] = OurSceneController.SafariSpawnTransform[iLoop];}
    			if(Dinosaur){SpawnTransform[iLoop] = OurSceneController.DinoSpawnTransform[iLoop];}
    			if(IceAge){SpawnTransform[iLoop] = OurSceneController.IceAgeSpawnTransform[iLoop];}
    			 
    			if(OldSafari){SpawnTransform[iLoop] = OurAIHumanCharacterController.DinoSafariSpawnTransform[iLoop];}
    		}
        }
        
        SafeAreaMax = OurSceneController.SafeAreaMax;
 		
        // Copies only the first SafeAreaMax safe areas and their sizes.
        for(iLoop = 0;iLoop<SafeAreaMax;iLoop++)
        {
        	SafeAreaTransform[iLoop] = OurSceneController.SafeAreaTransform[iLoop];
        	SafeAreaSize[iLoop] = OurSceneController.SafeAreaSize[iLoop];
    	}
    }
	
	public void Update()
    {
        if((!AnimalOn)||AnimalPause){return;}

    	RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
    	
        // The extra 3 units give a margin past the range distance before the animal counts as too
        // far.
        if(RangerDistance >= (AnimalInRangeDistance+3))
    	{
    		// ToFar deactivates the body, so this runs once when the animal leaves range, not
    		// every frame.
    		if(AnimalBodyObj.activeSelf){ToFar();}
    		
    		// The hidden animal still moves between random spawn points, so it reappears somewhere
    		// else; NewDest also sets AnimalRunAwayRanger.
    		if((!AnimalNavMeshAgent.pathPending)
    		&&(AnimalNavMeshAgent.remainingDistance < AnimalNavNearDistance))
    		{NewDest();}
    		
    		return;
    	}
    	
    	// Re-entry into range: the body, collider and wings come back and this animal's too-far
    	// flag in the main loop is cleared.
    	if(!AnimalBodyObj.activeSelf)
    	{
    	    AnimalColObj.SetActive(true);
    		AnimalBodyObj.SetActive(true);
    		AnimalObj.SetActive(true);
    		if(AnimalBodyWingsObj != null){AnimalBodyWingsObj.SetActive(true);}
    		
    		if(AnimalBee)
    		{
    			if(AnimalUniqueNo == 121){OurDinoMainLoop.BeeIsTooFar[0] = false;}
    			if(AnimalUniqueNo == 122){OurDinoMainLoop.BeeIsTooFar[1] = false;}
    			if(AnimalUniqueNo == 123){OurDinoMainLoop.BeeIsTooFar[2] = false;}
    			if(AnimalUniqueNo == 124){OurDinoMainLoop.BeeIsTooFar[3] = false;}
    			if(AnimalUniqueNo == 125){OurDinoMainLoop.BeeIsTooFar[4] = false;}
    		}else{
    			if(AnimalMallard)
    			{
    				if(AnimalUniqueNo == 150){OurDinoMainLoop.MalIsTooFar[0] = false;}
    				if(AnimalUniqueNo == 151){OurDinoMainLoop.MalIsTooFar[1] = false;}
    				if(AnimalUniqueNo == 152){OurDinoMainLoop.MalIsTooFar[2] = false;}
    				if(AnimalUniqueNo == 153){OurDinoMainLoop.MalIsTooFar[3] = false;}
    			}else{
    				if(AnimalUniqueNo == 30){OurDinoMainLoop.InsIsTooFar[0] = false;}
    				if(AnimalUniqueNo == 31){OurDinoMainLoop.InsIsTooFar[1] = false;}
    				if(AnimalUniqueNo == 32){OurDinoMainLoop.InsIsTooFar[2] = false;}
    			}
    		}
    		
    		// HighestVersion chooses which of the two shadow objects is shown.
    		if(ShadowsOn){if(HighestVersion){AnimalShadowRealObj.SetActive(true);}else{AnimalShadowObj.SetActive(true);}}
    		
    		if((!AnimalDead)
    		&&(!AnimalDying)){AnimalAnimation.CrossFade("Fly");}
    		
            // Any chase or attack is dropped, so an animal always comes back into range idle.
            AnimalChaseRanger = false;
            AnimalAttack = false;
            AnimalIdle = true;
    	}
    	
    	// Behaviour only runs for a living animal whose fade-in has finished.
    	if((!AnimalDead)
    	&&(!AnimalDying)
    	&&(AnimalFadeDead >= 1))
    	{
            if(GasCanisterOn)
            {
            	// RangerDistance is borrowed for the canister distance and set back to the Ranger
            	// distance below, so the later checks still use the Ranger.
            	RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanister.position);
            	if(RangerDistance < 5){GasHealth-=2.5f;}
            	if(GasHealth <= 0){Die();return;}
            	RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
            }
            
            // Die reads this speed to choose the RunDie clip.
            AnimalOverallSpeed = AnimalNavMeshAgent.velocity.magnitude;
            
            // Ranger speed comes from the jeep agent when the Ranger is only in the jeep, else
            // from the character controller.
            if(OurAIHumanCharacterController.RangerOnlyInJeep)
            {
                RangerOverallSpeed = JeepRangerNavMeshAgent.velocity.magnitude;
            }else{
            	RangerOverallSpeed = OurHumanCharacterController.velocity.magnitude;
    		}
    		
    		RangerDead = OurAIHumanCharacterController.RangerDead;
    		RangerReady = OurAIHumanCharacterController.RangerReady;
    			
    	    // Random.Range with ints excludes the upper bound, so this gives 0 to 26 and each of
    	    // the values 10, 20, 13 and 25 below fires once in 27 frames on average.
    	    rndIntNo = Random.Range(0,27);
    	    
    		// Mallards never chase or attack: they drift in speed and height and keep flying
    		// between random spawn points.
    		if(AnimalMallard)
    	    {
    	    	// Speed random-walks in 0.05 steps; with AnimalFlySpeed 5.2 it rises only while
    	    	// below 6.2 and falls only while above 4.2.
    	    	if((rndIntNo == 10)
    			&&(AnimalNavMeshAgent.speed < (AnimalFlySpeed+1))){AnimalNavMeshAgent.speed += 0.05f;}
    		    if((rndIntNo == 20)
    		    &&(AnimalNavMeshAgent.speed > (AnimalFlySpeed-1))){AnimalNavMeshAgent.speed -= 0.05f;}
    		    
    		    // Hover height stays roughly between 2.5 and 7.7.
    		    if((rndIntNo == 13)
    			&&(AnimalNavMeshAgent.baseOffset < 7.7f)){AnimalNavMeshAgent.baseOffset += 0.01f;}
    		    if((rndIntNo == 25)
    		    &&(AnimalNavMeshAgent.baseOffset > 2.5f)){AnimalNavMeshAgent.baseOffset -= 0.01f;}
    		    
    			// A fresh roll from 0 to 144, so the call sound plays about once in 145 frames.
    			rndIntNo = Random.Range(0,145);
    			if(rndIntNo == 7){OurAnimalSFXController.OnDie();}
    			    
    		  	if((!AnimalNavMeshAgent.pathPending)
    		  	&&(AnimalNavMeshAgent.remainingDistance < AnimalNavNearDistance))
    		  	{NewDest();}
    	    }else
    	    {
    		if(AnimalIdle)
    		{
    		    // Waking needs the Ranger inside RangerAttackDistance, alive and ready.
    		    if((RangerDistance < RangerAttackDistance)
    		    &&(!RangerDead)
    		    &&(RangerReady))
    		    {    		    
    		    	// The count only grows while the Ranger stays more than 10 units away; inside
    		    	// 10 units, or once the count reaches its maximum, waking happens at once.
    		    	if((AnimalCalmDownTime < AnimalCalmDownTimeMax)
    		    	&&(RangerDistance > 10))
    		    	{
    		    		AnimalCalmDownTime++;
    		    	}else{
    		    		// Broadcasts to every receiver under AnimalsObj, so all idle animals in
    		    		// range wake together, this one included.
    		    		AnimalsObj.BroadcastMessage("MakeInsectorsaurusFly",SendMessageOptions.DontRequireReceiver);
    		    		return;
    		    	}
    		    }
    		    
    		    // At the hive point the animal climbs to 4.75 and counts frames there.
    		    if(AnimalNavMeshAgent.remainingDistance < 1.5f)
    		    {
    		    	if(AnimalNavMeshAgent.baseOffset < 4.75f){AnimalNavMeshAgent.baseOffset += 0.01f;}
    		    	
    		    	AnimalAtHiveCount++;
    		    	
    		    	// After 750 frames MakeIdle re-rolls the calm-down limit and calls Fly, which
    		    	// resets this count.
    		    	if(AnimalAtHiveCount > 750){MakeIdle();}
				}else{

    		    // Away from the hive, speed wanders within 0.1 of AnimalSlowFlySpeed and height
    		    // between 1.25 and 1.75.
    		    if((rndIntNo == 10)
    			&&(AnimalNavMeshAgent.speed < (AnimalSlowFlySpeed+0.1f))){AnimalNavMeshAgent.speed += 0.025f;}
    		    if((rndIntNo == 20)
    		    &&(AnimalNavMeshAgent.speed > (AnimalSlowFlySpeed-0.1f))){AnimalNavMeshAgent.speed -= 0.025f;}
    		    
    		    if((rndIntNo == 13)
    			&&(AnimalNavMeshAgent.baseOffset < 1.75f)){AnimalNavMeshAgent.baseOffset += 0.01f;}
    		    if((rndIntNo == 25)
    		    &&(AnimalNavMeshAgent.baseOffset > 1.25f)){AnimalNavMeshAgent.baseOffset -= 0.01f;}
    		    
		        }
    		    
    		}else{
    			    // An awake animal first sinks to 1.25 and only then jitters between 1.25 and
    			    // 1.75.
    			    if(AnimalNavMeshAgent.baseOffset > 1.25f)
    			    {AnimalNavMeshAgent.baseOffset -= 0.01f;}else{
    		    if((rndIntNo == 13)
    			&&(AnimalNavMeshAgent.baseOffset < 1.75f)){AnimalNavMeshAgent.baseOffset += 0.01f;}
    		    if((rndIntNo == 25)
    		    &&(AnimalNavMeshAgent.baseOffset > 1.25f)){AnimalNavMeshAgent.baseOffset -= 0.01f;}
    			    }
    		    
    		    if((rndIntNo == 10)
    			&&(AnimalNavMeshAgent.speed < (AnimalFlySpeed+1))){AnimalNavMeshAgent.speed += 0.05f;}
    		    if((rndIntNo == 20)
    		    &&(AnimalNavMeshAgent.speed > (AnimalFlySpeed-1))){AnimalNavMeshAgent.speed -= 0.05f;}
    		    

    			// Damage only lands while the Ranger is within kill distance on attack frames 5,
    			// 10 and 15, so one attack deals at most three hits.
    			if((RangerDistance < AnimalKillDistance)
				&&(RangerReady)
    			&&(!RangerDead)){
    				
    				if((AnimalAttackCount == 5)
    				||(AnimalAttackCount == 10)
    				||(AnimalAttackCount == 15)){OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);}
   					}
     		
    			// Once the Ranger dies, a chasing or fleeing animal goes back to idle, but an
    			// attack in progress runs out first.
    			if(RangerDead&&(!AnimalAttack)&&(!AnimalRunLeap)&&(!AnimalIdle)){MakeIdle();return;}
 
    			if(AnimalAttack)
    			{
    				// During an attack the agent heads for AnimalAttackTransform, and the attack
    				// ends after 30 frames.
    				AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
    				AnimalAttackCount++;
    				if(AnimalAttackCount > 30){AnimalAttack = false;}
    			}else if(AnimalChaseRanger){
    				
    				// A chasing animal re-targets the Ranger every frame and gives up when
    				// AnimalChaseTimeMax frames have passed.
    				AnimalNavMeshAgent.destination = Ranger.position;
    				AnimalChaseTime++;
					
    				if(AnimalChaseTime > AnimalChaseTimeMax)
    				{
    					MakeIdle();
    					return;
    				}
    				
    				if((RangerDistance < AnimalAttackDistance)
    				&&(!AnimalAttack)
    				&&(!RangerDead))
    				{
    					// Inside attack distance there is a one-in-ten chance per frame to start
    					// an attack.
    					rndIntNo = Random.Range(0,10);
    					if(rndIntNo == 7)
    					{
    						AnimalAttack = true;
    						AnimalAttackCount = 0;
    						OurAnimalSFXController.OnDie();
    						// The float overload includes both ends, so attack speed is from
    						// AnimalFlySpeed to AnimalFlySpeed plus 1.5.
    						AnimalNavMeshAgent.speed = Random.Range(AnimalFlySpeed, (AnimalFlySpeed+1.5f));
    					}
    				}
    			}
    			
    		  // A fleeing animal keeps choosing new far points and calms down once the Ranger is
    		  // beyond RangerAttackDistance.
    		  if(AnimalRunAwayRanger)
    		  {
    		  	if((!AnimalNavMeshAgent.pathPending)
    		  	&&(AnimalNavMeshAgent.remainingDistance < AnimalNavNearDistance))
    		  	{NewDest();}
    		  	
    		  	if(RangerDistance > RangerAttackDistance){MakeIdle();}
    		  }
    		  
    		 }
    	    }
        }
    	    
        WaterCheckCount++;
        
        // Runs every 31 plus AnimalWaterNo frames, for example every 33 frames when AnimalWaterNo
        // is 2.
        if(WaterCheckCount >= (31 + AnimalWaterNo))
        {
            WaterCheckCount = 0;
        	
            // Casts 10 units down; if nothing is hit, the splash keeps its current state.
            if (Physics.Raycast(AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10))
    	    {
    	    	// The splash shows only over a collider tagged Water less than 4 units below.
    	    	if((WaterRayHitSomething.collider.tag == "Water")
    	    	&&(WaterRayHitSomething.distance < 4))
    	    	{
    	    		if(!AnimalWaterSplashStanding.activeSelf){AnimalWaterSplashStanding.SetActive(true);}
    	   	        
    	   	        Vector3 position = AnimalSplashStandTransform.position;
                    // Puts the splash 0.03 above the water surface; an animal at y 5 with water 3
                    // below gives 2.03.
                    position.y = ((AnimalTransform.position.y - WaterRayHitSomething.distance) + 0.03f);
                    AnimalSplashStandTransform.position = position;
                    	
    	    	}else{
    	    		if(AnimalWaterSplashStanding.activeSelf){AnimalWaterSplashStanding.SetActive(false);}
    	    	}
    	    }

        }
    	
        // While dying the animal sinks 0.05 per frame until the Die clip has stopped.
        if((!AnimalDead)
        &&(AnimalDying))
        {
            Vector3 position = AnimalTransform.position;
            position.y = AnimalTransform.position.y - 0.05f;
            AnimalTransform.position = position;
            
            if(!AnimalAnimation.IsPlaying("Die"))
            {
            	// In a SafariJeepGame the main loop gets this animal's type for its stats.
            	if(SafariJeepGame){ OurDinoMainLoop.SendMessage("StatsSetUp", AnimalTypeNo);}
            	
            	AnimalDead = true;
            	AnimalDying = false;
            	AnimalShadowObj.SetActive(false);
            	AnimalShadowRealObj.SetActive(false);
            	// Switching to the fade material at alpha 1 lets the next block fade the animal
            	// out.
            	AnimalRenderer.material = AnimalFadeMaterial;
            	if(AnimalWing1Renderer != null){AnimalWing1Renderer.material = AnimalFadeMaterial;}
            	if(AnimalWing2Renderer != null){AnimalWing2Renderer.material = AnimalFadeMaterial;}
            	AnimalFadeDead = 1;
            	Color fadeColor = AnimalFadeMaterial.color;
            	fadeColor.a = AnimalFadeDead;
            	AnimalFadeMaterial.color = fadeColor;
			}
        }
            
        // After death the animal sinks and loses 0.01 alpha per frame, so it takes about 100
        // frames to vanish.
        if((AnimalDead)
        &&(AnimalRenderer.enabled))
        {
            Vector3 position = AnimalTransform.position;
            position.y = AnimalTransform.position.y - 0.05f;
            AnimalTransform.position = position;
            
            if(AnimalFadeDead > 0){AnimalFadeDead -= 0.01f;}
            
            Color fadeColor = AnimalFadeMaterial.color;
            fadeColor.a = AnimalFadeDead;
            AnimalFadeMaterial.color = fadeColor;
            
            if(AnimalFadeMaterial.color.a <= 0)
            {
            	// StopRender disables the renderer, so this block stops running after this frame.
            	ToFar();
            	StopRender();
            	
            	// If the scene controller reports no dead animals of this group, every receiver
            	// under AnimalsObj gets MakeFlyingAnimalsRespawn, which runs Activate.
            	if(AnimalBee)
            	{if(OurSceneController.BeeDeadCount == 0)
            	{AnimalsObj.BroadcastMessage("MakeFlyingAnimalsRespawn",SendMessageOptions.DontRequireReceiver);}
            	}else{
            		if(AnimalMallard)
            		{
            			if(OurSceneController.MallardDeadCount == 0){AnimalsObj.BroadcastMessage("MakeFlyingAnimalsRespawn",SendMessageOptions.DontRequireReceiver);}
            		}else{
            			if(OurSceneController.InsectorsaurusDeadCount == 0)
            			{AnimalsObj.BroadcastMessage("MakeFlyingAnimalsRespawn",SendMessageOptions.DontRequireReceiver);}
            		}
            	}
            }
        }
       
        // Fade-in after Activate: alpha climbs 0.05 per frame, about 20 frames, and behaviour
        // waits until it reaches 1.
        if((!AnimalDead)
        &&(!AnimalDying)
        &&(AnimalFadeDead < 1))
        {
            if(AnimalFadeDead < 1){AnimalFadeDead += 0.05f;}
                        
            Color fadeColor = AnimalFadeMaterial.color;
            fadeColor.a = AnimalFadeDead;
            AnimalFadeMaterial.color = fadeColor;
            	
            // With alpha at 1 the normal body and wing materials go back on.
            if(AnimalFadeMaterial.color.a >= 1)
            {
            	AnimalRenderer.material = AnimalMaterial;
            	if(AnimalWing1Renderer != null){AnimalWing1Renderer.material = AnimalWingsMaterial;}
            	if(AnimalWing2Renderer != null){AnimalWing2Renderer.material = AnimalWingsMaterial;}
            }
            
        }
     		
    }
    
	/// <summary>
	/// Hides the body, wings, collider, splash and shadow and sets this animal's too-far flag;
	/// AnimalObj itself stays active.
	/// </summary>
	public void ToFar()
	{
		AnimalColObj.SetActive(false);
		AnimalBodyObj.SetActive(false);
		if(AnimalBodyWingsObj != null){AnimalBodyWingsObj.SetActive(false);}
		
		if(AnimalBee)
		{
			if(AnimalUniqueNo == 121){OurDinoMainLoop.BeeIsTooFar[0] = true;}
			if(AnimalUniqueNo == 122){OurDinoMainLoop.BeeIsTooFar[1] = true;}
			if(AnimalUniqueNo == 123){OurDinoMainLoop.BeeIsTooFar[2] = true;}
			if(AnimalUniqueNo == 124){OurDinoMainLoop.BeeIsTooFar[3] = true;}
			if(AnimalUniqueNo == 125){OurDinoMainLoop.BeeIsTooFar[4] = true;}
		}else{
			if(AnimalMallard)
			{
				if(AnimalUniqueNo == 150){OurDinoMainLoop.MalIsTooFar[0] = true;}
				if(AnimalUniqueNo == 151){OurDinoMainLoop.MalIsTooFar[1] = true;}
				if(AnimalUniqueNo == 152){OurDinoMainLoop.MalIsTooFar[2] = true;}
				if(AnimalUniqueNo == 153){OurDinoMainLoop.MalIsTooFar[3] = true;}
			}else{
				if(AnimalUniqueNo == 30){OurDinoMainLoop.InsIsTooFar[0] = true;}
				if(AnimalUniqueNo == 31){OurDinoMainLoop.InsIsTooFar[1] = true;}
				if(AnimalUniqueNo == 32){OurDinoMainLoop.InsIsTooFar[2] = true;}
			}
		}
		
		AnimalWaterSplashStanding.SetActive(false);
		
		// Only the shadow object for the current HighestVersion setting is hidden.
		if(HighestVersion){AnimalShadowRealObj.SetActive(false);}else{AnimalShadowObj.SetActive(false);}
	}
		
	/// <summary>
	/// Kills any living, turned-on animal within 6 units of the explosion point.
	/// </summary>
	public void Explosion(Vector3 ExplodePosition)
	{
	   RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
       if((AnimalOn)&&(!AnimalDead)&&(!AnimalDying)&&(RangerDistance < 6)){Die();}
	}
	
    /// <summary>
    /// Updates the scene controller's dead counts for this group, starts the death animation and
    /// sound, stops the agent and awards XP.
    /// </summary>
    public void Die()
    {
    	if(AnimalBee)
    	{
    		// When the count is already 3 for bees, 4 for mallards or 3 for others, the group's
    		// new spawn is requested before this death is recorded.
    		if(OurSceneController.BeeDeadCount ==3){OurSceneController.NewBeeSpawn();}
    		OurSceneController.BeeDie();
    	}else{
    	if(AnimalMallard)
      	{
      		if(OurSceneController.MallardDeadCount ==4){OurSceneController.NewMallardSpawn();}
      		OurSceneController.MallardDie();
      	}else{
      		if(OurSceneController.InsectorsaurusDeadCount ==3)
      		{OurSceneController.NewInsectorsaurusSpawn();}
      		OurSceneController.InsectorsaurusDie();
     		}
	        }
	        
	    // In a SafariJeepGame all other animals pause; MakePause skips the one whose number
	    // matches this one.
	    if(SafariJeepGame){AnimalsObj.BroadcastMessage("MakePause", AnimalUniqueNo,SendMessageOptions.DontRequireReceiver);}
	    
       	// RunDie plays only when the animal was moving faster than 0.3 and AnimalCanRunDie is set.
       	if((AnimalOverallSpeed > 0.3f) && (AnimalCanRunDie)){AnimalAnimation.CrossFade("RunDie");}else{AnimalAnimation.CrossFade("Die");}
		AnimalIdle = true;
       	AnimalDying = true;
       	OurAnimalSFXController.OnDie();
       	if(AnimalNavMeshAgent.enabled){AnimalNavMeshAgent.Stop(true);}
       	// AlwaysAnimate keeps the death clip advancing even off screen, which the IsPlaying check
       	// in Update relies on.
       	AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
       	OurDinoMainLoop.AwardCalc += XpAddValue;
       	OurDinoMainLoop.ShotSomething();
    }
        
	/// <summary>
	/// Handles an arrow hit point: each receiver checks whether the human controller's stored ray
	/// hit its own rigidbody.
	/// </summary>
	public void OnArrow(Vector3 HitPoint)
	{
		if(!AnimalOn){return;}
		
		// An animal whose AnimalObj is inactive ignores the arrow.
		if(AnimalObj.activeSelf==false){return;}
       	
		if((!AnimalDead)
		&&(!AnimalDying)
		&&(!OurDinoMainLoop.BulletHitSomething))
		{
			if(OurAIHumanCharacterController.RayHitSomething.rigidbody==AnimalRigidbody)
			{
				GameObject HitPart = (GameObject)Instantiate(HitParticles,HitPoint,OurAIHumanCharacterController.RayHitSomething.transform.rotation);
				// Parenting the particles to the collider makes them move with the animal.
				HitPart.transform.parent = AnimalColTrans.transform;
				AnimalHitCount++;
				if(AnimalHitCount >= AnimalHitCountDie){Die();}
			}else{
				
				// A miss near a non-mallard wakes the animals instead of hurting this one.
				if(AnimalMallard==false)
				{
				if(Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance)
					{AnimalsObj.BroadcastMessage("MakeInsectorsaurusFly",SendMessageOptions.DontRequireReceiver);}
				}
			}
		}
	}
			
	/// <summary>
	/// Same as OnArrow, but it checks the GunAimer's stored ray hit.
	/// </summary>
	public void OnFire(Vector3 HitPoint)
	{
		if(!AnimalOn){return;}
		
		if((!AnimalDead)
		&&(!AnimalDying)
		&&(!OurDinoMainLoop.BulletHitSomething))
		{
			if(OurGunAimer.RayHitSomething.rigidbody==AnimalRigidbody)
			{
				GameObject HitPart = (GameObject)Instantiate(HitParticles,HitPoint,OurGunAimer.RayHitSomething.transform.rotation);
				HitPart.transform.parent = AnimalColTrans.transform;
				AnimalHitCount++;
				if(AnimalHitCount >= AnimalHitCountDie){Die();}
			}else{
				if(AnimalMallard==false)
				{
				if(Vector3.Distance(AnimalTransform.position, HitPoint) < NearMissDistance)
					{AnimalsObj.BroadcastMessage("MakeInsectorsaurusFly",SendMessageOptions.DontRequireReceiver);}
				}
			}
		}
	}
	    
	/// <summary>
	/// Sends the animal back to the hive at slow speed and re-rolls how long it tolerates the
	/// Ranger, from 25 to AnimalRecovery minus one frames.
	/// </summary>
	public void MakeIdle()
	{
	    AnimalIdle = true;
        AnimalChaseRanger = false;
       	AnimalRunAwayRanger = false;
       	AnimalCalmDownTime = 0;
        AnimalCalmDownTimeMax = Random.Range(25, AnimalRecovery);
    	Fly();
	}
	        
    /// <summary>
    /// Freezes every animation state at speed 0 and stops the agent for all animals except the one
    /// with number AnimalKillNo.
    /// </summary>
    public void MakePause(int AnimalKillNo)
    {
       	if(!AnimalOn){return;}
    	
		if(AnimalUniqueNo != AnimalKillNo)
		{AnimalPause = true;
         foreach(AnimationState state in AnimalAnimation) {
         state.speed = 0;
         }
		 if((AnimalNavMeshAgent.enabled)&&(AnimalNavMeshAgent.hasPath)){AnimalNavMeshAgent.Stop(true);}
		}
	}
		
	/// <summary>
	/// Sets every animation state back to speed 1 and resumes the agent if it has a path.
	/// </summary>
	public void UnPause()
	{
       	if(!AnimalOn){return;}
    	
		foreach(AnimationState state in AnimalAnimation) {
        state.speed = 1;
    	 }
    	 
		if((AnimalNavMeshAgent.enabled)&&(AnimalNavMeshAgent.hasPath)){AnimalNavMeshAgent.Resume();}
		AnimalPause = false;
	}
	
	/// <summary>
	/// Broadcast target: wakes this animal only if it is alive, fully faded in, idle and within the
	/// camera's far clip plus 3 of the Ranger.
	/// </summary>
	public void MakeInsectorsaurusFly()
	{
    		if((!AnimalDead)
    		&&(!AnimalDying)
    		&&(AnimalFadeDead >= 1)
    		&&(RangerDistance < OurDinoMainLoop.OurCamera.farClipPlane+3)
    		&&(AnimalIdle))					
    		{
    			MakeFly();
    			OurAnimalSFXController.OnCallOut();	
    		}
	}
	
	/// <summary>
	/// Broadcast target that re-runs Activate.
	/// </summary>
	public void MakeFlyingAnimalsRespawn()
	{
		Activate();
	}
    
    /// <summary>
    /// Wakes an idle animal at full fly speed and either chases the Ranger or flees to a random far
    /// spawn point.
    /// </summary>
    public void MakeFly()
    {
    	if(!AnimalIdle){return;}
    	
        AnimalIdle = false;
        
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.speed = AnimalFlySpeed;
		AnimalNavMeshAgent.stoppingDistance = 0.01f;
		AnimalNavMeshAgent.updateRotation = true;
		AnimalNavMeshAgent.updatePosition = true;
		// Plays the call-out sound, else the roar, else the die sound, in that order of
		// preference.
		if(SfxCanCallOut)
		{OurAnimalSFXController.OnCallOut();}else{
		if(SfxCanRoar)
		{OurAnimalSFXController.OnRoar();}else{
		OurAnimalSFXController.OnDie();}}
                        
		// On foot and able to run, AnimalScaredOfRanger decides; otherwise
		// AnimalScaredOfRangerJeep decides.
		if(OurAIHumanCharacterController.RangerOutofJeep&&OurAIHumanCharacterController.RangerCanRun)
		{
			if(AnimalScaredOfRanger){NewDest();}else
        	{
        	AnimalNavMeshAgent.destination = Ranger.position;  
        	AnimalChaseRanger = true;
        	}
        	
        }else{
        
        	if(AnimalScaredOfRangerJeep)
        	{NewDest();}else
        	{
        	AnimalNavMeshAgent.destination = Ranger.position;  
        	AnimalChaseRanger = true;
        	}
        }
        
        // Only a chase rolls the chase length, from 200 to AnimalEndurance minus one frames, and
        // the safe-area timer.
        if(AnimalChaseRanger)
        {
          AnimalChaseTime = 0;
          AnimalChaseTimeMax = Random.Range(200, AnimalEndurance);
          
          SafeAreaTime = 0;
          SafeAreaTimeMax = Random.Range(150, 600);
        }
        
        RangerAttackDistance = Random.Range(RangerAttackDistanceMin,RangerAttackDistanceMax);
    }
    
    /// <summary>
    /// Re-reads the unlock flag as UpdateOn does, then resets the animal through Activate.
    /// </summary>
    public void Restart()
    {
    	
    	if(OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
    	{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}else{
			AnimalsOff();
		}
		
    	GameBegin = true;
    	Activate();
     }
    
    /// <summary>
    /// Resets every state flag, hit count and gas health, sets the fade alpha to 0 and places the
    /// animal at its group's spawn point before starting Fly.
    /// </summary>
    public void Activate()
    {
    	if(AnimalOn)
    	{
    		HighestVersion = OurSceneController.HighestVersion;
   			ShadowsOn = OurSceneController.ShadowsOn;
        
    	Ranger = OurSceneController.RangerTransform;
    	// 10 units beyond the far clip, unlike Start, which uses the far clip alone.
    	AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax+10;
    	
    	AnimalCodeObj.SetActive(true);
    	AnimalObj.SetActive(true);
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
		GasHealth = 100;
		
		AnimalRenderer.material = AnimalFadeMaterial;
		if(AnimalWing1Renderer != null){AnimalWing1Renderer.material = AnimalFadeMaterial;}
		if(AnimalWing2Renderer != null){AnimalWing2Renderer.material = AnimalFadeMaterial;}
		
		// Alpha 0 makes the animal invisible until Update's fade-in brings it to 1.
		AnimalFadeDead = 0;
    	
        	Color fadeColor = AnimalFadeMaterial.color;
        	fadeColor.a = AnimalFadeDead;
        	AnimalFadeMaterial.color = fadeColor;
        	
        AnimalShadowObj.SetActive(false);
        AnimalShadowRealObj.SetActive(false);
        
        AnimalRigidbody.WakeUp();
        
        AnimalNavMeshAgent.enabled = false;
        // A new arrival threshold and attack distance are rolled for each life.
        AnimalNavNearDistance = Random.Range(0f, 10f);
        RangerAttackDistance = Random.Range(RangerAttackDistanceMin,RangerAttackDistanceMax);
        
        AnimalRenderer.enabled = true;
        if(AnimalWing1Renderer != null){AnimalWing1Renderer.enabled = true;}
		if(AnimalWing2Renderer != null){AnimalWing2Renderer.enabled = true;}
        
        // Bees, mallards and other types each use their own spawn transform, lowered by
        // AnimalSpawnHeight.
        if(AnimalBee){AnimalTransform.position = OurSceneController.BeeSpawnTransform.position;}
        else if(AnimalMallard)
        {AnimalTransform.position = OurSceneController.MallardSpawnTransform.position;}else{
        AnimalTransform.position = OurSceneController.InsectorsaurusSpawnTransform.position;
        			}
            
            Vector3 position = AnimalTransform.position;
            position.y = AnimalTransform.position.y - AnimalSpawnHeight;
            AnimalTransform.position = position;
        	     
        GameBegin = false;
    	
        // Shifts x and z by up to 0.1 so animals from one spawn point do not overlap exactly.
        float posX = AnimalTransform.position.x + Random.Range(-0.1f, 0.1f);
        position.x = posX;
        AnimalTransform.position = position;
        float posZ = AnimalTransform.position.z + Random.Range(-0.1f, 0.1f);
        position.z = posZ;
        AnimalTransform.position = position;
            
        angles = AnimalTransform.eulerAngles;
        x = angles.y;
        y = angles.x;
        
	  	// Adds a random yaw from 0 to 360, keeps the pitch and sets roll to 0.
	  	x += Random.Range(0f, 360f);
	    AnimalTransform.rotation = Quaternion.Euler(y,x,0);
		
		AnimalWaterSplashStanding.SetActive(false);
        
        AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
        
        // Hiding the body here leaves it to Update to show it once the Ranger is in range.
        if(AnimalObj.activeSelf){ToFar();}
        
        Fly();
        
        }else{
            AnimalObj.SetActive(false);
        }
    }
	
    /// <summary>
    /// Sends the animal at slow speed to its group's hive point, with a 0.65 stopping distance.
    /// </summary>
    public void Fly()
    {
    	AnimalAtHiveCount = 0;
    	
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.speed = AnimalSlowFlySpeed;
		AnimalNavMeshAgent.stoppingDistance = 0.65f;
		AnimalNavMeshAgent.updateRotation = true;
		AnimalNavMeshAgent.updatePosition = true;
    	// Only mallards have their own destination; bees and other types share the Insectorsaurus
    	// one.
    	if(AnimalMallard)
    	{
    		NavDestination = OurSceneController.MallardFlyDestTransform.position;
    	}else{
        NavDestination = OurSceneController.InsectorsaurusFlyDestTransform.position;    
        
    		}
        AnimalNavMeshAgent.SetDestination(NavDestination);
        
        // Each animal starts the Fly clip at a different fixed phase, so animals in a group do not
        // flap in step.
        if(AnimalBee)
        {
        	if(AnimalUniqueNo == 121){AnimalAnimation["Fly"].normalizedTime = 0.3f;}
        	if(AnimalUniqueNo == 122){AnimalAnimation["Fly"].normalizedTime = 0.9f;}
        	if(AnimalUniqueNo == 123){AnimalAnimation["Fly"].normalizedTime = 0.6f;}
        	if(AnimalUniqueNo == 124){AnimalAnimation["Fly"].normalizedTime = 0.4f;}
        	if(AnimalUniqueNo == 125){AnimalAnimation["Fly"].normalizedTime = 0.8f;}
        }else{       	
        	
        if(AnimalMallard)
        {
        	if(AnimalUniqueNo == 150){AnimalAnimation["Fly"].normalizedTime = 0.2f;}
        	if(AnimalUniqueNo == 151){AnimalAnimation["Fly"].normalizedTime = 0.9f;}
        	if(AnimalUniqueNo == 152){AnimalAnimation["Fly"].normalizedTime = 0.7f;}
        	if(AnimalUniqueNo == 153){AnimalAnimation["Fly"].normalizedTime = 0.5f;}
        }else{
        
        	if(AnimalUniqueNo == 30){AnimalAnimation["Fly"].normalizedTime = 0.3f;}
        	if(AnimalUniqueNo == 31){AnimalAnimation["Fly"].normalizedTime = 0.9f;}
        	if(AnimalUniqueNo == 32){AnimalAnimation["Fly"].normalizedTime = 0.6f;}
        	
        	}
        	
        	}

    	AnimalAnimation.CrossFade("Fly");
    }
    
    /// <summary>
    /// Moves the animal to a random spawn point between AnimalInRangeDistance and
    /// AnimalTooFarDistance from the Ranger, lowered by AnimalSpawnHeight.
    /// </summary>
    public void TooFarSpawn()
    {
    	AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
    
    	// The loop repeats until a pick falls in that band, so at least one spawn point must lie
    	// in it.
    	while((Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalInRangeDistance)
    	||(Vector3.Distance(Ranger.position, AnimalTransform.position) > AnimalTooFarDistance))
    	{
    		AnimalTransform.position = SpawnTransform[Random.Range(0, SpawnMax)].position;
        }     
            
            Vector3 position = AnimalTransform.position;
            position.y = AnimalTransform.position.y - AnimalSpawnHeight;
            AnimalTransform.position = position;
    }
    
    /// <summary>
    /// Sets the fleeing flag and sends the agent to a random spawn point at least 10 units away.
    /// </summary>
    public void NewDest()
    {
    	AnimalRunAwayRanger = true;
    	AnimalNavNearDistance = Random.Range(0f, 10f);
    	NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;
    
    	// Keeps picking until a point is 10 or more units from the animal, so at least one such
    	// spawn point must exist.
    	while(Vector3.Distance(NavDestination, AnimalTransform.position) < 10)
    	        {NavDestination = SpawnTransform[Random.Range(0, SpawnMax)].position;}
    
        AnimalNavMeshAgent.SetDestination(NavDestination);    
    }
    
    /// <summary>
    /// Hides the body, wings and both shadow objects; a disabled renderer also stops Update's
    /// post-death fade block.
    /// </summary>
    public void StopRender()
    {
    	AnimalRenderer.enabled = false;
		if(AnimalWing1Renderer != null){AnimalWing1Renderer.enabled = false;}
		if(AnimalWing2Renderer != null){AnimalWing2Renderer.enabled = false;}
    	
    	AnimalShadowRealObj.SetActive(false);
    	AnimalShadowObj.SetActive(false);
    }
    
    /// <summary>
    /// Re-enables the body and wing renderers, but not the shadows.
    /// </summary>
    public void StartRender()
    {
    	AnimalRenderer.enabled = true;
		if(AnimalWing1Renderer != null){AnimalWing1Renderer.enabled = true;}
		if(AnimalWing2Renderer != null){AnimalWing2Renderer.enabled = true;}
    }
    
}
