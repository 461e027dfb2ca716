/*
 * Runs a throwable portal: on desktop, holding the right mouse button with the gun holstered calls
 * PortalThrowSetup, which uses PortalChange to pick a random spawn point and start loading nearby
 * map scenes. Update then moves through flag-driven phases each frame: waiting for the throw
 * animation, launching the portal, growing it, then a countdown while it faces the focus point.
 * Walking within 1.9 units moves the human to the chosen spawn and narrows the field of view back
 * to 60. Map loading flags are shared through the MapAreaLoaded and MapPortalAreaLoaded arrays of
 * DinosaurMainLoop, and Restart clears the portal state.
 */
using UnityEngine;

[System.Serializable]
	public class AIPortalMirror : MonoBehaviour {
            public bool HighestVersion;
            public bool MobileVersion;
   
            public int HumanSpawnMax;
            /// <summary>
            /// PortalChange picks an index from 0 to HumanSpawnMax-1, so HumanSpawnMax must not
            /// exceed the number of filled entries here (at most 170).
            /// </summary>
            public Transform[] HumanSpawnTransform=new Transform[170];

            public GameObject HumanObj;
            public Transform HumanTransform;
            public Animation  HumanAnimation;

            public GameObject HumanSubObj; //for the throw animation and sounds
            public Transform  HumanSubTransform;
            public Animation  HumanSubAnimation;

            public Transform Ranger;   //the ranger transform
            public bool  HorseRide;
            public bool  BikeRide;
            public bool  CanJeepDrive;

        public bool RangerCanRun = true;  
        public bool RangerOutofJeep = true;  
        public bool RangerDead;
        public bool RangerReady;
        public float RangerDistance;

	public bool PortalActivate;	
	public bool PortalOn;	
 	public GameObject PortalMirrorObj; //the portal mirror object containing all textures and scripts
 	public Transform PortalMirrorTransform;
 	public Rigidbody PortalRigidBody;
 	public GameObject PortalCameraObj;
 	public Transform PortalCameraTransform;
 	public int PortalCameraCount;
	public int PortalCameraNo;
	public int PortalArriveCount;

	public bool PortalHumanArrived;
	public bool PortalHumanThrow;
	public bool PortalAppearing;
	public bool PortalFunctioning;

	public Transform PortalFocusTransform;
 	public Transform PortalThrowStartTransform;
	public float PortalXScale;
	public float PortalYScale;

	public Camera  GameCamera;        //game camera
	public Transform GameCameraTransform;
	public float FieldView;
	public float FieldViewAccel;
	public int iLoop;

	public GameObject MainLoopObj;
	public GameObject GunAimGUIObj;
    public GameObject EnterCounterObj;
    public Transform EnterCounterTrans;
    public Renderer EnterCounterRenderer;
    public int      EnterCounterNo = 0;
    public int      EnterCounterWait = 0;
    public Transform CameraTransform;
    /// <summary>
    /// Indexed by EnterCounterNo: index 5 is shown on start and reset, and 4 to 1 while counting
    /// down; the countdown never displays index 0.
    /// </summary>
    public Texture[] SpinCountNosTexture = new Texture[6];

    public AudioSource XPSfx;

    public SceneController      OurSceneController;
    public DinosaurMainLoop     OurDinoMainLoop;
    public CarMain              OurCarMain;
    public ShooterGameCamera    OurShooterGameCamera;  
    public CharacterController  OurCharacterController;    
    public WeaponStateController OurWeaponStateController;//weapon state controller 

    private Vector3 angles;
    private float x,y,z;
      
    //for throwing animation
    public AnimationState AState;
    public Transform    spine;
    public AnimationClip throwAnimation;

    public Transform   aimTarget;
   	public Vector3 dir; 

    public AsyncOperation async;

    public int MapAreaMax;
    public GameObject MapAreaObj;
    public float MapAreaDistance;
    public string MapAreaString;
    public string[] MapAreaNameString = new string[31];
    public int MapAreaTest=0;
    public int MapAreaTestWait=0;

    /// <summary>
    /// Only indices 1 to MapAreaMax-1 are read, so slot 0 goes unused and MapAreaMax can be at most
    /// 31.
    /// </summary>
    public Transform[] MapArea = new Transform[31];


      //---------------
      // ANIMATION
      //---------------
      public virtual void SetupThrowAnimation(AnimationClip animationClip) {
          // The clip must already be on HumanAnimation under the same name. Layer 2, additive
          // blending and the spine mixing transform let the throw play over the spine without
          // replacing the base animation.
          AState=HumanAnimation[animationClip.name];
          AState.wrapMode=WrapMode.Once;
          AState.layer=2; 
          AState.AddMixingTransform(spine);
          AState.blendMode=AnimationBlendMode.Additive;
      }
    

	//-----------
	// AWAKE
	//-----------
	public virtual void  Awake() {
      // OurSceneController must be assigned before Awake runs, or this line throws.
      MobileVersion=OurSceneController.MobileVersion;
    }

	//-----------
	// START
	//-----------
	public virtual void  Start() {
   	    SetupThrowAnimation(throwAnimation);
        MobileVersion=OurSceneController.MobileVersion;
   	}
   	
	//-----------
	// UPDATE
	//-----------
	public  virtual void  KeysUpdate(){
		// rmb is PortalThrow
	    if(Input.GetMouseButton(1))if(!OurWeaponStateController.gunOn) PortalThrowSetup ();
  }

	//---------------
	// UPDATE
	//---------------
	public virtual void  Update () 	{
    // While PortalActivate is false, the component does nothing at all.
    if(!PortalActivate)return;

	if(!PortalOn){
		if(!MobileVersion)KeysUpdate();
	}else{
		
		//--we can't animate portal if on horse
		if(OurShooterGameCamera.HorseRide     || 
		   OurShooterGameCamera.BikeRide      || 
		   OurShooterGameCamera.CanJeepDrive) return;
		
		// HUMAN THROWS PORTAL
		if(PortalHumanThrow &&				!HumanAnimation.IsPlaying("AssassinThrow")){ //Throw animation on!
				// Runs on the first frame the throw animation is no longer playing, which starts
				// the appearing phase exactly once.
				PortalAppearing=true;
				PortalHumanThrow=false;
			
				//transformation
				PortalMirrorTransform.position=PortalThrowStartTransform.position;
				PortalMirrorTransform.rotation=PortalFocusTransform.rotation;
			
				//shoot the portal towards the aim target
                PortalMirrorObj.SetActive(true);

                // Clearing the velocity ensures each launch starts from rest, whatever motion
                // remained from the last throw.
                PortalRigidBody.isKinematic=false;
                PortalRigidBody.velocity=Vector3.zero;

                // Only the horizontal aim is kept; the vertical force is fixed at 100. For
                // example, aiming straight along +z gives the force (0, 100, 510).
                dir=aimTarget.position-PortalThrowStartTransform.position;
				dir.Normalize();
				dir.x=dir.x*510;
				dir.z=dir.z*510;

				PortalRigidBody.AddForce(dir.x,100,dir.z);
			}

			
		// THE PORTAL HAS APPEARED
		if(PortalAppearing){
			//open full
			PortalCameraCount++;

			// PortalCameraCount is reset to 0 in PortalThrowSetup, so the portal camera stays on
			// for exactly one appearing frame and is switched off on the second.
			if(PortalCameraCount==2) PortalCameraObj.SetActive(false);
				
			// Starting from 0.1 and adding 0.05 per frame, the width reaches 1 after roughly 18
			// frames. Only the width check ends the phase and starts the countdown at 5; the
			// height grows at the same rate beside it.
			if(PortalXScale<1)PortalXScale+=0.05f;
			else 	{
				PortalAppearing=false;
                EnterCounterObj.SetActive(true);
                EnterCounterNo=5;
                EnterCounterWait=0;
                EnterCounterRenderer.material.mainTexture=SpinCountNosTexture[EnterCounterNo];
                EnterCounterTrans.LookAt(CameraTransform,Vector3.up);
			}

            if(PortalYScale<1)PortalYScale+=0.05f;

			Vector3 scale=PortalMirrorTransform.localScale;
			scale.x=PortalXScale;
			scale.y=PortalYScale;
			PortalMirrorTransform.localScale=scale;
		}
  


  		//get distance to the Ranger to check if we are too close 
		else{
			// LookAt can tilt the portal, so only the yaw is kept and the portal stays upright.
			if(PortalFunctioning){
			    PortalMirrorTransform.LookAt(PortalFocusTransform);
                angles=PortalMirrorTransform.eulerAngles;
                x=angles.y;
                PortalMirrorTransform.rotation=Quaternion.Euler(0,x,0);
			}

			RangerDistance=Vector3.Distance(PortalMirrorTransform.position,Ranger.position);
		        	
			// PortalHumanArrived makes this trigger once per arrival, even if the Ranger stays
			// close.
			if( RangerDistance < 1.9f && !PortalHumanArrived){
				//maximize the field of view for a quicker transition
				//set up for human entering

				PortalHumanArrived=true;

				//---set up for the transition
				PortalArriveCount=0;
				// The view is widened to 120 here and narrowed back over the next frames by the
				// block below.
				GameCamera.fieldOfView=120;
 				FieldView=120;
				FieldViewAccel=0;
			 
				HumanObj.SetActive(false);
		    	// Uses the spawn index chosen by PortalChange, so the human lands where the portal
		    	// camera was placed.
		    	HumanTransform.position=HumanSpawnTransform[PortalCameraNo].position;
	           	GameCameraTransform.position=HumanTransform.position;

				//turn off the portal
	            PortalMirrorObj.SetActive(false);
				PortalRigidBody.isKinematic=true;

				//Fade to Black
                OurDinoMainLoop.FadeInSetup();
  			}


			// PortalArriveCount becomes 1 on the same frame as the trigger, so the human is shown
			// again at once.
			if(PortalHumanArrived){//got through the portal, go down on the other side
				PortalArriveCount++;
			
				if(PortalArriveCount==1){
					HumanObj.SetActive(true);
					OurWeaponStateController.UnHolsterGun();
					PortalMirrorObj.SetActive(false);	

					// we have arrived - turn portal loading off
					for( iLoop=1;iLoop<MapAreaMax;iLoop++)OurDinoMainLoop.MapPortalAreaLoaded[iLoop]=false;
				}
				
				// The step grows by 1.6 each frame: 120 goes to 118.4, 115.2, 110.4, 104, 96,
				// 86.4, 75.2 and 62.4, then to 48, which is clamped to 60. On the next frame the
				// else branch ends the arrival.
				if(FieldView>60){
					FieldViewAccel+=1.6f;
					FieldView-=FieldViewAccel;
					if(FieldView<=60)FieldView=60;
					GameCamera.fieldOfView=FieldView;

				}else{
					PortalHumanArrived=false;
					GameCamera.fieldOfView=60;
					EnterCounterObj.SetActive(false);
					// Clearing PortalOn lets KeysUpdate accept a new throw.
					PortalOn=false;	
				}
			}

            // count down which leads into the portal
            if (EnterCounterObj.activeSelf)
            {
                    EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
                EnterCounterWait++;
                // EnterCounterWait must pass 50, so each number stays up for 51 frames. From 5
                // down to 0 the portal stays open for about 255 frames.
                if (EnterCounterWait>50)
                {
                    EnterCounterWait=0;
                    EnterCounterNo--;
                    if (EnterCounterNo > 0)EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];

                    // The count ran out without an arrival: the portal closes and the counter is
                    // reset to 5 for the next throw.
                    if (EnterCounterNo == 0)
                    {
                        EnterCounterObj.SetActive(false);

                        EnterCounterNo = 5;
                        EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];

                        PortalMirrorObj.SetActive(false);
                        PortalRigidBody.isKinematic = true;

                        PortalOn = false;
                        PortalFunctioning = false;
                        // we are free to turn off the extra map levels - they will be reloaded if we are near them
                        for (iLoop = 1; iLoop < MapAreaMax; iLoop++) OurDinoMainLoop.MapPortalAreaLoaded[iLoop] = false;
                    }
                   
                }

            }
		}
		
	}
}

	public virtual void PortalThrowSetup () {
		// A second throw is ignored while a portal is active; Update or Restart must clear
		// PortalOn first.
		if(PortalOn)return;
		PortalOn=true;

		//select Spawn Point
		PortalChange();

		//play throw animation
		HumanAnimation.CrossFade("AssassinThrow");

		//reset mirror scale
		PortalXScale=0.1f;
		// The size must match the 0.1 starting point that Update grows from.
		PortalYScale=0.1f;
		Vector3 scale=PortalMirrorTransform.localScale;
		scale.x=0.1f;
		scale.y=0.1f;
		PortalMirrorTransform.localScale=scale;
		
		PortalArriveCount=0;
		PortalCameraCount=0;

        // stop the count down
        EnterCounterNo = 5;
        EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
        EnterCounterObj.SetActive(false);

		PortalCameraObj.SetActive(true);
        // The mirror stays hidden until the throw animation finishes and Update launches it.
        PortalMirrorObj.SetActive(false);
		
		PortalHumanThrow=true;
		PortalHumanArrived=false;
		PortalAppearing=false;
		// PortalFunctioning makes Update turn the portal to face PortalFocusTransform.
		PortalFunctioning=true;
		
		//reset physics
		PortalRigidBody.isKinematic=true;	
	}
	
	public virtual void  PortalChange () {
	    //Change to new Spawn Point

		//Turning off arrival
		PortalHumanArrived=false;
		
		// The integer Random.Range excludes its upper bound, so the index runs from 0 to
		// HumanSpawnMax-1.
		PortalCameraNo=Random.Range(0,HumanSpawnMax);

		PortalCameraTransform.position=HumanSpawnTransform[PortalCameraNo].position;
		PortalCameraTransform.rotation=HumanSpawnTransform[PortalCameraNo].rotation;
		
		// load level of area nearest the Portal spawn point
		for( iLoop=1;iLoop<MapAreaMax;iLoop++){
			// Each area within 135 units of the spawn that is not yet loaded is marked loaded and
			// portal-loaded, then its scene is loaded additively. For example, area 3 loads
			// "Map3". Only the last async handle is kept.
			MapAreaDistance=Vector3.Distance(MapArea[iLoop].position,PortalCameraTransform.position);
			if( MapAreaDistance < 135   && !OurDinoMainLoop.MapAreaLoaded[iLoop]){ //need this area loaded
				OurDinoMainLoop.MapAreaLoaded[iLoop]=true;

				//turn on portal loading
				OurDinoMainLoop.MapPortalAreaLoaded[iLoop]=true;

				MapAreaString="Map"+iLoop.ToString("f0");	
				async=Application.LoadLevelAdditiveAsync(MapAreaString);
			}
		}
		
		// raise the portal camera above the spawn point
		Vector3 position=PortalCameraTransform.position;
		// Raises the portal camera 3.1 units above the spawn point.
		position.y=position.y+3.1f;
		PortalCameraTransform.position=position;
	}


	/// <summary>
	/// Resets the same flags, counters, countdown and physics state as a finished portal, from
	/// whatever phase it was in.
	/// </summary>
	public virtual void  Restart () {
		PortalOn=false;
		PortalHumanThrow=false;
		PortalHumanArrived=false;
		PortalAppearing=false;
		PortalFunctioning=false;
		PortalArriveCount=0;
		PortalCameraCount=0;
		
		// turn Portal loading off
		for( iLoop=1;iLoop<MapAreaMax;iLoop++)OurDinoMainLoop.MapPortalAreaLoaded[iLoop]=false;

        // stop the count down
        EnterCounterNo = 5;
        EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
        EnterCounterObj.SetActive(false);

		PortalMirrorObj.SetActive(false);
		PortalRigidBody.isKinematic=true;
	}
}
