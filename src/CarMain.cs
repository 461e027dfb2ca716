/*
 * Runs a drivable vehicle each frame. It turns keyboard axes or an on-screen joystick into steer,
 * motor, brake and handbrake values on the first CarControl, and moves the ranger between walking
 * and seated states. The phase flags JeepEnter, JeepExit, JeepPickRiffle and JeepLayRiffle steer
 * Update: a Setup method raises a flag and starts animations, and Update clears the flag when the
 * matching animation stops playing. While the rifle is raised, FireButtonClicked launches a
 * simulated bullet. RiffleFire then advances it each frame, HitSomething resolves any hit, and
 * EndBulletCam returns to the scope. Fuel, trophy counts and game-mode flags are read from and
 * written to PlayerPrefs.
 */
using System;
using UnityEngine;


[Serializable]
public class CarMain : MonoBehaviour
{
	/// <summary>
	/// Only element 0 is used: Start reads its CarSettings, and every SendInput call passes
	/// Cars[0].
	/// </summary>
	public CarControl[] Cars;
	/// <summary>
	/// When false, Update returns at once, and StopJeep hides the whole vehicle hierarchy.
	/// </summary>
	public bool JeepOn = false;
	public bool MobileVersion = false;
	public bool AssassinGame = false;
	public bool IceAgeGame = false;
	public bool Safari2Game = false;
	public bool Dino2Game = false;
	public bool TrophyHuntGame = false;
	public bool DinoSafariGame = false;
	public bool Safari4x4Game = false;
	public bool CanJeepDrive = true;
	/// <summary>
	/// Selects which gear logic SendInput uses. Restart sets it to false, so after a restart the
	/// direct gear-selection branch is taken.
	/// </summary>
	public bool ReverseRequiresStop = true;
	public GameObject SnowObj;
	public Transform SnowAreaTransform;
	public GameObject HumanObj;
	public Transform HumanTransform;
	public Animation HumanAnimation;
	public GameObject HumanWaterSplash;
	public bool RangerDead;
	/// <summary>
	/// A scratch value that Update reuses for several different measurements: to the vehicle, the
	/// portal mirror, the snow area and the mines. It only holds its meaning until the next
	/// assignment.
	/// </summary>
	public float RangerDistance;
	public GameObject HumanSubObj;
	public Transform HumanSubTransform;
	public Animation HumanSubAnimation;
	public GameObject HumanSubWaterSplash;
	public GameObject HumanSubRealShadowObj;
	public Transform HumanExitTestTransform;
	public GameObject DriverObj;
	public GameObject DriverColObj;
	public GameObject DriverDieObj;
	public Rigidbody DriverColRigidBody;
	public NavMeshAgent JeepNavMeshAgent;
	public GameObject JeepNavMeshAgentObstacle;
	public bool JeepGlassBreaking;
	public GameObject JeepWindScreenObj;
	public GameObject JeepGlassOutsideObj;
	public GameObject JeepGlassFrontObj;
	public Rigidbody JeepGlassFrontRigidBody;
	public Animation JeepGlassFrontAnimation;
	public GameObject JeepGlassInsideObj;
	public Rigidbody JeepGlassInsideRigidBody;
	public Animation JeepGlassInsideAnimation;
	public GameObject RiffleObj;
	public Animation JeepRiffleAnimation;
	public GameObject JeepAllObj;
	/// <summary>
	/// Driver mode. While set, SendInput returns without touching the car, and Update keeps
	/// choosing new nav-mesh destinations. DriverSteerSetUp sets it; JeepLayRiffleSetup and Restart
	/// clear it.
	/// </summary>
	public bool DriverSteer;
	public bool JeepDead;
	public bool BrakeGoAction;
	public bool BrakeStopAction;
	/// <summary>
	/// Each of these four phase flags is raised by its Setup method and cleared in Update once the
	/// matching animation has stopped. The Setup methods return early while another phase flag is
	/// set.
	/// </summary>
	public bool JeepEnter;
	public bool JeepExit;
	public bool JeepPickRiffle;
	public bool JeepLayRiffle;
	public Transform JeepTransform;
	public Transform JeepStartTransform;
	public Transform CameraRifleBackTransform;
	public Transform CameraRifleFrontTransform;
	public Transform CameraRifleFocusTransform;
	public Rigidbody JeepRigidBody;
	public GameObject JeepShadwoRealObj;
	public GameObject JeepShadwoObj;
	public GameObject JeepDoorRealShadowObj;
	public Animation JeepDoorAnimation;
	public Transform JeepHumanInsideTrans;
	public Transform JeepHumanExitTrans;
	/// <summary>
	/// The Time.time after which SendInput may stop the idle sound. It is pushed
	/// killEngineSoundTimeout seconds ahead on every frame the car moves forward.
	/// </summary>
	public float killEngine = 0f;
	public float killEngineSoundTimeout = 3f;
	public CarControl m_Car;
	/// <summary>
	/// Written by SendInput. forwardValue and reverseValue are both kept non-negative by splitting
	/// the vertical input at zero.
	/// </summary>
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
	public GameObject ItemStrapAmountObj;
	public GameObject ItemMediKitAmountObj;
	public GameObject GasCanisterObj;
	public GameObject GunAimTarget;
	public GameObject CarSmokeObj;
	public GameObject GasCansGUIObj;
	public GameObject WeaponsGUIObj;
	public GameObject WalkButtonGUIObj;
	public GameObject ZoomGUIObj;
	public GameObject DriverSteerGUIObj;
	public GameObject BrakeGoGUIObj;
	public GameObject BrakeStopGUIObj;
	public bool UnlimtedGas;
	/// <summary>
	/// GasLevels drops fuel by one percent each time its frame counter exceeds this value. Restart
	/// sets it to 75, or to 125 in the two driver modes outside the tutorial.
	/// </summary>
	public int GasCountWait = 75;
	public int GasLevelCountNo;
	/// <summary>
	/// Fuel percent, 0 to 100. GasCansNo counts spare cans, and each can refills the tank to 100.
	/// </summary>
	public int GasLevelNo;
	public int GasCansNo;
	/// <summary>
	/// GasLevels switches only indices 0 to 3, as a four-step gauge.
	/// </summary>
	public GameObject[] GasCansGUIImageObj = new GameObject[5];
	public UILabel GasCansNoLabel;
	public UILabel GasCansPercentLabel;
	/// <summary>
	/// Zoom fraction from 0 to 1, shared by the zoom keys and the slider. ZoomTouchUpdate maps it
	/// to field of view.
	/// </summary>
	public float ZoomKeyY = 0f;
	public float OldZoomKeyY = 0f;
	public Transform BulletTransform;
	public Camera BulletCamera;
	public float BulletCamFieldView;
	public float BulletCamViewAm;
	public GameObject Bullet60ImageObj;
	public GameObject BulletImageObj;
	public GameObject BulletObj;
	public GameObject BulletCameraObj;
	public bool BulletFiring;
	/// <summary>
	/// Bullet step per frame in units, the bullet's distance from the camera, and its accumulated
	/// drop per frame.
	/// </summary>
	public float BulletSpeed;
	public float BulletDistance;
	public float BulletHeight;
	/// <summary>
	/// While true, RiffleFire eases the bullet backward and ends the bullet camera after 121
	/// frames. FireButtonClicked resets it to false for every new flight.
	/// </summary>
	public bool BulletSlowMo;
	public GameObject BulletRendObj;
	public ParticleRenderer BulletPartRend;
	public int BulletHitWait;
	public LayerMask BulletLayerMask = new LayerMask();
	public float BulletRemainDistance = 0f;
	public LayerMask ExitLayerMask = new LayerMask();
	public RaycastHit RayHitSomething = new RaycastHit();
	public bool ZoomSfx = false;
	public float ZoomLength = 0f;
	public bool ScopeZooming = false;
	public bool DisplayScope = false;
	public UISlider ScopeZoomSliderUI;
	public GameObject CameraObj;
	public Camera OurCamera;
	public float FarClipPlaneMax;
	/// <summary>
	/// Rounds left in the rifle's clip, 3 when full. RiffleBulletSetup shows one icon per round
	/// using RiffleBulletGUIObj indices 1 to 3.
	/// </summary>
	public int JeepRifleBulletsNo;
	public GameObject RiffleAllObj;
	public GameObject RiffleBulletObj;
	public GameObject[] RiffleBulletGUIObj = new GameObject[4];
	public GameObject ZoomOffButtonObj;
	public GameObject TouchRiffleObj;
	public GameObject TouchScreenObj;
	public GameObject ZoomScopeImage;
	public GameObject ScopeZoomGUIObj;
	public GameObject CompoundBowObj;
	public UIJoystick OurUIJoystick;
	public UIJoystick OurUIRightJoystick;
	public GameObject JoystickGUIObj;
	public GameObject JoystickRightGUIObj;
	public GameObject PortalMirrorObj;
	public Transform PortalMirrorTransform;
	public GameObject JeepEnterCounterObj;
	public Transform JeepEnterCounterTrans;
	public Renderer JeepEnterCounterRenderer;
	/// <summary>
	/// Re-entry countdown shown after exiting. It starts at 5 and falls by one every 21 frames, so
	/// the vehicle cannot be entered again for about 105 frames.
	/// </summary>
	public int JeepEnterCounterNo;
	public int JeepEnterCounterWait;
	/// <summary>
	/// Indexed by JeepEnterCounterNo, which takes the values 5 down to 1 while a texture is shown.
	/// </summary>
	public Texture[] SpinCountNosTexture = new Texture[6];
	public Transform CameraTransform;
	public CarWheel OurCarWheel1;
	public CarWheel OurCarWheel2;
	public CarWheel OurCarWheel3;
	public CarWheel OurCarWheel4;
	public float speedForward;
	public float speedSideways;
	public RaycastHit OurRayHit = new RaycastHit();
	/// <summary>
	/// Fire cooldown. A shot is accepted only when Time.time exceeds TimeSinceLastPlay plus
	/// MinTimeBetweenPlays.
	/// </summary>
	public float TimeSinceLastPlay;
	public float MinTimeBetweenPlays;
	/// <summary>
	/// Frame counter that spaces the water raycast out to every 21st driving frame.
	/// </summary>
	public int WaterCheckCount;
	public RaycastHit WaterRayHitSomething = new RaycastHit();
	public GameObject WaterSplash;
	public Transform WaterSplashTransform;
	public Transform JeepWaterDetectTrans;
	public GameObject HitParticles;
	public AudioClip HitSound;
	public AudioSource EngineStartSound;
	public AudioSource EngineIdleSound;
	public AudioSource HeartBeatSound;
	public AudioSource GlassSmashSound;
	public AudioSource ZoomSound;
	public AudioSource RiffleFireSound;
	public AudioSource RiffleReloadSound;
	private int iLoop = 0;
	private int PrefAmount = 0;
	private Vector3 angles;
	public float angleH = 0f;
	public float angleV = 0f;
	private CarSettings m_CarSettings;
	/// <summary>
	/// Arms gear changes in the ReverseRequiresStop path. It is set when the car is nearly stopped
	/// with no pedal pressed, and cleared as soon as any brake input appears.
	/// </summary>
	private bool m_bBrakeRelease;
	private bool m_bAccelRelease;
	/// <summary>
	/// Compared against plain speeds and against squared speeds in SendInput. As a squared speed,
	/// 0.2 corresponds to about 0.45 units per second.
	/// </summary>
	private float GEARSPEEDMIN = 0.2f;
	/// <summary>
	/// Per-layer cull distances handed to the camera. Only element 2 is changed here, and it always
	/// follows the far clip plane.
	/// </summary>
	public float[] distances = new float[32];
	public GameObject MineExposion;
	/// <summary>
	/// For each mine, indices 1 to 3, the number of consecutive frames the seated ranger has been
	/// within 6 units. Above 90 the mine explodes.
	/// </summary>
	public int[] ProxMineExplodeCount = new int[4];
	public AudioSource[] ProxMinesSound = new AudioSource[4];
	public int[] GetAwardsData = new int[17];
	/// <summary>
	/// Start loads indices 1 to 9 from PlayerPrefs. EndBulletCam increments index 7 and saves it.
	/// </summary>
	public int[] GetTrophyData = new int[20];
	private Vector3 NavDestination;
	/// <summary>
	/// Copied from the scene controller. It chooses between JeepShadwoRealObj (when true) and
	/// JeepShadwoObj.
	/// </summary>
	private bool HighestVersion = false;
	public GameObject AnimalsObj;
	public DinosaurMainLoop OurDinoMainLoop;
	public Quest OurQuest;
	public AHorseCharacterController OurHorse;
	public NavMeshAgent OurHorseNavAgent;
	public GunAimer OurGunAimer;
	public ShooterGameCamera OurShooterGameCamera;
	public WeaponStateController OurWeaponStateController;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurAIHumanCharController;
	/// <summary>
	/// Caches the ranger transform and version flags, then turns each stored mode flag into a bool.
	/// Only a stored 1 enables a mode; an absent key reads as 0 and leaves the mode off.
	/// </summary>
	public virtual void Awake()
	{
		HumanTransform = OurSceneController.RangerTransform;
		HighestVersion = OurSceneController.HighestVersion;
		MobileVersion = OurSceneController.MobileVersion;
		PrefAmount = PlayerPrefs.GetInt("AssassinGame");
		if (PrefAmount == 1)
		{
			AssassinGame = true;
		}
		else
		{
			AssassinGame = false;
		}
		PrefAmount = PlayerPrefs.GetInt("IceAgeGame");
		if (PrefAmount == 1)
		{
			IceAgeGame = true;
		}
		else
		{
			IceAgeGame = false;
		}
		PrefAmount = PlayerPrefs.GetInt("Safari2Game");
		if (PrefAmount == 1)
		{
			Safari2Game = true;
		}
		else
		{
			Safari2Game = false;
		}
		PrefAmount = PlayerPrefs.GetInt("Dino2Game");
		if (PrefAmount == 1)
		{
			Dino2Game = true;
		}
		else
		{
			Dino2Game = false;
		}
		PrefAmount = PlayerPrefs.GetInt("TrophyHuntGame");
		if (PrefAmount == 1)
		{
			TrophyHuntGame = true;
		}
		else
		{
			TrophyHuntGame = false;
		}
		PrefAmount = PlayerPrefs.GetInt("DinoSafariGame");
		if (PrefAmount == 1)
		{
			DinoSafariGame = true;
		}
		else
		{
			DinoSafariGame = false;
		}
		PrefAmount = PlayerPrefs.GetInt("Safari4x4Game");
		if (PrefAmount == 1)
		{
			Safari4x4Game = true;
		}
		else
		{
			Safari4x4Game = false;
		}
	}
	/// <summary>
	/// Each pair assigns 0 and then the stored value, so the stored value is what remains. Only
	/// slots 1 to 9 are loaded here.
	/// </summary>
	public virtual void Start()
	{
		m_CarSettings = (CarSettings)Cars[0].GetComponent(typeof(CarSettings));
		MobileVersion = OurSceneController.MobileVersion;
		GetTrophyData[1] = 0;
		GetTrophyData[1] = PlayerPrefs.GetInt("TrophyEmblemDataAmount1");
		GetTrophyData[2] = 0;
		GetTrophyData[2] = PlayerPrefs.GetInt("TrophyEmblemDataAmount2");
		GetTrophyData[3] = 0;
		GetTrophyData[3] = PlayerPrefs.GetInt("TrophyEmblemDataAmount3");
		GetTrophyData[4] = 0;
		GetTrophyData[4] = PlayerPrefs.GetInt("TrophyEmblemDataAmount4");
		GetTrophyData[5] = 0;
		GetTrophyData[5] = PlayerPrefs.GetInt("TrophyEmblemDataAmount5");
		GetTrophyData[6] = 0;
		GetTrophyData[6] = PlayerPrefs.GetInt("TrophyEmblemDataAmount6");
		GetTrophyData[7] = 0;
		GetTrophyData[7] = PlayerPrefs.GetInt("TrophyEmblemDataAmount7");
		GetTrophyData[8] = 0;
		GetTrophyData[8] = PlayerPrefs.GetInt("TrophyEmblemDataAmount8");
		GetTrophyData[9] = 0;
		GetTrophyData[9] = PlayerPrefs.GetInt("TrophyEmblemDataAmount9");
	}
	/// <summary>
	/// Handles only one state per frame. A dead ranger takes the last branch; otherwise a running
	/// phase runs and returns, or the walking/driving logic runs.
	/// </summary>
	public virtual void Update()
	{
		// With the vehicle off nothing below runs, bullet flight included.
		if (!JeepOn)
		{
			return;
		}
		// Read every frame, so the dead branch takes over on the first frame after the ranger
		// dies.
		RangerDead = OurAIHumanCharController.RangerDead;
		// Glass cleanup runs before any phase handling, so it completes even during boarding or
		// exiting.
		JeepGlassSmash();
		if (!RangerDead)
		{
			// In driver mode the nav agent wanders. When it is within 1 unit of its target and no
			// path is being computed, it takes a random spawn point at least 40 units away.
			// Range(0, 40) yields 0 to 39, so HumanSpawnTransform needs at least 40 entries.
			if ((JeepNavMeshAgent != null) && (DriverSteer && (JeepNavMeshAgent.enabled && ((JeepNavMeshAgent.remainingDistance < 1f) && !JeepNavMeshAgent.pathPending))))
			{
				NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
				while (Vector3.Distance(NavDestination, JeepTransform.position) < 40f)
				{
					NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
				}
				JeepNavMeshAgent.SetDestination(NavDestination);
				JeepNavMeshAgent.Resume();
			}
			// Called before any phase returns, so a bullet in flight keeps moving whatever phase
			// follows.
			RiffleFire();
			// Countdown trace: the wait counter triggers at 21, and the number steps 5, 4, 3, 2,
			// 1, 0. A new texture is shown for 1 to 5; at 0 the counter is hidden instead, which
			// satisfies the re-entry check further down.
			if (JeepEnterCounterObj.activeSelf)
			{
				JeepEnterCounterTrans.LookAt(CameraTransform, Vector3.up);
				JeepEnterCounterWait++;
				if (JeepEnterCounterWait > 20)
				{
					JeepEnterCounterWait = 0;
					JeepEnterCounterNo--;
					if (JeepEnterCounterNo > 0)
					{
						JeepEnterCounterRenderer.material.mainTexture = SpinCountNosTexture[JeepEnterCounterNo];
					}
					if (JeepEnterCounterNo == 0)
					{
						EngineIdleSound.volume = 0.8f;
						EngineIdleSound.Stop();
						JeepEnterCounterObj.SetActive(false);
					}
				}
			}
			// Boarding. The seated model is pinned to the seat each frame and the walking
			// transform follows it. When EnterJeep stops, driving is allowed and the driving UI
			// returns. The return keeps driving input from running during boarding.
			if (JeepEnter)
			{
				HumanSubTransform.position = JeepHumanInsideTrans.position;
				HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
				HumanTransform.position = HumanSubTransform.position;
				if (!HumanSubAnimation.IsPlaying("EnterJeep"))
				{
					CanJeepDrive = true;
					JeepEnter = false;
					JeepGlassOutsideObj.SetActive(false);
					if (DinoSafariGame || Safari4x4Game)
					{
						DriverSteerGUIObj.SetActive(true);
						DriverColObj.SetActive(false);
					}
					WalkButtonGUIObj.SetActive(true);
					ZoomGUIObj.SetActive(true);
					RadarObj.SetActive(true);
					PauseAreaObj.SetActive(true);
				}
				return;
			}
			// Exiting. JeepExitSetup cleared CanJeepDrive, so this SendInput call sends zero
			// throttle and full handbrake whatever handbrakeValue holds.
			if (JeepExit)
			{
				handbrakeValue = 1f;
				SendInput(Cars[0]);
				// The seated model is pinned to the seat only for the first 1.1 seconds of
				// ExitJeep; after that it is no longer repositioned here.
				if (HumanSubAnimation["ExitJeep"].time < 1.100000023841858)
				{
					HumanSubTransform.position = JeepHumanInsideTrans.position;
					HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
					HumanTransform.position = HumanSubTransform.position;
				}
				// When ExitJeep ends, the ranger is moved to the exit point that JeepExitSetup
				// checked. Walking controls and the pistol come back, and the re-entry countdown
				// starts at 5.
				if (!HumanSubAnimation.IsPlaying("ExitJeep"))
				{
					JeepExit = false;
					OurDinoMainLoop.FadeInSetup();
					HumanTransform.position = JeepHumanExitTrans.position;
					angles = HumanTransform.eulerAngles;
					angleH = angles.y;
					angleV = 0f;
					HumanObj.SetActive(true);
					OurWeaponStateController.UnHolsterGun();
					OurShooterGameCamera.CanJeepDrive = false;
					OurAIHumanCharController.RangerInJeep = false;
					if (!OurDinoMainLoop.GyroOn)
					{
						JoystickRightGUIObj.SetActive(true);
					}
					OurAIHumanCharController.UsePistol();
					OurAIHumanCharController.RangerAbleToEnter = true;
					HumanSubObj.SetActive(false);
					GunAimTarget.SetActive(false);
					JeepDoorRealShadowObj.SetActive(false);
					CarSmokeObj.SetActive(false);
					JeepEnterCounterObj.SetActive(true);
					JeepEnterCounterNo = 5;
					JeepEnterCounterWait = 0;
					JeepEnterCounterRenderer.material.mainTexture = SpinCountNosTexture[JeepEnterCounterNo];
					JeepEnterCounterTrans.LookAt(CameraTransform, Vector3.up);
					WeaponsGUIObj.SetActive(true);
					// JeepEnterSetup sets this to 12; walking play gets 4.25 back here.
					OurHorseNavAgent.stoppingDistance = 4.25f;
					if (JoystickGUIObj.activeSelf)
					{
						OurUIJoystick.ResetPoJoystick();
					}
					if (JoystickRightGUIObj.activeSelf)
					{
						OurUIRightJoystick.ResetPoJoystick();
					}
					RadarObj.SetActive(true);
					PauseAreaObj.SetActive(true);
					return;
				}
			}
			else if (JeepPickRiffle)
			{
				handbrakeValue = 1f;
				SendInput(Cars[0]);
				HumanSubTransform.position = JeepHumanInsideTrans.position;
				HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
				HumanTransform.position = HumanSubTransform.position;
				if (!DisplayScope && !HumanSubAnimation.IsPlaying("HumanPickUpRiffle"))
				{
					TouchScreenObj.SetActive(true);
					ZoomOffButtonObj.SetActive(true);
					RadarObj.SetActive(true);
					PauseAreaObj.SetActive(true);
					if (DinoSafariGame || Safari4x4Game)
					{
						if (DriverSteer)
						{
							BrakeGoGUIObj.SetActive(true);
							DriverObj.SetActive(true);
						}
						BrakeStopGUIObj.SetActive(false);
					}
					if (!OurShooterGameCamera.GyroOn)
					{
						JoystickGUIObj.SetActive(true);
					}
					DisplayScope = true;
				}
				// Desktop controls while scoped. W/S or the arrow keys change zoom by 0.05 per
				// frame, so a full zoom from 0 to 1 takes 20 frames. Space lowers the rifle, and a
				// left click fires.
				if (DisplayScope && !MobileVersion)
				{
					if (Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow))
					{
						ZoomKeyY += 0.05f;
						ZoomKeyTouch();
					}
					if (Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow))
					{
						ZoomKeyY -= 0.05f;
						ZoomKeyTouch();
					}
					if (Input.GetKeyUp("w") || (Input.GetKeyUp("s") || (Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow))))
					{
						ZoomSound.Stop();
					}
					if (Input.GetKeyDown("space"))
					{
						JeepLayRiffleSetup();
					}
					if (Input.GetMouseButtonDown(0))
					{
						FireButtonClicked();
					}
				}
				return;
			}
			else if (JeepLayRiffle)
			{
				// JeepLayRiffleSetup plays HumanPickUpRiffle backward. When it stops, driving
				// control and the driving UI return, while the seat pinning below runs on every
				// frame of this phase.
				if (!HumanSubAnimation.IsPlaying("HumanPickUpRiffle"))
				{
					JeepLayRiffle = false;
					CanJeepDrive = true;
					if (DinoSafariGame || Safari4x4Game)
					{
						DriverSteerGUIObj.SetActive(true);
						DriverColObj.SetActive(false);
					}
					WalkButtonGUIObj.SetActive(true);
					ZoomGUIObj.SetActive(true);
					RadarObj.SetActive(true);
					PauseAreaObj.SetActive(true);
					JoystickGUIObj.SetActive(true);
				}
				HumanSubTransform.position = JeepHumanInsideTrans.position;
				HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
				HumanTransform.position = HumanSubTransform.position;
				return;
			}
			else
			{
				// Walking or driving. Beyond 80 units from the ranger, both vehicle shadows are
				// hidden and the rest of the frame is skipped.
				RangerDistance = Vector3.Distance(JeepTransform.position, HumanTransform.position);
				if (RangerDistance >= 80)
				{
					JeepShadwoRealObj.SetActive(false);
					JeepShadwoObj.SetActive(false);
					return;
				}
				else
				{
					// Re-enabled only when both shadows are off, so HighestVersion decides once
					// each time the ranger comes back within range.
					if (!JeepShadwoRealObj.activeSelf && !JeepShadwoObj.activeSelf)
					{
						if (HighestVersion)
						{
							JeepShadwoRealObj.SetActive(true);
						}
						else
						{
							JeepShadwoObj.SetActive(true);
						}
					}
				}
				// Boarding starts automatically within 2 units, provided the ranger is not
				// driving, riding or dead, is allowed to enter, and no countdown is showing. Fuel
				// is reloaded from PlayerPrefs on each try. With no cans, no fuel and limited gas,
				// only the fuel panel appears.
				if (!JeepEnterCounterObj.activeSelf && (!CanJeepDrive && (!RangerDead && (!OurAIHumanCharController.HorseRide && (!OurAIHumanCharController.BikeRide && (OurAIHumanCharController.RangerAbleToEnter && (RangerDistance < 2f)))))))
				{
					GasLevelNo = PlayerPrefs.GetInt("GasLevelNo");
					GasCansNo = PlayerPrefs.GetInt("GasCansNo");
					if (GasCansNo == 0 && (GasLevelNo == 0 && !UnlimtedGas))
					{
						GasCansGUIObj.SetActive(true);
					}
					else
					{
						// For example, 3 cans and 45 percent show as "x3" and "45%".
						GasCansNoLabel.text = "x" + GasCansNo.ToString("f0");
						GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";
						// In this mode boarding is also refused within 5 units of the portal
						// mirror. RangerDistance is overwritten by that measurement.
						if (AssassinGame)
						{
							RangerDistance = Vector3.Distance(PortalMirrorTransform.position, HumanTransform.position);
							if (RangerDistance > 5f)
							{
								JeepEnterSetup();
							}
						}
						else
						{
							JeepEnterSetup();
						}
					}
				}
				// Snow is hidden at 115 units or more from the snow area and shown again inside
				// that range.
				if (AssassinGame || IceAgeGame)
				{
					RangerDistance = Vector3.Distance(SnowAreaTransform.position, HumanTransform.position);
					if (RangerDistance >= 115)
					{
						SnowObj.SetActive(false);
					}
					else
					{
						if (!SnowObj.activeSelf)
						{
							SnowObj.SetActive(true);
						}
					}
				}
				// Everything below runs only while driving.
				if (!CanJeepDrive)
				{
					return;
				}
				// Desktop only: a left click starts the exit and Space raises the rifle.
				if (!MobileVersion)
				{
					if (Input.GetMouseButtonDown(0))
					{
						JeepExitSetup();
					}
					if (Input.GetKeyDown("space"))
					{
						JeepPickRiffleSetup();
					}
				}
				// The seat is pinned before input so the ranger stays in place while the car
				// moves.
				HumanSubTransform.position = JeepHumanInsideTrans.position;
				HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
				HumanTransform.position = HumanSubTransform.position;
				SendInput(Cars[0]);
				if (!UnlimtedGas)
				{
					GasLevels();
				}
				// Mines 1 to 3 are checked; index 0 is skipped. Within 6 units the warning pitch
				// doubles and a counter climbs. On the 91st consecutive frame the mine explodes,
				// is switched off for the animals and the controller, and the ranger dies. Leaving
				// range resets the counter and the pitch.
				for (iLoop = 1; iLoop < 4; iLoop++)
				{
					if (OurAIHumanCharController.ProxMineActive[iLoop])
					{
						RangerDistance = Vector3.Distance(HumanSubTransform.position, OurAIHumanCharController.ProxMineTransform[iLoop].position);
						if (RangerDistance < 6)
						{
							ProxMinesSound[iLoop].pitch = 2f;
							ProxMineExplodeCount[iLoop] = ProxMineExplodeCount[iLoop] + 1;
							if (ProxMineExplodeCount[iLoop] > 90)
							{
								UnityEngine.Object.Instantiate(MineExposion, OurAIHumanCharController.ProxMineTransform[iLoop].position, OurAIHumanCharController.ProxMineTransform[iLoop].rotation);
								AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
								OurAIHumanCharController.TurnMineOff(iLoop);
								OurAIHumanCharController.OnDie();
								return;
							}
						}
						else
						{
							ProxMinesSound[iLoop].pitch = 1f;
							ProxMineExplodeCount[iLoop] = 0;
						}
					}
				}
				// One HumanSteerRight clip is scrubbed as a steering pose, restarting at 0.4
				// whenever it is not playing. Positive steer plays it backward down to 0.1 and
				// holds there. Negative steer plays it forward up to 0.9 and holds. With zero
				// steer the clip keeps whatever speed it last had.
				if (steerValue > 0)
				{
					if (!HumanSubAnimation.IsPlaying("HumanSteerRight"))
					{
						HumanSubAnimation.CrossFade("HumanSteerRight");
						HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.4f;
					}
					if (HumanSubAnimation["HumanSteerRight"].normalizedTime <= 0.1f)
					{
						HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.1f;
						HumanSubAnimation["HumanSteerRight"].speed = 0f;
					}
					else
					{
						HumanSubAnimation["HumanSteerRight"].speed = -1f;
					}
				}
				if (steerValue < 0)
				{
					if (!HumanSubAnimation.IsPlaying("HumanSteerRight"))
					{
						HumanSubAnimation.CrossFade("HumanSteerRight");
						HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.4f;
					}
					if (HumanSubAnimation["HumanSteerRight"].normalizedTime >= 0.9f)
					{
						HumanSubAnimation["HumanSteerRight"].normalizedTime = 0.9f;
						HumanSubAnimation["HumanSteerRight"].speed = 0f;
					}
					else
					{
						HumanSubAnimation["HumanSteerRight"].speed = 1f;
					}
				}
				// Water check every 21 frames, casting up to 10 units down. On a Water hit the
				// splash sits 0.03 above the surface: a detector at y 5 hitting at distance 2 puts
				// it at 3.03. A ray that hits nothing leaves the splash as it was.
				WaterCheckCount++;
				if (WaterCheckCount >= 21)
				{
					WaterCheckCount = 0;
					if (Physics.Raycast(JeepWaterDetectTrans.position, -Vector3.up, out WaterRayHitSomething, 10f))
					{
						if (WaterRayHitSomething.collider.tag == "Water")
						{
							if (!WaterSplash.activeSelf)
							{
								WaterSplash.SetActive(true);
							}
							WaterSplashTransform.position = new Vector3(WaterSplashTransform.position.x,JeepWaterDetectTrans.position.y - WaterRayHitSomething.distance + 0.03f,WaterSplashTransform.position.z);
						}
						else
						{
							if (WaterSplash.activeSelf)
							{
								WaterSplash.SetActive(false);
							}
						}
					}
				}
				return;
			}
		}
		else
		{
			// Runs every frame while the ranger is dead. It turns off driving, the rifle and the
			// driver UI, stops the nav agent, and lets the engine pitch follow the coasting speed.
			CanJeepDrive = false;
			OurShooterGameCamera.CanJeepDrive = false;
			OurAIHumanCharController.CanJeepDrive = false;
			RiffleAllObj.SetActive(false);
			JoystickGUIObj.SetActive(false);
			if (JeepDead)
			{
				JoystickRightGUIObj.SetActive(false);
			}
			ZoomOffButtonObj.SetActive(false);
			TouchRiffleObj.SetActive(false);
			ZoomScopeImage.SetActive(false);
			if (DinoSafariGame || Safari4x4Game)
			{
				DriverSteerGUIObj.SetActive(false);
				BrakeGoGUIObj.SetActive(false);
				BrakeStopGUIObj.SetActive(false);
				DriverObj.SetActive(false);
				if (DriverSteer)
				{
					DriverDieObj.SetActive(true);
				}
				DriverColObj.SetActive(false);
			}
			if (JeepNavMeshAgent != null)
			{
				if (JeepNavMeshAgent.enabled)
				{
					JeepNavMeshAgent.Stop();
				}
				JeepNavMeshAgent.enabled = false;
			}
			GasCansGUIObj.SetActive(false);
			WalkButtonGUIObj.SetActive(false);
			ZoomGUIObj.SetActive(false);
			TouchScreenObj.SetActive(false);
			ScopeZoomGUIObj.SetActive(false);
			JeepRiffleAnimation.Play("RiffleInJeep");
			// Positive speed is reduced by 0.05, then divided by 6 and clamped to 0 to 2.5. A
			// speed of 6.05 gives 1.0, and standing still or reversing gives 0, below SendInput's
			// 0.75 floor.
			speedForward = Vector3.Dot(JeepRigidBody.velocity, JeepTransform.forward);
			if (speedForward > 0)
			{
				speedForward -= 0.05f;
			}
			float deadPitch = Mathf.Clamp(speedForward / 6f, 0f, 2.5f);
			EngineIdleSound.pitch = deadPitch;
		}
	}
	/// <summary>
	/// Turns input into CarControl inputs, chooses the gear and sets the engine pitch. In driver
	/// mode it returns at once and leaves the car's inputs as they were.
	/// </summary>
	public virtual void SendInput(CarControl Car)
	{
		if (DriverSteer)
		{
			return;
		}
		if (!MobileVersion)
		{
			if (CanJeepDrive)
			{
				// Vertical input is split in two: +0.7 gives forward 0.7 and reverse 0, while -0.4
				// gives forward 0 and reverse 0.4.
				steerValue = Mathf.Clamp(Input.GetAxis("Horizontal"), -1f, 1f);
				forwardValue = Mathf.Clamp(Input.GetAxis("Vertical"), 0f, 1f);
				reverseValue = -1f * Mathf.Clamp(Input.GetAxis("Vertical"), -1f, 0f);
				handbrakeValue = Mathf.Clamp(Input.GetAxis("Jump"), 0f, 1f);
			}
		}
		else
		{
			if (CanJeepDrive)
			{
				steerValue = Mathf.Clamp(OurUIJoystick.position.x, -1f, 1f);
				forwardValue = Mathf.Clamp(OurUIJoystick.position.y, 0f, 1f);
				reverseValue = -1f * Mathf.Clamp(OurUIJoystick.position.y, -1f, 0f);
				// The joystick path has no handbrake control, so it is always 0 while driving.
				handbrakeValue = 0f;
			}
		}
		// Pause or lost control overrides every value with a full-stop request, including any
		// handbrakeValue the caller set first.
		if (!CanJeepDrive || OurSceneController.GamePaused)
		{
			steerValue = 0f;
			forwardValue = 0f;
			reverseValue = 0f;
			handbrakeValue = 1f;
		}
		// speedSideways is squared below, so later comparisons test squared lateral speed.
		// magnitude is the angular speed.
		speedForward = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
		speedSideways = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
		float magnitude;
		magnitude = Car.rigidbody.angularVelocity.magnitude;
		float speedSq;
		speedSq = speedForward * speedForward;
		speedSideways = speedSideways * speedSideways;
		float trueAccel = 0f;
		float brakeStart = 0f;
		// Gears change only while m_bBrakeRelease is armed. Near standstill (squared speed under
		// 0.2) with no pedal pressed, the gear resets to neutral and the release is armed.
		if (ReverseRequiresStop)
		{
			if (speedSq < GEARSPEEDMIN && (forwardValue == 0 && reverseValue == 0))
			{
				m_bBrakeRelease = true;
				Car.gearInput = 0;
			}
			if (Car.gearInput >= 0 && forwardValue == 0 || Car.gearInput < 0 && reverseValue == 0)
			{
				m_bAccelRelease = true;
			}
			if (m_bBrakeRelease)
			{
				// When stopped, the pedal chooses the gear. If both pedals are pressed, forward is
				// checked last and wins.
				if (speedSq < GEARSPEEDMIN)
				{
					if (reverseValue > 0)
					{
						Car.gearInput = -1;
					}
					if (forwardValue > 0)
					{
						Car.gearInput = 1;
					}
				}
				else
				{
					// While moving, the gear flips to match the direction of travel only when
					// lateral and angular speed are both small and a pedal is pressed.
					if (speedSideways < GEARSPEEDMIN && magnitude < GEARSPEEDMIN)
					{
						if (speedForward > 0 && Car.gearInput <= 0)
						{
							if (forwardValue > 0 || reverseValue > 0)
							{
								Car.gearInput = 1;
							}
						}
						if (speedForward < 0 && Car.gearInput >= 0)
						{
							if (forwardValue > 0 || reverseValue > 0)
							{
								Car.gearInput = -1;
							}
						}
					}
				}
			}
			// In reverse the pedals swap roles: the reverse input drives and the forward input
			// brakes. Any brake input disarms gear changes until the car stops again with both
			// pedals released.
			if (Car.gearInput < 0)
			{
				trueAccel = reverseValue;
				brakeStart = forwardValue;
			}
			else
			{
				trueAccel = forwardValue;
				brakeStart = reverseValue;
			}
			if (brakeStart > 0)
			{
				m_bBrakeRelease = false;
			}
		}
		else
		{
			// Direct path: above 0.2 forward speed the car is always in forward gear, with reverse
			// acting as the brake. When stopped with reverse at 0.5, it goes to gear -1 with motor
			// 0.5 and brake 0.
			if (speedForward > GEARSPEEDMIN)
			{
				Car.gearInput = 1;
				trueAccel = forwardValue;
				brakeStart = reverseValue;
			}
			else
			{
				if (speedForward <= GEARSPEEDMIN && reverseValue > GEARSPEEDMIN)
				{
					Car.gearInput = -1;
					trueAccel = reverseValue;
					brakeStart = 0;
				}
				else
				{
					if (forwardValue > GEARSPEEDMIN && reverseValue <= 0)
					{
						Car.gearInput = 1;
						trueAccel = forwardValue;
						brakeStart = 0;
					}
					else
					{
						// Remaining cases set a gear but leave motor and brake at 0. Forward 0.5
						// with reverse 0.1 matches no earlier branch, so the gear becomes 1 with
						// no throttle.
						if (forwardValue > GEARSPEEDMIN)
						{
							Car.gearInput = 1;
						}
						else
						{
							if (reverseValue > GEARSPEEDMIN)
							{
								Car.gearInput = -1;
							}
							else
							{
								Car.gearInput = 0;
							}
						}
					}
				}
			}
		}
		Car.steerInput = steerValue;
		Car.motorInput = trueAccel;
		Car.brakeInput = brakeStart;
		Car.handbrakeInput = handbrakeValue;
		float pitch;
		// 1 plus speed/6, clamped to 0.75 to 2.5. At rest this gives 1.0, at speed 3 it gives 1.5,
		// at speed -3 it gives 0.75 (clamped up from 0.5), and from speed 9 upward it gives 2.5.
		pitch = Mathf.Clamp(1f + speedForward / 6f, 0.75f, 2.5f);
		EngineIdleSound.pitch = pitch;
		// The sound is stopped only when forward speed is exactly 0 and the timeout has passed, so
		// reversing never stops it here.
		if (speedForward > 0)
		{
			if (!EngineIdleSound.isPlaying)
			{
				EngineIdleSound.Play();
			}
			killEngine = Time.time + killEngineSoundTimeout;
		}
		else
		{
			if (speedForward == 0 && EngineIdleSound.isPlaying && Time.time > killEngine)
			{
				EngineIdleSound.Stop();
			}
		}
	}
	/// <summary>
	/// Enters driver mode and then goes through JeepPickRiffleSetup. Its DriverSteer branch shows
	/// the scope and brake buttons at once, without a pickup animation.
	/// </summary>
	public virtual void DriverSteerSetUp()
	{
		DriverSteer = true;
		BrakeGoAction = false;
		BrakeStopAction = false;
		if (WaterSplash.activeSelf)
		{
			WaterSplash.SetActive(false);
		}
		JeepPickRiffleSetup();
	}
	/// <summary>
	/// Enables the nav agent toward a random spawn point at least 40 units from the vehicle and
	/// starts the engine sounds. In the driver modes it also swaps the Go button for Stop.
	/// </summary>
	public virtual void BrakeGo()
	{
		NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
		while (Vector3.Distance(NavDestination, JeepTransform.position) < 40f)
		{
			NavDestination = OurAIHumanCharController.HumanSpawnTransform[UnityEngine.Random.Range(0, 40)].position;
		}
		JeepNavMeshAgent.enabled = true;
		JeepNavMeshAgent.SetDestination(NavDestination);
		JeepNavMeshAgent.Resume();
		EngineStartSound.Play();
		EngineIdleSound.Play();
		if (DinoSafariGame || Safari4x4Game)
		{
			BrakeGoGUIObj.SetActive(false);
			BrakeStopGUIObj.SetActive(true);
		}
	}
	/// <summary>
	/// Expects JeepNavMeshAgent to be assigned and enabled, as it is after BrakeGo. It stops the
	/// agent before disabling it.
	/// </summary>
	public virtual void BrakeStop()
	{
		JeepNavMeshAgent.Stop();
		JeepNavMeshAgent.enabled = false;
		EngineIdleSound.Stop();
		if (DinoSafariGame || Safari4x4Game)
		{
			BrakeGoGUIObj.SetActive(true);
			BrakeStopGUIObj.SetActive(false);
		}
	}
	/// <summary>
	/// Allows for an agent that is unassigned or already disabled. In the driver modes it hides the
	/// Go, Stop and steer buttons instead of swapping them.
	/// </summary>
	public virtual void PauseBrakeStop()
	{
		if ((JeepNavMeshAgent != null) && JeepNavMeshAgent.enabled)
		{
			JeepNavMeshAgent.Stop();
			JeepNavMeshAgent.enabled = false;
		}
		EngineIdleSound.Stop();
		if (DinoSafariGame || Safari4x4Game)
		{
			BrakeGoGUIObj.SetActive(false);
			BrakeStopGUIObj.SetActive(false);
			DriverSteerGUIObj.SetActive(false);
		}
	}
	/// <summary>
	/// Starts boarding and is refused while any phase is running. It hides walking items and
	/// weapons, sets the camera to follow the vehicle at height 2 and distance 7, enables the
	/// wheels and makes the body dynamic. CanJeepDrive is set only when Update sees EnterJeep
	/// finish.
	/// </summary>
	public virtual void JeepEnterSetup()
	{
		if (JeepEnter || (JeepExit || (JeepPickRiffle || JeepLayRiffle)))
		{
			return;
		}
		JeepEnter = true;
		OurHorse.HorseWhistled = false;
		RadarObj.SetActive(false);
		PauseAreaObj.SetActive(false);
		OurHorseNavAgent.stoppingDistance = 12f;
		OurDinoMainLoop.FadeInSetup();
		if (PortalMirrorObj != null)
		{
			PortalMirrorObj.SetActive(false);
		}
		EngineStartSound.Play();
		EngineIdleSound.volume = 0.8f;
		HumanObj.SetActive(false);
		HumanSubObj.SetActive(true);
		JeepDoorAnimation.Play("DoorEnter");
		HumanSubAnimation.Play("EnterJeep");
		GasCanisterObj.SetActive(false);
		HumanSubRealShadowObj.SetActive(false);
		HumanSubTransform.position = JeepHumanInsideTrans.position;
		HumanSubTransform.rotation = JeepHumanInsideTrans.rotation;
		HumanTransform.position = HumanSubTransform.position;
		JeepDoorRealShadowObj.SetActive(false);
		GunAimTarget.SetActive(false);
		OurShooterGameCamera.CanJeepDrive = true;
		OurAIHumanCharController.RangerInJeep = true;
		OurShooterGameCamera.SmoothFollowJeepHeight = 2;
		OurShooterGameCamera.SmoothFollowJeepDistance = 7;
		OurCarWheel1.CanJeepDrive = true;
		OurCarWheel2.CanJeepDrive = true;
		OurCarWheel3.CanJeepDrive = true;
		OurCarWheel4.CanJeepDrive = true;
		CarSmokeObj.SetActive(true);
		// StopJeep leaves the body kinematic, so it is woken and made dynamic again here.
		JeepRigidBody.WakeUp();
		JeepRigidBody.isKinematic = false;
		handbrakeValue = 0;
		// CanJeepDrive is still false, so this call sends zero throttle and full handbrake.
		SendInput(Cars[0]);
		CompoundBowObj.SetActive(false);
		OurWeaponStateController.CompoundBowOn = false;
		OurAIHumanCharController.RangerInJeep = true;
		OurAIHumanCharController.RangerAbleToEnter = false;
		OurAIHumanCharController.ItemVeiwClose();
		ItemMirrorObj.SetActive(false);
		ItemStrapObj.SetActive(false);
		ItemMediKitObj.SetActive(false);
		ItemStrapAmountObj.SetActive(false);
		ItemMediKitAmountObj.SetActive(false);
		JoystickRightGUIObj.SetActive(false);
		WeaponsGUIObj.SetActive(false);
		if (!UnlimtedGas)
		{
			GasCansGUIObj.SetActive(true);
		}
	}
	/// <summary>
	/// Checks for standing room before exiting and is refused while any phase is running.
	/// </summary>
	public virtual void JeepExitSetup()
	{
		if (JeepEnter || (JeepExit || (JeepPickRiffle || JeepLayRiffle)))
		{
			return;
		}
		// The probe is placed 1.6 units to the vehicle's left and 0.2 back, then raised 3 units in
		// its local y, and a ray is cast down up to 25 units. There is no exit on a miss, on a
		// Wall hit, or when the ground is 0.5 or less below the probe.
		HumanExitTestTransform.position = JeepTransform.position;
		HumanExitTestTransform.position = HumanExitTestTransform.position + JeepTransform.TransformDirection(Vector3.left * 1.6f);
		HumanExitTestTransform.position = HumanExitTestTransform.position + JeepTransform.TransformDirection(-Vector3.forward * 0.2f);
		HumanExitTestTransform.localPosition = new Vector3(HumanExitTestTransform.localPosition.x,HumanExitTestTransform.localPosition.y + 3,HumanExitTestTransform.localPosition.z);
		if (Physics.Raycast(HumanExitTestTransform.position, -Vector3.up, out OurRayHit, 25f, ExitLayerMask))
		{
			if (OurRayHit.collider.tag == "Wall")
			{
				return;
			}
			else
			{
				if (OurRayHit.distance > 0.5f)
				{
					JeepHumanExitTrans.position = HumanExitTestTransform.position;
					// The exit point is set 0.2 above the hit. A probe at y 103 hitting at
					// distance 3.2 puts it at 100.0.
					JeepHumanExitTrans.position = new Vector3(JeepHumanExitTrans.position.x,HumanExitTestTransform.position.y - OurRayHit.distance + 0.2f,JeepHumanExitTrans.position.z);
				}
				else
				{
					return;
				}
			}
		}
		else
		{
			return;
		}
		// From here the exit is committed, and Update completes it when ExitJeep stops.
		JeepExit = true;
		RadarObj.SetActive(false);
		PauseAreaObj.SetActive(false);
		CanJeepDrive = false;
		handbrakeValue = 1;
		JeepDoorAnimation.Play("DoorExit");
		HumanSubAnimation.Play("ExitJeep");
		HumanSubRealShadowObj.SetActive(true);
		JeepDoorRealShadowObj.SetActive(true);
		HumanWaterSplash.SetActive(false);
		HumanSubWaterSplash.SetActive(false);
		WaterSplash.SetActive(false);
		JeepGlassOutsideObj.SetActive(true);
		if (DinoSafariGame || Safari4x4Game)
		{
			DriverSteerGUIObj.SetActive(false);
			DriverObj.SetActive(false);
			DriverColObj.SetActive(false);
			BrakeGoGUIObj.SetActive(false);
			BrakeStopGUIObj.SetActive(false);
		}
		GasCansGUIObj.SetActive(false);
		WalkButtonGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		CarSmokeObj.SetActive(false);
		HeartBeatSound.Stop();
	}
	/// <summary>
	/// Raises the rifle: it closes any open quest, stops driving and holds the handbrake.
	/// </summary>
	public virtual void JeepPickRiffleSetup()
	{
		if (JeepEnter || (JeepExit || (JeepPickRiffle || JeepLayRiffle)))
		{
			return;
		}
		if (OurQuest.QuestObj.activeSelf)
		{
			OurQuest.QuestClose();
		}
		JeepPickRiffle = true;
		RadarObj.SetActive(false);
		PauseAreaObj.SetActive(false);
		CanJeepDrive = false;
		handbrakeValue = 1;
		// In driver mode there is no pickup animation. The scope and driver UI appear now with
		// DisplayScope already true, so Update skips its one-time scope setup.
		if (DriverSteer)
		{
			OurShooterGameCamera.ZoomInEnd();
			TouchScreenObj.SetActive(true);
			ZoomOffButtonObj.SetActive(true);
			RadarObj.SetActive(true);
			PauseAreaObj.SetActive(true);
			if (DriverSteer)
			{
				BrakeGoGUIObj.SetActive(true);
				DriverObj.SetActive(true);
				DriverColObj.SetActive(true);
			}
			BrakeStopGUIObj.SetActive(false);
			if (!OurShooterGameCamera.GyroOn)
			{
				JoystickGUIObj.SetActive(true);
			}
			DisplayScope = true;
		}
		else
		{
			// Otherwise the pickup animations play forward, and Update shows the scope when
			// HumanPickUpRiffle stops.
			OurShooterGameCamera.CameraJeepZoom = true;
			DisplayScope = false;
			HumanSubAnimation.CrossFade("HumanPickUpRiffle");
			JeepRiffleAnimation.CrossFade("RifflePickUp");
			HumanSubAnimation["HumanPickUpRiffle"].speed = 1;
			JeepRiffleAnimation["RifflePickUp"].speed = 1;
			JoystickGUIObj.SetActive(false);
		}
		OurShooterGameCamera.CameraJeepZoomOut = false;
		if (DriverSteer)
		{
			OurShooterGameCamera.SmoothFollowJeepTarget = CameraRifleBackTransform;
		}
		else
		{
			OurShooterGameCamera.SmoothFollowJeepTarget = CameraRifleFocusTransform;
		}
		// Starts unzoomed, at a 60 degree field of view, with the far plane, the layer 2 cull
		// distance and the fog end all at the scene maximum.
		ZoomLength = 60;
		OurCamera.fieldOfView = ZoomLength;
		OurCamera.farClipPlane = OurDinoMainLoop.FarClipPlaneMax;
		distances[2] = OurCamera.farClipPlane;
		OurCamera.layerCullDistances = distances;
		RenderSettings.fogEndDistance = OurDinoMainLoop.FarClipPlaneMax;
		if (DinoSafariGame || Safari4x4Game)
		{
			DriverSteerGUIObj.SetActive(false);
		}
		WalkButtonGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		JeepRifleBulletsNo = 3;
	}
	/// <summary>
	/// Lowers the rifle. Unlike the other Setup methods it may run while JeepPickRiffle is set,
	/// which is the state it ends. It also ends driver mode by stopping the nav agent and enabling
	/// the obstacle.
	/// </summary>
	public virtual void JeepLayRiffleSetup()
	{
		if (JeepEnter || (JeepExit || JeepLayRiffle))
		{
			return;
		}
		JeepLayRiffle = true;
		// The focus target is replaced by the front transform, so later non-driver pickups aim the
		// camera there.
		CameraRifleFocusTransform = CameraRifleFrontTransform;
		RadarObj.SetActive(false);
		PauseAreaObj.SetActive(false);
		JeepPickRiffle = false;
		DisplayScope = false;
		if (JeepNavMeshAgent != null)
		{
			JeepNavMeshAgentObstacle.SetActive(true);
			if (JeepNavMeshAgent.enabled)
			{
				JeepNavMeshAgent.Stop();
				JeepNavMeshAgent.enabled = false;
			}
		}
		OurShooterGameCamera.CameraJeepZoomOut = true;
		OurShooterGameCamera.CameraJeepZoom = false;
		OurShooterGameCamera.InJeepRifleCam = false;
		ZoomSound.Stop();
		ZoomSfx = false;
		HeartBeatSound.Stop();
		JeepRigidBody.WakeUp();
		JeepRigidBody.isKinematic = false;
		ZoomLength = 60;
		OurCamera.fieldOfView = ZoomLength;
		OurCamera.farClipPlane = OurDinoMainLoop.FarClipPlaneMax;
		distances[2] = OurCamera.farClipPlane;
		OurCamera.layerCullDistances = distances;
		// Fog end is fixed at 70 here, whereas raising the rifle uses FarClipPlaneMax.
		RenderSettings.fogEndDistance = 70;
		OurShooterGameCamera.ZoomLength = ZoomLength;
		DriverSteer = false;
		if (DinoSafariGame || Safari4x4Game)
		{
			DriverObj.SetActive(false);
			BrakeGoGUIObj.SetActive(false);
			BrakeStopGUIObj.SetActive(false);
		}
		HumanSubObj.SetActive(true);
		RiffleObj.SetActive(true);
		TouchScreenObj.SetActive(false);
		ZoomOffButtonObj.SetActive(false);
		GunAimTarget.SetActive(false);
		ZoomScopeImage.SetActive(false);
		ScopeZoomGUIObj.SetActive(false);
		JoystickGUIObj.SetActive(false);
		RiffleAllObj.SetActive(false);
		RiffleBulletGUIObj[1].SetActive(false);
		RiffleBulletGUIObj[2].SetActive(false);
		RiffleBulletGUIObj[3].SetActive(false);
		// Both clips jump to their end and play at speed -1, which reverses the pickup. Update
		// waits for HumanPickUpRiffle to stop.
		HumanSubAnimation["HumanPickUpRiffle"].normalizedTime = 1;
		JeepRiffleAnimation["RifflePickUp"].normalizedTime = 1;
		HumanSubAnimation["HumanPickUpRiffle"].speed = -1;
		JeepRiffleAnimation["RifflePickUp"].speed = -1;
		HumanSubAnimation.CrossFade("HumanPickUpRiffle");
		JeepRiffleAnimation.CrossFade("RifflePickUp");
		if (HighestVersion)
		{
			JeepShadwoRealObj.SetActive(true);
		}
		else
		{
			JeepShadwoObj.SetActive(true);
		}
	}
	/// <summary>
	/// Ends an in-flight bullet early with one last raycast over the rest of a 145-unit range. A
	/// bullet that has travelled 100 units checks 45 more.
	/// </summary>
	public virtual void RifleEndBulletCam()
	{
		if (BulletFiring)
		{
			if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, 145 - BulletDistance, BulletLayerMask))
			{
				HitSomething();
			}
		}
		EndBulletCam();
	}
	/// <summary>
	/// Goes back from the bullet camera to the scope. The joystick is first shown unless the gyro
	/// is on, then hidden again on desktop. On mobile the touch fire and zoom-off buttons return.
	/// </summary>
	public virtual void EndBulletCam()
	{
		RiffleBulletObj.SetActive(false);
		BulletFiring = false;
		CameraObj.SetActive(true);
		ScopeZoomGUIObj.SetActive(true);
		if (!OurShooterGameCamera.GyroOn)
		{
			JoystickGUIObj.SetActive(true);
		}
		OurUIJoystick.ResetPoJoystick();
		if (!MobileVersion)
		{
			JoystickGUIObj.SetActive(false);
		}
		else
		{
			TouchScreenObj.SetActive(true);
			ZoomOffButtonObj.SetActive(true);
		}
		// Shots whose recorded BulletDistance exceeds 95 add one to trophy slot 7, which is saved
		// at once.
		if (BulletDistance > 95)
		{
			GetTrophyData[7] = GetTrophyData[7] + 1;
			PlayerPrefs.SetInt("TrophyEmblemDataAmount7", GetTrophyData[7]);
		}
		TouchRiffleObj.SetActive(false);
		RadarObj.SetActive(true);
		PauseAreaObj.SetActive(true);
		RiffleBulletSetup();
		HeartBeatSound.Play();
	}
	/// <summary>
	/// Passes the hit to the gun aimer and broadcasts OnFire with the hit point to the animals.
	/// </summary>
	public virtual void HitSomething()
	{
		OurGunAimer.RayHitSomething = RayHitSomething;
		AnimalsObj.BroadcastMessage("OnFire", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
		// In the driver modes, a hit on the driver's collider calls JeepDie and skips any other
		// effects.
		if (DinoSafariGame || Safari4x4Game)
		{
			if (RayHitSomething.rigidbody == DriverColRigidBody)
			{
				OurAIHumanCharController.JeepDie();
				return;
			}
		}
		// A hit on the inner glass shatters the windscreen. Any other hit spawns particles and
		// sound, unless the dino loop already reports a bullet hit.
		if (RayHitSomething.rigidbody == JeepGlassInsideRigidBody)
		{
			JeepWindScreenObj.SetActive(false);
			JeepGlassFrontObj.SetActive(true);
			JeepGlassInsideObj.SetActive(true);
			GlassSmashSound.pitch = 1f;
			GlassSmashSound.Play();
			JeepGlassBreaking = true;
			OurDinoMainLoop.AwayTweenerBegin();
		}
		else
		{
			if (!OurDinoMainLoop.BulletHitSomething)
			{
				UnityEngine.Object.Instantiate(HitParticles, RayHitSomething.point, RayHitSomething.transform.rotation);
				AudioSource.PlayClipAtPoint(HitSound, RayHitSomething.transform.position, 0.6f);
			}
		}
	}
	/// <summary>
	/// Reads the hit from OurGunAimer.RayHitSomething and ignores HitPoint. A hit on either glass
	/// rigidbody gives the same shatter as HitSomething.
	/// </summary>
	public virtual void OnFire(Vector3 HitPoint)
	{
		if (OurGunAimer.RayHitSomething.rigidbody == JeepGlassFrontRigidBody)
		{
			JeepWindScreenObj.SetActive(false);
			JeepGlassFrontObj.SetActive(true);
			JeepGlassInsideObj.SetActive(true);
			GlassSmashSound.pitch = 1f;
			GlassSmashSound.Play();
			JeepGlassBreaking = true;
			OurDinoMainLoop.AwayTweenerBegin();
		}
		else
		{
			if (OurGunAimer.RayHitSomething.rigidbody == JeepGlassInsideRigidBody)
			{
				JeepWindScreenObj.SetActive(false);
				JeepGlassFrontObj.SetActive(true);
				JeepGlassInsideObj.SetActive(true);
				GlassSmashSound.pitch = 1f;
				GlassSmashSound.Play();
				JeepGlassBreaking = true;
				OurDinoMainLoop.AwayTweenerBegin();
			}
		}
	}
	/// <summary>
	/// Completes a shatter once the front shard animation stops. The shards are hidden, but the
	/// windscreen stays off until Restart turns it on again.
	/// </summary>
	public virtual void JeepGlassSmash()
	{
		if (JeepGlassBreaking && !JeepGlassFrontAnimation.isPlaying)
		{
			JeepGlassBreaking = false;
			JeepGlassFrontObj.SetActive(false);
			JeepGlassInsideObj.SetActive(false);
		}
	}
	/// <summary>
	/// Called once per driving frame when gas is limited. With GasCountWait at 75, a tick comes
	/// every 76 frames, so a full tank lasts 7600 frames.
	/// </summary>
	public virtual void GasLevels()
	{
		if (OurSceneController.GamePaused || UnlimtedGas)
		{
			return;
		}
		GasLevelCountNo++;
		if (GasLevelCountNo > GasCountWait)
		{
			GasLevelCountNo = 0;
			// At a tick, one percent is used. At 0 a spare can refills to 100, and with no cans
			// left the exit is started. The state is saved to PlayerPrefs on every tick.
			if (GasLevelNo > 0)
			{
				GasLevelNo--;
				GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";
			}
			else
			{
				if (GasCansNo > 0)
				{
					GasLevelNo = 100;
					GasCansNo--;
					GasCansNoLabel.text = "x" + GasCansNo.ToString("f0");
					GasCansPercentLabel.text = GasLevelNo.ToString("f0") + "%";
				}
				else
				{
					JeepExitSetup();
				}
			}
			PlayerPrefs.SetInt("GasCansNo", GasCansNo);
			PlayerPrefs.SetInt("GasLevelNo", GasLevelNo);
			PlayerPrefs.Save();
		}
		// Gauge bands: 71 to 100 shows index 3, 36 to 70 index 2, 11 to 35 index 1, and 0 to 10
		// index 0.
		if (GasLevelNo > 70)
		{
			GasCansGUIImageObj[3].SetActive(true);
			GasCansGUIImageObj[2].SetActive(false);
			GasCansGUIImageObj[1].SetActive(false);
			GasCansGUIImageObj[0].SetActive(false);
		}
		else
		{
			if (GasLevelNo > 35)
			{
				GasCansGUIImageObj[2].SetActive(true);
				GasCansGUIImageObj[3].SetActive(false);
				GasCansGUIImageObj[1].SetActive(false);
				GasCansGUIImageObj[0].SetActive(false);
			}
			else
			{
				if (GasLevelNo > 10)
				{
					GasCansGUIImageObj[1].SetActive(true);
					GasCansGUIImageObj[3].SetActive(false);
					GasCansGUIImageObj[2].SetActive(false);
					GasCansGUIImageObj[0].SetActive(false);
				}
				else
				{
					GasCansGUIImageObj[0].SetActive(true);
					GasCansGUIImageObj[3].SetActive(false);
					GasCansGUIImageObj[2].SetActive(false);
					GasCansGUIImageObj[1].SetActive(false);
				}
			}
		}
	}
	public virtual void ZoomSfxOn()
	{
		if (!ZoomSound.isPlaying)
		{
			ZoomSound.Play();
		}
	}
	public virtual void ZoomSfxOff()
	{
		ZoomSound.Stop();
	}
	/// <summary>
	/// Stops the zoom sound only while ZoomKeyY still equals the last slider value. Key zooming
	/// since the last slider move keeps it playing.
	/// </summary>
	public virtual void ZoomCheckSfxOff()
	{
		if (OldZoomKeyY == ZoomKeyY)
		{
			ZoomSound.Stop();
		}
	}
	/// <summary>
	/// Slider callback. It records the slider value as both the current and the last-seen zoom.
	/// </summary>
	public virtual void ZoomTouched()
	{
		ZoomKeyY = ScopeZoomSliderUI.sliderValue;
		OldZoomKeyY = ZoomKeyY;
		ZoomTouchUpdate();
	}
	/// <summary>
	/// Clamps to 0 to 1 and moves the slider to match, so keys and slider stay in step.
	/// </summary>
	public virtual void ZoomKeyTouch()
	{
		ZoomKeyY = Mathf.Clamp(ZoomKeyY, 0, 1);
		ScopeZoomSliderUI.sliderValue = ZoomKeyY;
		ZoomTouchUpdate();
	}
	/// <summary>
	/// Field of view runs from 60 at zoom 0 down to 1 at full zoom: 60 - 60 is 0, which is raised
	/// to 1. Zoom 0.5 gives 30.
	/// </summary>
	public virtual void ZoomTouchUpdate()
	{
		ZoomLength = 60 - 60 * ZoomKeyY;
		if (ZoomLength < 1)
		{
			ZoomLength = 1;
		}
		// Far plane and fog widen as the view narrows, to FarClipPlaneMax + 60 - FOV, so a 30
		// degree view adds 30 units. This uses this component's FarClipPlaneMax, while the Setup
		// methods use OurDinoMainLoop's.
		OurCamera.farClipPlane = FarClipPlaneMax + 60 - ZoomLength;
		distances[2] = OurCamera.farClipPlane;
		OurCamera.layerCullDistances = distances;
		OurCamera.fieldOfView = ZoomLength;
		RenderSettings.fogEndDistance = FarClipPlaneMax + 60 - ZoomLength;
	}
	/// <summary>
	/// Refused while the dino loop reports a bullet hit and until the cooldown has passed.
	/// </summary>
	public virtual void FireButtonClicked()
	{
		if (OurDinoMainLoop.BulletHitSomething)
		{
			return;
		}
		ZoomSound.Stop();
		ZoomSfx = false;
		if (Time.time > MinTimeBetweenPlays + TimeSinceLastPlay && DisplayScope)
		{
			TimeSinceLastPlay = Time.time;
			RadarObj.SetActive(false);
			PauseAreaObj.SetActive(false);
			TouchScreenObj.SetActive(false);
			ZoomOffButtonObj.SetActive(false);
			RiffleFireSound.Play();
			// The clip counts 3, 2, 1: the first two shots wait 0.5 s, and the third reloads to 3
			// and waits 0.75 s.
			JeepRifleBulletsNo--;
			if (JeepRifleBulletsNo < 1)
			{
				RiffleReloadSound.Play();
				MinTimeBetweenPlays = 0.75f;
				JeepRifleBulletsNo = 3;
			}
			else
			{
				MinTimeBetweenPlays = 0.5f;
			}
			RiffleBulletSetup();
			OurDinoMainLoop.BulletHitSomething = false;
			// A bullet still in flight is resolved first with one raycast over the rest of 145
			// units, at least 1. On a hit the new shot ends there.
			if (BulletFiring)
			{
				BulletRemainDistance = 145 - BulletDistance;
				if (BulletRemainDistance < 1)
				{
					BulletRemainDistance = 1;
				}
				if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, BulletRemainDistance, BulletLayerMask))
				{
					HitSomething();
					EndBulletCam();
					return;
				}
			}
			// A new shot starts at the camera. Targets within 30 units are resolved at once;
			// otherwise the bullet camera takes over, 1.25 ahead of the camera, at 2.5 units per
			// frame with a 90 degree view.
			BulletTransform.position = CameraTransform.position;
			BulletTransform.rotation = CameraTransform.rotation;
			if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, 30f, BulletLayerMask))
			{
				HitSomething();
				EndBulletCam();
			}
			else
			{
				BulletFiring = true;
				BulletTransform.position = BulletTransform.position + BulletTransform.TransformDirection(Vector3.forward * 1.25f);
				RiffleBulletObj.SetActive(true);
				BulletSpeed = 2.5f;
				BulletDistance = 0;
				BulletHeight = 0;
				BulletHitWait = 0;
				if (!MobileVersion)
				{
					BulletCamera.farClipPlane = 60;
				}
				BulletCamFieldView = 90;
				BulletCamera.fieldOfView = BulletCamFieldView;
				BulletCamViewAm = 0;
				BulletSlowMo = false;
				Bullet60ImageObj.SetActive(false);
				ScopeZoomGUIObj.SetActive(false);
				JoystickGUIObj.SetActive(false);
				TouchRiffleObj.SetActive(true);
				CameraObj.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Moves the bullet once per frame while BulletFiring is set. It is called from Update.
	/// </summary>
	public virtual void RiffleFire()
	{
		if (BulletFiring)
		{
			if (BulletSlowMo)
			{
				BulletHitWait++;
				if (BulletHitWait > 120)
				{
					EndBulletCam();
				}
				BulletTransform.position = BulletTransform.position + BulletTransform.TransformDirection(Vector3.forward * -(BulletDistance * 0.0003f));
				BulletCamera.fieldOfView = 45;
			}
			else
			{
				// Each frame probes 8 units ahead, a little more than one step of at most 2.5
				// units.
				if (Physics.Raycast(BulletTransform.position, BulletTransform.TransformDirection(Vector3.forward), out RayHitSomething, 8f, BulletLayerMask))
				{
					HitSomething();
					EndBulletCam();
				}
				else
				{
					// Past 25 units the view narrows by a growing step of 0, 0.025, 0.05 and so
					// on. At about 2.5 units per frame, the 175-unit limit comes after roughly 70
					// frames, so around 60 narrowing frames take the view from 90 to roughly 46.
					if (BulletCamFieldView > 25 && BulletDistance > 25)
					{
						BulletCamFieldView -= BulletCamViewAm;
						BulletCamera.fieldOfView = BulletCamFieldView;
						BulletCamViewAm += 0.025f;
					}
					BulletTransform.position = BulletTransform.position + BulletTransform.TransformDirection(Vector3.forward * BulletSpeed);
					// The drop grows by 0.0000011 each frame, and speed falls by 0.0002 per frame
					// with a floor of 0.1.
					BulletTransform.position = new Vector3(BulletTransform.position.x,BulletTransform.position.y - BulletHeight,BulletTransform.position.z);
					BulletHeight += 0.0000011f;
					BulletSpeed -= 0.0002f;
					if (BulletSpeed < 0.1f)
					{
						BulletSpeed = 0.1f;
					}
					BulletDistance = Vector3.Distance(BulletTransform.position, CameraTransform.position);
					if (BulletDistance > 175)
					{
						EndBulletCam();
					}
				}
			}
		}
	}
	/// <summary>
	/// Shows one icon per round left: 2 rounds light indices 1 and 2. Any value of 3 or more shows
	/// three icons, and 0 or less shows none.
	/// </summary>
	public virtual void RiffleBulletSetup()
	{
		RiffleBulletGUIObj[1].SetActive(false);
		RiffleBulletGUIObj[2].SetActive(false);
		RiffleBulletGUIObj[3].SetActive(false);
		if (JeepRifleBulletsNo >= 1)
		{
			RiffleBulletGUIObj[1].SetActive(true);
		}
		if (JeepRifleBulletsNo >= 2)
		{
			RiffleBulletGUIObj[2].SetActive(true);
		}
		if (JeepRifleBulletsNo >= 3)
		{
			RiffleBulletGUIObj[3].SetActive(true);
		}
	}
	/// <summary>
	/// Returns the vehicle to its starting state after a restart. All phases are cleared and the
	/// rifle, glass and UI are reset.
	/// </summary>
	public virtual void Restart()
	{
		RangerDead = false;
		JeepDead = false;
		HumanTransform = OurSceneController.RangerTransform;
		HighestVersion = OurSceneController.HighestVersion;
		MobileVersion = OurSceneController.MobileVersion;
		JeepAllObj.SetActive(true);
		CanJeepDrive = false;
		JeepEnter = false;
		JeepExit = false;
		JeepPickRiffle = false;
		JeepLayRiffle = false;
		ScopeZooming = false;
		DisplayScope = false;
		BulletFiring = false;
		CarSmokeObj.SetActive(false);
		HumanSubRealShadowObj.SetActive(false);
		HumanWaterSplash.SetActive(false);
		HumanSubWaterSplash.SetActive(false);
		WaterSplash.SetActive(false);
		RiffleObj.SetActive(true);
		GasCountWait = 75;
		// In the driver modes outside the tutorial, the vehicle is placed at the ranger with the
		// current spawn point's rotation, and fuel drains more slowly at 125. Otherwise it goes to
		// JeepStartTransform.
		if (DinoSafariGame || Safari4x4Game)
		{
			if (OurDinoMainLoop.Tutorial)
			{
				JeepTransform.position = JeepStartTransform.position;
				JeepTransform.rotation = JeepStartTransform.rotation;
			}
			else
			{
				GasCountWait = 125;
				JeepTransform.position = OurAIHumanCharController.HumanTransform.position;
				JeepTransform.rotation = OurAIHumanCharController.HumanSpawnTransform[OurAIHumanCharController.SpawnNo].rotation;
			}
		}
		else
		{
			JeepTransform.position = JeepStartTransform.position;
			JeepTransform.rotation = JeepStartTransform.rotation;
		}
		JeepGlassBreaking = false;
		JeepWindScreenObj.SetActive(true);
		JeepGlassFrontObj.SetActive(false);
		JeepGlassInsideObj.SetActive(false);
		// Both shadows are cleared first, so exactly one is switched on by HighestVersion.
		JeepShadwoRealObj.SetActive(false);
		JeepShadwoObj.SetActive(false);
		if (HighestVersion)
		{
			JeepShadwoRealObj.SetActive(true);
		}
		else
		{
			JeepShadwoObj.SetActive(true);
		}
		JeepDoorRealShadowObj.SetActive(false);
		JeepRiffleAnimation["RiffleInJeep"].speed = 1;
		JeepRiffleAnimation.Play("RiffleInJeep");
		ZoomOffButtonObj.SetActive(false);
		TouchRiffleObj.SetActive(false);
		TouchScreenObj.SetActive(false);
		ZoomScopeImage.SetActive(false);
		if (DinoSafariGame || Safari4x4Game)
		{
			DriverSteerGUIObj.SetActive(false);
			DriverColObj.SetActive(false);
			BrakeGoGUIObj.SetActive(false);
			BrakeStopGUIObj.SetActive(false);
			DriverObj.SetActive(false);
			DriverDieObj.SetActive(false);
			JeepNavMeshAgent.enabled = false;
		}
		GasCansGUIObj.SetActive(false);
		WalkButtonGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		WalkButtonGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		ScopeZoomGUIObj.SetActive(false);
		RiffleAllObj.SetActive(false);
		ReverseRequiresStop = false;
		DriverSteer = false;
		// CanJeepDrive was cleared above, so only StopJeep's JeepOn hiding applies here, not its
		// parking block.
		StopJeep();
	}
	/// <summary>
	/// Hides the vehicle when JeepOn is false. If the vehicle is being driven, it also parks it.
	/// </summary>
	public virtual void StopJeep()
	{
		if (!JeepOn)
		{
			JeepAllObj.SetActive(false);
			JeepShadwoRealObj.SetActive(false);
			JeepShadwoObj.SetActive(false);
			JeepWindScreenObj.SetActive(false);
		}
		// Parks the vehicle. SendInput runs after CanJeepDrive is cleared, so it sends zero
		// throttle and full handbrake. The wheels are disabled, velocities are zeroed and the body
		// is made kinematic, which JeepEnterSetup reverses on the next boarding.
		if (CanJeepDrive)
		{
			HumanSubObj.SetActive(false);
			CarSmokeObj.SetActive(false);
			CanJeepDrive = false;
			speedForward = 0;
			EngineIdleSound.volume = 0.8f;
			EngineIdleSound.Stop();
			steerValue = 0;
			handbrakeValue = 1;
			SendInput(Cars[0]);
			OurCarWheel1.CanJeepDrive = false;
			OurCarWheel2.CanJeepDrive = false;
			OurCarWheel3.CanJeepDrive = false;
			OurCarWheel4.CanJeepDrive = false;
			JeepEnterCounterObj.SetActive(false);
			JeepRigidBody.velocity = Vector3.zero;
			JeepRigidBody.angularVelocity = Vector3.zero;
			JeepRigidBody.WakeUp();
			JeepRigidBody.isKinematic = true;
			WaterSplash.SetActive(false);
			HeartBeatSound.Stop();
		}
		if (!JeepOn)
		{
			JeepAllObj.SetActive(false);
			JeepShadwoRealObj.SetActive(false);
			JeepShadwoObj.SetActive(false);
			JeepWindScreenObj.SetActive(false);
		}
	}
}
