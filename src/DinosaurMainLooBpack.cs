/*
 * Runs one round of a jeep-based rifle mode in Unity. A navmesh-driven jeep is placed at a random
 * path junction, and the player aims a camera and a zoomable scope; each shot can fly as its own
 * bullet camera. Play moves between a pause menu, a per-kill stats screen, an end-of-trail summary
 * and the menu. Start loads settings and platform tuning and then calls VarInit, which resets
 * every per-round flag. Update, gated by InMenu and InPause, runs either the summary, the stats
 * screen, or the per-frame camera, jeep routing, bullet flight and glass cleanup. Progress and
 * settings live in PlayerPrefs and are mirrored into NGUI labels and bar scales; other objects are
 * reached through SendMessage and BroadcastMessage.
 */
using System;
using UnityEngine;

[Serializable]
public class DinosaurMainLooBpack : MonoBehaviour
{
	/// <summary>
	/// RadarTransform follows Ranger's position each LateUpdate, and RadarNorthTrans is turned
	/// toward NorthTrans in the same step.
	/// </summary>
	public Transform RadarTransform;
	public Transform RadarNorthTrans;
	public Transform NorthTrans;
	public Transform RadarLookAtTransform;
	public Transform CameraRadarTransform;
	public Transform RadarHuntTransform;
	public GameObject RadarObj;
	public Camera RadarCamera;
	public GameObject RadarPointObj;
	public GameObject RadarMapObj;
	public GameObject RadarOccluderObj;
	public GameObject RadarArrowObj;
	public Color RadarNormalColour;
	public Color RadarFlashColour;
	public Renderer RadarRenderer;
	public Material RadarMaterial;
	public Transform Ranger;
	/// <summary>
	/// x holds the yaw, in degrees, copied from RadarLookAtTransform each LateUpdate.
	/// </summary>
	private float x;
	private float y;
	private float z;
	public UILabel GunClipsNoLabel;
	/// <summary>
	/// Scope zoom amount, kept in 0..1 by ZoomKeyTouch and turned into a field of view by
	/// ZoomTouchUpdate.
	/// </summary>
	public float ZoomKeyY = 0;
	/// <summary>
	/// Set only in ZoomTouched; ZoomCheckSfxOff stops the zoom sound whenever ZoomKeyY still equals
	/// it.
	/// </summary>
	public float OldZoomKeyY = 0;
	public Camera CameraGUI;
	public float BulletMaxHeight;
	/// <summary>
	/// Platform flags are loaded from PlayerPrefs in Awake, where a stored 1 sets a flag and any
	/// other value clears it.
	/// </summary>
	public bool IpadVersion = false;
	public bool IphoneVersion = false;
	public bool FreeVersion = false;
	public bool PCVersion = false;
	public bool MacVersion = false;
	public bool AndroidVersion = false;
	/// <summary>
	/// Not read from PlayerPrefs: Awake sets it when either IpadVersion or IphoneVersion is set,
	/// and nothing in this class clears it.
	/// </summary>
	public bool IosVersion = false;
	public bool DebugKeysVersion = false;
	/// <summary>
	/// Assigned in Start, true unless PC or Mac, and read by AnimalsSetUp to decide whether
	/// UpdateOn codes 55 and 56 may be sent.
	/// </summary>
	public bool LowVersion = false;
	public bool AndroidLowVersion = false;
	public bool AndroidMedVersion = false;
	/// <summary>
	/// Base far clip and fog end distance in world units: Start sets 100, lowers it to 80 for low
	/// or medium Android and raises it to 125 on PC or Mac; the open scope adds up to 44 more.
	/// </summary>
	public int FarClipPlaneMax = 0;
	/// <summary>
	/// Set once HaveBoughtSungas exceeds 2 and not cleared by PrefsUpdate; while set, the ShowAds
	/// call in TrailEnd and PauseClicked is skipped.
	/// </summary>
	public bool AdRemove = false;
	public UIJoystick OurUIJoystick;
	public GameObject OurMenuScriptObj;
	public DinosaurSmoothFollow SmoothTarget;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurAIHumanCharController;
	public WeaponStateController OurWeaponStateController;
	public ShooterGameCamera OurShooterGameCamera;
	public GameObject OurAIHumanCharacterObj;
	public GameObject AnimalsObj;
	public Camera OurCamera;
	public GameObject FadeObj;
	public TweenColor FadeTweenColor;
	/// <summary>
	/// Either flag makes Update return right after HealthCheck, so camera, jeep and bullet updates
	/// stop while it is set.
	/// </summary>
	public bool InMenu = false;
	public bool InPause = false;
	public Material DawnMaterial;
	public Material DuskMaterial;
	public Color DawnColor;
	public Color DuskColor;
	/// <summary>
	/// XP percent earned by the last finished trail; set in TrailEnd, added to the XP bar and
	/// zeroed by AwardTweenerFinished.
	/// </summary>
	public float AwardCalc = 0;
	public int SungaAmount = 0;
	/// <summary>
	/// XPBarNo is the whole XP percent shown and saved; XPBarFloatNo keeps the fractional part
	/// between awards.
	/// </summary>
	public int XPBarNo = 0;
	public int HealthBarNo = 0;
	public float XPBarFloatNo = 0;
	public GameObject HitParticles;
	public AudioClip HitSound;
	public Quaternion lookRotation;
	public Vector3 normal;
	/// <summary>
	/// Starts at 2 in AnimalsSetUp and rises by one per bought shop item, deciding how many extra
	/// UpdateOn codes are sent.
	/// </summary>
	public int AnimalsAliveNo = 0;
	public bool[] AnimalsUnlocked= new bool[100];
	public bool ShadowsOn = false;
	public int PrefAm = 0;
	/// <summary>
	/// AnimalsSetUp sets every entry of these four arrays to true; HealthCheck shows the health bar
	/// while any entry is false.
	/// </summary>
	public bool[] ScarbIsTooFar= new bool[12];
	public bool[] BeeIsTooFar= new bool[5];
	public bool[] InsIsTooFar= new bool[3];
	public bool[] VelIsTooFar= new bool[5];
	public Rigidbody JeepDriverRigidBody;
	public Rigidbody JeepWindScreenRigidBody;
	public GameObject[] SprucesAll;
	public System.Object Leafs;
	public GameObject[] FernsAll;
	public System.Object Ferns;
	public GameObject[] BamboosAll;
	public System.Object Bamboos;
	public GameObject SprucesMain;
	/// <summary>
	/// Only slots 1 to 9 are loaded, from TrophyEmblemDataAmount1 to TrophyEmblemDataAmount9; slot
	/// 0 and slots 10 to 19 keep their default.
	/// </summary>
	public int[] GetTrophyData= new int[20];
	public GameObject HivesAllObj;
	public bool[] HiveUsed= new bool[60];
	public Transform[] HivesTransform= new Transform[10];
	public int HiveSpawnMax = 0;
	public Transform[] HiveSpawnTransform= new Transform[70];
	public Transform PterdactylColTrans;
	public Transform DiloColTrans;
	public Transform EuroColTrans;
	public Transform TrexColTrans;
	/// <summary>
	/// Set when the jeep's navmesh velocity is exactly zero in JeepPath, and by VarInit for starts
	/// that wait for a turn choice; VarInit clears it for starts at junction 4 or 34.
	/// </summary>
	public bool JeepStopped = false;
	public GameObject RifleBulletObj;
	/// <summary>
	/// Rounds left in the rifle, 1 to 3; firing the last one plays the reload sound and refills it
	/// to 3.
	/// </summary>
	public int JeepRifleBulletsNo = 0;
	public int BulletHitWait = 0;
	public Transform JeepDriveGoalTransform;
	/// <summary>
	/// Path graph: PathJuncTransform holds junction positions, and PathLeft and PathRight give, per
	/// junction index, the index reached by the left or right arrow, so every stored value must be
	/// a valid index into PathJuncTransform.
	/// </summary>
	public Transform[] PathJuncTransform= new Transform[40];
	public int[] PathLeft= new int[40];
	public int[] PathRight= new int[40];
	public Transform JeepTransform;
	public Transform JeepRangerTransform;
	public Transform DriverTransform;
	public int RndInt = 0;
	public RaycastHit RayHitSomething;
	public NavMeshAgent JeepNavMeshAgent;
	/// <summary>
	/// The junction the jeep came from; JeepPath pairs it with JeepPathJunction, the junction it is
	/// heading to, to pick forced turns.
	/// </summary>
	public int JeepPathPrevJunction = 0;
	public int JeepPathJunction = 0;
	/// <summary>
	/// Set when a route has just been chosen; JeepPath clears it while the jeep is 12.5 or more
	/// units from its goal, so the next arrival can offer the arrows or take a forced turn.
	/// </summary>
	public bool JeepPathChoosen = false;
	public GameObject FireButtonAreaGUIObj;
	public GameObject PauseResumeBoxGUIObj;
	public GameObject PauseOptionsBoxGUIObj;
	public GameObject PauseExitBoxGUIObj;
	public GameObject PauseResumeButtonGUIObj;
	public GameObject PauseOptionsButtonGUIObj;
	public GameObject PauseExitButtonGUIObj;
	public GameObject SungaAwayTweenGUIObj;
	public UITweener SungaAwayTweener;
	public GameObject SungaAwardTweenGUIObj;
	public UITweener SungaAwardTweener;
	public GameObject BloodSlashGUIObj;
	public GameObject BloodSplashGUIObj;
	public UITweener BloodSlashUITweener;
	public UITweener BloodSplashUITweener;
	public GameObject StatsReturnCurveGUIObj;
	public GameObject StatsBorderGUIObj;
	public GameObject StatsDinosHeaderGUIObj;
	public GameObject StatsIOSDinHeaderGUIObj;
	public GameObject TrailEndWordGUIObj;
	public GameObject TrailTimeWordGUIObj;
	public UILabel TrailTimeText;
	public GameObject TrailReturnCurveGUIObj;
	public GameObject NGUIAllObj;
	public Transform XPBarTransform;
	public GameObject XPBarObj;
	public GameObject XPBarGaugeObj;
	public GameObject XPSungaObj;
	public UILabel XPPercentLabel;
	public GameObject XPPercentObj;
	public Transform HealthBarTransform;
	public GameObject HealthBarObj;
	public GameObject HealthBarGaugeObj;
	public UILabel HealthPercentLabel;
	public GameObject HealthPercentObj;
	public bool HealthCheckedYes = false;
	/// <summary>
	/// Frames since the last nearby creature; the health bar hides when the count reaches 75, and
	/// the count stops at 100.
	/// </summary>
	public int HealthAppearCount = 0;
	public UILabel XPSungaLabel;
	public GameObject PauseObj;
	public GameObject ArrowsAllObj;
	public GameObject ArrowLeftObj;
	public GameObject ArrowRightObj;
	public GameObject TouchScreenObj;
	public GameObject JeepWindScreenObj;
	public UIStretch ScopeStretch;
	public GameObject ScopeGUIObj;
	public GameObject ScopeSightGUIObj;
	public GameObject StatsAnimalNameGUIObj;
	public UILabel StatsAnimalNameText;
	public GameObject StatsDistanceGUIObj;
	public UILabel StatsDistanceText;
	public GameObject StatsXPAwardGUIObj;
	public UILabel StatsXPAwardText;
	/// <summary>
	/// Rifle round icons are addressed as slots 1 to 3, one per round.
	/// </summary>
	public GameObject[] RiffleBulletGUIObj= new GameObject[3];
	public GameObject ScopeZoomGUIObj;
	public GameObject ScopeButtonGUIObj;
	public UISprite ScopeButtonGUISprite;
	public Transform ScopeButtonGUITrans;
	public UISlider ScopeZoomSliderUI;
	public GameObject JoystickGUIObj;
	/// <summary>
	/// Frames since the stats screen opened, capped at 50; the return button appears at 45, and
	/// keyboard or mouse close needs more than 5.
	/// </summary>
	public int StatsScreenCount = 0;
	public bool BloodGushing = false;
	/// <summary>
	/// Grows by one every 31 frames of active play, as counted in Update, and is drained into
	/// minutes and seconds by TrailEnd.
	/// </summary>
	public int TrailTime = 0;
	public int FinishTime = 0;
	public float InvertYNewY = 0;
	public int PrefAmount = 0;
	public int TmpLoadValue = 0;
	/// <summary>
	/// Factor that slows aiming under the scope; PrefsUpdate derives it from the ControlsSlider
	/// setting.
	/// </summary>
	public float SenseCalc = 0;
	public float SensitivityNo = 0;
	public bool GyroOn = false;
	public bool InvertYOn = false;
	public Transform TmpTrans;
	public Transform TmpLookTrans;
	public Quaternion GrdTilt;
	public float GrdSmooth = 0.2f;
	public float GdVelocity;
	public Transform ParachuteTransform;
	public Transform ParachuteColTransform;
	public GameObject ParachuteColObj;
	public GameObject ParachuteTopObj;
	public GameObject ParachuteCreateObj;
	/// <summary>
	/// Frame countdowns for the parachute drop: ParachuteAppearWait until the next drop and
	/// ParachuteLandWait for how long it stays after landing, each drawn from 500 to 4999.
	/// </summary>
	public int ParachuteAppearWait = 0;
	public int ParachuteLandWait = 0;
	public bool ParachuteAlive = false;
	public bool ParachuteAir = false;
	public bool ParachuteGround = false;
	public LayerMask JeepLayerMask;
	public LayerMask BulletLayerMask;
	public float distanceToGround = 0;
	public bool InSuvannah = false;
	public Camera MainCamera;
	public Transform CamPivotRightTransform;
	public Transform CamPivotLeftTransform;
	public Transform JeepPivotTransform;
	public int CountTimeSecs = 0;
	public int CountTimeMins = 0;
	public bool TrailEnded = false;
	/// <summary>
	/// Frame counter for TrailEndShow, which types the finish time one step every 8 frames.
	/// </summary>
	public int TrailEndTypeWait = 0;
	public int TimeCount = 0;
	public int AnimalKillNo = 0;
	public string[] AnimalNameDilophosaurus= new string[10];
	public GameObject[] StatsDinoObj= new GameObject[10];
	public Material[] StatsDinoMaterial= new Material[10];
	public GameObject StatsScreenAllObj;
	public bool StatsScreen = false;
	/// <summary>
	/// Frame counter that triggers the stats-screen creature sounds every 210 frames.
	/// </summary>
	public int InStatsSoundWait = 0;
	public GameObject StatsScreenCameraObj;
	public Transform StatsCameraTransform;
	public GameObject StatsBorderOb;
	public GameObject StatsStatsBoxOb;
	public GameObject StatsTrailBoxOb;
	public GameObject StatsOverlayOb;
	public GameObject StatsOverlayCubeOb;
	public GameObject StatsJeepOb;
	public GameObject TrailEndTRexOb;
	public GameObject TrailEndTRexBodyOb;
	public GameObject TrailEndRaptorOb;
	public GameObject TrailEndRaptorBodyOb;
	public float rndNo = 0;
	public int rndIntNo = 0;
	/// <summary>
	/// One counter reused by every loop in the class; none of those loops calls a method that also
	/// uses it.
	/// </summary>
	public int iLoop = 0;
	public int InLoop = 0;
	public Transform CameraTransform;
	public Transform CameraStartRightTrans;
	public Transform CameraStartLeftTrans;
	public GameObject CameraObj;
	public Vector2 RotationSpeed= new Vector2(45,45);
	public float Zoom = 0;
	public GameObject PauseBoxObj;
	public GameObject DarkOverlayObj;
	public Transform BulletTransform;
	public Camera BulletCamera;
	public float BulletCamFieldView = 0;
	public float BulletCamViewAm = 0;
	public GameObject Bullet60ImageObj;
	public GameObject BulletImageObj;
	public GameObject BulletObj;
	public GameObject BulletCameraObj;
	public bool BulletFiring = false;
	/// <summary>
	/// Bullet flight state: BulletSpeed is units moved per frame, BulletDistance the straight-line
	/// distance from the camera, and BulletHeight the drop applied each frame, which itself grows
	/// each frame.
	/// </summary>
	public float BulletSpeed = 0;
	public float BulletDistance = 0;
	public float BulletHeight = 0;
	public bool BulletSlowMo = false;
	public GameObject BulletRendObj;
	public ParticleRenderer BulletPartRend;
	public bool ZoomSfx = false;
	public float ZoomLength;
	public bool ScopeZooming = false;
	public bool DisplayScope = false;
	public bool BulletHitSomething = false;
	public GameObject JeepGlassObj;
	public GameObject JeepGlassColObj;
	public GameObject[] JeepGlassPaneObj= new GameObject[33];
	public Material JeepGlassMaterial;
	public Animation JeepGlassAnimation;
	public Transform JeepGlassTransform;
	public bool JeepGlassBreaking = false;
	/// <summary>
	/// TimeSinceLastPlay is the Time.time of the last shot, and MinTimeBetweenPlays the cooldown
	/// after it: 0.5 s, or 0.75 s after a reload.
	/// </summary>
	public float TimeSinceLastPlay = 0;
	public float MinTimeBetweenPlays = 0;
	public AudioListener GameAudioListener;
	public AudioSource HumanHitSound;
	public AudioSource XPSound;
	public AudioSource ZoomSound;
	public AudioSource ButtonSound;
	public AudioSource FireSound;
	public AudioSource RifleReloadSound;
	public AudioSource JeepMoveSound;
	public AudioSource JeepStartSound;
	public AudioSource GlassSmashSound;
	public AudioSource DriverDieSound;
	public AudioSource BoxSmashSound;
	public AudioSource DilophosaurusDieSound;
	public AudioSource EuoplocephalusDieSound;
	public AudioSource ParasaurolohusDieSound;
	public AudioSource PterdactylScreamSound;
	public AudioSource RaptorCallSound;
	public AudioSource SpinosaurusSound;
	public AudioSource TRexRunRoarSound;
	public AudioSource TriceratopsDieSound;
	public AudioSource SarcosuchusSound;
	public AudioSource InsectorsaurusSound;
	public AudioSource VelociraptorSound;
	public AudioSource RaptorTrailEndSound;
	public AudioSource TRexTrailEndSound;
	public Animation StatsDilophosaurusAnimation;
	public Animation StatsEuoplocephalusAnimation;
	public Animation StatsParasaurusAnimation;
	public Animation StatsPterdactylAnimation;
	public Animation StatsRaptorAnimation;
	public Animation StatsSpinosaurusAnimation;
	public Animation StatsTRexAnimation;
	public Animation StatsTriceratopsAnimation;
	public Animation StatsSarcosuchusAnimation;
	public Animation StatsInsectorsaurusAnimation;
	public Animation StatsVelociraptorAnimation;

