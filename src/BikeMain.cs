/*
 * Runs the rideable bike as a per-frame state machine driven by flags: Update does nothing unless
 * BikeOn is set, forces the rider off if the ranger is dead, and otherwise runs one branch per
 * frame. The branches are the dismount sequence (somersault, falling, landing), the mount
 * animation, or the parked and riding logic. BikeMountSetup starts a mount when the ranger walks
 * up to the bike. HumanBikeSomersault starts a dismount, either from a mouse click or from
 * GasLevels when fuel runs out. Riding state is mirrored into the JBike, camera and AI character
 * controller through their BikeRide flags, fuel is kept in PlayerPrefs, and Restart returns
 * everything to the parked start pose.
 */
using UnityEngine;

[System.Serializable]

public class BikeMain : MonoBehaviour {

/// <summary>
/// True only while the rider is seated and driving; Update's riding block and GasLevels run only in
/// that state.
/// </summary>
public bool BikeRide;
public bool BikeOn;
public bool MobileVersion;

/// <summary>
/// The game-mode flags are loaded from PlayerPrefs in Awake; only a stored value of 1 sets a flag,
/// so a missing key (GetInt gives 0) reads as false.
/// </summary>
public bool AssassinGame;
public bool IceAgeGame;
public bool Safari2Game;
public bool Dino2Game;
public bool TrophyHuntGame;
public bool DinoSafariGame;
public bool Safari4x4Game;

public bool RangerDead;

public GameObject SnowObj;
public Transform SnowAreaTransform;

public GameObject HumanObj;
public Transform HumanTransform;
public Animation HumanAnimation;
public GameObject HumanWaterSplash;
/// <summary>
/// Scratch distance reused within Update for bike, portal, snow area and mine checks, so its value
/// depends on which check ran last.
/// </summary>
public float RangerDistance;

/// <summary>
/// The separate rider model used while mounting, riding and dismounting; HumanObj is hidden for
/// that whole time and shown again only when the landing finishes.
/// </summary>
public GameObject HumanSubObj;
public Transform HumanSubTransform;
public Animation HumanSubAnimation;
public GameObject HumanSubWaterSplash;
public GameObject HumanSubRealShadowObj;

/// <summary>
/// Dismount phase flags: HumanSomersault, then HumanFalling, then HumanSomersaultLand, checked in
/// that order inside the HumanDismounting branch.
/// </summary>
public bool HumanSomersaultLand;
public bool HumanSomersault;
public bool HumanFalling;
public bool HumanDismounting;
public bool HumanDismountHitGround;
public bool HumanFallingGreatHeight;

public float HumanSmoothFollowDistance;

public GameObject SkidooObj;
public Renderer[] SkidooRenderer= new Renderer[5];

public GameObject BikeOnObj;

public bool BikeMount;
public bool BikeDismount;
public bool BikeIsGrounded;
public bool BikeReversing;

/// <summary>
/// After a dismount the idle engine sound keeps running until OffBikeCountNo reaches 1000 frames.
/// </summary>
public bool OffBikeNowCount;
public int OffBikeCountNo;

public bool BikeEngineStarted;

public GameObject BikeObj;
public Transform BikeTransform;

public Rigidbody BikeRigidBody;

public Animation BikeAnimation;
public TrailRenderer BikeTyreMarkRenderer;
public GameObject[] BikeWheelsObj= new GameObject[2];
public GameObject BikeRideWheelsObj;

public Transform BikeStartTransform;

public Transform BikeRidePoTrans;
public GameObject BikeSmokeObj;

public GameObject BikeShadwoRealObj;
public GameObject BikeShadwoObj;

/// <summary>
/// Steering input for this frame: x steers, y is forward (positive) or reverse (negative), taken
/// from keyboard axes or the on-screen joystick.
/// </summary>
public Vector3 BikeDirectionVector;

public Transform HumanBikeRidePo;

public float steerValue;
public float forwardValue;
public float reverseValue;
public float handbrakeValue;
public float OurSteer;
public float OurAccel;

public GameObject RadarObj;
public GameObject PauseAreaObj;
public GameObject ItemMirrorObj;
public GameObject ItemStrapObj;
public GameObject ItemMediKitObj;

public GameObject ItemStrapAmountObj;//Ammo
public GameObject ItemMediKitAmountObj;//Ammo

public GameObject GasCanisterObj;
public GameObject GunAimTarget;
public GameObject CameraFade;

public GameObject GasCansGUIObj;
public GameObject WeaponsGUIObj;
public GameObject WalkButtonGUIObj;
public GameObject CompoundBowObj;
public GameObject JoystickGUIObj;
public GameObject JoystickRightGUIObj;


/// <summary>
/// Fuel is a percentage (GasLevelNo) plus spare cans (GasCansNo); with UnlimtedGas set, GasLevels
/// is never called and the empty-tank check before mounting is skipped.
/// </summary>
public bool UnlimtedGas;
public int GasLevelCountNo;
public int GasLevelNo;
public int GasCansNo;
public GameObject[] GasCansGUIImageObj= new GameObject[5];
public UILabel GasCansNoLabel;
public UILabel GasCansPercentLabel;

public GameObject PortalMirrorObj;
public Transform PortalMirrorTransform;

//The Bike Counter
public GameObject EnterCounterObj;
public Transform EnterCounterTrans;
public Renderer EnterCounterRenderer;
/// <summary>
/// Countdown value shown over the bike after a dismount; while the counter object is visible,
/// mounting is refused.
/// </summary>
public int EnterCounterNo;
public int EnterCounterWait;
/// <summary>
/// Indexed directly by EnterCounterNo, so entries 1 to 5 are the ones shown by the countdown.
/// </summary>
public Texture[] SpinCountNosTexture= new Texture[6];

public Transform CameraTransform;

public RaycastHit OurRayHit;
public LayerMask TerrainLayerMask;

/// <summary>
/// Frame counter that spaces the water raycast to one check every 21 frames.
/// </summary>
public int WaterCheckCount;
public RaycastHit WaterRayHitSomething;
public GameObject WaterSplash;
public Transform WaterSplashTransform;
public Transform BikeWaterDetectTrans;

public AudioSource BikeStartSound;
public AudioSource BikeIdleSound;
public AudioSource[] BikeEngineRevSound= new AudioSource[2];

private Vector3 angles;			// the angles of rotation
public float angleH;
public float angleV;

/// <summary>
/// Holds the random index of the engine rev sound to play.
/// </summary>
public int rndIntNo;
public int iLoop;

public int PrefAmount;

public GameObject MineExposion;

/// <summary>
/// Per-mine counts of frames the rider has spent near a proximity mine; only indexes 1 to 3 are
/// used by the loop in Update.
/// </summary>
public int[] ProxMineExplodeCount= new int[4];
public AudioSource[] ProxMinesSound= new AudioSource[4];

bool HighestVersion;
public UIJoystick OurUIJoystick;
public UIJoystick OurUIRightJoystick;
public JBike OurJBike;
public AHorseCharacterController OurHorse;
public DinosaurMainLoop OurDinoMainLoop;
public ShooterGameCamera OurShooterGameCamera;
public WeaponStateController OurWeaponStateController;
public SceneController OurSceneController;
public AIHumanCharacterControllerJS OurAIHumanCharController;

public GameObject AnimalsObj;

public virtual void  Awake (){
       	
	// Awake runs before any Start, so these references and settings are in place before the first
	// Update.
	HumanTransform=OurSceneController.RangerTransform;
	HighestVersion=OurSceneController.HighestVersion;
	MobileVersion=OurSceneController.MobileVersion;
  
    PrefAmount = PlayerPrefs.GetInt("AssassinGame");
    if(PrefAmount == 1)
    	AssassinGame=true;
    else
        AssassinGame=false;
        
    PrefAmount = PlayerPrefs.GetInt("IceAgeGame");
    if(PrefAmount == 1)
    	IceAgeGame=true;
    else
        IceAgeGame=false;    
        
    PrefAmount = PlayerPrefs.GetInt("Safari2Game");
    if(PrefAmount == 1)
    	Safari2Game=true;
    else
        Safari2Game=false;      
                   
    PrefAmount = PlayerPrefs.GetInt("Dino2Game");
    if(PrefAmount == 1)
    	Dino2Game=true;
    else
        Dino2Game=false;   
        
    PrefAmount = PlayerPrefs.GetInt("TrophyHuntGame");
    if(PrefAmount == 1)
    	TrophyHuntGame=true;
    else
        TrophyHuntGame=false;
                                    
    PrefAmount = PlayerPrefs.GetInt("DinoSafariGame");
    if(PrefAmount == 1)
    	DinoSafariGame=true;
    else
        DinoSafariGame=false;   
        
    PrefAmount = PlayerPrefs.GetInt("Safari4x4Game");
    if(PrefAmount == 1)
    	Safari4x4Game=true;
    else
        Safari4x4Game=false;                                
    
}

/// <summary>
/// Reads MobileVersion again in case SceneController changed it after Awake.
/// </summary>
public virtual void  Start (){
    MobileVersion=OurSceneController.MobileVersion;
}

public virtual void  Update (){
    
    // With no bike in the level, all bike logic and its GUI switching are skipped.
    if(!BikeOn) return;
    
    RangerDead=OurAIHumanCharController.RangerDead;
    
    // Death only matters while riding: the bike goes back to its static wheels and kinematic body,
    // and the other components leave riding mode. A mount or dismount already in progress is left
    // as it is.
    if(RangerDead){
        
        if(BikeRide){
            BikeRide=false;
            OurJBike.BikeRide=false;
            BikeWheelsObj[0].SetActive(true);
            BikeWheelsObj[1].SetActive(true);
            BikeRideWheelsObj.SetActive(false);
            BikeAnimation.CrossFade("BikeDismount");
            BikeRigidBody.isKinematic=true;
            OurShooterGameCamera.BikeRide=false;
            OurAIHumanCharController.BikeRide=false;
        }
        
        
        
    }else{
        
        // Frame-based delay: at 60 frames per second, 1000 frames is about 17 seconds before the
        // idle sound stops.
        if(OffBikeNowCount){
            OffBikeCountNo++;
            if(OffBikeCountNo==1000){
                BikeIdleSound.Stop();
                OffBikeNowCount=false;
            }
        }
        

        // The counter billboard faces the camera each frame. Every 21 frames it drops by one, so
        // starting at 5 it shows 4, 3, 2 and 1, then hides at 0 after about 105 frames.
        if(EnterCounterObj.activeSelf){
            EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
            
            EnterCounterWait+=1; if(EnterCounterWait > 20) {EnterCounterWait=0; EnterCounterNo-=1;
            if(EnterCounterNo > 0) EnterCounterRenderer.material.mainTexture=SpinCountNosTexture[EnterCounterNo];
            if(EnterCounterNo==0) EnterCounterObj.SetActive(false); }
            
        }
        
        if(HumanDismounting){
            
            if(HumanSomersault){
                //moves the human in dismount with the bike                
                if(!HumanDismountHitGround){
                    // Until the rider is thrown clear, they stay glued to the seat, and the ranger
                    // transform follows so distance checks elsewhere track the rider.
                    HumanSubTransform.position=BikeRidePoTrans.position;
                    HumanSubTransform.rotation=BikeRidePoTrans.rotation;
    
                    HumanTransform.position=HumanSubTransform.position;
                } 
            // Kept on through the whole somersault so JBike's acceleration stays overridden while
            // nobody is driving.
            OurJBike.OverideAccelNow=true;               
            // After 0.75 seconds of the clip the rider has left the bike, so riding ends and the
            // seat no longer carries them.
            if(HumanSubAnimation["AssassinSomersault"].time > 0.75){
                if(!HumanDismountHitGround){
                HumanDismountHitGround=true;
                BikeRide=false;
                }
            }
    
            // The somersault phase lasts until the clip stops or passes 1.15 seconds; then the
            // falling phase starts and JBike gets its acceleration back.
            if(HumanSubAnimation.IsPlaying("AssassinSomersault")&&HumanSubAnimation["AssassinSomersault"].time <= 1.15){
                //Do nothing here
            }else{
                HumanSomersault=false;
                HumanFalling=true;
                OurJBike.OverideAccelNow=false;
            }
    

        }else if(HumanFalling){
        
              // Falls 4 units per frame while more than 5 units above terrain, then snaps down by
              // the exact ray distance and starts the landing. For example, 12 units up becomes 8,
              // then 4, then 0. If the ray hits no terrain within 100 units, the rider stays where
              // they are, still in the falling phase.
              if(Physics.Raycast (HumanSubTransform.position, -Vector3.up, out OurRayHit, 100,TerrainLayerMask.value)){ if(!(OurRayHit.distance <= 5)){
              Vector3 HumanSubPosition=HumanSubTransform.position;
              HumanSubPosition.y=HumanSubPosition.y-4;
              HumanSubTransform.position=HumanSubPosition;}else{
              Vector3 HumanSubPosition=HumanSubTransform.position;
              HumanSubPosition.y=HumanSubPosition.y-OurRayHit.distance;
              HumanSubTransform.position=HumanSubPosition;
              HumanSomersaultLand=true;
              HumanFalling=false;
              HumanFallingGreatHeight=false;
              HumanSubAnimation.CrossFade("AssassinSomersualtLand");
              
              }}
              
        }else if(HumanSomersaultLand){
            // Zeroes pitch and roll each frame so the landing pose stays upright whatever tilt the
            // seat had.
            Vector3 angles= HumanSubTransform.eulerAngles;
            Quaternion OurResetRot= Quaternion.Euler(0 , angles.y , 0);
            HumanSubTransform.rotation = OurResetRot;  
              
            // Waits for 1.3 seconds of the landing clip before control goes back to the walking
            // character.
            if(HumanSubAnimation["AssassinSomersualtLand"].time <= 1.3){
                
            }else{
          
                // The following steps undo everything BikeMountSetup changed: the walking model,
                // weapons, GUI and camera mode come back, and the bike is parked with a kinematic
                // body.
                OurDinoMainLoop.FadeInSetup();
                BikeOnObj.SetActive(false);
                HumanSubAnimation.Stop();
                HumanDismounting=false;
                HumanSomersaultLand=false;
                BikeSmokeObj.SetActive(false);
                // The walking ranger appears where the rider model landed, with the same heading.
                HumanTransform.position=HumanSubTransform.position;
                angles= HumanSubTransform.eulerAngles;
                angleH=angles.y;
                angleV=0;
                
                HumanSubObj.SetActive(false);
                HumanSubRealShadowObj.SetActive(false);
                HumanObj.SetActive(true);
                
                OurWeaponStateController.UnHolsterGun();
                
                OurShooterGameCamera.BikeRide=false;
                OurAIHumanCharController.BikeRide=false;
                OurAIHumanCharController.RangerAbleToEnter=true;  
              
                if(!OurDinoMainLoop.GyroOn)
                JoystickRightGUIObj.SetActive(true);
                OurAIHumanCharController.UsePistol(); 
    
                BikeWheelsObj[0].SetActive(true);
                BikeWheelsObj[1].SetActive(true);          
                BikeRideWheelsObj.SetActive(false);
            
                WaterSplash.SetActive(false);
                BikeRigidBody.isKinematic=true;
                
                BikeTyreMarkRenderer.time=0;
                 BikeTyreMarkRenderer.enabled=false;
                BikeAnimation.CrossFade("BikeDismount");
                
                // Restarts the countdown at 5, which blocks remounting for about 105 frames.
                EnterCounterObj.SetActive(true);
                EnterCounterNo=5;
                EnterCounterWait=0; 
                EnterCounterRenderer.material.mainTexture=SpinCountNosTexture[EnterCounterNo];
                EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
                
                BikeEngineRevSound[0].Stop();
                BikeEngineRevSound[1].Stop();
                BikeEngineRevSound[2].Stop();
                
                // Starts the 1000-frame count after which the idle sound is stopped.
                OffBikeCountNo=0;
                OffBikeNowCount=true;
                
                WeaponsGUIObj.SetActive(true);
                // Joysticks are recentred only when visible, so no stale input carries over into
                // walking.
                if(JoystickGUIObj.activeSelf) OurUIJoystick.ResetPoJoystick();
                if(JoystickRightGUIObj.activeSelf) OurUIRightJoystick.ResetPoJoystick();
                
                RadarObj.SetActive(true);
                PauseAreaObj.SetActive(true);
            }
        }
    
    
    }else if(BikeMount){
    
        // BikeEngineStarted is cleared only by Restart, so the start sound plays at 40% of the
        // mount clip on the first mount after a restart.
        if(!BikeEngineStarted&&HumanSubAnimation["AssassinBikeMount"].normalizedTime > 0.4){
            BikeEngineStarted=true;
            BikeStartSound.Play();   
        }       
        
        if(HumanSubAnimation["AssassinBikeMount"].normalizedTime > 0.5){
        // Guarding on the idle sound playing starts it only once per mount; smoke, tyre marks and
        // grounding come on even when the sound still plays from the last ride.
        if(!BikeIdleSound.isPlaying) BikeIdleSound.Play();
            BikeSmokeObj.SetActive(true);
            BikeTyreMarkRenderer.enabled=true;
            BikeIsGrounded=true;
        }
    
        // When the mount clip has finished, riding begins: the animated wheels give way to the
        // riding wheels and the body is handed to physics.
        if(!HumanSubAnimation.IsPlaying("AssassinBikeMount")){
        BikeOnObj.SetActive(true);
        RadarObj.SetActive(true);
        PauseAreaObj.SetActive(true);
        
        BikeMount=false;
        BikeRide=true;
        OurJBike.BikeRide=true;
        EnterCounterObj.SetActive(false);
    
     
        BikeWheelsObj[0].SetActive(false);
        BikeWheelsObj[1].SetActive(false);
        
        BikeRideWheelsObj.SetActive(true);
        // The body is made non-kinematic and then woken, so it simulates from this frame instead
        // of staying asleep.
        BikeRigidBody.isKinematic=false;
        BikeRigidBody.WakeUp();
         
        HumanSubRealShadowObj.SetActive(false);
        // The leaning clip starts at one second in as the rider's base pose; Update then keeps its
        // normalized time between the set limits.
        HumanSubAnimation.CrossFade("AssassinLeaning");
        HumanSubAnimation["AssassinLeaning"].time=1;
		HumanSubAnimation["AssassinLeaning"].speed=1; // here this is the maximum leaning possible

        BikeReversing=false;
       
        WalkButtonGUIObj.SetActive(true);
        }
    
    }else{
          
        // Parked or riding: at 80 units or more from the ranger, both shadows are hidden and the
        // rest of the frame is skipped.
        RangerDistance = Vector3.Distance(BikeTransform.position,HumanTransform.position);
        if(!(RangerDistance >= 80)){
            // Only one shadow style is turned on: the real shadow when HighestVersion is set, the
            // simple one otherwise.
            if(!BikeShadwoRealObj.activeSelf&&!BikeShadwoObj.activeSelf){
                 if(HighestVersion)
                 BikeShadwoRealObj.SetActive(true);
                 else
                 BikeShadwoObj.SetActive(true);         
            }
        }else{
            BikeShadwoRealObj.SetActive(false);
            BikeShadwoObj.SetActive(false);
            return;
        }
    
        // Mounting needs the countdown to be over, no other vehicle or horse in use, no mount or
        // dismount running, and the ranger allowed to enter.
        if(!EnterCounterObj.activeSelf && !BikeMount && !HumanDismounting &&!BikeRide&& !OurAIHumanCharController.CanJeepDrive && !OurAIHumanCharController.HorseRide &&OurAIHumanCharController.RangerAbleToEnter){ 
            
            // Within 2 units, fuel is read from PlayerPrefs every frame. With no cans, 0% and
            // limited gas, the gas GUI is shown instead of mounting.
            if(!(RangerDistance >= 2)){  
                GasLevelNo = PlayerPrefs.GetInt("GasLevelNo");
                GasCansNo = PlayerPrefs.GetInt("GasCansNo");
                if(GasCansNo==0&&GasLevelNo == 0&&!UnlimtedGas){
                    GasCansGUIObj.SetActive(true);
                }else{
                    
                    GasCansNoLabel.text="x"+GasCansNo.ToString("f0");
                    GasCansPercentLabel.text=GasLevelNo+"%";
                
                    // In the assassin game, mounting is refused within 5 units of the portal
                    // mirror.
                    if(AssassinGame){
                        RangerDistance = Vector3.Distance(PortalMirrorTransform.position, HumanTransform.position);
                        if(!(RangerDistance <= 5)) BikeMountSetup();
                    }else{
                        BikeMountSetup();
                    }
                }       
            }
        }
        
       // The snow effect is shown only while the ranger is within 115 units of the snow area.
       if(AssassinGame || IceAgeGame) {    
           RangerDistance = Vector3.Distance(SnowAreaTransform.position, HumanTransform.position);
           if(!(RangerDistance >= 115)){
               if(!SnowObj.activeSelf)
               SnowObj.SetActive(true);  
               }else{
               SnowObj.SetActive(false);           
               }
           }      
           
    if(BikeRide){   
    
    if(!UnlimtedGas)
    GasLevels();
    

    // On desktop, a left mouse click throws the rider off; mobile builds do not use this click.
    if(!MobileVersion){
        if(Input.GetMouseButtonDown (0)){
          HumanBikeSomersault();           
        }
    }
    
    
    // While riding, the rider model and ranger transform ride on the seat point, so the
    // ranger-to-bike distance stays near zero.
    HumanSubTransform.position=BikeRidePoTrans.position;
    HumanSubTransform.rotation=BikeRidePoTrans.rotation;
    
    HumanTransform.position=HumanSubTransform.position;
    
    // Staying within 6 units of an active mine raises its beep pitch and counts frames. On the
    // 91st frame the mine explodes, animals and the controller turn it off, the ranger dies, and
    // the rest of the frame is skipped. Moving away resets the count and pitch.
    for(iLoop=1;iLoop<4;iLoop++){
            if(OurAIHumanCharController.ProxMineActive[iLoop]){
            RangerDistance = Vector3.Distance(HumanSubTransform.position, OurAIHumanCharController.ProxMineTransform[iLoop].position);
            if(!(RangerDistance >= 6)){
            ProxMinesSound[iLoop].pitch=2;
            ProxMineExplodeCount[iLoop]+=1;
            if(ProxMineExplodeCount[iLoop] > 90){
            
            Instantiate(MineExposion , OurAIHumanCharController.ProxMineTransform[iLoop].position , OurAIHumanCharController.ProxMineTransform[iLoop].rotation);

             AnimalsObj.BroadcastMessage("TurnMineOff",iLoop,SendMessageOptions.DontRequireReceiver);
             OurAIHumanCharController.TurnMineOff(iLoop);
             
             OurAIHumanCharController.OnDie();
             return;
             }
            }else{
            ProxMinesSound[iLoop].pitch=1;
            ProxMineExplodeCount[iLoop]=0;
            }
      }
    }
    
        
        
    if(BikeIsGrounded){
        
        // Input source depends on the platform: keyboard axes on desktop, the on-screen joystick
        // on mobile.
        if(!MobileVersion)
        BikeDirectionVector = new Vector3(Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"),0);
        else
        BikeDirectionVector = new Vector3(OurUIJoystick.position.x,OurUIJoystick.position.y,0);
        
        
    
        // The reverse clip is crossfaded only on the frame reversing starts, so holding back does
        // not restart it each frame.
        if(BikeDirectionVector.y < 0 && BikeIsGrounded){
            if(!BikeReversing){
            BikeReversing=true;
            HumanSubAnimation.CrossFade("AssassinBikeReverse");
            }

        }else{
        // A rev sound starts only when none of them is playing; Random.Range with int bounds (0,3)
        // returns 0, 1 or 2.
        if(BikeDirectionVector.y > 0 &&BikeIsGrounded && !BikeEngineRevSound[0].isPlaying && !BikeEngineRevSound[1].isPlaying && !BikeEngineRevSound[2].isPlaying){
        rndIntNo=Random.Range(0,3);
        BikeEngineRevSound[rndIntNo].Play();
        }
        
            // Leaving reverse puts the leaning pose back at the same starting time as after
            // mounting.
            if(BikeReversing){
            BikeReversing=false;
            HumanSubAnimation.CrossFade("AssassinLeaning");
            HumanSubAnimation["AssassinLeaning"].time=1;
		    HumanSubAnimation["AssassinLeaning"].speed=1; // here this is the maximum leaning possible
            }
            
        
        }

    // Steering sets the leaning clip's playback direction: right plays it forward, left plays it
    // backward.
    if(BikeDirectionVector.x > 0 &&BikeIsGrounded){
        HumanSubAnimation["AssassinLeaning"].speed=2;                
        }
    
    if(BikeDirectionVector.x < 0 && BikeIsGrounded){
        HumanSubAnimation["AssassinLeaning"].speed=-2;                
        }
        
    
    //Limiting the animation here
    if(HumanSubAnimation["AssassinLeaning"].normalizedTime > 0.63){
    
    // Holding right pushes the clip past 0.63, where it is clamped to at most 1 and sent back. The
    // next frame's steering sends it forward again, so it hovers near that limit; the 0.36 limit
    // works the same way for left.
    if(HumanSubAnimation["AssassinLeaning"].normalizedTime > 1)  HumanSubAnimation["AssassinLeaning"].normalizedTime=1;
        HumanSubAnimation["AssassinLeaning"].speed=-2;
    }
    
    if(HumanSubAnimation["AssassinLeaning"].normalizedTime < 0.36){
    
    if(HumanSubAnimation["AssassinLeaning"].normalizedTime < 0) HumanSubAnimation["AssassinLeaning"].normalizedTime=0;
		HumanSubAnimation["AssassinLeaning"].speed=2;
    }
    
}//End check grounded for animation
    

    // Grounding comes from JBike. On the first grounded frame the trail is cleared (time 0) and
    // enabled, and later grounded frames use a 0.35-second trail. Airborne frames clear and
    // disable it.
    if(OurJBike.BikeIsGrounded){
        if(!BikeIsGrounded){
        BikeIsGrounded=true;
        
        BikeTyreMarkRenderer.time=0;
        BikeTyreMarkRenderer.enabled=true;

    
            
        }else{
        BikeTyreMarkRenderer.time=0.35f;
         
        }
    }else{
        BikeIsGrounded=false;
        
        BikeTyreMarkRenderer.time=0;
        BikeTyreMarkRenderer.enabled=false;
        
    }

    // Every 21 frames a 10-unit ray goes down from the water detector on all layers. A collider
    // tagged Water places the splash 0.03 units above the hit point; any other hit hides it, and
    // no hit leaves it unchanged.
    WaterCheckCount+=1; if(WaterCheckCount >= 21){WaterCheckCount=0;
    if(Physics.Raycast (BikeWaterDetectTrans.position, -Vector3.up, out WaterRayHitSomething, 10)){
        	if(WaterRayHitSomething.collider.tag=="Water"){
            	if(!WaterSplash.activeSelf)
             	WaterSplash.SetActive(true);  
        	Vector3 WaterSplashPosition=WaterSplashTransform.position;
        	WaterSplashPosition.y=BikeWaterDetectTrans.position.y-WaterRayHitSomething.distance+0.03f;
        	WaterSplashTransform.position=WaterSplashPosition;
        	}else if(WaterSplash.activeSelf){
        	
        	WaterSplash.SetActive(false); 
        	
        	}
    
        }
    
    }
    
    }//end bikeride/drive part script
    
  }
 }
}
 
 /// <summary>
 /// Starts a mount. It sets BikeMount so that Update runs the mount branch from the next frame,
 /// swaps the walking ranger for the rider model at the seat, tells the camera and controller the
 /// bike is in use, hides weapons, items and the HUD, and reloads the fuel values.
 /// </summary>
 public virtual void  BikeMountSetup (){
                BikeMount=true;
                
                // Clears the horse whistle so the horse is no longer called while the bike is in
                // use.
                OurHorse.HorseWhistled=false;              
                
                RadarObj.SetActive(false);
                PauseAreaObj.SetActive(false);
                OurDinoMainLoop.FadeInSetup();
                // The portal mirror is optional in the scene, so it is hidden only if it is
                // assigned.
                if(PortalMirrorObj != null)
                PortalMirrorObj.SetActive(false);
                
                BikeAnimation.Play("BikeMount");
                
                HumanSubTransform.position=HumanBikeRidePo.position;//InBike
                HumanSubTransform.rotation=HumanBikeRidePo.rotation;//InBike
                    
                HumanSubObj.SetActive(true);
                HumanObj.SetActive(false);
                GasCanisterObj.SetActive(false);       
                HumanSubRealShadowObj.SetActive(true);
                
                HumanSubAnimation.Play("AssassinBikeMount");
    
                OurShooterGameCamera.BikeRide=true;
                OurAIHumanCharController.BikeRide=true;
                OurWeaponStateController.CompoundBowOn=false;
                
                OurAIHumanCharController.RangerAbleToEnter=false;
                CompoundBowObj.SetActive(false);
                
                OurAIHumanCharController.ItemVeiwClose();
                    
                GunAimTarget.SetActive(false);
                
                OffBikeCountNo=0;
                OffBikeNowCount=false;
                
                GasLevelNo = PlayerPrefs.GetInt("GasLevelNo");
                GasCansNo = PlayerPrefs.GetInt("GasCansNo");
    
                ItemMirrorObj.SetActive(false);
                ItemStrapObj.SetActive(false);
                ItemMediKitObj.SetActive(false);
                
                ItemStrapAmountObj.SetActive(false);
                ItemMediKitAmountObj.SetActive(false);
                
                JoystickRightGUIObj.SetActive(false);
                WeaponsGUIObj.SetActive(false);
         	// The fuel GUI stays hidden when gas is unlimited, since fuel is never used up then.
         	if(!UnlimtedGas)
         	GasCansGUIObj.SetActive(true);
}
 
 /// <summary>
 /// Starts a dismount: the phase flags are reset so Update's dismount branch begins with the
 /// somersault, and the JBike, camera and controller leave riding mode at once. BikeRide itself
 /// stays true until 0.75 seconds into the somersault clip.
 /// </summary>
 public virtual void  HumanBikeSomersault (){
    //Human Somersault vehicle control
                
                RadarObj.SetActive(false);
                PauseAreaObj.SetActive(false);
        
                HumanDismounting=true;
                HumanSomersault=true;
                HumanDismountHitGround=false;
                HumanFalling=false;
                HumanSomersaultLand=false;
                HumanFallingGreatHeight=false;
              
                if(Physics.Raycast (HumanSubTransform.position, -Vector3.up, out OurRayHit, 100,TerrainLayerMask.value))
                if(!(OurRayHit.distance <= 1.8)){
                HumanFallingGreatHeight=true;
                HumanSmoothFollowDistance=5;
                }
                
                HumanFallingGreatHeight=true;
                HumanSmoothFollowDistance=5;
                
                OurJBike.BikeRide=false;
                OurShooterGameCamera.BikeRide=false;
                OurAIHumanCharController.BikeRide=false;
                
                // The camera follows the falling rider at the distance set just above, which is 5.
                OurShooterGameCamera.SmoothFollowHumanDistance=HumanSmoothFollowDistance;
                
                HumanSubRealShadowObj.SetActive(true);
                
                // Both water splashes are hidden so none stays visible where the rider left the
                // water.
                HumanWaterSplash.SetActive(false);
                HumanSubWaterSplash.SetActive(false);
                

                HumanSubAnimation.CrossFade("AssassinSomersault");
                
                GasCansGUIObj.SetActive(false);
                WalkButtonGUIObj.SetActive(false);
}

/// <summary>
/// Burns one percent of fuel every 76 frames (the count has to pass 75), skipping paused frames. At
/// 0% a spare can refills to 100, and with no cans left the rider is thrown off.
/// </summary>
public virtual void  GasLevels (){
    //gasleveldown
    
    if(OurSceneController.GamePaused) return;
    
    GasLevelCountNo+=1;
    if(GasLevelCountNo > 75){
        GasLevelCountNo=0;
        
        // For example, at 60 frames per second a full tank lasts 100 ticks of about 1.27 seconds
        // each, just over two minutes, before the next can is used.
        if(GasLevelNo> 0){
            GasLevelNo-=1;
            GasCansPercentLabel.text=GasLevelNo+"%";
            
        }else{
            
            if(GasCansNo > 0){
                GasLevelNo=100;
                GasCansNo-=1;
                GasCansNoLabel.text="x"+GasCansNo.ToString("f0");
                GasCansPercentLabel.text=GasLevelNo.ToString("f0")+"%";
            }else{
            
            HumanBikeSomersault();
            }
            
        }
        
        // Fuel is saved to PlayerPrefs on every tick, so the value read back at the next mount is
        // the current one.
        PlayerPrefs.SetInt("GasCansNo",GasCansNo);
        PlayerPrefs.SetInt("GasLevelNo",GasLevelNo);
        PlayerPrefs.Save();
   
    }
    
// Gauge image by level: above 70 uses image 3, above 35 image 2, above 10 image 1, and anything
// else image 0. For example, 50% shows image 2 and 10% shows image 0.
if(GasLevelNo > 70){
GasCansGUIImageObj[3].SetActive(true);
GasCansGUIImageObj[2].SetActive(false);
GasCansGUIImageObj[1].SetActive(false);
GasCansGUIImageObj[0].SetActive(false);
}else if(GasLevelNo > 35){
GasCansGUIImageObj[2].SetActive(true);
GasCansGUIImageObj[3].SetActive(false);
GasCansGUIImageObj[1].SetActive(false);
GasCansGUIImageObj[0].SetActive(false);
}else if(GasLevelNo > 10){
GasCansGUIImageObj[1].SetActive(true);
GasCansGUIImageObj[3].SetActive(false);
GasCansGUIImageObj[2].SetActive(false);
GasCansGUIImageObj[0].SetActive(false);
}else{
GasCansGUIImageObj[0].SetActive(true);
GasCansGUIImageObj[3].SetActive(false);
GasCansGUIImageObj[2].SetActive(false);
GasCansGUIImageObj[1].SetActive(false);
}

}

 /// <summary>
 /// Puts the bike back in its parked start state: references are re-read from SceneController,
 /// every phase flag is cleared, and the bike is moved to BikeStartTransform with a kinematic body
 /// and its ground animation.
 /// </summary>
 public virtual void  Restart (){
        
        HumanTransform=OurSceneController.RangerTransform;
        HighestVersion=OurSceneController.HighestVersion;
        MobileVersion=OurSceneController.MobileVersion;
        
        OffBikeCountNo=0;
        OffBikeNowCount=false;
        BikeIdleSound.Stop();
        BikeOnObj.SetActive(true);
        
        BikeRide=false;
        OurJBike.BikeRide=false;
        BikeEngineStarted=false;
        HumanSomersaultLand=false;
        HumanSomersault=false;
        HumanFalling=false;
        
        HumanDismounting=false;
        HumanDismountHitGround=false;
        HumanFallingGreatHeight=false;
        
        BikeMount=false;
        BikeDismount=false;
        BikeIsGrounded=false;
        BikeReversing=false;
        
        OffBikeNowCount=false;
        BikeEngineStarted=false;
        steerValue=0;
        forwardValue=0;
        reverseValue=0;
        // JBike's acceleration override is released in case a restart interrupts a somersault.
        OurJBike.OverideAccelNow=false;
        BikeRigidBody.isKinematic=true;
        BikeTransform.position=BikeStartTransform.position;
        BikeTransform.rotation=BikeStartTransform.rotation;

        BikeAnimation.Play("BikeGround");       
        
        BikeWheelsObj[0].SetActive(true);
        BikeWheelsObj[1].SetActive(true);          
        BikeRideWheelsObj.SetActive(false);
        
        BikeSmokeObj.SetActive(false);
        BikeTyreMarkRenderer.enabled=false;
        
        BikeObj.SetActive(true);
        WaterSplash.SetActive(false);
        HumanWaterSplash.SetActive(false);
        HumanSubWaterSplash.SetActive(false);
        BikeShadwoRealObj.SetActive(false);
        BikeShadwoObj.SetActive(false);
    
        // In the ice age game the skidoo object is shown with renderers 1 to 4 off (index 0 is
        // left alone), and the tyre trail is widened to 1.
        if(OurDinoMainLoop.IceAgeGame){
        SkidooObj.SetActive(true);
        
         for(iLoop=1;iLoop<5;iLoop++){
            SkidooRenderer[iLoop].enabled=false;
            }
        
        BikeTyreMarkRenderer.startWidth=1;
        BikeTyreMarkRenderer.endWidth=1;
        }
        
        // With the bike disabled for this level, its objects are hidden; otherwise one shadow is
        // shown, chosen by HighestVersion.
        if(!BikeOn){
        BikeOnObj.SetActive(false);
        BikeObj.SetActive(false);
        
        BikeRideWheelsObj.SetActive(false);
        BikeWheelsObj[0].SetActive(false);
        BikeWheelsObj[1].SetActive(true);
        }else{
        if(HighestVersion)
        BikeShadwoRealObj.SetActive(true);
        else
        BikeShadwoObj.SetActive(true);
        }
    }

public virtual void Main (){
}
}