	public DinosaurMainLooBpack() : base()
	{
	}

	/// <summary>
	/// Aim state in degrees: angleH is yaw and angleV is pitch, with positive angleV looking up
	/// because aimRotation uses -angleV as its x rotation; angleV is kept between minVerticalAngle
	/// and maxVerticalAngle.
	/// </summary>
	public Quaternion aimRotation;
	public float horizontalAimingSpeed = 200f;
	public float verticalAimingSpeed = 200f;
	public float maxVerticalAngle = 80f;
	public float minVerticalAngle = -80f;
	public float ZoomFilter;
	public float angleH;
	public float angleV;
	/// <summary>
	/// angleVTmp holds this frame's raw vertical input (-1..1 on PC or Mac) before inversion and
	/// scaling.
	/// </summary>
	public float angleHTmp;
	public float angleVTmp;
	public Vector3 angles;
	[NonSerialized]
	public static Vector2 position;

	/// <summary>
	/// Awake reads the platform flags before Start runs, so Start and VarInit can branch on them.
	/// </summary>
	public void Awake()
	{
		this.PrefAmount = PlayerPrefs.GetInt("IpadVersion");
		if(this.PrefAmount == 1)
		{
			this.IpadVersion = true;
		}
		else
		{
			this.IpadVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("IphoneVersion");
		if(this.PrefAmount == 1)
		{
			this.IphoneVersion = true;
		}
		else
		{
			this.IphoneVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("FreeVersion");
		if(this.PrefAmount == 1)
		{
			this.FreeVersion = true;
		}
		else
		{
			this.FreeVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("PCVersion");
		if(this.PrefAmount == 1)
		{
			this.PCVersion = true;
		}
		else
		{
			this.PCVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("MacVersion");
		if(this.PrefAmount == 1)
		{
			this.MacVersion = true;
		}
		else
		{
			this.MacVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("AndroidVersion");
		if(this.PrefAmount == 1)
		{
			this.AndroidVersion = true;
		}
		else
		{
			this.AndroidVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("DebugKeysVersion");
		if(this.PrefAmount == 1)
		{
			this.DebugKeysVersion = true;
		}
		else
		{
			this.DebugKeysVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("AndroidLowVersion");
		if(this.PrefAmount == 1)
		{
			this.AndroidLowVersion = true;
		}
		else
		{
			this.AndroidLowVersion = false;
		}

		this.PrefAmount = PlayerPrefs.GetInt("AndroidMedVersion");
		if(this.PrefAmount == 1)
		{
			this.AndroidMedVersion = true;
		}
		else
		{
			this.AndroidMedVersion = false;
		}

		if(this.IpadVersion == true || this.IphoneVersion == true)
		{
			this.IosVersion = true;
		}
	}

	public virtual void OnApplicationPause()
	{
	}

	public virtual void OnApplicationQuit()
	{
	}

	public virtual void OnDisable()
	{
	}

	public virtual void playerAuthenticated()
	{
	}

	public virtual void reportScoreFailed(string error)
	{
	}

	public virtual void reportScoreFinished(string error)
	{
	}

	/// <summary>
	/// Leaves a round for the menu: sets InMenu so Update stops, silences looping sounds, resets
	/// sky and fog to dawn, pauses animals, hides in-game UI and the main camera, turns this
	/// listener off and tells the menu object to restart.
	/// </summary>
	public virtual void GameToMenu()
	{
		this.InMenu = true;
		// On free Android builds, the current Android activity's static HideAds method is called
		// through the JNI bridge before the menu shows.
		if(this.AndroidVersion == true && this.FreeVersion == true)
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.CallStatic("HideAds");
		}

		this.ZoomSound.Stop();
		this.JeepMoveSound.Stop();
		RenderSettings.skybox = this.DawnMaterial;
		RenderSettings.fogColor = this.DawnColor;
		// MakePause with 100 goes to every object under AnimalsObj; objects without a receiver are
		// skipped because of DontRequireReceiver.
		this.AnimalsObj.BroadcastMessage("MakePause", 100, SendMessageOptions.DontRequireReceiver);
		this.NGUIAllObj.SetActive(false);
		this.JeepGlassObj.SetActive(false);
		this.StatsJeepOb.SetActive(false);
		this.CameraObj.SetActive(false);
		this.XPBarObj.SetActive(false);
		this.XPBarGaugeObj.SetActive(false);
		this.XPSungaObj.SetActive(false);
		this.XPPercentObj.SetActive(false);
		this.HealthBarObj.SetActive(false);
		this.HealthBarGaugeObj.SetActive(false);
		this.HealthPercentObj.SetActive(false);
		this.SungaAwayTweenGUIObj.SetActive(false);
		this.SungaAwardTweenGUIObj.SetActive(false);
		this.StatsBorderGUIObj.SetActive(false);
		this.StatsDinosHeaderGUIObj.SetActive(false);
		this.StatsIOSDinHeaderGUIObj.SetActive(false);
		this.PauseObj.SetActive(false);
		this.ScopeGUIObj.SetActive(false);
		this.ScopeSightGUIObj.SetActive(false);
		this.JoystickGUIObj.SetActive(false);
		this.ScopeZoomGUIObj.SetActive(false);
		this.PauseResumeBoxGUIObj.SetActive(false);
		this.PauseOptionsBoxGUIObj.SetActive(false);
		this.PauseExitBoxGUIObj.SetActive(false);
		this.PauseResumeButtonGUIObj.SetActive(false);
		this.PauseOptionsButtonGUIObj.SetActive(false);
		this.PauseExitButtonGUIObj.SetActive(false);
		this.FireButtonAreaGUIObj.SetActive(false);
		this.iLoop = 1;
		while(this.iLoop < 4)
		{
			this.RiffleBulletGUIObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		this.ArrowsTurnOff();
		this.TouchScreenObj.SetActive(false);
		// VarInit turns the listener back on for the next round.
		this.GameAudioListener.enabled = false;
		this.OurMenuScriptObj.SendMessage("MenuRestart", 1);
	}

	/// <summary>
	/// Resets everything for a new round and starts the jeep; it is the last step of Start.
	/// PrefsUpdate and AnimalsSetUp run before the Restart broadcast. The navmesh agent is disabled
	/// before the jeep transform is moved by hand and re-enabled only at the end, after which its
	/// destination is set.
	/// </summary>
	public virtual void VarInit()
	{
		this.XPSound.Play();
		this.PrefsUpdate();
		this.InPause = false;
		this.OurSceneController.InsectorsaurusDeadCount = 0;
		this.OurSceneController.NewInsectorsaurusHives();
		this.OurSceneController.NewInsectorsaurusSpawn();
		this.OurSceneController.NewInsectorsaurusDest();
		this.OurSceneController.RaptorDeadCount = 0;
		this.OurSceneController.NewSpawn();
		this.OurSceneController.VelociraptorDeadCount = 0;
		this.OurSceneController.NewVelociraptorSpawn();
		this.AnimalsSetUp();
		this.AwardCalc = 0;
		// MenuKillAudio goes to the menu object found in Start.
		this.OurMenuScriptObj.SendMessage("MenuKillAudio", 1);
		this.GameAudioListener.enabled = true;
		this.JeepNavMeshAgent.enabled = false;
		// Random.Range with int arguments excludes the upper bound, so the start junction is 0 to
		// 36.
		this.RndInt = UnityEngine.Random.Range(0, 37);
		this.JeepTransform.position = this.PathJuncTransform[this.RndInt].position;
		this.JeepTransform.rotation = this.PathJuncTransform[this.RndInt].rotation;
		// Copying the jeep's yaw into angleH, with angleV at zero, makes the camera face the
		// jeep's heading at start.
		this.angles = this.JeepTransform.eulerAngles;
		this.angleH = this.angles.y;
		this.angleV = 0;
		this.aimRotation = Quaternion.Euler(-this.angleV, this.angleH, 0);
		this.CameraTransform.rotation = this.aimRotation;
		this.CameraTransform.position = this.CameraStartRightTrans.position;
		Vector3 tmpJeepPos = this.JeepTransform.position;
		// Lifts the jeep one unit above the junction marker.
		tmpJeepPos.y = tmpJeepPos.y + 1;
		this.JeepTransform.position = tmpJeepPos;
		// Junctions 4 and 34 start moving at once toward junction 35, with 4 as the previous
		// junction. Every other start waits with its goal on its own junction, so JeepPath finds
		// it within 12.5 units and can offer the turn arrows.
		if(this.RndInt == 4 || this.RndInt == 34)
		{
			this.JeepStopped = false;
			this.ArrowsTurnOff();
			this.JeepDriveGoalTransform.position = this.PathJuncTransform[35].position;
			this.JeepPathPrevJunction = 4;
			this.JeepPathJunction = 35;
			this.JeepPathChoosen = true;
		}
		else
		{
			this.JeepStopped = true;
			this.JeepDriveGoalTransform.position = this.PathJuncTransform[this.RndInt].position;
			this.JeepPathPrevJunction = 0;
			this.JeepPathJunction = this.RndInt;
			this.JeepPathChoosen = false;
		}

		// Animals are restarted and the character is told MenuStart before the UI comes back.
		this.AnimalsObj.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
		this.OurAIHumanCharacterObj.SendMessage("MenuStart", SendMessageOptions.DontRequireReceiver);
		this.NGUIAllObj.SetActive(true);
		this.BloodSplashGUIObj.SetActive(false);
		this.BloodSlashGUIObj.SetActive(false);
		this.BloodGushing = false;
		this.BloodSlashUITweener.Reset();
		this.BloodSplashUITweener.Reset();
		this.ParachuteAppearWait = 0;
		this.ParachuteLandWait = 0;
		this.ParachuteAlive = false;
		this.ParachuteAir = false;
		this.ParachuteGround = false;
		// The first parachute drop waits 500 to 4999 frames.
		this.ParachuteAppearWait = UnityEngine.Random.Range(500, 5000);
		this.BulletMaxHeight = 18;
		this.TimeSinceLastPlay = Time.time;
		// Starts from the world y of the scope button transform; ZoomTouched replaces it with the
		// slider value when the scope opens.
		this.ZoomKeyY = this.ScopeButtonGUITrans.position.y;
		this.MinTimeBetweenPlays = 0.5f;
		this.ZoomLength = 45.0f;
		this.BulletCamFieldView = 0;
		this.BulletCamViewAm = 0;
		this.BulletFiring = false;
		this.BulletSpeed = 0;
		this.BulletDistance = 0;
		this.BulletHeight = 0;
		this.BulletSlowMo = false;
		this.ScopeZooming = false;
		this.DisplayScope = false;
		this.BulletHitSomething = false;
		this.JeepGlassObj.SetActive(false);
		this.JeepGlassBreaking = false;
		this.JeepGlassColObj.SetActive(true);
		this.iLoop = 1;
		// Shards 1 to 32 are hidden; HitSomething shows the same range when the windscreen is hit.
		while(this.iLoop < 33)
		{
			this.JeepGlassPaneObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		// The glass material goes back to alpha 0.21; HitSomething drops it to 0 on a smash.
		var TmpNo = 0.21f;
		Color tempcolor = this.JeepGlassMaterial.color;
		tempcolor.a = TmpNo;
		this.JeepGlassMaterial.color = tempcolor;
		this.rndNo = 0;
		this.iLoop = 0;
		this.StatsScreen = false;
		this.InStatsSoundWait = 0;
		this.TrailEnded = false;
		// With gyro on, the joystick is hidden; PC and Mac hide it below in any case and also hide
		// the touch layer.
		if(this.GyroOn == true)
		{
			this.JoystickGUIObj.SetActive(false);
		}
		else
		{
			this.JoystickGUIObj.SetActive(true);
		}

		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = false;
			this.JoystickGUIObj.SetActive(false);
			this.TouchScreenObj.SetActive(false);
		}
		else
		{
			this.TouchScreenObj.SetActive(true);
		}

		//NGUI
		this.OurUIJoystick.ResetPoJoystick();
		this.DisplayScope = false;
		this.ScopeGUIObj.SetActive(false);
		this.ScopeSightGUIObj.SetActive(false);
		this.ScopeZoomGUIObj.SetActive(true);
		this.ZoomSound.Stop();
		this.XPBarObj.SetActive(true);
		this.XPBarGaugeObj.SetActive(true);
		this.XPSungaObj.SetActive(true);
		this.XPPercentObj.SetActive(true);
		this.HealthBarGaugeObj.SetActive(false);
		this.HealthBarObj.SetActive(false);
		this.HealthPercentObj.SetActive(false);
		this.StatsBorderGUIObj.SetActive(false);
		this.StatsDinosHeaderGUIObj.SetActive(false);
		this.StatsIOSDinHeaderGUIObj.SetActive(false);
		this.PauseObj.SetActive(true);
		this.PauseResumeBoxGUIObj.SetActive(false);
		this.PauseOptionsBoxGUIObj.SetActive(false);
		this.PauseExitBoxGUIObj.SetActive(false);
		this.PauseResumeButtonGUIObj.SetActive(false);
		this.PauseOptionsButtonGUIObj.SetActive(false);
		this.PauseExitButtonGUIObj.SetActive(false);
		this.StatsXPAwardGUIObj.SetActive(false);
		this.SungaAwayTweenGUIObj.SetActive(false);
		this.SungaAwayTweener.Reset();
		this.SungaAwardTweenGUIObj.SetActive(false);
		this.SungaAwardTweener.Reset();
		this.iLoop = 1;
		while(this.iLoop < 4)
		{
			this.RiffleBulletGUIObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		//-------rifle------
		this.SmoothTarget.FollowRight();
		// Unzoomed view: far clip and fog end at the base distance and a 45° field of view, which
		// matches ZoomLength 45.
		this.OurCamera.farClipPlane = this.FarClipPlaneMax;
		this.OurCamera.fieldOfView = 45;
		RenderSettings.fogEndDistance = this.FarClipPlaneMax;
		this.StatsJeepOb.SetActive(true);
		this.StatsScreenCameraObj.SetActive(false);
		// Range(0, 100) gives 0 to 99, so dusk and dawn each have 50 chances in 100.
		this.rndIntNo = UnityEngine.Random.Range(0, 100);
		if(this.rndIntNo < 50)
		{
			RenderSettings.skybox = this.DuskMaterial;
			RenderSettings.fogColor = this.DuskColor;
		}
		else
		{
			RenderSettings.skybox = this.DawnMaterial;
			RenderSettings.fogColor = this.DawnColor;
		}

		// Each round starts with a full rifle of 3 rounds.
		this.JeepRifleBulletsNo = 3;
		this.FadeInSetup();
		this.CameraObj.SetActive(true);
		this.AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
		this.AnimalsObj.BroadcastMessage("StartRender", SendMessageOptions.DontRequireReceiver);
		this.OurAIHumanCharacterObj.SendMessage("Activate");
		// The agent is re-enabled only after the jeep has been placed, and Resume lets it drive
		// toward the goal set just before.
		this.JeepNavMeshAgent.enabled = true;
		this.JeepWindScreenObj.SetActive(true);
		this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
		this.JeepNavMeshAgent.updateRotation = true;
		this.JeepNavMeshAgent.Resume();
	}

	/// <summary>
	/// Runs one-time scene setup and ends by calling VarInit for the first round. AnimalsSetUp runs
	/// here before LowVersion is assigned below, so this call sees the serialized value; the later
	/// call inside VarInit sees the platform value.
	/// </summary>
	public virtual void Start()
	{
		// This first reset also covers the bee counters and spawns, which VarInit does not touch.
		this.OurSceneController.InsectorsaurusDeadCount = 0;
		this.OurSceneController.NewInsectorsaurusSpawn();
		this.OurSceneController.NewInsectorsaurusDest();
		this.OurSceneController.BeeDeadCount = 0;
		this.OurSceneController.NewBeeSpawn();
		this.OurSceneController.NewBeeDest();
		this.OurSceneController.RaptorDeadCount = 0;
		this.OurSceneController.NewSpawn();
		this.OurSceneController.VelociraptorDeadCount = 0;
		this.OurSceneController.NewVelociraptorSpawn();
		this.AnimalsSetUp();
		this.AnimalsObj.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
		this.PrefsUpdate();
		this.SprucesMain = GameObject.Find("Scene Spruces");
		// Static batching merges each spruce group, found by name, into combined meshes.
		StaticBatchingUtility.Combine(this.SprucesMain);
		this.SprucesMain = GameObject.Find("Scene Spruces 2");
		StaticBatchingUtility.Combine(this.SprucesMain);
		// The menu controller is looked up by name here; GameToMenu, VarInit and
		// PauseOptionsClicked reach it through SendMessage.
		this.OurMenuScriptObj = GameObject.Find("MenuMainLoop");
		this.FarClipPlaneMax = 100;
		this.LowVersion = true;
		if(this.IosVersion == true)
		{
		}

		if(this.AndroidVersion == true)
		{
			if(this.AndroidLowVersion == true)
			{
				// Low Android deletes every object tagged Leaf; low and medium Android both delete
				// Fern and Bamboo objects and cut the view to 80.
				this.SprucesAll = GameObject.FindGameObjectsWithTag("Leaf");
				foreach(GameObject Leaf in this.SprucesAll)
				{
					UnityEngine.Object.Destroy(Leaf);
				}
			}

			if(this.AndroidLowVersion == true || this.AndroidMedVersion == true)
			{
				this.FernsAll = GameObject.FindGameObjectsWithTag("Fern");
				foreach(GameObject Fern in this.FernsAll)
				{
					UnityEngine.Object.Destroy(Fern);
				}

				this.BamboosAll = GameObject.FindGameObjectsWithTag("Bamboo");
				foreach(GameObject Bamboo in this.BamboosAll)
				{
					UnityEngine.Object.Destroy(Bamboo);
				}

				this.FarClipPlaneMax = 80;
				this.LowVersion = true;
			}
		}

		// PC and Mac raise the view to 125 and clear LowVersion, so AnimalsSetUp may also send
		// codes 55 and 56.
		if(this.MacVersion == true || this.PCVersion == true)
		{
			this.FarClipPlaneMax = 125;
			this.LowVersion = false;
		}

		// At exactly 1024 pixels wide, the scope overlay is widened to relativeSize 1.171875 and
		// the turn arrows are scaled to 1.2 on x and y.
		if(Screen.width == 1024)
		{
			this.ScopeStretch.relativeSize.x = 1.171875f;
			var TmpScale = 1.2f;
			Vector3 tmpLocScaleX = this.ArrowsAllObj.transform.localScale;
			tmpLocScaleX.x = TmpScale;
			this.ArrowsAllObj.transform.localScale = tmpLocScaleX;
			TmpScale = 1.2f;
			Vector3 tmpLocScaleY = this.ArrowsAllObj.transform.localScale;
			tmpLocScaleY.y = TmpScale;
			this.ArrowsAllObj.transform.localScale = tmpLocScaleY;
		}

		// Each slot is cleared and then loaded; GetInt returns 0 for an absent key, so an absent
		// entry reads as 0 either way.
		this.GetTrophyData[1] = 0;
		this.GetTrophyData[1] = PlayerPrefs.GetInt("TrophyEmblemDataAmount1");
		this.GetTrophyData[2] = 0;
		this.GetTrophyData[2] = PlayerPrefs.GetInt("TrophyEmblemDataAmount2");
		this.GetTrophyData[3] = 0;
		this.GetTrophyData[3] = PlayerPrefs.GetInt("TrophyEmblemDataAmount3");
		this.GetTrophyData[4] = 0;
		this.GetTrophyData[4] = PlayerPrefs.GetInt("TrophyEmblemDataAmount4");
		this.GetTrophyData[5] = 0;
		this.GetTrophyData[5] = PlayerPrefs.GetInt("TrophyEmblemDataAmount5");
		this.GetTrophyData[6] = 0;
		this.GetTrophyData[6] = PlayerPrefs.GetInt("TrophyEmblemDataAmount6");
		this.GetTrophyData[7] = 0;
		this.GetTrophyData[7] = PlayerPrefs.GetInt("TrophyEmblemDataAmount7");
		this.GetTrophyData[8] = 0;
		this.GetTrophyData[8] = PlayerPrefs.GetInt("TrophyEmblemDataAmount8");
		this.GetTrophyData[9] = 0;
		this.GetTrophyData[9] = PlayerPrefs.GetInt("TrophyEmblemDataAmount9");
		this.VarInit();
	}

	/// <summary>
	/// Pulls saved settings and progress into fields and UI. It runs in Start, in VarInit and on
	/// resume from pause, so options changed while paused take effect.
	/// </summary>
	public virtual void PrefsUpdate()
	{
		this.TmpLoadValue = 0;
		this.TmpLoadValue = PlayerPrefs.GetInt("HaveBoughtSungas");
		if(this.TmpLoadValue > 2)
		{
			this.AdRemove = true;
		}

		this.SensitivityNo = PlayerPrefs.GetFloat("ControlsSlider");
		// Higher sensitivity gives a smaller factor: slider 0 gives 1.555, 0.5 gives 1.505 and 1
		// gives 1.455.
		this.SenseCalc = 1.455f + (1 - this.SensitivityNo) * 0.1f;
		this.TmpLoadValue = 0;
		this.TmpLoadValue = PlayerPrefs.GetInt("ControlsGyroOn");
		if(this.TmpLoadValue == 1)
		{
			this.GyroOn = true;
		}
		else
		{
			this.GyroOn = false;
		}

		this.TmpLoadValue = 0;
		this.TmpLoadValue = PlayerPrefs.GetInt("ControlsInvertYOn");
		if(this.TmpLoadValue == 1)
		{
			this.InvertYOn = true;
		}
		else
		{
			this.InvertYOn = false;
		}

		this.SungaAmount = PlayerPrefs.GetInt("SungaAmount");
		this.XPSungaLabel.text = this.SungaAmount.ToString("f0");
		this.XPBarNo = PlayerPrefs.GetInt("XPBarNoAmount");
		this.XPBarFloatNo = this.XPBarNo;
		this.XPPercentLabel.text = this.XPBarNo.ToString("f0") + "%";
		// The XP bar's x scale is twice the percent, so 40% gives 80.
		var TmpScaleAm = this.XPBarNo * 2;
		Vector3 tmpLocXPBarTransX = this.XPBarTransform.localScale;
		tmpLocXPBarTransX.x = TmpScaleAm;
		this.XPBarTransform.localScale = tmpLocXPBarTransX;
		this.HealthBarNo = PlayerPrefs.GetInt("HealthBarNoAmount");
		// A stored health of 0, or an absent key, is replaced by 15 and saved, so a player whose
		// health reached 0 comes back with 15%.
		if(this.HealthBarNo == 0)
		{
			this.HealthBarNo = 15;
			PlayerPrefs.SetInt("HealthBarNoAmount", this.HealthBarNo);
		}

		this.HealthPercentLabel.text = this.HealthBarNo.ToString("f0") + "%";
		TmpScaleAm = this.HealthBarNo * 2;
		Vector3 tmpLocHealthBarTransX = this.HealthBarTransform.localScale;
		tmpLocHealthBarTransX.x = TmpScaleAm;
		this.HealthBarTransform.localScale = tmpLocHealthBarTransX;
		// Gas level and can count are overwritten with 100 and 0 on every call.
		PlayerPrefs.SetInt("GasLevelNo", 100);
		PlayerPrefs.SetInt("GasCansNo", 0);
		// When no clips remain and fewer than 7 bullets are loaded, the weapon is refilled to 3
		// clips and 7 bullets and both values are saved.
		if(this.OurWeaponStateController.GunClipsNo == 0 && this.OurWeaponStateController.bullets < 7)
		{
			this.OurWeaponStateController.GunClipsNo = 3;
			this.OurWeaponStateController.bullets = 7;
			PlayerPrefs.SetInt("GunClipsNo", this.OurWeaponStateController.GunClipsNo);
			PlayerPrefs.SetInt("bullets", this.OurWeaponStateController.bullets);
			this.GunClipsNoLabel.text = this.OurWeaponStateController.GunClipsNo.ToString("f0");
		}

		this.OurAIHumanCharController.SceneSetUp();
	}

	/// <summary>
	/// Keyboard and mouse handling for PC and Mac. Update calls it before its trail-end and stats
	/// checks, so those screens still get input. Screens are checked in order: stats screen, trail
	/// summary, then play, where Escape pausing takes the frame over every other key.
	/// </summary>
	public virtual void KeysUpdate()
	{
		if(this.StatsScreen == true)
		{
			if(UnityEngine.Input.GetKeyDown("space") || Input.GetMouseButtonDown(0))
			{
				// Close input is ignored for the first 6 frames of the stats screen.
				if(this.StatsScreenCount > 5)
				{
					this.StatsCurveClicked();
				}
			}
		}
		else
		{
			if(this.TrailEnded == true)
			{
				if(Input.GetMouseButtonDown(0))
				{
					this.TrailCurveClicked();
				}
			}
			else
			{
				if(Input.GetKeyDown(KeyCode.Escape) && this.StatsScreen == false && this.BloodGushing == false && this.TrailEnded == false)
				{
					this.PauseClicked();
				}
				else
				{
					// Arrow keys act once on press, while A and D are read as held;
					// ArrowLeftClicked hides the arrows either way, so the turn is taken once, and
					// the return skips the zoom and fire checks for that frame.
					if(this.ArrowLeftObj.activeSelf == true)
					{
						if(UnityEngine.Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKey("a"))
						{
							this.ArrowLeftClicked();
							return;
						}
					}

					if(this.ArrowRightObj.activeSelf == true)
					{
						if(UnityEngine.Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKey("d"))
						{
							this.ArrowRightClicked();
							return;
						}
					}

					if(UnityEngine.Input.GetKeyDown("space"))
					{
						if(this.DisplayScope == false)
						{
							this.ZoomTouched();
						}
						else
						{
							this.ScopeOff();
						}
					}

					// While W/Up or S/Down is held, zoom changes by 0.05 per frame; ZoomKeyTouch
					// clamps it to 0..1, so a full sweep takes 20 frames.
					if(this.DisplayScope == true)
					{
						if(Input.GetKey("w") || Input.GetKey(KeyCode.UpArrow))
						{
							this.ZoomKeyY = this.ZoomKeyY + 0.05f;
							this.ZoomKeyTouch();
						}

						if(Input.GetKey("s") || Input.GetKey(KeyCode.DownArrow))
						{
							this.ZoomKeyY = this.ZoomKeyY - 0.05f;
							this.ZoomKeyTouch();
						}
					}

					// Releasing any zoom key stops the zoom loop sound.
					if(Input.GetKeyUp("w") || Input.GetKeyUp("s") || Input.GetKeyUp(KeyCode.UpArrow) || Input.GetKeyUp(KeyCode.DownArrow))
					{
						this.ZoomSound.Stop();
					}

					if(Input.GetMouseButtonDown(0))
					{
						this.FireButtonClicked();
					}
				}
			}
		}
	}

	//----------------------------------------------------------
	public virtual void LateUpdate()
	{
		// LateUpdate is not gated by menu or pause, so the radar tracks the Ranger in every state;
		// only yaw is copied, so the radar stays level.
		this.RadarTransform.position = this.Ranger.position;
		Vector3 EulRot = this.RadarLookAtTransform.eulerAngles;
		this.x = EulRot.y;
		Quaternion rotation = Quaternion.Euler(0, this.x, 0);
		this.RadarTransform.rotation = rotation;
		this.RadarNorthTrans.LookAt(this.NorthTrans);
	}

	public virtual void Update()
	{
		// HealthCheck runs before the menu and pause returns, so the health bar's hide timer keeps
		// counting there. In play, the trail summary or the stats screen takes the frame if
		// active; otherwise camera, jeep routing, bullet flight and glass cleanup run in that
		// order.
		this.HealthCheck();
		if(this.InMenu == true)
		{
			return;
		}

		if(this.InPause == true)
		{
			return;
		}

		if(this.PCVersion == true || this.MacVersion == true)
		{
			this.KeysUpdate();
		}

		if(this.TrailEnded == true)
		{
			this.TrailEndShow();
			return;
		}

		if(this.StatsScreen == true)
		{
			this.StatsScreenUpdate();
			return;
		}

		// TimeCount runs 0 to 30 before wrapping, so TrailTime rises once every 31 frames.
		this.TimeCount = this.TimeCount + 1;
		if(this.TimeCount > 30)
		{
			this.TimeCount = 0;
			this.TrailTime = this.TrailTime + 1;
		}

		this.CameraUpdate();
		this.JeepPath();
		this.RifleFire();
		this.JeepGlassSmash();
	}

	//----------------------------------------------------------
	public virtual void HealthMinus(int AnimalDamge)
	{
		// Subtracts damage from health, clamps at 0, saves and redraws the bar, and calls the
		// character controller's OnDie at 0. The hit sound is not restarted while it is still
		// playing.
		if(this.HumanHitSound.isPlaying == false)
		{
			this.HumanHitSound.Play();
		}

		this.HealthBarNo = this.HealthBarNo - AnimalDamge;
		if(this.HealthBarNo <= 0)
		{
			this.HealthBarNo = 0;
		}

		PlayerPrefs.SetInt("HealthBarNoAmount", this.HealthBarNo);
		this.HealthPercentLabel.text = this.HealthBarNo.ToString("f0") + "%";
		// Example: health 15 minus damage 5 leaves 10 and a bar x scale of 20.
		var TmpScaleAm = this.HealthBarNo * 2;
		Vector3 tmpLocHealthBarTransX = this.HealthBarTransform.localScale;
		tmpLocHealthBarTransX.x = TmpScaleAm;
		this.HealthBarTransform.localScale = tmpLocHealthBarTransX;
		if(this.HealthBarNo <= 0)
		{
			this.OurAIHumanCharController.OnDie();
		}
	}

	public virtual void BloodFinished()
	{
		// Clears the driver-hit blood overlay and BloodGushing, which KeysUpdate checks before
		// Escape may pause.
		this.BloodSplashGUIObj.SetActive(false);
		this.BloodSlashGUIObj.SetActive(false);
		this.BloodGushing = false;
		this.BloodSlashUITweener.Reset();
		this.BloodSplashUITweener.Reset();
	}

	public virtual void HealthCheck()
	{
		// Scans all four distance arrays each frame; any false entry shows the health bar and
		// resets HealthAppearCount. With none, the count climbs toward 100 and hides the bar once,
		// as it reaches 75, about 75 frames after the last entry went true.
		this.HealthCheckedYes = false;
		this.iLoop = 0;
		while(this.iLoop < 5)
		{
			if(this.BeeIsTooFar[this.iLoop] == false)
			{
				this.HealthCheckedYes = true;
			}

			this.iLoop = this.iLoop + 1;
		}

		this.iLoop = 0;
		while(this.iLoop < 3)
		{
			if(this.InsIsTooFar[this.iLoop] == false)
			{
				this.HealthCheckedYes = true;
			}

			this.iLoop = this.iLoop + 1;
		}

		this.iLoop = 0;
		while(this.iLoop < 5)
		{
			if(this.VelIsTooFar[this.iLoop] == false)
			{
				this.HealthCheckedYes = true;
			}

			this.iLoop = this.iLoop + 1;
		}

		this.iLoop = 0;
		while(this.iLoop < 12)
		{
			if(this.ScarbIsTooFar[this.iLoop] == false)
			{
				this.HealthCheckedYes = true;
			}

			this.iLoop = this.iLoop + 1;
		}

		if(this.HealthCheckedYes == true)
		{
			this.HealthBarGaugeObj.SetActive(true);
			this.HealthBarObj.SetActive(true);
			this.HealthPercentObj.SetActive(true);
			this.HealthAppearCount = 0;
		}
		else
		{
			if(this.HealthAppearCount < 100)
			{
				this.HealthAppearCount = this.HealthAppearCount + 1;
			}

			if(this.HealthAppearCount == 75)
			{
				this.HealthBarGaugeObj.SetActive(false);
				this.HealthBarObj.SetActive(false);
				this.HealthPercentObj.SetActive(false);
			}
		}
	}

	public virtual void AnimalsSetUp()
	{
		// Each ShopSQBought2 to ShopSQBought10 key of at least 1 broadcasts UpdateOn with its own
		// code and adds one to AnimalsAliveNo, which starts at 2.
		this.AnimalsAliveNo = 2;
		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought2");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 3, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought3");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 7, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought4");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 6, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought5");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 1, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought6");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 5, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought7");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 0, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought8");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 8, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought9");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 9, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		this.PrefAm = 0;
		this.PrefAm = PlayerPrefs.GetInt("ShopSQBought10");
		if(this.PrefAm >= 1)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 10, SendMessageOptions.DontRequireReceiver);
			this.AnimalsAliveNo = this.AnimalsAliveNo + 1;
		}

		// Further codes are sent by count: with LowVersion clear, fewer than 8 sends 56 and fewer
		// than 7 sends 55; then fewer than 6 down to fewer than 3 send 54 down to 51. With three
		// purchases (count 5) and LowVersion clear, 56, 55 and 54 go out.
		if(this.LowVersion == false)
		{
			if(this.AnimalsAliveNo < 8)
			{
				this.AnimalsObj.BroadcastMessage("UpdateOn", 56, SendMessageOptions.DontRequireReceiver);
			}

			if(this.AnimalsAliveNo < 7)
			{
				this.AnimalsObj.BroadcastMessage("UpdateOn", 55, SendMessageOptions.DontRequireReceiver);
			}
		}

		if(this.AnimalsAliveNo < 6)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 54, SendMessageOptions.DontRequireReceiver);
		}

		if(this.AnimalsAliveNo < 5)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 53, SendMessageOptions.DontRequireReceiver);
		}

		if(this.AnimalsAliveNo < 4)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 52, SendMessageOptions.DontRequireReceiver);
		}

		if(this.AnimalsAliveNo < 3)
		{
			this.AnimalsObj.BroadcastMessage("UpdateOn", 51, SendMessageOptions.DontRequireReceiver);
		}

		// Every distance flag starts true, so HealthCheck hides the bar until an entry is cleared.
		this.iLoop = 0;
		while(this.iLoop < 5)
		{
			this.BeeIsTooFar[this.iLoop] = true;
			this.iLoop = this.iLoop + 1;
		}

		this.iLoop = 0;
		while(this.iLoop < 3)
		{
			this.InsIsTooFar[this.iLoop] = true;
			this.iLoop = this.iLoop + 1;
		}

		this.iLoop = 0;
		while(this.iLoop < 5)
		{
			this.VelIsTooFar[this.iLoop] = true;
			this.iLoop = this.iLoop + 1;
		}

		this.iLoop = 0;
		while(this.iLoop < 12)
		{
			this.ScarbIsTooFar[this.iLoop] = true;
			this.iLoop = this.iLoop + 1;
		}
	}

	//-----------------------------
	public virtual void ScopeOff()
	{
		// Space on PC or Mac: closes the stats screen once its return button shows. During a
		// bullet flight it resolves the shot at once by casting along the rest of the path and
		// ending the bullet camera. Otherwise it closes the scope and restores the base view.
		if(this.StatsScreen == true)
		{
			if(this.StatsReturnCurveGUIObj.activeSelf == true)
			{
				this.StatsCurveClicked();
			}
		}
		else
		{
			if(this.BulletFiring == true)
			{
				// The ray length is what remains of 145 units after BulletDistance.
				if(Physics.Raycast(this.BulletTransform.position, this.BulletTransform.TransformDirection(Vector3.forward), out this.RayHitSomething, 145 - this.BulletDistance, this.BulletLayerMask))
				{
					this.HitSomething();
				}

				this.EndBulletCam();
			}
			else
			{
				if(this.DisplayScope == true)
				{
					this.DisplayScope = false;
					this.ScopeGUIObj.SetActive(false);
					this.ScopeSightGUIObj.SetActive(false);
					this.FireButtonAreaGUIObj.SetActive(false);
					this.iLoop = 1;
					while(this.iLoop < 4)
					{
						this.RiffleBulletGUIObj[this.iLoop].SetActive(false);
						this.iLoop = this.iLoop + 1;
					}

					this.OurCamera.farClipPlane = this.FarClipPlaneMax;
					this.OurCamera.fieldOfView = 45;
					RenderSettings.fogEndDistance = this.FarClipPlaneMax;
				}
			}
		}
	}

	public virtual void ZoomSfxOn()
	{
		if(this.ZoomSound.isPlaying == false)
		{
			this.ZoomSound.Play();
		}
	}

	public virtual void ZoomSfxOff()
	{
		this.ZoomSound.Stop();
	}

	/// <summary>
	/// Called each frame from CameraUpdate; stops the zoom sound when ZoomKeyY has not moved from
	/// the value recorded by the last ZoomTouched.
	/// </summary>
	public virtual void ZoomCheckSfxOff()
	{
		if(this.OldZoomKeyY == this.ZoomKeyY)
		{
			this.ZoomSound.Stop();
		}
	}

	public virtual void ZoomTouched()
	{
		// Opens the scope on the first touch (the fire area only on touch platforms), then reads
		// the slider into ZoomKeyY and OldZoomKeyY before recomputing zoom.
		if(this.DisplayScope == false)
		{
			this.ScopeZooming = true;
			this.DisplayScope = true;
			//NGUI
			this.ScopeGUIObj.SetActive(true);
			this.ScopeSightGUIObj.SetActive(true);
			if(this.PCVersion == true || this.MacVersion == true)
			{
			}
			else
			{
				this.FireButtonAreaGUIObj.SetActive(true);
			}

			this.RifleBulletSetup();
			// Far clip and fog grow by as much as the field of view shrinks below 45.
			this.OurCamera.farClipPlane = this.FarClipPlaneMax + (45 - this.ZoomLength);
			this.OurCamera.fieldOfView = this.ZoomLength;
			RenderSettings.fogEndDistance = this.FarClipPlaneMax + (45 - this.ZoomLength);
		}

		this.ZoomKeyY = this.ScopeZoomSliderUI.sliderValue;
		this.OldZoomKeyY = this.ZoomKeyY;
		this.ZoomTouchUpdate();
	}

	public virtual void ZoomKeyTouch()
	{
		// Clamping first keeps the slider within 0..1.
		this.ZoomKeyY = Mathf.Clamp(this.ZoomKeyY, 0, 1);
		this.ScopeZoomSliderUI.sliderValue = this.ZoomKeyY;
		this.ZoomTouchUpdate();
	}

	public virtual void ZoomTouchUpdate()
	{
		// Zoom 0 gives a 45° view and a far clip of base plus 0; 0.5 gives 22.5° and base plus
		// 22.5; 1 gives 0, raised to the 1° floor, and base plus 44.
		this.ZoomLength = 45 - 45 * this.ZoomKeyY;
		if(this.ZoomLength < 1)
		{
			this.ZoomLength = 1;
		}

		this.OurCamera.farClipPlane = this.FarClipPlaneMax + (45 - this.ZoomLength);
		this.OurCamera.fieldOfView = this.ZoomLength;
		RenderSettings.fogEndDistance = this.FarClipPlaneMax + (45 - this.ZoomLength);
	}

	//-----------------------------------
	public virtual void ParachuteUpdate()
	{
		// A frame-driven drop cycle with three states: waiting, falling and landed. Falling moves
		// down 0.1 per call and lands when a 0.35-unit downward ray hits something on
		// BulletLayerMask; below y -30 the drop is ended unlanded. Landed counts ParachuteLandWait
		// down, and both endings hide it and draw a new wait.
		RaycastHit ray;
		if(this.ParachuteAlive == true)
		{
			if(this.ParachuteAir == true)
			{
				float TmpYPos = this.ParachuteTransform.position.y - 0.1f;
				Vector3 tmpLocParachuteTransform = this.ParachuteTransform.position;
				tmpLocParachuteTransform.y = TmpYPos;
				this.ParachuteTransform.position = tmpLocParachuteTransform;
				ray = new RaycastHit();
				if(Physics.Raycast(this.ParachuteTransform.position, -Vector3.up, out ray, 0.35f, this.BulletLayerMask))
				{
					this.ParachuteAir = false;
					this.ParachuteTopObj.SetActive(false);
					this.ParachuteGround = true;
				}

				if(this.ParachuteTransform.position.y < -30)
				{
					this.ParachuteAir = false;
					this.ParachuteGround = false;
					this.ParachuteTopObj.SetActive(false);
					this.ParachuteCreateObj.SetActive(false);
					this.ParachuteColObj.SetActive(false);
					this.ParachuteAlive = false;
					this.ParachuteAppearWait = UnityEngine.Random.Range(500, 5000);
				}
			}

			if(this.ParachuteGround == true)
			{
				this.ParachuteLandWait = this.ParachuteLandWait - 1;
				if(this.ParachuteLandWait <= 0)
				{
					this.ParachuteGround = false;
					this.ParachuteCreateObj.SetActive(false);
					this.ParachuteColObj.SetActive(false);
					this.ParachuteAlive = false;
					this.ParachuteAppearWait = UnityEngine.Random.Range(500, 5000);
				}
			}
		}
		else
		{
			this.ParachuteAppearWait = this.ParachuteAppearWait - 1;
			if(this.ParachuteAppearWait <= 0)
			{
				this.ParachuteAlive = true;
				// A new drop starts at height 90 with x from -140 to 110 and z from -25 to 45; at
				// 0.1 per call, reaching height 0 takes about 900 calls.
				float TmpNo = 90;
				Vector3 tmpLocParachuteTransformY = this.ParachuteTransform.position;
				tmpLocParachuteTransformY.y = TmpNo;
				this.ParachuteTransform.position = tmpLocParachuteTransformY;
				TmpNo = UnityEngine.Random.Range(-25f, 45f);
				Vector3 tmpLocParachuteTransformZ = this.ParachuteTransform.position;
				tmpLocParachuteTransformZ.z = TmpNo;
				this.ParachuteTransform.position = tmpLocParachuteTransformZ;
				TmpNo = UnityEngine.Random.Range(-140f, 110f);
				Vector3 tmpLocParachuteTransformX = this.ParachuteTransform.position;
				tmpLocParachuteTransformX.x = TmpNo;
				this.ParachuteTransform.position = tmpLocParachuteTransformX;
				this.ParachuteAir = true;
				this.ParachuteGround = false;
				this.ParachuteTopObj.SetActive(true);
				this.ParachuteCreateObj.SetActive(true);
				this.ParachuteColObj.SetActive(true);
				this.ParachuteLandWait = UnityEngine.Random.Range(500, 5000);
			}
		}
	}

	//----------------------------------------------------------
	public virtual void JeepPath()
	{
		// Engine sound follows navmesh speed: at exactly 0 the jeep counts as stopped and the
		// sound stops, and above 0.2 it starts if silent; between the two it is left as it is.
		if(this.JeepNavMeshAgent.velocity.magnitude == 0)
		{
			this.JeepStopped = true;
			this.JeepMoveSound.Stop();
		}

		if(this.JeepNavMeshAgent.velocity.magnitude > 0.2)
		{
			if(this.JeepMoveSound.isPlaying == false)
			{
				this.JeepMoveSound.Play();
			}
		}

		// After leaving junction 4, the choice flag is cleared while 15 to 20 units remain.
		if(this.JeepPathPrevJunction == 4)
		{
			if(this.JeepNavMeshAgent.remainingDistance > 15 && this.JeepNavMeshAgent.remainingDistance < 20)
			{
				this.JeepPathChoosen = false;
			}
		}

		// Within 12.5 units of the goal, some junctions force the next leg from the previous one:
		// reaching 4 from 3 goes on to 34, and reaching 34 from 4 goes on to 35. Each forced leg
		// sets JeepPathChoosen, which blocks the later checks, so at most one leg is chosen per
		// call.
		if(this.JeepNavMeshAgent.remainingDistance < 12.5f)
		{
			if(this.JeepPathJunction == 39 && this.JeepPathChoosen == false && this.JeepPathPrevJunction == 14)
			{
				this.JeepDriveGoalTransform.position = this.PathJuncTransform[5].position;
				this.JeepPathPrevJunction = 14;
				this.JeepPathJunction = 5;
				this.JeepPathChoosen = true;
				this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
			}

			if(this.JeepPathJunction == 4 && this.JeepPathChoosen == false)
			{
				if(this.JeepPathPrevJunction == 3)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[34].position;
					this.JeepPathPrevJunction = 4;
					this.JeepPathJunction = 34;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}

				if(this.JeepPathPrevJunction == 34)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[35].position;
					this.JeepPathPrevJunction = 4;
					this.JeepPathJunction = 35;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}
			}

			if(this.JeepPathJunction == 34 && this.JeepPathChoosen == false)
			{
				if(this.JeepPathPrevJunction == 3)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[4].position;
					this.JeepPathPrevJunction = 34;
					this.JeepPathJunction = 4;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}

				if(this.JeepPathPrevJunction == 4)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[35].position;
					this.JeepPathPrevJunction = 34;
					this.JeepPathJunction = 35;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}
			}

			if(this.JeepPathJunction == 38 && this.JeepPathChoosen == false)
			{
				if(this.JeepPathPrevJunction == 30)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[37].position;
					this.JeepPathPrevJunction = 30;
					this.JeepPathJunction = 37;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}

				if(this.JeepPathPrevJunction == 29)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[37].position;
					this.JeepPathPrevJunction = 38;
					this.JeepPathJunction = 37;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}

				if(this.JeepPathPrevJunction == 32 || this.JeepPathPrevJunction == 33)
				{
					this.JeepDriveGoalTransform.position = this.PathJuncTransform[31].position;
					this.JeepPathPrevJunction = 38;
					this.JeepPathJunction = 31;
					this.JeepPathChoosen = true;
					this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
				}
			}

			// With no leg chosen, the turn arrows appear, except during a bullet flight or a
			// pause.
			if(this.ArrowLeftObj.activeSelf == false && this.JeepPathChoosen == false)
			{
				if(this.BulletFiring == false && this.InPause == false)
				{
					this.ArrowLeftObj.SetActive(true);
					this.ArrowRightObj.SetActive(true);
				}
			}
		}
		else
		{
			// Far from the goal the flag is cleared, so arriving at the next goal can offer a new
			// choice.
			this.JeepPathChoosen = false;
		}
	}

	//-------------CAMERA----------
	public virtual void CameraUpdate()
	{
		// ZoomCheckSfxOff runs first, so the zoom sound is stopped even while a bullet is flying.
		this.ZoomCheckSfxOff();
		if(this.BulletFiring == true)
		{
			return;
		}

		// ZoomFilter grows with zoom: (46 - ZoomLength) * SenseCalc, at least 1. With SenseCalc
		// 1.505, ZoomLength 45 gives 1.505 and a scoped speed of 69.495; ZoomLength 1 gives 67.725
		// and a speed of 3.275.
		this.ZoomFilter = 46 - this.ZoomLength;
		this.ZoomFilter = this.ZoomFilter * (this.SenseCalc);
		if(this.ZoomFilter < 1)
		{
			this.ZoomFilter = 1;
		}

		if(this.DisplayScope == true)
		{
			this.horizontalAimingSpeed = Mathf.Clamp(71 - this.ZoomFilter, 1, 70);
		}
		else
		{
			// Unscoped aiming uses a fixed 69.445 degrees per second at full input.
			this.horizontalAimingSpeed = 69.445f;
		}

		this.verticalAimingSpeed = this.horizontalAimingSpeed;
		if(this.MacVersion == true || this.PCVersion == true)
		{
			// PC and Mac sum the mouse and second-stick axes, clamp the sum to -1..1 and scale it
			// by speed and frame time; touch builds read the on-screen joystick instead.
			this.angleH = this.angleH + Mathf.Clamp(Input.GetAxis("Mouse X") + Input.GetAxis("Horizontal2"), -1, 1) * this.horizontalAimingSpeed * Time.deltaTime;
			this.angleVTmp = Mathf.Clamp(Input.GetAxis("Mouse Y") + Input.GetAxis("Vertical2"), -1, 1);
		}
		else
		{
			this.angleH = this.angleH + this.OurUIJoystick.position.x * this.horizontalAimingSpeed * Time.deltaTime;
			this.angleVTmp = this.OurUIJoystick.position.y;
		}

		if(this.GyroOn == true)
		{
		}
		else
		{
			if(this.InvertYOn == true)
			{
				// The result is -angleVTmp, which flips vertical input; with gyro on, no inversion
				// is applied.
				this.angleVTmp = this.angleVTmp - this.angleVTmp - this.angleVTmp;
			}
		}

		this.angleV = this.angleV + this.angleVTmp * this.verticalAimingSpeed * Time.deltaTime;
		this.angleV = Mathf.Clamp(this.angleV, this.minVerticalAngle, this.maxVerticalAngle);
		this.aimRotation = Quaternion.Euler(-this.angleV, this.angleH, 0);
		this.CameraTransform.rotation = this.aimRotation;
		this.CameraTransform.position = this.CamPivotRightTransform.position;
	}

	//----------------------------------------------------------
	public virtual void FireButtonClicked()
	{
		// Ignored while BulletHitSomething is set; a shot goes off only with the scope open and
		// once the cooldown since the last shot has passed.
		if(this.BulletHitSomething == true)
		{
			return;
		}

		this.ZoomSound.Stop();
		this.ZoomSfx = false;
		if(Time.time > (this.MinTimeBetweenPlays + this.TimeSinceLastPlay))
		{
			if(this.DisplayScope == true)
			{
				this.TimeSinceLastPlay = Time.time;
				this.FireSound.Play();
				// Example: shots at 3, 2 and 1 rounds leave 2, 1 and 0; the first two use a 0.5 s
				// cooldown, while the one that empties the rifle refills it to 3 with the reload
				// sound and a 0.75 s cooldown.
				this.JeepRifleBulletsNo--;
				if(this.JeepRifleBulletsNo < 1)
				{
					this.RifleReloadSound.Play();
					this.MinTimeBetweenPlays = 0.75f;
					this.JeepRifleBulletsNo = 3;
				}
				else
				{
					this.MinTimeBetweenPlays = 0.5f;
				}

				this.RifleBulletSetup();
				this.BulletHitSomething = false;
				// If a bullet is already flying and its remaining path hits something, that hit is
				// resolved; otherwise the bullet restarts from the camera.
				if(this.BulletFiring == true && Physics.Raycast(this.BulletTransform.position, this.BulletTransform.TransformDirection(Vector3.forward), out this.RayHitSomething, 145 - this.BulletDistance, this.BulletLayerMask))
				{
					this.HitSomething();
				}
				else
				{
					this.BulletTransform.position = this.CameraTransform.position;
					this.BulletTransform.rotation = this.CameraTransform.rotation;
					// Targets within 30 units are hit at once with no bullet camera. Farther shots
					// launch the bullet 1.25 units ahead at speed 2.5 with a 90° bullet camera,
					// and the main camera and play UI are hidden.
					if(Physics.Raycast(this.BulletTransform.position, this.BulletTransform.TransformDirection(Vector3.forward), out this.RayHitSomething, 30f, this.BulletLayerMask))
					{
						this.HitSomething();
					}
					else
					{
						this.BulletFiring = true;
						this.BulletTransform.position = this.BulletTransform.position + this.BulletTransform.TransformDirection(Vector3.forward * 1.25f);
						this.RifleBulletObj.SetActive(true);
						this.BulletSpeed = 2.5f;
						this.BulletDistance = 0;
						this.BulletHeight = 0;
						this.BulletHitWait = 0;
						if(this.MacVersion == false && this.PCVersion == false)
						{
							// Touch builds limit the bullet camera's far clip to 60.
							this.BulletCamera.farClipPlane = 60;
						}

						this.BulletCamFieldView = 90;
						this.BulletCamera.fieldOfView = this.BulletCamFieldView;
						this.BulletCamViewAm = 0;
						this.BulletSlowMo = false;
						this.Bullet60ImageObj.SetActive(false);
						this.ScopeZoomGUIObj.SetActive(false);
						this.PauseObj.SetActive(false);
						this.JoystickGUIObj.SetActive(false);
						this.ArrowsTurnOff();
						this.CameraObj.SetActive(false);
					}
				}
			}
		}
	}

	public virtual void RifleFire()
	{
		// Steps the flying bullet once per frame until it hits something, passes 175 units, or, in
		// slow motion, has waited more than 120 frames.
		if(this.BulletFiring == true)
		{
			if(this.BulletSlowMo == true)
			{
				this.BulletHitWait = this.BulletHitWait + 1;
				if(this.BulletHitWait > 120)
				{
					this.EndBulletCam();
				}

				// In slow motion the bullet creeps backward by 0.0003 of its flown distance per
				// frame.
				this.BulletTransform.position = this.BulletTransform.position + this.BulletTransform.TransformDirection(Vector3.forward * -(this.BulletDistance * 0.0003f));
				this.BulletCamera.fieldOfView = 45;
			}
			else
			{
				// The 8-unit probe ahead is longer than the largest forward step of 2.5, so each
				// move stays within the span just checked.
				if(Physics.Raycast(this.BulletTransform.position, this.BulletTransform.TransformDirection(Vector3.forward), out this.RayHitSomething, 8f, this.BulletLayerMask))
				{
					this.HitSomething();
					this.EndBulletCam();
				}
				else
				{
					// Past 25 units, the bullet camera narrows while its view is above 25°, by a
					// step that grows by 0.025 each frame: 0, 0.025, 0.05 and so on.
					if(this.BulletCamFieldView > 25 && this.BulletDistance > 25)
					{
						this.BulletCamFieldView = this.BulletCamFieldView - this.BulletCamViewAm;
						this.BulletCamera.fieldOfView = this.BulletCamFieldView;
						this.BulletCamViewAm = this.BulletCamViewAm + 0.025f;
					}

					this.BulletTransform.position = this.BulletTransform.position + this.BulletTransform.TransformDirection(Vector3.forward * this.BulletSpeed);
					// The bullet drops by BulletHeight each frame while that drop grows by 1.1e-6,
					// and its speed falls by 0.0002 per frame to a floor of 0.1.
					float TmpSubBHeight = this.BulletTransform.position.y - this.BulletHeight;
					Vector3 tmpLocBulletTransform = this.BulletTransform.position;
					tmpLocBulletTransform.y = TmpSubBHeight;
					this.BulletTransform.position = tmpLocBulletTransform;
					this.BulletHeight = ((float)(this.BulletHeight + 1.1e-06));
					this.BulletSpeed = ((float)(this.BulletSpeed - 0.0002));
					if(this.BulletSpeed < 0.1)
					{
						this.BulletSpeed = 0.1f;
					}

					// Distance is measured straight from the camera, and the flight ends beyond
					// 175 units.
					this.BulletDistance = Vector3.Distance(this.BulletTransform.position, this.CameraTransform.position);
					if(this.BulletDistance > 175)
					{
						this.EndBulletCam();
					}
				}
			}
		}
	}

	public virtual void RifleBulletSetup()
	{
		// Shows one icon per remaining round: 2 rounds light slots 1 and 2.
		this.RiffleBulletGUIObj[1].SetActive(false);
		this.RiffleBulletGUIObj[2].SetActive(false);
		this.RiffleBulletGUIObj[3].SetActive(false);
		if(this.JeepRifleBulletsNo >= 1)
		{
			this.RiffleBulletGUIObj[1].SetActive(true);
		}

		if(this.JeepRifleBulletsNo >= 2)
		{
			this.RiffleBulletGUIObj[2].SetActive(true);
		}

		if(this.JeepRifleBulletsNo >= 3)
		{
			this.RiffleBulletGUIObj[3].SetActive(true);
		}
	}

	public virtual void HitSomething()
	{
		// The animals compare the hit with the player's aimer's.
		this.OurAIHumanCharController.OurGunAimer.RayHitSomething = this.RayHitSomething;
		// Every hit point is broadcast as OnFire before the windscreen and driver checks.
		this.AnimalsObj.BroadcastMessage("OnFire", this.RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
		// A windscreen hit swaps the windscreen for the 32 glass shards at alpha 0, plays the
		// smash and sets JeepGlassBreaking for JeepGlassSmash to clean up. It also starts the away
		// tween, whose end costs 1% XP.
		if(this.RayHitSomething.rigidbody == this.JeepWindScreenRigidBody)
		{
			this.JeepWindScreenObj.SetActive(false);
			this.iLoop = 1;
			while(this.iLoop < 33)
			{
				this.JeepGlassPaneObj[this.iLoop].SetActive(true);
				this.iLoop = this.iLoop + 1;
			}

			this.JeepGlassObj.SetActive(true);
			var TmpNo = 0.0f;
			Color tempcolor = this.JeepGlassMaterial.color;
			tempcolor.a = TmpNo;
			this.JeepGlassMaterial.color = tempcolor;
			this.GlassSmashSound.pitch = 1;
			this.GlassSmashSound.Play();
			this.JeepGlassBreaking = true;
			this.SungaAwayTweener.Reset();
			this.SungaAwayTweener.enabled = true;
			this.SungaAwayTweenGUIObj.SetActive(true);
			this.EndBulletCam();
		}
		else
		{
			// A driver hit pauses animals with 20, shows the blood splash, sets BloodGushing and
			// ends the bullet camera.
			if(this.RayHitSomething.rigidbody == this.JeepDriverRigidBody)
			{
				this.AnimalsObj.BroadcastMessage("MakePause", 20, SendMessageOptions.DontRequireReceiver);
				this.BloodSplashGUIObj.SetActive(true);
				this.BloodGushing = true;
				this.DriverDieSound.Play();
				this.EndBulletCam();
			}
			else
			{
				// Other hits, while BulletHitSomething is clear, spawn the hit particles at the
				// point, turned like the hit object, and play the hit clip there at volume 0.6.
				if(this.BulletHitSomething == false)
				{
					GameObject bulletHits;
					bulletHits = ((GameObject)(UnityEngine.Object.Instantiate(this.HitParticles, this.RayHitSomething.point, this.RayHitSomething.transform.rotation)));
					AudioSource.PlayClipAtPoint(this.HitSound, this.RayHitSomething.transform.position, 0.6f);
				}
			}
		}
	}

	public virtual void ShotSomething()
	{
		// Restarts the award tween from its start and shows it.
		this.SungaAwardTweener.Reset();
		this.SungaAwardTweenGUIObj.SetActive(true);
	}

	public virtual void EndBulletCam()
	{
		// Returns from the bullet camera to play: restores base far clip and fog, the main camera
		// and play UI. The joystick is switched on and then off again for PC, Mac or gyro;
		// otherwise the touch layer is shown.
		this.RifleBulletObj.SetActive(false);
		this.BulletFiring = false;
		this.OurCamera.farClipPlane = this.FarClipPlaneMax;
		RenderSettings.fogEndDistance = this.FarClipPlaneMax;
		this.CameraObj.SetActive(true);
		this.ScopeZoomGUIObj.SetActive(true);
		this.PauseObj.SetActive(true);
		this.JoystickGUIObj.SetActive(true);
		this.OurUIJoystick.ResetPoJoystick();
		if(this.PCVersion == true || this.MacVersion == true || this.GyroOn == true)
		{
			this.JoystickGUIObj.SetActive(false);
		}
		else
		{
			this.TouchScreenObj.SetActive(true);
		}

		this.RifleBulletSetup();
	}

	//---------------------------------------------------------------------------
	public virtual void StatsSetUp(int AnimalKill)
	{
		// Opens the kill stats screen for the given creature index. That index picks the stats
		// model, its material and its name, so it must be valid in all three arrays. Update then
		// runs StatsScreenUpdate in place of play until StatsCurveClicked.
		this.XPSound.Play();
		this.StatsScreen = true;
		this.InStatsSoundWait = 0;
		this.StatsScreenCount = 0;
		this.ZoomSound.Stop();
		this.JeepMoveSound.Stop();
		this.ArrowsTurnOff();
		//NGUI
		this.PauseObj.SetActive(false);
		this.FireButtonAreaGUIObj.SetActive(false);
		this.ScopeGUIObj.SetActive(false);
		this.ScopeSightGUIObj.SetActive(false);
		this.ScopeZoomGUIObj.SetActive(false);
		this.JoystickGUIObj.SetActive(false);
		this.iLoop = 1;
		while(this.iLoop < 4)
		{
			this.RiffleBulletGUIObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		this.AnimalKillNo = AnimalKill;
		this.StatsScreenAllObj.SetActive(true);
		this.StatsScreenCameraObj.SetActive(true);
		this.StatsDinoObj[AnimalKill].SetActive(true);
		// Alpha 0 lets StatsScreenUpdate fade the model in by 0.1 per frame, over about 10 frames.
		var tempcolor = this.StatsDinoMaterial[this.AnimalKillNo].color;
		tempcolor.a = 0;
		this.StatsDinoMaterial[this.AnimalKillNo].color = tempcolor;
		this.StatsBorderGUIObj.SetActive(true);
		this.StatsStatsBoxOb.SetActive(true);
		this.StatsOverlayOb.SetActive(true);
		this.StatsOverlayCubeOb.SetActive(true);
		this.StatsJeepOb.SetActive(false);
		this.StatsAnimalNameText.text = this.AnimalNameDilophosaurus[AnimalKill];
		this.StatsAnimalNameGUIObj.SetActive(true);
		this.StatsDistanceGUIObj.SetActive(true);
		this.StatsXPAwardGUIObj.SetActive(true);
		this.SungaAwardTweener.Reset();
		this.SungaAwardTweener.enabled = true;
		// The stats camera copies the play camera's pose, one unit higher.
		this.StatsCameraTransform.position = this.CameraTransform.position;
		Vector3 tmpStatsCamPos = this.StatsCameraTransform.position;
		tmpStatsCamPos.y = tmpStatsCamPos.y + 1;
		this.StatsCameraTransform.position = tmpStatsCamPos;
		this.StatsCameraTransform.rotation = this.CameraTransform.rotation;
		this.CameraObj.SetActive(false);
		if(this.JeepNavMeshAgent.enabled == true)
		{
			this.JeepNavMeshAgent.Stop(true);
		}

		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = true;
		}
	}

	//------------TRAIL FINISH----------------
	public virtual void TrailEnd()
	{
		// Builds the trail summary: ends any bullet flight, splits TrailTime into minutes and
		// seconds, sets the XP award and switches to the summary UI. TrailEnded is not set here;
		// Update switches to TrailEndShow once that flag is true.
		this.EndBulletCam();
		this.ZoomSound.Stop();
		this.JeepMoveSound.Stop();
		this.TrailEndTypeWait = 0;
		this.FadeInSetup();
		this.CountTimeSecs = 0;
		this.CountTimeMins = 0;
		this.FinishTime = this.TrailTime;
		// The loop drains TrailTime one tick at a time; 135 ticks give 2 minutes and 15 seconds.
		while(this.TrailTime > 0)
		{
			this.TrailTime = this.TrailTime - 1;
			this.CountTimeSecs = this.CountTimeSecs + 1;
			if(this.CountTimeSecs > 59)
			{
				this.CountTimeSecs = 0;
				this.CountTimeMins = this.CountTimeMins + 1;
			}
		}

		// The award is FinishTime times 0.001, shown rounded: 135 ticks give 0.135, shown as "+0%
		// XP", and 1000 ticks give 1%.
		this.AwardCalc = this.FinishTime * 0.001f;
		this.StatsXPAwardText.text = "+" + this.AwardCalc.ToString("f0") + "% XP";
		this.InStatsSoundWait = 0;
		//NGUI
		this.FireButtonAreaGUIObj.SetActive(false);
		this.ScopeGUIObj.SetActive(false);
		this.ScopeSightGUIObj.SetActive(false);
		this.ScopeZoomGUIObj.SetActive(false);
		this.JoystickGUIObj.SetActive(false);
		this.iLoop = 1;
		while(this.iLoop < 4)
		{
			this.RiffleBulletGUIObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		if(this.AndroidVersion == true)
		{
			this.XPBarObj.SetActive(false);
			this.XPBarGaugeObj.SetActive(false);
			this.XPSungaObj.SetActive(false);
			this.XPPercentObj.SetActive(false);
		}

		this.StatsJeepOb.SetActive(false);
		this.StatsStatsBoxOb.SetActive(false);
		this.StatsTrailBoxOb.SetActive(true);
		this.StatsBorderGUIObj.SetActive(true);
		this.StatsDinosHeaderGUIObj.SetActive(true);
		this.TrailEndWordGUIObj.SetActive(true);
		this.TrailTimeWordGUIObj.SetActive(true);
		this.SungaAwardTweener.Reset();
		this.SungaAwardTweener.enabled = true;
		this.ArrowsTurnOff();
		this.PauseObj.SetActive(false);
		this.TrailEndTRexOb.SetActive(true);
		this.TrailEndTRexBodyOb.SetActive(true);
		this.TrailEndRaptorOb.SetActive(true);
		this.TrailEndRaptorBodyOb.SetActive(true);
		this.StatsCameraTransform.position = this.CameraTransform.position;
		Vector3 tmpStatsCamPos = this.StatsCameraTransform.position;
		tmpStatsCamPos.y = tmpStatsCamPos.y + 1;
		this.StatsCameraTransform.position = tmpStatsCamPos;
		this.StatsCameraTransform.rotation = this.CameraTransform.rotation;
		this.StatsScreenCameraObj.SetActive(true);
		this.StatsScreenAllObj.SetActive(true);
		this.CameraObj.SetActive(false);
		if(this.JeepNavMeshAgent.enabled == true)
		{
			this.JeepNavMeshAgent.Stop(true);
		}

		this.AnimalsObj.BroadcastMessage("StopRender", SendMessageOptions.DontRequireReceiver);
		// Free Android builds without ad removal call the activity's static ShowAds.
		if(this.AndroidVersion == true && this.AdRemove == false && this.FreeVersion == true)
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.CallStatic("ShowAds");
		}
	}

	public virtual void TrailEndShow()
	{
		// Types the time label one step every 8 frames from frame 1 to 96: minutes first, then
		// seconds, each followed by its unit.
		this.TrailEndTypeWait = this.TrailEndTypeWait + 1;
		if(this.TrailEndTypeWait == 1)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0");
		}

		if(this.TrailEndTypeWait == 8)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " M";
		}

		if(this.TrailEndTypeWait == 16)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Mi";
		}

		if(this.TrailEndTypeWait == 24)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min";
		}

		if(this.TrailEndTypeWait == 32)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min'";
		}

		if(this.TrailEndTypeWait == 40)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's";
		}

		if(this.TrailEndTypeWait == 48)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's ";
		}

		if(this.TrailEndTypeWait == 56)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's " + this.CountTimeSecs.ToString("f0");
		}

		if(this.TrailEndTypeWait == 64)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's " + this.CountTimeSecs.ToString("f0") + " S";
		}

		if(this.TrailEndTypeWait == 72)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's " + this.CountTimeSecs.ToString("f0") + " Se";
		}

		if(this.TrailEndTypeWait == 80)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's " + this.CountTimeSecs.ToString("f0") + " Sec";
		}

		if(this.TrailEndTypeWait == 88)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's " + this.CountTimeSecs.ToString("f0") + " Sec'";
		}

		if(this.TrailEndTypeWait == 96)
		{
			this.ButtonSound.Play();
			this.TrailTimeText.text = this.CountTimeMins.ToString("f0") + " Min's " + this.CountTimeSecs.ToString("f0") + " Sec's";
		}

		// At frame 75 the award tween is shown, but only when at least 1% was earned.
		if(this.TrailEndTypeWait == 75)
		{
			if(this.AwardCalc >= 1)
			{
				this.StatsXPAwardGUIObj.SetActive(true);
				this.SungaAwardTweener.Reset();
				this.SungaAwardTweenGUIObj.SetActive(true);
			}
		}

		// The counter keeps growing, so the return button and raptor sound come at frame 100, and
		// the sound plays once more at 350.
		if(this.TrailEndTypeWait == 100 || this.TrailEndTypeWait == 350)
		{
			this.RaptorTrailEndSound.Play();
			if(this.PCVersion == true || this.MacVersion == true)
			{
				Screen.showCursor = true;
			}

			this.TrailReturnCurveGUIObj.SetActive(true);
		}
	}

	public virtual void TrailCurveClicked()
	{
		// Input before frame 100 is ignored, which matches when the return button appears.
		if(this.TrailEndTypeWait < 100)
		{
			return;
		}

		this.ButtonSound.Play();
		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = true;
		}

		// Clears the summary and goes to the menu through GameToMenu.
		this.TrailEnded = false;
		this.FadeInSetup();
		this.StatsBorderOb.SetActive(false);
		this.StatsStatsBoxOb.SetActive(false);
		this.StatsTrailBoxOb.SetActive(false);
		this.StatsOverlayOb.SetActive(false);
		this.StatsOverlayCubeOb.SetActive(false);
		this.StatsScreenAllObj.SetActive(false);
		this.StatsJeepOb.SetActive(false);
		this.StatsBorderGUIObj.SetActive(false);
		this.StatsDinosHeaderGUIObj.SetActive(false);
		this.TrailEndWordGUIObj.SetActive(false);
		this.TrailTimeWordGUIObj.SetActive(false);
		this.TrailReturnCurveGUIObj.SetActive(false);
		this.TrailEndTRexOb.SetActive(false);
		this.TrailEndTRexBodyOb.SetActive(false);
		this.TrailEndRaptorOb.SetActive(false);
		this.TrailEndRaptorBodyOb.SetActive(false);
		this.StatsXPAwardGUIObj.SetActive(false);
		this.CameraObj.SetActive(false);
		this.GameToMenu();
	}

	//----------------------------------------------------------
	public virtual void JeepGlassSmash()
	{
		// Once the glass animation stops, hides the shards and glass and clears
		// BulletHitSomething. JeepGlassColObj is switched off here and back on only in VarInit, so
		// the windscreen can be smashed once per round.
		if(this.JeepGlassBreaking == true)
		{
			if(this.JeepGlassAnimation.isPlaying == false)
			{
				this.iLoop = 1;
				while(this.iLoop < 33)
				{
					this.JeepGlassPaneObj[this.iLoop].SetActive(false);
					this.iLoop = this.iLoop + 1;
				}

				this.JeepGlassObj.SetActive(false);
				this.JeepGlassBreaking = false;
				this.JeepGlassColObj.SetActive(false);
				this.BulletHitSomething = false;
			}
		}
	}

	//----------------------------------------------------------
	public virtual void FadeInSetup()
	{
		// Restarts the fade tween from its start and shows the fade object; FadedOut hides it
		// again.
		this.FadeTweenColor.Reset();
		this.FadeTweenColor.enabled = true;
		this.FadeObj.SetActive(true);
	}

	public virtual void FadedOut()
	{
		this.FadeObj.SetActive(false);
	}

	//---BUTTONS----------
	public virtual void PauseClicked()
	{
		// Pauses play: InPause stops Update, play UI is hidden, the pause boxes are shown, the
		// jeep agent is stopped and animals are sent MakePause with 100.
		this.InPause = true;
		this.ButtonSound.Play();
		this.ZoomSound.Stop();
		this.JeepMoveSound.Stop();
		this.PauseObj.SetActive(false);
		this.ScopeSightGUIObj.SetActive(false);
		this.ArrowsTurnOff();
		this.iLoop = 1;
		while(this.iLoop < 4)
		{
			this.RiffleBulletGUIObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		this.JoystickGUIObj.SetActive(false);
		this.ScopeZoomGUIObj.SetActive(false);
		this.FireButtonAreaGUIObj.SetActive(false);
		if(this.AndroidVersion == true)
		{
			this.XPBarObj.SetActive(false);
			this.XPBarGaugeObj.SetActive(false);
			this.XPSungaObj.SetActive(false);
			this.XPPercentObj.SetActive(false);
			this.ScopeGUIObj.SetActive(false);
		}

		// Non-Android builds also show StatsIOSDinHeaderGUIObj.
		if(this.AndroidVersion == false)
		{
			this.StatsIOSDinHeaderGUIObj.SetActive(true);
		}

		this.StatsBorderGUIObj.SetActive(true);
		this.PauseResumeBoxGUIObj.SetActive(true);
		this.PauseOptionsBoxGUIObj.SetActive(true);
		this.PauseExitBoxGUIObj.SetActive(true);
		this.PauseResumeButtonGUIObj.SetActive(true);
		this.PauseOptionsButtonGUIObj.SetActive(true);
		this.PauseExitButtonGUIObj.SetActive(true);
		this.TouchScreenObj.SetActive(false);
		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = true;
		}

		if(this.JeepNavMeshAgent.enabled == true)
		{
			this.JeepNavMeshAgent.Stop(true);
		}

		this.AnimalsObj.BroadcastMessage("MakePause", 100, SendMessageOptions.DontRequireReceiver);
		// Android switches to 480x320 full screen when not already 480 pixels wide.
		if(this.AndroidVersion == true && Screen.width != 480)
		{
			Screen.SetResolution(480, 320, true);
		}

		if(this.AndroidVersion == true && this.AdRemove == false && this.FreeVersion == true)
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.CallStatic("ShowAds");
		}
	}

	public virtual void PauseResumeClicked()
	{
		// Reverses PauseClicked and reloads prefs, so option changes made while paused apply
		// before play resumes.
		this.InPause = false;
		this.ButtonSound.Play();
		this.PrefsUpdate();
		if(this.AndroidVersion == true && this.FreeVersion == true)
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.CallStatic("HideAds");
		}

		this.PauseObj.SetActive(true);
		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = false;
			this.JoystickGUIObj.SetActive(false);
			this.TouchScreenObj.SetActive(false);
		}
		else
		{
			this.JoystickGUIObj.SetActive(true);
			this.TouchScreenObj.SetActive(true);
		}

		this.OurUIJoystick.ResetPoJoystick();
		this.ScopeZoomGUIObj.SetActive(true);
		if(this.AndroidVersion == true)
		{
			this.XPBarObj.SetActive(true);
			this.XPBarGaugeObj.SetActive(true);
			this.XPSungaObj.SetActive(true);
			this.XPPercentObj.SetActive(true);
		}

		// Scope UI comes back only if the scope was open, and then all three round icons are
		// shown.
		if(this.DisplayScope == true)
		{
			if(this.PCVersion == true || this.MacVersion == true)
			{
			}
			else
			{
				this.FireButtonAreaGUIObj.SetActive(true);
			}

			this.ScopeGUIObj.SetActive(true);
			this.ScopeSightGUIObj.SetActive(true);
			this.iLoop = 1;
			while(this.iLoop < 4)
			{
				this.RiffleBulletGUIObj[this.iLoop].SetActive(true);
				this.iLoop = this.iLoop + 1;
			}
		}

		this.StatsBorderGUIObj.SetActive(false);
		this.StatsIOSDinHeaderGUIObj.SetActive(false);
		this.PauseResumeBoxGUIObj.SetActive(false);
		this.PauseOptionsBoxGUIObj.SetActive(false);
		this.PauseExitBoxGUIObj.SetActive(false);
		this.PauseResumeButtonGUIObj.SetActive(false);
		this.PauseOptionsButtonGUIObj.SetActive(false);
		this.PauseExitButtonGUIObj.SetActive(false);
		if(this.JeepNavMeshAgent.enabled == true)
		{
			// Resume comes before the destination is set again to the saved goal.
			this.JeepNavMeshAgent.Resume();
			this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
		}

		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = false;
		}

		if(this.GyroOn == true)
		{
			this.JoystickGUIObj.SetActive(false);
		}

		this.AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void PauseOptionsClicked()
	{
		// Sends HelpOn to the menu object; InPause stays set, so play stays frozen.
		this.ButtonSound.Play();
		if(this.AndroidVersion == true && this.FreeVersion == true)
		{
			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.CallStatic("HideAds");
		}

		this.OurMenuScriptObj.SendMessage("HelpOn");
	}

	public virtual void PauseExitClicked()
	{
		// Plays the click and returns to the menu through GameToMenu.
		this.ButtonSound.Play();
		this.GameToMenu();
	}

	//----------------------
	public virtual void ArrowsTurnOff()
	{
		this.ArrowLeftObj.SetActive(false);
		this.ArrowRightObj.SetActive(false);
	}

	public virtual void ArrowLeftClicked()
	{
		// Takes the left branch: PathLeft at the current junction names the next one. If
		// PathLeft[7] held 9, the goal would move to junction 9, the previous junction would
		// become 7 and the choice flag would be set. The start sound plays only if the jeep is
		// standing still.
		this.ArrowsTurnOff();
		this.ButtonSound.Play();
		if(this.JeepNavMeshAgent.velocity.magnitude == 0)
		{
			this.JeepStartSound.Play();
		}

		this.JeepDriveGoalTransform.position = this.PathJuncTransform[this.PathLeft[this.JeepPathJunction]].position;
		this.JeepPathPrevJunction = this.JeepPathJunction;
		this.JeepPathJunction = this.PathLeft[this.JeepPathJunction];
		this.JeepPathChoosen = true;
		this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
	}

	public virtual void ArrowRightClicked()
	{
		// Same as the left arrow, but uses PathRight.
		this.ArrowsTurnOff();
		this.ButtonSound.Play();
		if(this.JeepNavMeshAgent.velocity.magnitude == 0)
		{
			this.JeepStartSound.Play();
		}

		this.JeepDriveGoalTransform.position = this.PathJuncTransform[this.PathRight[this.JeepPathJunction]].position;
		this.JeepPathPrevJunction = this.JeepPathJunction;
		this.JeepPathJunction = this.PathRight[this.JeepPathJunction];
		this.JeepPathChoosen = true;
		this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
	}

	//----------------------
	//---TWEENER----
	public virtual void AwardTweenerFinished()
	{
		// Adds the pending award to the XP bar, where the float keeps fractions and the shown
		// value truncates. Reaching 100 wraps once and grants one Sunga: 98.5 plus 3 gives 101.5,
		// shown and saved as 1, with the fraction dropped.
		this.SungaAwardTweenGUIObj.SetActive(false);
		this.SungaAwardTweener.Reset();
		this.XPBarFloatNo = this.XPBarFloatNo + this.AwardCalc;
		this.XPBarNo = (int)this.XPBarFloatNo;
		if(this.XPBarNo >= 100)
		{
			this.XPBarNo = this.XPBarNo - 100;
			this.XPBarFloatNo = this.XPBarNo;
			this.SungaAmount = this.SungaAmount + 1;
			PlayerPrefs.SetInt("SungaAmount", this.SungaAmount);
		}

		// Zeroing the award makes a repeated call add nothing.
		this.AwardCalc = 0;
		this.XPSungaLabel.text = this.SungaAmount.ToString("f0");
		PlayerPrefs.SetInt("XPBarNoAmount", this.XPBarNo);
		this.XPPercentLabel.text = this.XPBarNo.ToString("f0") + "%";
		var TmpScaleAm = this.XPBarNo * 2;
		Vector3 tmpLocXPBarTransX = this.XPBarTransform.localScale;
		tmpLocXPBarTransX.x = TmpScaleAm;
		this.XPBarTransform.localScale = tmpLocXPBarTransX;
	}

	public virtual void AwayTweenerFinished()
	{
		// Costs 1% XP, floored at 0, then saves and redraws the bar; the float copy is reset to
		// match.
		this.SungaAwayTweenGUIObj.SetActive(false);
		this.XPBarNo = this.XPBarNo - 1;
		if(this.XPBarNo <= 0)
		{
			this.XPBarNo = 0;
		}
		this.XPBarFloatNo = this.XPBarNo;

		PlayerPrefs.SetInt("XPBarNoAmount", this.XPBarNo);
		this.XPPercentLabel.text = this.XPBarNo.ToString("f0") + "%";
		var TmpScaleAm = this.XPBarNo * 2;
		Vector3 tmpLocXPBarTransX = this.XPBarTransform.localScale;
		tmpLocXPBarTransX.x = TmpScaleAm;
		this.XPBarTransform.localScale = tmpLocXPBarTransX;
	}

	//----------------------
	public virtual void StatsCurveClicked()
	{
		// Closes the stats screen and returns to play: hides every stats model, restores the
		// camera and play UI, unpauses animals and resumes the jeep toward its saved goal.
		this.ButtonSound.Play();
		this.StatsScreen = false;
		this.StatsBorderGUIObj.SetActive(false);
		this.StatsDinosHeaderGUIObj.SetActive(false);
		this.StatsReturnCurveGUIObj.SetActive(false);
		this.StatsAnimalNameGUIObj.SetActive(false);
		this.StatsDistanceGUIObj.SetActive(false);
		this.StatsXPAwardGUIObj.SetActive(false);
		this.iLoop = 0;
		while(this.iLoop < 11)
		{
			this.StatsDinoObj[this.iLoop].SetActive(false);
			this.iLoop = this.iLoop + 1;
		}

		this.StatsScreenAllObj.SetActive(false);
		if(this.PCVersion == true || this.MacVersion == true)
		{
			Screen.showCursor = false;
		}

		this.BulletHitSomething = false;
		this.StatsJeepOb.SetActive(true);
		this.CameraObj.SetActive(true);
		if(this.DisplayScope == true)
		{
			this.ScopeGUIObj.SetActive(true);
			this.ScopeSightGUIObj.SetActive(true);
			if(this.PCVersion == true || this.MacVersion == true)
			{
			}
			else
			{
				this.FireButtonAreaGUIObj.SetActive(true);
			}

			this.iLoop = 1;
			while(this.iLoop < 4)
			{
				this.RiffleBulletGUIObj[this.iLoop].SetActive(true);
				this.iLoop = this.iLoop + 1;
			}
		}

		this.PauseObj.SetActive(true);
		this.ScopeZoomGUIObj.SetActive(true);
		this.JoystickGUIObj.SetActive(true);
		if(this.PCVersion == true || this.MacVersion == true || this.GyroOn == true)
		{
			this.JoystickGUIObj.SetActive(false);
		}

		this.OurUIJoystick.ResetPoJoystick();
		this.AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
		if(this.JeepNavMeshAgent.enabled == true)
		{
			this.JeepNavMeshAgent.Resume();
			this.JeepNavMeshAgent.destination = this.JeepDriveGoalTransform.position;
		}
	}

	public virtual void StatsScreenUpdate()
	{
		// At frame 45 the return button, award tween and touch layer appear, while the model fades
		// in frame by frame.
		if(this.StatsScreenCount < 50)
		{
			this.StatsScreenCount = this.StatsScreenCount + 1;
		}

		if(this.StatsScreenCount == 45)
		{
			this.StatsReturnCurveGUIObj.SetActive(true);
			this.SungaAwardTweener.Reset();
			this.SungaAwardTweenGUIObj.SetActive(true);
			this.TouchScreenObj.SetActive(true);
		}

		if(this.StatsDinoMaterial[this.AnimalKillNo].color.a < 1)
		{
			var Temp = this.StatsDinoMaterial[this.AnimalKillNo].color.a + 0.1f;
			var tempcolor = this.StatsDinoMaterial[this.AnimalKillNo].color;
			tempcolor.a = Temp;
			this.StatsDinoMaterial[this.AnimalKillNo].color = tempcolor;
		}

		// Every 210 frames, each stats creature animation that is playing triggers its matching
		// sound.
		this.InStatsSoundWait = this.InStatsSoundWait + 1;
		if(this.InStatsSoundWait == 210)
		{
			this.InStatsSoundWait = 0;
			if(this.StatsDilophosaurusAnimation.isPlaying == true)
			{
				this.DilophosaurusDieSound.Play();
			}

			if(this.StatsEuoplocephalusAnimation.isPlaying == true)
			{
				this.EuoplocephalusDieSound.Play();
			}

			if(this.StatsParasaurusAnimation.isPlaying == true)
			{
				this.ParasaurolohusDieSound.Play();
			}

			if(this.StatsPterdactylAnimation.isPlaying == true)
			{
				this.PterdactylScreamSound.Play();
			}

			if(this.StatsRaptorAnimation.isPlaying == true)
			{
				this.RaptorCallSound.Play();
			}

			if(this.StatsSpinosaurusAnimation.isPlaying == true)
			{
				this.SpinosaurusSound.Play();
			}

			if(this.StatsTRexAnimation.isPlaying == true)
			{
				this.TRexRunRoarSound.Play();
			}

			if(this.StatsTriceratopsAnimation.isPlaying == true)
			{
				this.TriceratopsDieSound.Play();
			}

			if(this.StatsSarcosuchusAnimation.isPlaying == true)
			{
				this.SarcosuchusSound.Play();
			}

			if(this.StatsInsectorsaurusAnimation.isPlaying == true)
			{
				this.InsectorsaurusSound.Play();
			}

			if(this.StatsVelociraptorAnimation.isPlaying == true)
			{
				this.VelociraptorSound.Play();
			}
		}
	}

	public virtual void Main()
	{
	}
}
