using System;
using UnityEngine;

[Serializable]
public class AIHumanCharacterControllerJS : MonoBehaviour
{
	public bool HighestVersion;

	public bool MobileVersion;

	public bool AssassinGame;

	public bool IceAgeGame;

	public bool Safari2Game;

	public bool Dino2Game;

	public bool TrophyHuntGame;

	public bool DinoSafariGame;

	public bool Safari4x4Game;

	/// <summary>
	/// Number of leading HumanSpawnTransform entries Respawn picks from. Awake fills that many from
	/// OurAIPortalMirror in the listed modes, or sets it to 40 and copies SafariJeepSpawnTransform
	/// in DinoSafariGame and Safari4x4Game, so it must stay within the 170-entry array and the
	/// source array.
	/// </summary>
	public int HumanSpawnMax;

	public Transform[] HumanSpawnTransform;

	public Transform[] DinoSafariSpawnTransform;

	public Transform[] SafariJeepSpawnTransform;

	public GameObject HumanObj;

	public Transform HumanTransform;

	public Animation HumanAnimation;

	public GameObject HumanShadow;

	public Renderer HumanRenderer;

	public Material HumanMaterial;

	public Material HumanInvMaterial;

	public Transform TutorialSpawnTransform;

	public int TutorialArcheryHits;

	public GameObject CompoundBowObj;

	public GameObject PistolCrossbowObj;

	public Animation CompoundBowAnimation;

	public Renderer MuzzleFlashRenderer;

	public bool MinesUnlocked;

	public bool PortalUnlocked;

	public bool ZipLineUnlocked;

	public bool GasCanisterUnlocked;

	public bool CameraUnlocked;

	public bool PistolCrossbowUnlocked;

	/// <summary>
	/// Whole seconds left of the fire hold window, truncated toward zero by the int cast in Update;
	/// it only drops below zero once the deadline has passed by a full second or more.
	/// </summary>
	public int TimeLeft;

	/// <summary>
	/// Time.time deadline set 0.15 seconds after a fire press; Update compares against it to tell a
	/// tap, which fires, from a hold, which holsters the gun and opens the item view.
	/// </summary>
	public float PressedEndTime;

	public float MinTimeBetweenPlays;

	public bool FireOnceTime;

	public int FirePressCount;

	/// <summary>
	/// True from a fire press until Update either fires on release or times the hold out;
	/// FirePressReleased, set by FireReleased, is what tells Update the button came up inside the
	/// window.
	/// </summary>
	public bool FireHeldDown;

	public bool FirePressReleased;

	public GameObject TouchScreenArcheryObj;

	/// <summary>
	/// Pool of ten arrows reused in turn, indexed by ArrowUseNo; ArrowCameraObj and ArrowTransform
	/// share the same index.
	/// </summary>
	public GameObject[] ArrowObj;

	public GameObject[] ArrowCameraObj;

	/// <summary>
	/// Slot of the arrow in flight or last shot, 0 to 9; ArrowReleasePressed advances it and wraps
	/// 9 back to 0.
	/// </summary>
	public int ArrowUseNo;

	/// <summary>
	/// True while the current arrow is flying; Update calls BowArrowFlight on every frame it is
	/// set.
	/// </summary>
	public bool ArrowReleased;

	public Transform[] ArrowTransform;

	/// <summary>
	/// Distance the current arrow has moved, adding ArrowSpeed each frame. Flight ends past 80, and
	/// a new shot settles an arrow still in the air with a ray of length 80 minus this value.
	/// </summary>
	public float ArrowDistance;

	public float ArrowSpeed;

	public float ArrowHeightRotation;

	public LayerMask ArrowLayerMask;

	public bool ArrowHitTarget;

	public Transform FPSArrowTransform;

	public float GasYForce;

	public bool GasCanisterThrow;

	public GameObject GasHandCanisterObj;

	public GameObject GasCanisterObj;

	public Transform GasCanisterResetTransform;

	public Transform GasCanisterHandTransform;

	public Transform GasCanisterTransform;

	public Rigidbody GasCanisterRigidBody;

	public GameObject MineExposion;

	public float ProxMineYForce;

	/// <summary>
	/// Per-mine count of consecutive frames the Ranger has stayed within 3 units of that mine;
	/// passing 90 sets the mine off, and leaving the radius sets it back to 0.
	/// </summary>
	public int[] ProxMineExplodeCount;

	/// <summary>
	/// Mines in stock, mirrored to the ProxMineCount preference; UseProxMine takes one and
	/// TurnMineOff returns one, never raising it above 3.
	/// </summary>
	public int ProxMineCount;

	/// <summary>
	/// Slot, 1 to 3, of the mine being thrown, read by Update when the throw animation reaches its
	/// release point.
	/// </summary>
	public int ProxMineNo;

	public bool ProxMineThrow;

	/// <summary>
	/// Slot-in-use flags. The mine loops run over indexes 1 to 3, so they never touch index 0 of
	/// the four-entry mine arrays.
	/// </summary>
	public bool[] ProxMineActive;

	public GameObject[] ProxMineObj;

	public Transform ProxMineResetTransform;

	public Transform[] ProxMineTransform;

	public Rigidbody[] ProxMineRigidBody;

	public GameObject HumanSubObj;

	public Transform HumanSubTransform;

	public Animation HumanSubAnimation;

	public GameObject HumanSubRealShadowObj;

	public GameObject BloodSlashGUIObj;

	public GameObject BloodSplashGUIObj;

	public UITweener BloodSlashUITweener;

	public UITweener BloodSplashUITweener;

	public int SupplyTentActiveNo;

	public int ShackActiveNo;

	/// <summary>
	/// Per-slot flags for the gas cans now on the map; only the first
	/// HowManyPickUpsGasCans[HowManyBuilt] slots are placed and checked.
	/// </summary>
	public bool[] PickUpGasCanActive;

	public bool[] PickUpGunClipActive;

	public bool[] PickUpMediKitActive;

	public bool[] PickUpQuestScrollActive;

	/// <summary>
	/// For each gas can slot, the spawn point it occupies: an index into the SupplyTent arrays when
	/// PickUpGasCanIsTent is set for that slot, and into the Shack arrays otherwise. The gun clip,
	/// medikit and scroll arrays pair up the same way.
	/// </summary>
	public int[] PickUpGasCanActiveNo;

	public int[] PickUpGunClipActiveNo;

	public int[] PickUpMediKitActiveNo;

	public int[] PickUpQuestScrollActiveNo;

	public bool[] PickUpGasCanIsTent;

	public bool[] PickUpGunClipIsTent;

	public bool[] PickUpMediKitIsTent;

	public bool[] PickUpQuestScrollIsTent;

	public int GasCansNo;

	public int GunClipsNo;

	public int MediKitsNo;

	public int ProxMinesNo;

	public int QuestScrollNo;

	public int CrossbowArrowsNo;

	public int HealthBarNo;

	public int StrapsNo;

	public UILabel GasCansNoLabel;

	public UILabel GunClipsNoLabel;

	public UILabel MediKitsNoLabel;

	public UILabel CrossbowArrowsNoLabel;

	public UILabel ProxMinesNoLabel;

	public UILabel HealthPercentLabel;

	public Transform HealthBarTransform;

	public Transform[] GasCanTrans;

	public Transform[] GunClipTrans;

	public Transform[] MediKitTrans;

	public Transform[] QuestScrollTrans;

	/// <summary>
	/// Row of the HowManyPickUps tables in use, which sets how many of each pickup are on the map;
	/// those counts must stay within the slot arrays of 7 gas cans, 7 gun clips, 3 medikits and 5
	/// scrolls.
	/// </summary>
	public int HowManyBuilt;

	public GameObject ShackAllObj;

	public bool[] ShackBuilt;

	public GameObject[] ShackObj;

	public GameObject[] ShackCollapseObj;

	public GameObject SupplyTentAllObj;

	public bool[] SupplyTentBuilt;

	public GameObject[] SupplyTentObj;

	public GameObject[] SupplyTentCollapseObj;

	/// <summary>
	/// Twenty-entry tables of pickup counts, indexed by HowManyBuilt.
	/// </summary>
	public int[] HowManyPickUpsGasCans;

	public int[] HowManyPickUpsGunClips;

	public int[] HowManyPickUpsMediKits;

	public int[] HowManyPickUpsScrolls;

	public bool GasCanPickUpsOn;

	public bool CanRepawnedOk;

	/// <summary>
	/// Shared accept flag for the random spawn point draws: each try sets it true and any failed
	/// test clears it.
	/// </summary>
	public bool ResultOk;

	public Transform[] ShackSpawnTransfom;

	public Transform[] TentSpawnTransfom;

	public int PickedUpGasCanNo;

	public int PickedUpGunClipNo;

	public int PickedUpMediKitNo;

	public int PickedUpQuestScrollNo;

	public GameObject[] ShackGunClipObj;

	public Transform[] ShackGunClipTrans;

	/// <summary>
	/// Index of the shack, 0 to 6, that owns each of the 35 shack gun clip points; a point is used
	/// only while ShackBuilt is set for its owner. The other TentNo arrays map points to shacks or
	/// to the 13 supply tents in the same way.
	/// </summary>
	public int[] ShackGunClipTentNo;

	/// <summary>
	/// True while a pickup sits on this point, so two slots do not share it; the spawn methods
	/// clear a slot's old point before drawing a new one.
	/// </summary>
	public bool[] ShackGunClipPoUsed;

	public GameObject[] ShackGasCanObj;

	public Transform[] ShackGasCanTrans;

	public int[] ShackGasCanTentNo;

	public bool[] ShackGasCanPoUsed;

	public GameObject[] ShackMediKitObj;

	public Transform[] ShackMediKitTrans;

	public int[] ShackMediKitTentNo;

	public bool[] ShackMediKitPoUsed;

	public GameObject[] ShackQuestScrollObj;

	public Transform[] ShackQuestScrollTrans;

	public int[] ShackQuestScrollTentNo;

	public bool[] ShackQuestScrollPoUsed;

	public GameObject[] SupplyTentGunClipObj;

	public Transform[] SupplyTentGunClipTrans;

	public int[] SupplyTentGunClipTentNo;

	public bool[] SupplyTentGunClipPoUsed;

	public GameObject[] SupplyTentGasCanObj;

	public Transform[] SupplyTentGasCanTrans;

	public int[] SupplyTentGasCanTentNo;

	public bool[] SupplyTentGasCanPoUsed;

	public GameObject[] SupplyTentMediKitObj;

	public Transform[] SupplyTentMediKitTrans;

	public int[] SupplyTentMediKitTentNo;

	public bool[] SupplyTentMediKitPoUsed;

	public GameObject[] SupplyTentQuestScrollObj;

	public Transform[] SupplyTentQuestScrollTrans;

	public int[] SupplyTentQuestScrollTentNo;

	public bool[] SupplyTentQuestScrollPoUsed;

	public float TmpFloatValue;

	public int TmpIntValue;

	/// <summary>
	/// Try counter for the capped retry loops in GasCanSpawn.
	/// </summary>
	public int TmpLoopCount;

	public Transform ZipLineTmpStart;

	public Transform Ranger;

	public bool RangerOnlyInJeep;

	public bool RangerInJeep;
			
	public Transform aimTarget;

	public bool HorseRide;
	public bool BikeRide;
	public bool CanJeepDrive;

	public bool RangerCanRun;

	public bool RangerOutofJeep;

	public bool RangerDead;

	public bool RangerReady;

	public bool RangerAbleToEnter;

	public int RangerInDangerCount;

	public float RangerDistance;

	public int SpawnMax;

	public Transform[] SpawnTransform;

	public int SpawnNo;

	public bool BonesAlive;

	public int BonesAmount;

	public bool[] BonesOn;

	public GameObject[] BoneObj;

	public Transform[] BoneTransform;

	public Rigidbody[] BoneRigidbody;

	public Transform BoneStartTransform;

	public float BoneRadius;

	public float BonePower;

	/// <summary>
	/// Loop index shared by many methods; if a called method also looped on it, it would overwrite
	/// the caller's count.
	/// </summary>
	public int iLoop;

	public int InsideLoop;

	public int rndIntNo;

	public int rndNewIntNo;

	/// <summary>
	/// Frame counter for the water ray, which is cast once every 31 + AnimalWaterNo frames.
	/// </summary>
	public int WaterCheckCount;

	public int AnimalWaterNo;

	public Vector3 SpawnVector;

	public Transform AimTarget;

	public Transform FireAimTargetTrans;

	public Transform CameraTransform;

	public GameObject SnowObj;

	public Transform SnowAreaTransform;

	public LayerMask GunFireLayerMask;

	public bool BulletHitSomething;

	public float BulletDetectDistance;

	public RaycastHit RayHitSomething;

	public GameObject MainLoopObj;

	public GameObject WeaponsGUIObj;

	public GameObject PauseGUIObj;

	public GameObject GunAimGUIObj;

	public GameObject GunFireGUIObj;

	public GameObject RiffleBulletObj;

	public GameObject JoystickGUIObj;

	public GameObject JoystickRightGUIObj;

	public GameObject WalkBikeButtonGUIObj;

	public GameObject WalkJeepButtonGUIObj;

	public GameObject WalkHorseButtonGUIObj;

	public GameObject ZoomOffButtonObj;

	public GameObject TouchRiffleObj;

	public GameObject TouchScreenObj;

	public GameObject TouchZipLineObj;

	public GameObject ZoomScopeImage;

	public GameObject ScopeZoomGUIObj;

	public GameObject ZoomGUIObj;

	public Rigidbody RangerRagdollRigidbody;

	public bool ItemsView;

	public bool MirrrPortalUnlocked;

	public bool MediKitsUnlocked;

	public GameObject ItemPistolObj;

	public GameObject ItemPistolCompoundObj;

	public GameObject ItemPistolCrossbowBigObj;

	public GameObject ItemPistolCrossbowObj;

	public GameObject ItemCompoundBowObj;

	public GameObject ItemCompoundBowBigObj;

	public GameObject ItemMirrorObj;

	public GameObject ItemMinesObj;

	public GameObject ItemStrapObj;

	public GameObject ItemWhistleObj;

	public GameObject ItemMediKitObj;

	public GameObject ItemGasCanObj;

	public GameObject ItemCameraObj;

	public GameObject ItemMinesAmountObj;

	public GameObject ItemStrapAmountObj;

	public GameObject ItemMediKitAmountObj;

	public GameObject ItemCrossbowAmountObj;

	public int ItemStrapAmountNo;

	public int ItemMediKitAmountNo;

	public int ItemMinesAmountNo;

	public int ItemCrossbowAmountNo;

	public UITweener ItemMinesTweener;

	public UITweener ItemMinesAmTweener;

	public UITweener ItemMirrorTweener;

	public UITweener ItemStrapTweener;

	public UITweener ItemStrapAmTweener;

	public UITweener ItemWhistleTweener;

	public UITweener ItemMediKitTweener;

	public UITweener ItemMediKitAmTweener;

	public UITweener ItemGasCanTweener;

	public UITweener ItemCameraTweener;

	public UITweener ItemPistolCrossbowTweener;

	public UITweener ItemCompoundBowTweener;

	public UITweener ItemPistolTweener;

	public UITweener ItemPistolCompoundTweener;

	public UILabel ItemsMinesNoLabel;

	public UILabel ItemStrapAmLabel;

	public UILabel ItemMediKitAmLabel;

	public RaycastHit WaterRayHitSomething;

	public Transform WaterCheckTransform;

	public GameObject WaterSplash;

	public Transform WaterSplashTransform;

	public AudioSource WaterSplashAudio;

	public bool[] TrapFadingObj;

	public GameObject[] TrapGrounMeshObj;

	public GameObject[] TrapObj;

	public GameObject[] TrapCoverObj;

	public Material[] TrapFadeMaterial;

	public Material[] TrapCoverFadeMaterial;

	public Renderer[] TrapRenderer;

	public Renderer[] TrapCoverRenderer;

	public int TrapNo;

	public float TrapFade;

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

	public GameObject OurCameraObj;

	public Transform OurCameraTransform;

	public Transform CameraBeginTransform;

	public bool CrossbowFired;

	public bool CompoundFired;

	public GameObject BottleObj;

	public Animation BottleAnimation;

	public Transform BottleTransform;

	public Transform[] BottleSpwanTrans;

	public bool BottleFound;

	public bool BottleMessageIconOn;

	public GameObject BottleMessageIconObj;

	public Transform BottleMessageIconTrans;

	public bool BottleDaySucuessful;

	public bool TweetScrollOpen;

	public bool TweetScrollClose;

	public GameObject TweetObj;

	public GameObject TweetScrollObj;

	public UILabel TweetMessageLabel;

	public TypewriterEffect TypewriterTweetMessage;

	public string[] TweetMessagesString;

	public string[] PostMessagesString;

	public string TweetLinkString;

	public string TweetAppNameString;

	public UILabel[] TweetRewardLabel;

	public string TweetMessageLOriginalText;

	public int BottleDaysFoundNo;

	/// <summary>
	/// Lower and upper bounds, per streak step, for the five bottle rewards. BottleDayRewards reads
	/// entries DayRwardLevelNo to DayRwardLevelNo + 4, so the ten entries cover levels 0 to 5.
	/// </summary>
	public int[] DayRewardMin;

	public int[] DayRewardMax;

	public string TmpString;

	public int TweetMessageNo;

	public int TweetCycleMessageNo;

	public int DayDifCalc;

	public int DayRwardLevelNo;

	public int TodaysRewardValue;

	/// <summary>
	/// Rolled rewards for the day; entry 0 is the XP paid out as TodaysRewardValue.
	/// </summary>
	public int[] DayRewardValues;

	public long TmpAm;

	public long TmpAm2;

	public long TmpLongDate;

	public long TmpLongDateNew;

	/// <summary>
	/// Today's yyyyMMdd number minus the stored one; Activate treats 1 as the next day, 0 as the
	/// same day and any other value as a broken streak.
	/// </summary>
	public long CalcDif;

	public bool TestTwitterClicked;

	public bool canUseTweetSheet;

	public bool TweetSucessful;

	public GameObject TreasureChestObj;

	public Animation TreasureChestAnimation;

	public Transform TreasureChestTransform;

	public Transform[] TreasureChestSpwanTrans;

	public GameObject[] TreasureChestRewardsObj;

	public bool TreasureChestOpened;

	public bool TreasureChestFound;

	public bool[] TreasureItemRewarded;

	/// <summary>
	/// Frames since the chest opened; it staggers the reward lift and grant frames in
	/// TreasureChestCheck.
	/// </summary>
	public int TreasureChestOpenCount;

	public Transform[] TreasureChestRewardTrans;

	public AudioSource[] ProxMinesSound;

	public AudioSource XPSfx;

	public AudioSource ScrollFanFareSound;

	public AudioSource ArrowReleaseSound;

	public AudioSource ArrowHitSound;

	public AudioClip GasCanSfx;

	public AudioClip GunClipSfx;

	public AudioClip MediKitSfx;

	public AudioClip PistolArrowsSfx;

	public UIJoystick OurUIJoystick;

	public UIJoystick OurUIRightJoystick;

	public AndroidFacebookHost OurAndroidFacebookHost;

	public SceneController OurSceneController;

	public ShooterGameCamera OurShooterGameCamera;

	public DinosaurMainLoop OurDinoMainLoop;

	public AIPortalMirror OurAIPortalMirror;

	public DontGoThroughtThings OurDontGoThroughtThings;

	public CarMain OurCarMain;

	public Quest OurQuest;

	public AHorseCharacterController OurHorseAI;

	public RagdollInstantiator OurRagdollInstantiator;

	public CharacterController OurCharacterController;

	public GunAimer OurGunAimer;

	public WeaponStateController OurWeaponStateController;

	public ArmIK OurArmIK;

	public GameObject AnimalsObj;

	private Vector3 angles;

	private float x;

	private float y;

	private float z;

	public Vector3 dir;

	public int PrefAmount;

	public GameObject EnterCounterObj;

	public Transform EnterCounterTrans;

	public Renderer EnterCounterRenderer;

	/// <summary>
	/// Digit shown above the landed gas canister, counting down from 5; it indexes
	/// SpinCountNosTexture, whose six entries cover 0 to 5.
	/// </summary>
	public int EnterCounterNo;

	/// <summary>
	/// Frames spent on the current digit; each digit lasts 300 frames.
	/// </summary>
	public int EnterCounterWait;

	public Texture[] SpinCountNosTexture;

	/// <summary>
	/// Allocates the arrays at the lengths that the loops and Random.Range bounds below hard-code,
	/// such as 91 supply-tent gas can points matching Random.Range(0, 91), and sets defaults.
	/// Values serialized from the Inspector replace these when Unity loads the component, and Awake
	/// later sets RangerInJeep to false.
	/// </summary>
	public AIHumanCharacterControllerJS()
	{
		HumanSpawnTransform = new Transform[170];
		DinoSafariSpawnTransform = new Transform[130];
		SafariJeepSpawnTransform = new Transform[40];
		ArrowObj = new GameObject[10];
		ArrowCameraObj = new GameObject[10];
		ArrowTransform = new Transform[10];
		ProxMineExplodeCount = new int[4];
		ProxMineActive = new bool[4];
		ProxMineObj = new GameObject[4];
		ProxMineTransform = new Transform[4];
		ProxMineRigidBody = new Rigidbody[4];
		PickUpGasCanActive = new bool[7];
		PickUpGunClipActive = new bool[7];
		PickUpMediKitActive = new bool[3];
		PickUpQuestScrollActive = new bool[5];
		PickUpGasCanActiveNo = new int[7];
		PickUpGunClipActiveNo = new int[7];
		PickUpMediKitActiveNo = new int[3];
		PickUpQuestScrollActiveNo = new int[5];
		PickUpGasCanIsTent = new bool[7];
		PickUpGunClipIsTent = new bool[7];
		PickUpMediKitIsTent = new bool[3];
		PickUpQuestScrollIsTent = new bool[5];
		GasCanTrans = new Transform[7];
		GunClipTrans = new Transform[7];
		MediKitTrans = new Transform[3];
		QuestScrollTrans = new Transform[5];
		HowManyPickUpsGasCans = new int[20];
		HowManyPickUpsGunClips = new int[20];
		HowManyPickUpsMediKits = new int[20];
		HowManyPickUpsScrolls = new int[20];
		ShackBuilt = new bool[7];
		ShackObj = new GameObject[7];
		ShackCollapseObj = new GameObject[7];
		SupplyTentBuilt = new bool[13];
		SupplyTentObj = new GameObject[13];
		SupplyTentCollapseObj = new GameObject[13];
		ShackSpawnTransfom = new Transform[7];
		TentSpawnTransfom = new Transform[13];
		ShackGunClipObj = new GameObject[35];
		ShackGunClipTrans = new Transform[35];
		ShackGunClipTentNo = new int[35];
		ShackGunClipPoUsed = new bool[35];
		ShackGasCanObj = new GameObject[35];
		ShackGasCanTrans = new Transform[35];
		ShackGasCanTentNo = new int[35];
		ShackGasCanPoUsed = new bool[35];
		ShackMediKitObj = new GameObject[21];
		ShackMediKitTrans = new Transform[21];
		ShackMediKitTentNo = new int[21];
		ShackMediKitPoUsed = new bool[21];
		ShackQuestScrollObj = new GameObject[28];
		ShackQuestScrollTrans = new Transform[28];
		ShackQuestScrollTentNo = new int[28];
		ShackQuestScrollPoUsed = new bool[28];
		SupplyTentGunClipObj = new GameObject[91];
		SupplyTentGunClipTrans = new Transform[91];
		SupplyTentGunClipTentNo = new int[91];
		SupplyTentGunClipPoUsed = new bool[91];
		SupplyTentGasCanObj = new GameObject[91];
		SupplyTentGasCanTrans = new Transform[91];
		SupplyTentGasCanTentNo = new int[91];
		SupplyTentGasCanPoUsed = new bool[91];
		SupplyTentMediKitObj = new GameObject[39];
		SupplyTentMediKitTrans = new Transform[39];
		SupplyTentMediKitTentNo = new int[39];
		SupplyTentMediKitPoUsed = new bool[39];
		SupplyTentQuestScrollObj = new GameObject[52];
		SupplyTentQuestScrollTrans = new Transform[52];
		SupplyTentQuestScrollTentNo = new int[52];
		SupplyTentQuestScrollPoUsed = new bool[52];
		RangerInJeep = true;
		RangerCanRun = true;
		RangerOutofJeep = true;
		RangerAbleToEnter = true;
		SpawnTransform = new Transform[40];
		BonesOn = new bool[4];
		BoneObj = new GameObject[4];
		BoneTransform = new Transform[4];
		BoneRigidbody = new Rigidbody[4];
		BoneRadius = 15f;
		BonePower = 10f;
		BulletDetectDistance = 75;
		TrapFadingObj = new bool[5];
		TrapGrounMeshObj = new GameObject[5];
		TrapObj = new GameObject[5];
		TrapCoverObj = new GameObject[5];
		TrapFadeMaterial = new Material[5];
		TrapCoverFadeMaterial = new Material[5];
		TrapRenderer = new Renderer[5];
		TrapCoverRenderer = new Renderer[5];
		BottleSpwanTrans = new Transform[63];
		TweetMessagesString = new string[15];
		PostMessagesString = new string[15];
		TweetRewardLabel = new UILabel[5];
		DayRewardMin = new int[10];
		DayRewardMax = new int[10];
		DayRewardValues = new int[10];
		TreasureChestSpwanTrans = new Transform[35];
		TreasureChestRewardsObj = new GameObject[4];
		TreasureItemRewarded = new bool[4];
		TreasureChestRewardTrans = new Transform[4];
		ProxMinesSound = new AudioSource[4];
		SpinCountNosTexture = new Texture[6];
		
	}

	/// <summary>
	/// Reads each mode flag as the int 1 in PlayerPrefs, so an absent key reads 0 and leaves the
	/// mode off. The two spawn blocks are independent, so if flags from both groups are set, the
	/// second block's 40 jeep points win.
	/// </summary>
	public virtual void Awake()
	{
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
		// Starts on foot, overriding the constructor default of true.
		RangerInJeep = false;
		if (AssassinGame || Safari2Game || Dino2Game || IceAgeGame || TrophyHuntGame)
		{
			iLoop = 0;
			// Copies HumanSpawnMax points from the portal mirror, which must hold at least that
			// many entries.
			while (iLoop < HumanSpawnMax)
			{
				HumanSpawnTransform[iLoop] = OurAIPortalMirror.HumanSpawnTransform[iLoop];
				iLoop++;
			}
		}
		if (DinoSafariGame || Safari4x4Game)
		{
			// Jeep modes use a fixed 40 points, matching the 40-entry SafariJeepSpawnTransform.
			HumanSpawnMax = 40;
			iLoop = 0;
			while (iLoop < HumanSpawnMax)
			{
				HumanSpawnTransform[iLoop] = SafariJeepSpawnTransform[iLoop];
				iLoop++;
			}
		}
		// The day's rewards and bottle at the saved level; Activate's day rules start it over or keep it.
		DayRwardLevelNo = PlayerPrefs.GetInt("DayRwardLevelNo");
		// TweetMessageNo picks the entry of TweetMessagesString that BottleCheck shows; Activate
		// keeps it within 0 to 14.
		TweetMessageNo = PlayerPrefs.GetInt("TweetMessageNo");
		BottleDayRewards();
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Subscribes while enabled; OnDisable removes the same handler, so a disabled component gets
	/// no callback.
	/// </summary>
	public virtual void OnEnable()
	{
		TwitterManager.requestDidFinishEvent += requestDidFinishEvent;
	}

	public virtual void OnDisable()
	{
		TwitterManager.requestDidFinishEvent -= requestDidFinishEvent;
	}

	/// <summary>
	/// Any finished request grants the bottle reward; the result object is not inspected.
	/// </summary>
	public virtual void requestDidFinishEvent(object result)
	{
		TwiiterCompleteTask();
	}

	/// <summary>
	/// Grants today's bottle reward once the post finishes. It hides the bottle, adds
	/// TodaysRewardValue as XP and raises the streak level, capped at 5. The cap keeps iLoop +
	/// DayRwardLevelNo at 9 or less in BottleDayRewards, which is the last index of the 10-entry
	/// DayRewardMin and DayRewardMax arrays.
	/// </summary>
	public virtual void TwiiterCompleteTask()
	{
		TweetSucessful = true;
		TweetScrollClose = true;
		TweetObj.SetActive(false);
		// TweetScrollClose is left set so that BottleCheck restores the joysticks, weapons and
		// pause state on a later frame, once ScrollQuestClose is no longer playing.
		BottleAnimation.Play("ScrollQuestClose");
		BottleObj.SetActive(false);
		BottleMessageIconOn = false;
		BottleMessageIconObj.SetActive(false);
		OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + TodaysRewardValue;
		// ShotSomething follows each AwardCalc change, as in the bone and scroll paths.
		OurDinoMainLoop.ShotSomething();
		DayRwardLevelNo++;
		if (DayRwardLevelNo > 5)
		{
			DayRwardLevelNo = 5;
		}
		PlayerPrefs.SetInt("DayRwardLevelNo", DayRwardLevelNo);
	}

	/// <summary>
	/// Desktop input, called from Update only when MobileVersion is false. While the item view is
	/// open, h uses a medikit and space closes the view; otherwise return opens it when no quest is
	/// active. The left mouse button fires on every frame it is held while on foot.
	/// </summary>
	public virtual void KeysUpdate()
	{
		if (ItemsView)
		{
			if ((Input.GetKeyDown("h")))
			{
				UseMediKit();
			}
			if ((Input.GetKeyDown("space")))
			{
				ItemVeiwClose();
			}
		}
		else
		{
			if (OurQuest.QuestNoneActive)
			{
				if ((Input.GetKeyDown("return")))
				{
					ItemVeiwSetUp();
				}
			}
		}
		if (Input.GetMouseButton(0))
		{
			if (!RangerInJeep)
			{
				if (OurWeaponStateController.CompoundBowOn)
				{
					// A held button calls this each frame, but ArrowReleasePressed ignores calls
					// while BowFire plays, so holding shoots one arrow per bow animation.
					ArrowReleasePressed();
				}
				else
				{
					OurWeaponStateController.Fire();
				}
			}
		}
	}

	/// <summary>
	/// Closes the scroll without the reward. TweetSucessful stays false, so if the Ranger walks
	/// more than 2.25 units away and comes back within 2, BottleCheck opens it again.
	/// </summary>
	public virtual void TweetCloseClicked()
	{
		TweetSucessful = false;
		TweetScrollClose = true;
		TweetObj.SetActive(false);
		BottleAnimation.Play("ScrollQuestClose");
	}

	/// <summary>
	/// Runs at the top of Update, before the pause test, because the scroll it opens pauses the
	/// game and its close branch must still run to unpause it. Opening needs the Ranger within 2
	/// units, while BottleFound is cleared only beyond 2.25, so standing near the edge does not
	/// reopen the scroll every frame.
	/// </summary>
	public virtual void BottleCheck()
	{
		if (OurDinoMainLoop.BlackBerryVersion || OurDinoMainLoop.Win8Version || OurDinoMainLoop.WP8Version)
		{
			return;
		}
		if (OurDinoMainLoop.PCVersion || OurDinoMainLoop.MacVersion)
		{
			return;
		}
		RangerDistance = Vector3.Distance(BottleTransform.position, Ranger.position);
		if (RangerDistance > 2.25f)
		{
			BottleFound = false;
		}
		if (BottleMessageIconOn)
		{
			BottleMessageIconTrans.LookAt(CameraTransform, Vector3.up);
		}
		// The open branch runs at most once per approach. The else branch drives the open and
		// close animations while the scroll is in use, and after the reward is taken.
		if (!BottleFound && !TweetSucessful)
		{
			if (RangerDistance < 2f)
			{
				TweetScrollObj.SetActive(true);
				TweetScrollOpen = true;
				BottleFound = true;
				OurSceneController.GamePaused = true;
				OurShooterGameCamera.GamePaused = true;
				JoystickGUIObj.SetActive(false);
				JoystickRightGUIObj.SetActive(false);
				WeaponsGUIObj.SetActive(false);
				GunAimGUIObj.SetActive(false);
				if (OurQuest.QuestObj.activeSelf)
				{
					OurQuest.QuestClose();
				}
				OurQuest.QuestOpening = false;
				// 999 goes to each MakePause receiver on AnimalsObj and its children; the matching
				// UnPause is broadcast when the scroll closes.
				AnimalsObj.BroadcastMessage("MakePause", 999, SendMessageOptions.DontRequireReceiver);
				if (!TwitterCombo.isLoggedIn())
				{
					TwitterCombo.showLoginDialog();
				}
				// TweetMessageNo must be 0 to 14 for the 15-entry message array.
				TweetMessageLabel.text = (((string)TweetMessagesString[TweetMessageNo]) + " ") + TweetAppNameString;
				TypewriterTweetMessage.OriginalText = TweetMessageLabel.text;
				TypewriterTweetMessage.Reset();
			}
		}
		else
		{
			if (TweetScrollOpen)
			{
				// TweetObj appears only after the ScrollQuestOpen animation ends.
				if (!BottleAnimation.IsPlaying("ScrollQuestOpen"))
				{
					TweetScrollOpen = false;
					TweetObj.SetActive(true);
				}
			}
			if (TweetScrollClose)
			{
				// When ScrollQuestClose ends, the joysticks and weapons come back and the pause is
				// lifted; the aim GUI returns only if a gun is out.
				if (!BottleAnimation.IsPlaying("ScrollQuestClose"))
				{
					TweetScrollClose = false;
					TweetScrollObj.SetActive(false);
					JoystickGUIObj.SetActive(true);
					JoystickRightGUIObj.SetActive(true);
					WeaponsGUIObj.SetActive(true);
					OurSceneController.GamePaused = false;
					OurShooterGameCamera.GamePaused = false;
					if (JoystickGUIObj.activeSelf)
					{
						OurUIJoystick.ResetPoJoystick();
					}
					if (JoystickRightGUIObj.activeSelf)
					{
						OurUIRightJoystick.ResetPoJoystick();
					}
					if (OurWeaponStateController.gunOn)
					{
						GunAimGUIObj.SetActive(true);
					}
					else
					{
						GunAimGUIObj.SetActive(false);
					}
					AnimalsObj.BroadcastMessage("UnPause", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	/// <summary>
	/// Opens the chest when the Ranger comes within 2 units, then counts frames to lift each shown
	/// reward and grant it. Random.Range(1, 5) excludes 5, so 1 to 4 rewards show, always starting
	/// from reward 0. The rewards are a gun clip, a gas can, a medikit and three pistol arrows,
	/// granted at frames 125, 145, 165 and 175. Past frame 250, TreasureChestFound is set and
	/// Update stops calling this.
	/// </summary>
	public virtual void TreasureChestCheck()
	{
		if (!TreasureChestOpened)
		{
			RangerDistance = Vector3.Distance(TreasureChestTransform.position, Ranger.position);
			if (RangerDistance < 2f)
			{
				TreasureChestOpened = true;
				TreasureChestOpenCount = 0;
				SpawnNo = UnityEngine.Random.Range(1, 5);
				iLoop = 0;
				while (iLoop < SpawnNo)
				{
					TreasureChestRewardsObj[iLoop].SetActive(true);
					iLoop++;
				}
				TreasureChestAnimation.Play("TreasureChestOpen");
			}
		}
		if (TreasureChestOpened)
		{
			TreasureChestOpenCount++;
			// Rewards rise 0.06 units per frame from frames 91, 111, 131 and 151; reward 0, for
			// example, rises for 35 frames, or 2.1 units, before it is granted. Hidden rewards
			// move too, but a grant first checks activeSelf on its exact frame and hides the
			// reward, so each is granted at most once.
			if (TreasureChestOpenCount > 90)
			{
				Vector3 moveTmp1 = TreasureChestRewardTrans[0].position;
				moveTmp1.y = TreasureChestRewardTrans[0].position.y + 0.06f;
				TreasureChestRewardTrans[0].position = moveTmp1;
				if ((TreasureChestRewardsObj[0].activeSelf))
				{
					if (TreasureChestOpenCount == 125)
					{
						TreasureChestRewardsObj[0].SetActive(false);
						// Grants go through the same capped pickup methods, so a full stock gains
						// nothing.
						PickUpGunClip();
					}
				}
				if (TreasureChestOpenCount > 110)
				{
					Vector3 moveTmp2 = TreasureChestRewardTrans[1].position;
					moveTmp2.y = TreasureChestRewardTrans[1].position.y + 0.06f;
					TreasureChestRewardTrans[1].position = moveTmp2;
					if ((TreasureChestRewardsObj[1].activeSelf))
					{
						if (TreasureChestOpenCount == 145)
						{
							TreasureChestRewardsObj[1].SetActive(false);
							PickUpGasCan();
						}
					}
				}
				if (TreasureChestOpenCount > 130)
				{
					Vector3 moveTmp3 = TreasureChestRewardTrans[2].position;
					moveTmp3.y = TreasureChestRewardTrans[2].position.y + 0.06f;
					TreasureChestRewardTrans[2].position = moveTmp3;
					if ((TreasureChestRewardsObj[2].activeSelf))
					{
						if (TreasureChestOpenCount == 165)
						{
							TreasureChestRewardsObj[2].SetActive(false);
							PickUpMediKit();
						}
					}
				}
				if (TreasureChestOpenCount > 150)
				{
					Vector3 moveTmp4 = TreasureChestRewardTrans[3].position;
					moveTmp4.y = TreasureChestRewardTrans[3].position.y + 0.06f;
					TreasureChestRewardTrans[3].position = moveTmp4;
					if ((TreasureChestRewardsObj[3].activeSelf))
					{
						if (TreasureChestOpenCount == 175)
						{
							TreasureChestRewardsObj[3].SetActive(false);
							PickUpPistolArrows();
						}
					}
				}
				if (TreasureChestOpenCount > 250)
				{
					TreasureChestFound = true;
				}
			}
		}
	}

	/// <summary>
	/// Equips the compound bow. It clears the other weapon flags, hides the shadow, swaps in
	/// HumanInvMaterial and moves the camera offset to y 0.75, z 0; UsePistol, UsePistolCrossbow,
	/// OnDie and Activate put back y 0.4, z -2.2 and HumanMaterial.
	/// </summary>
	public virtual void UseCompoundBow()
	{
		CompoundBowObj.SetActive(true);
		OurWeaponStateController.CompoundBowOn = true;
		OurWeaponStateController.gunOn = false;
		OurWeaponStateController.PistolCrossbowOn = false;
		GunAimGUIObj.SetActive(false);
		HumanShadow.SetActive(false);
		HumanRenderer.material = HumanInvMaterial;
		OurShooterGameCamera.camOffset.y = 0.75f;
		OurShooterGameCamera.camOffset.z = 0;
		PistolCrossbowObj.SetActive(false);
		ItemCompoundBowBigObj.SetActive(true);
		GunFireGUIObj.SetActive(false);
		ItemPistolCrossbowBigObj.SetActive(false);
		ItemCompoundBowObj.SetActive(false);
		ItemCrossbowAmountObj.SetActive(false);
		ItemPistolObj.SetActive(false);
		iLoop = 0;
		// Hiding all ten arrows and clearing ArrowReleased stops any flight left from earlier bow
		// use, since Update moves an arrow only while ArrowReleased is set.
		while (iLoop < 10)
		{
			ArrowObj[iLoop].SetActive(false);
			ArrowCameraObj[iLoop].SetActive(false);
			iLoop++;
		}
		ArrowUseNo = 0;
		ArrowReleased = false;
		// The crossbow icon shows only when unlocked and outside the tutorial; the compound-pistol
		// icon that follows is shown in every case.
		if (PistolCrossbowUnlocked)
		{
			if ((!OurDinoMainLoop.Tutorial))
			{
				ItemPistolCrossbowObj.SetActive(true);
				ItemPistolCrossbowTweener.Reset();
				ItemPistolCrossbowTweener.enabled = true;
			}
		}
		ItemPistolCompoundObj.SetActive(true);
		ItemPistolCompoundTweener.Reset();
		ItemPistolCompoundTweener.enabled = true;
	}

	/// <summary>
	/// Equips the pistol crossbow. Setting CrossbowFired and clearing CompoundFired route a tap
	/// release in Update to CrossbowFire, and the weapon bar then offers the pistol and compound
	/// bow icons.
	/// </summary>
	public virtual void UsePistolCrossbow()
	{
		OurWeaponStateController.PistolCrossbowOn = true;
		OurWeaponStateController.CompoundBowOn = false;
		OurWeaponStateController.gunOn = false;
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		PistolCrossbowObj.SetActive(true);
		CompoundBowObj.SetActive(false);
		ItemCrossbowAmountObj.SetActive(true);
		OurWeaponStateController.CrossbowReload();
		CrossbowFired = true;
		CompoundFired = false;
		CompoundBowObj.SetActive(false);
		GunFireGUIObj.SetActive(false);
		ItemPistolCrossbowObj.SetActive(false);
		ItemPistolCompoundObj.SetActive(false);
		if ((!OurDinoMainLoop.Tutorial))
		{
			ItemPistolCrossbowBigObj.SetActive(true);
		}
		ItemPistolObj.SetActive(true);
		ItemPistolTweener.Reset();
		ItemPistolTweener.enabled = true;
		ItemCompoundBowObj.SetActive(true);
		ItemCompoundBowTweener.Reset();
		ItemCompoundBowTweener.enabled = true;
		ItemCompoundBowBigObj.SetActive(false);
	}

	/// <summary>
	/// Equips the pistol. Clearing CrossbowFired and CompoundFired sends a tap release in Update to
	/// Fire, and the active GunFireGUIObj is what ItemVeiwClose later reads as the pistol being
	/// equipped.
	/// </summary>
	public virtual void UsePistol()
	{
		OurWeaponStateController.PistolCrossbowOn = false;
		OurWeaponStateController.CompoundBowOn = false;
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		PistolCrossbowObj.SetActive(false);
		CompoundBowObj.SetActive(false);
		CrossbowFired = false;
		CompoundFired = false;
		OurWeaponStateController.CrossbowReload();
		ItemPistolObj.SetActive(false);
		if ((!OurDinoMainLoop.Tutorial))
		{
			if (PistolCrossbowUnlocked)
			{
				ItemPistolCrossbowObj.SetActive(true);
				ItemPistolCrossbowTweener.Reset();
				ItemPistolCrossbowTweener.enabled = true;
			}
		}
		else
		{
			ItemPistolCrossbowObj.SetActive(false);
		}
		ItemCompoundBowObj.SetActive(true);
		ItemCompoundBowTweener.Reset();
		ItemCompoundBowTweener.enabled = true;
		ItemPistolCompoundObj.SetActive(false);
		ItemCrossbowAmountObj.SetActive(false);
		ItemPistolCrossbowBigObj.SetActive(false);
		ItemCompoundBowBigObj.SetActive(false);
		GunFireGUIObj.SetActive(true);
	}

	/// <summary>
	/// Restores full health, taking one kit from stock, or taking none when MediKitsUnlocked is
	/// set, and stores the result. With no stock and no unlock it does nothing and leaves the item
	/// view open. The bar's x scale is health times two, so 100 health gives a width of 200.
	/// </summary>
	public virtual void UseMediKit()
	{
		MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
		if (MediKitsNo > 0 || MediKitsUnlocked)
		{
			if (!MediKitsUnlocked)
			{
				MediKitsNo--;
				PlayerPrefs.SetInt("MediKitsNo", MediKitsNo);
				MediKitsNoLabel.text = MediKitsNo.ToString("f0");
				ItemMediKitAmLabel.text = MediKitsNo.ToString("f0");
			}
			HealthBarNo = 100;
			PlayerPrefs.SetInt("HealthBarNoAmount", HealthBarNo);
			HealthPercentLabel.text = HealthBarNo.ToString("f0") + "%";
			int healthBarWidth = HealthBarNo * 2;
			Vector3 moveTmp20 = HealthBarTransform.localScale;
			moveTmp20.x = healthBarWidth;
			HealthBarTransform.localScale = moveTmp20;
			// Saves now so that health and stock survive a quit.
			PlayerPrefs.Save();
			AudioSource.PlayClipAtPoint(MediKitSfx, HumanTransform.position, 1f);
			OurDinoMainLoop.HealthTempShow();
			ItemVeiwClose();
		}
	}

	public virtual void UsePortal()
	{
		ItemVeiwClose();
		OurAIPortalMirror.PortalThrowSetup();
	}

	/// <summary>
	/// Starts the throw only. The canister stays kinematic and hidden, with the hand copy shown,
	/// until Update sees AssassinThrow pass 0.52 seconds and releases it.
	/// </summary>
	public virtual void UseGasCanister()
	{
		ItemVeiwClose();
		HumanAnimation.CrossFade("AssassinThrow");
		AnimalsObj.BroadcastMessage("TurnGasOn", SendMessageOptions.DontRequireReceiver);
		GasCanisterRigidBody.isKinematic = true;
		GasCanisterThrow = true;
		GasCanisterObj.SetActive(false);
		GasHandCanisterObj.SetActive(true);
	}

	/// <summary>
	/// Throws from the first free slot of 1 to 3 when stock is above 0. Setting ProxMineThrow on
	/// the first match fails the test for the remaining slots, so one call throws at most one mine,
	/// and none while a throw is still pending.
	/// </summary>
	public virtual void UseProxMine()
	{
		ProxMineCount = PlayerPrefs.GetInt("ProxMineCount");
		if (ProxMineCount > 0)
		{
			iLoop = 1;
			while (iLoop < 4)
			{
				if (!ProxMineActive[ iLoop ] && !ProxMineThrow)
				{
					ProxMineActive[iLoop] = true;
					ProxMineNo = iLoop;
					// Stock drops at once, before the release.
					ProxMineCount--;
					PlayerPrefs.SetInt("ProxMineCount", ProxMineCount);
					ProxMinesNoLabel.text = ProxMineCount.ToString("f0");
					ItemVeiwClose();
					HumanAnimation.CrossFade("AssassinThrow");
					AnimalsObj.BroadcastMessage("TurnProxMinesOn", SendMessageOptions.DontRequireReceiver);
					ProxMineRigidBody[iLoop].isKinematic = true;
					ProxMineThrow = true;
					ProxMineObj[iLoop].SetActive(false);
				}
				iLoop++;
			}
		}
	}

	/// <summary>
	/// Removes a mine and returns it to stock, capped at 3; Update calls it with the slot index
	/// when a mine goes off.
	/// </summary>
	public virtual void TurnMineOff(int MineNo)
	{
		ProxMineObj[MineNo].SetActive(false);
		ProxMineActive[MineNo] = false;
		if (ProxMineCount < 3)
		{
			ProxMineCount++;
		}
		PlayerPrefs.SetInt("ProxMineCount", ProxMineCount);
		ProxMinesNoLabel.text = ProxMineCount.ToString("f0");
	}

	/// <summary>
	/// Fires a bow arrow while on foot, unless BowFire is still playing. If the previous arrow is
	/// still in the air, one ray over its remaining range, 80 minus ArrowDistance, settles it at
	/// once; an arrow 30 units out, for example, gets a 50-unit ray. Outside the tutorial a hit
	/// from that ray goes to the animals as OnArrow, and either way the old arrow is hidden. The
	/// next slot is then placed at FPSArrowTransform and the flight values are reset.
	/// </summary>
	public virtual void ArrowReleasePressed()
	{
		if (!RangerInJeep)
		{
			if (!CompoundBowAnimation.IsPlaying("BowFire"))
			{
				if (ArrowReleased)
				{
					if ((Physics.Raycast(ArrowTransform[ArrowUseNo].position, ArrowTransform[ArrowUseNo].TransformDirection(Vector3.forward), out RayHitSomething, 80 - ArrowDistance, ArrowLayerMask)))
					{
						if (!OurDinoMainLoop.Tutorial)
						{
							AnimalsObj.BroadcastMessage("OnArrow", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
							ArrowObj[ArrowUseNo].SetActive(false);
							ArrowReleased = false;
						}
					}
					// Still set here when the ray missed, or when in the tutorial, and the arrow
					// is hidden then too.
					if (ArrowReleased)
					{
						ArrowObj[ArrowUseNo].SetActive(false);
					}
				}
				ArrowUseNo++;
				if (ArrowUseNo > 9)
				{
					ArrowUseNo = 0;
				}
				ArrowTransform[ArrowUseNo].position = FPSArrowTransform.position;
				ArrowTransform[ArrowUseNo].rotation = FPSArrowTransform.rotation;
				CompoundBowAnimation.Play("BowFire");
				ArrowObj[ArrowUseNo].SetActive(true);
				ArrowReleased = true;
				ArrowDistance = 0;
				ArrowHeightRotation = 0;
				ArrowSpeed = 1;
				ArrowReleaseSound.Play();
			}
		}
	}

	/// <summary>
	/// Moves the current arrow one step per frame. The ray looks 1.9 units ahead, more than the
	/// 1-unit step, so a target is caught before the arrow passes it. In the tutorial only an
	/// ArcheryTarget hit is counted and shows the arrow camera; outside it, any hit goes to the
	/// animals as OnArrow and the arrow is hidden.
	/// </summary>
	public virtual void BowArrowFlight()
	{
		if ((Physics.Raycast(ArrowTransform[ArrowUseNo].position, ArrowTransform[ArrowUseNo].TransformDirection(Vector3.forward), out RayHitSomething, 1.9f, ArrowLayerMask)))
		{
			ArrowReleased = false;
			if (OurDinoMainLoop.Tutorial)
			{
				if ("ArcheryTarget" == (RayHitSomething.collider).tag)
				{
					ArrowHitSound.Play();
					PauseGUIObj.SetActive(false);
					ArrowCameraObj[ArrowUseNo].SetActive(true);
					TouchScreenArcheryObj.SetActive(true);
					TutorialArcheryHits++;
				}
			}
			else
			{
				AnimalsObj.BroadcastMessage("OnArrow", RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
				ArrowObj[ArrowUseNo].SetActive(false);
			}
		}
		// The step is still taken on the frame of a hit, after ArrowReleased has been cleared.
		ArrowTransform[ArrowUseNo].position = ArrowTransform[ArrowUseNo].position + ArrowTransform[ArrowUseNo].TransformDirection(Vector3.forward * ArrowSpeed);
		ArrowDistance += ArrowSpeed;
		if (ArrowDistance > 80)
		{
			ArrowReleased = false;
		}
		// Rebuilds the rotation from yaw and pitch with roll 0, adding 0.1 degree of pitch per
		// frame to tip the nose down as the arrow drops; over an 80-frame flight that is 8
		// degrees.
		angles = ArrowTransform[ArrowUseNo].eulerAngles;
		x = angles.y;
		y = angles.x;
		y += 0.1f;
		ArrowTransform[ArrowUseNo].rotation = Quaternion.Euler(y, x, 0);
	}

	/// <summary>
	/// Dismisses the tutorial hit view; ignored while an arrow is still flying.
	/// </summary>
	public virtual void ArrowTouchScreen()
	{
		if (ArrowReleased)
		{
			return;
		}
		ArrowCameraObj[ArrowUseNo].SetActive(false);
		TouchScreenArcheryObj.SetActive(false);
		PauseGUIObj.SetActive(true);
	}

	/// <summary>
	/// Bow version of FirePressed. It marks the release path as the bow, and with the item view
	/// open it only closes the view, without the unholster that FirePressed does.
	/// </summary>
	public virtual void CompoundFirePressed()
	{
		CompoundFired = true;
		if (ItemsView)
		{
			ItemVeiwClose();
		}
		else
		{
			TimeLeft = 0;
			FireHeldDown = true;
			FirePressReleased = false;
			PressedEndTime = Time.time + 0.15f;
		}
	}

	/// <summary>
	/// Marks the release path as the crossbow, then starts the same hold timer as the pistol.
	/// </summary>
	public virtual void CrossbowFirePressed()
	{
		CrossbowFired = true;
		FirePressed();
	}

	/// <summary>
	/// Fires at once with the equipped weapon and cancels any pending hold, so a later release in
	/// Update does not fire a second time.
	/// </summary>
	public virtual void DoubleTapFireClicked()
	{
		TimeLeft = 0;
		FireHeldDown = false;
		FirePressReleased = false;
		if (OurWeaponStateController.CompoundBowOn)
		{
			ArrowReleasePressed();
		}
		else
		{
			if (OurWeaponStateController.PistolCrossbowOn)
			{
				OurWeaponStateController.CrossbowFire();
			}
			else
			{
				if (!OurWeaponStateController.CompoundBowOn && !OurWeaponStateController.PistolCrossbowOn)
				{
					OurWeaponStateController.Fire();
				}
			}
		}
	}

	/// <summary>
	/// Starts a 0.15 second tap window. Update fires if FireReleased arrives before the timeout; on
	/// timeout it holsters the gun and, outside the tutorial, opens the item view. With the item
	/// view already open, a press closes it and unholsters instead.
	/// </summary>
	public virtual void FirePressed()
	{
		if (ItemsView)
		{
			ItemVeiwClose();
			OurWeaponStateController.UnHolsterGun();
		}
		else
		{
			TimeLeft = 0;
			FireHeldDown = true;
			FirePressReleased = false;
			PressedEndTime = Time.time + 0.15f;
		}
	}

	public virtual void FireReleased()
	{
		FirePressReleased = true;
	}

	/// <summary>
	/// Frame loop. BottleCheck runs before the pause and death tests so an open scroll can finish
	/// and unpause. The tutorial return comes after arrow flight, so in the tutorial only input,
	/// holds and arrows run; throws, mines, the chest, pickups, snow, water and bones do not.
	/// </summary>
	public virtual void Update()
	{
		BottleCheck();
		if (OurSceneController.GamePaused)
		{
			return;
		}
		if (RangerDead)
		{
			return;
		}
		if (!MobileVersion)
		{
			KeysUpdate();
		}
		if (FireHeldDown)
		{
			// The int cast truncates toward zero. At 0.8 seconds after the press the difference is
			// -0.65 and still gives 0; only from 1.15 seconds, at -1.0, does it reach -1. A
			// release within about 1.15 seconds therefore still fires.
			TimeLeft = (int) (PressedEndTime - Time.time);
			if (TimeLeft < 0)
			{
				TimeLeft = 0;
				FireHeldDown = false;
				OurWeaponStateController.HolsterGun();
				if (!OurDinoMainLoop.Tutorial)
				{
					ItemVeiwSetUp();
				}
			}
			else
			{
				if (FirePressReleased)
				{
					FireHeldDown = false;
					// In the jeep a release only ends the hold, without firing.
					if (!RangerInJeep)
					{
						if (CompoundFired)
						{
							ArrowReleasePressed();
						}
						else
						{
							if (CrossbowFired)
							{
								OurWeaponStateController.CrossbowFire();
							}
							else
							{
								OurWeaponStateController.Fire();
							}
						}
					}
				}
			}
		}
		if (ArrowReleased)
		{
			BowArrowFlight();
		}
		if (OurDinoMainLoop.Tutorial)
		{
			return;
		}
		// Release point of the throw: at 0.52 seconds into AssassinThrow, the canister is moved to
		// the hand, made dynamic with zero velocity, shown and pushed.
		if (GasCanisterThrow)
		{
			if (HumanAnimation["AssassinThrow"].time > 0.52f)
			{
				GasCanisterThrow = false;
				GasCanisterTransform.position = GasCanisterHandTransform.position;
				GasCanisterTransform.rotation = GasCanisterHandTransform.rotation;
				GasCanisterTransform.localRotation = GasCanisterResetTransform.rotation;
				GasCanisterRigidBody.isKinematic = false;
				GasCanisterRigidBody.velocity = Vector3.zero;
				GasCanisterObj.SetActive(true);
				GasHandCanisterObj.SetActive(false);
				// The aim direction is normalized before only x and z are scaled by 250, while the
				// upward push is the fixed GasYForce. Aiming along +x gives a force of (250,
				// GasYForce, 0); aiming upward shortens the horizontal part.
				dir = aimTarget.position - GasCanisterHandTransform.position;
				dir.Normalize();
				dir.x = dir.x * 250;
				dir.z = dir.z * 250;
				GasCanisterRigidBody.AddForce(dir.x, GasYForce, dir.z);
				// Starts the five-step countdown shown above the canister.
				EnterCounterObj.SetActive(true);
				EnterCounterNo = 5;
				EnterCounterWait = 0;
				EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
			}
		}
		// Same release as the gas canister, for the mine slot picked in UseProxMine; the slot
		// index goes to the animals with TurnMineOn.
		if (ProxMineThrow)
		{
			if (HumanAnimation["AssassinThrow"].time > 0.52f)
			{
				ProxMineThrow = false;
				ProxMineTransform[ProxMineNo].position = GasCanisterHandTransform.position;
				ProxMineTransform[ProxMineNo].rotation = GasCanisterHandTransform.rotation;
				ProxMineTransform[ProxMineNo].localRotation = ProxMineResetTransform.rotation;
				ProxMineRigidBody[ProxMineNo].isKinematic = false;
				ProxMineRigidBody[ProxMineNo].velocity = Vector3.zero;
				ProxMineObj[ProxMineNo].SetActive(true);
				AnimalsObj.BroadcastMessage("TurnMineOn", ProxMineNo, SendMessageOptions.DontRequireReceiver);
				dir = aimTarget.position - GasCanisterHandTransform.position;
				dir.Normalize();
				dir.x = dir.x * 250;
				dir.z = dir.z * 250;
				ProxMineRigidBody[ProxMineNo].AddForce(dir.x, ProxMineYForce, dir.z);
			}
		}
		// Each placed mine ticks while the Ranger is within 3 units, with its sound pitch doubled.
		// After more than 90 such frames in a row it goes off, is returned to stock and kills the
		// Ranger through OnDie.
		iLoop = 1;
		while (iLoop < 4)
		{
			if (ProxMineObj[iLoop].activeSelf)
			{
				RangerDistance = Vector3.Distance(ProxMineTransform[iLoop].position, Ranger.position);
				if (RangerDistance < 3)
				{
					ProxMinesSound[iLoop].pitch = 2;
					ProxMineExplodeCount[iLoop] = ProxMineExplodeCount[iLoop] + 1;
					if (ProxMineExplodeCount[iLoop] > 90)
					{
						Instantiate(MineExposion, ProxMineTransform[iLoop].position, ProxMineTransform[iLoop].rotation);
						AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
						TurnMineOff(iLoop);
						OnDie();
					}
				}
				else
				{
					ProxMinesSound[iLoop].pitch = 1;
					ProxMineExplodeCount[iLoop] = 0;
				}
			}
			iLoop++;
		}
		if (!TreasureChestFound)
		{
			TreasureChestCheck();
		}
		if (EnterCounterObj.activeSelf)
		{
			// Keeps the digit 5 units above the canister, turned toward the camera about the
			// vertical axis only.
			EnterCounterTrans.position = GasCanisterTransform.position;
			Vector3 moveTmp5 = EnterCounterTrans.position;
			moveTmp5.y = EnterCounterTrans.position.y + 5;
			EnterCounterTrans.position = moveTmp5;
			EnterCounterTrans.LookAt(CameraTransform, Vector3.up);
			angles = EnterCounterTrans.eulerAngles;
			x = angles.y;
			EnterCounterTrans.rotation = Quaternion.Euler(0, x, 0);
			// Each digit lasts 300 frames, so the count from 5 runs 1,500 frames; at 0 the
			// canister is removed and TurnGasOff is broadcast.
			EnterCounterWait++;
			if (EnterCounterWait > 300)
			{
				EnterCounterWait = 0;
				EnterCounterNo = EnterCounterNo - 1;
				if (EnterCounterNo > 0)
				{
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
				}
				if (EnterCounterNo == 0)
				{
					EnterCounterObj.SetActive(false);
					EnterCounterNo = 5;
					EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
					GasCanisterObj.SetActive(false);
					GasCanisterRigidBody.isKinematic = true;
					AnimalsObj.BroadcastMessage("TurnGasOff", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		// Pickups are checked on every unpaused frame outside the tutorial.
		PickUpCheck();
		if (AssassinGame || IceAgeGame)
		{
			RangerDistance = Vector3.Distance(SnowAreaTransform.position, Ranger.position);
			// Snow shows within 115 units of SnowAreaTransform in AssassinGame and IceAgeGame.
			if (RangerDistance < 115)
			{
				if (!SnowObj.activeSelf)
				{
					SnowObj.SetActive(true);
				}
			}
			else
			{
				SnowObj.SetActive(false);
			}
		}
		WaterCheckCount++;
		// The ray runs every 31 + AnimalWaterNo frames, every 31 frames when AnimalWaterNo is 0,
		// and looks 10 units down. On water the splash is shown at the surface, louder when moving
		// at 0.5 or faster; a ray that hits nothing leaves the splash as it was.
		if (WaterCheckCount >= (31 + AnimalWaterNo))
		{
			WaterCheckCount = 0;
			if ((Physics.Raycast(WaterCheckTransform.position, (-(Vector3.up)), out WaterRayHitSomething, 10)))
			{
				if ("Water" == (WaterRayHitSomething.collider).tag)
				{
					if (OurCharacterController.velocity.magnitude < 0.5f)
					{
						WaterSplashAudio.volume = 0.05f;
					}
					else
					{
						WaterSplashAudio.volume = 0.15f;
					}
					if (!WaterSplash.activeSelf)
					{
						WaterSplash.SetActive(true);
					}
					Vector3 moveTmp6 = WaterSplashTransform.position;
					// Origin height minus hit distance is the water surface: an origin at y 5
					// hitting at 1.2 gives 3.8, and the splash sits at 3.83.
					moveTmp6.y = WaterCheckTransform.position.y - WaterRayHitSomething.distance + 0.03f;
					WaterSplashTransform.position = moveTmp6;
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
		// Each spawned bone is collected within 1.4 units for 1 XP; once bones 1 to 3 are all
		// gone, BonesAlive is cleared and this block stops running.
		if (BonesAlive)
		{
			iLoop = 1;
			while (iLoop < 4)
			{
				if (BonesOn[iLoop])
				{
					if (BoneObj[iLoop].activeSelf)
					{
						RangerDistance = Vector3.Distance(BoneTransform[iLoop].position, Ranger.position);
						if (RangerDistance < 1.4f)
						{
							XPSfx.Play();
							OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + 1;
							OurDinoMainLoop.ShotSomething();
							BonesOn[iLoop] = false;
							BoneObj[iLoop].SetActive(false);
						}
					}
					if (!BonesOn[1] && !BonesOn[2] && !BonesOn[3])
					{
						BonesAlive = false;
					}
				}
				iLoop++;
			}
		}
	}

	/// <summary>
	/// Clears the previous bones and spawns a random few at BoneStartTransform, 1.25 units up, with
	/// a random rotation and an explosion force. Random.Range(0, 5) gives 0 to 4, and bones fill
	/// slots 1 to BonesAmount - 1: 2 gives one bone, 4 gives three, and 0 or 1 gives none and
	/// leaves BonesAlive unchanged.
	/// </summary>
	public virtual void BoneReward()
	{
		iLoop = 1;
		while (iLoop < 4)
		{
			BonesOn[iLoop] = false;
			BoneObj[iLoop].SetActive(false);
			iLoop++;
		}
		BonesAmount = UnityEngine.Random.Range(0, 5);
		if (BonesAmount > 1)
		{
			iLoop = 1;
			while (iLoop < BonesAmount)
			{
				BoneTransform[iLoop].position = BoneStartTransform.position;
				Vector3 movetmp1 = BoneTransform[iLoop].position;
				movetmp1.y = BoneTransform[iLoop].position.y + 1.25f;
				BoneTransform[iLoop].position = movetmp1;
				angles = BoneTransform[iLoop].eulerAngles;
				x = angles.y;
				y = angles.x;
				z = angles.z;
				x = x + UnityEngine.Random.Range(0f, 360f);
				y = y + UnityEngine.Random.Range(0f, 360f);
				z = z + UnityEngine.Random.Range(0f, 360f);
				BoneTransform[iLoop].rotation = Quaternion.Euler(y, x, z);
				BonesOn[iLoop] = true;
				BoneObj[iLoop].SetActive(true);
				// Force is a whole number from 80 to 249, applied at the bone's own position with
				// a radius of 3 and an upward modifier of 0.3.
				BoneRigidbody[iLoop].AddExplosionForce(UnityEngine.Random.Range(80, 250), BoneTransform[iLoop].position, 3, 0.3f);
				iLoop++;
			}
			// Bones 1 and 2 are moved 0.2 units apart on each axis so they do not start in the
			// same spot; bone 2 is moved even when it was not spawned.
			Vector3 movetmp2 = BoneTransform[1].position;
			movetmp2.x = BoneTransform[1].position.x + 0.2f;
			BoneTransform[1].position = movetmp2;
			Vector3 movetmp3 = BoneTransform[1].position;
			movetmp3.y = BoneTransform[1].position.y + 0.2f;
			BoneTransform[1].position = movetmp3;
			Vector3 movetmp4 = BoneTransform[1].position;
			movetmp4.z = BoneTransform[1].position.z + 0.2f;
			BoneTransform[1].position = movetmp4;
			Vector3 movetmp5 = BoneTransform[2].position;
			movetmp5.x = BoneTransform[2].position.x - 0.2f;
			BoneTransform[2].position = movetmp5;
			Vector3 movetmp6 = BoneTransform[2].position;
			movetmp6.y = BoneTransform[2].position.y - 0.2f;
			BoneTransform[2].position = movetmp6;
			Vector3 movetmp7 = BoneTransform[2].position;
			movetmp7.z = BoneTransform[2].position.z - 0.2f;
			BoneTransform[2].position = movetmp7;
			BonesAlive = true;
		}
	}

	/// <summary>
	/// Starts fading trap 1, the only trap this handles. It swaps in the trap's fade material at
	/// full alpha and shows the ground mesh, and TrapFadingOut then lowers the alpha.
	/// </summary>
	public virtual void TrapFadeOut()
	{
		TrapNo = 1;
		TrapFadingObj[TrapNo] = true;
		TrapRenderer[TrapNo].material = TrapFadeMaterial[TrapNo];
		TrapFade = 1;
		Color moveTmp7 = TrapFadeMaterial[TrapNo].color;
		moveTmp7.a = TrapFade;
		TrapFadeMaterial[TrapNo].color = moveTmp7;
		TrapGrounMeshObj[TrapNo].SetActive(true);
	}

	/// <summary>
	/// Lowers alpha by 0.01 per call, so about 100 calls from 1. Once alpha is 0 or less the trap
	/// object is hidden and its fading flag cleared.
	/// </summary>
	public virtual void TrapFadingOut()
	{
		if (TrapFade > 0)
		{
			TrapFade -= 0.01f;
		}
		Color moveTmp8 = TrapFadeMaterial[TrapNo].color;
		moveTmp8.a = TrapFade;
		TrapFadeMaterial[TrapNo].color = moveTmp8;
		if (!(TrapFadeMaterial[TrapNo].color.a > 0))
		{
			TrapObj[TrapNo].SetActive(false);
			TrapFadingObj[TrapNo] = false;
		}
	}

	/// <summary>
	/// Moves gas can slot PickedUpGasCanNo, which PickUpCheck sets just before the call, to a new
	/// point after a pickup. The old point is freed first so it can be drawn again. The first loop
	/// only settles supply tent, rndIntNo 0 to 4 of 0 to 10, or shack, and needs a point at least
	/// 65 units from the player on a built structure. The second loop then draws a fresh unused
	/// point of that kind on a built structure, with no distance test. Each loop stops after about
	/// 300 rejected tries and keeps its last draw.
	/// </summary>
	public virtual void GasCanSpawn()
	{
		if (PickUpGasCanIsTent[PickedUpGasCanNo])
		{
			SupplyTentGasCanPoUsed[PickUpGasCanActiveNo[PickedUpGasCanNo]] = false;
		}
		else
		{
			ShackGasCanPoUsed[PickUpGasCanActiveNo[PickedUpGasCanNo]] = false;
		}
		PickUpGasCanActive[PickedUpGasCanNo] = true;
		TmpLoopCount = 0;
		while (true)
		{
			ResultOk = true;
			rndIntNo = UnityEngine.Random.Range(0, 11);
			if (rndIntNo < 5)
			{
				rndNewIntNo = UnityEngine.Random.Range(0, 91);
				if (Vector3.Distance(HumanTransform.position, SupplyTentGasCanTrans[rndNewIntNo].position) < 65)
				{
					ResultOk = false;
				}
				if (!SupplyTentBuilt[ SupplyTentGasCanTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
			}
			else
			{
				rndNewIntNo = UnityEngine.Random.Range(0, 35);
				if (Vector3.Distance(HumanTransform.position, ShackGasCanTrans[rndNewIntNo].position) < 65)
				{
					ResultOk = false;
				}
				if (!ShackBuilt[ ShackGasCanTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
			}
			TmpLoopCount++;
			if (TmpLoopCount > 300)
			{
				break;
			}
			if (ResultOk)
			{
				break;
			}
		}
		TmpLoopCount = 0;
		if (rndIntNo < 5)
		{
			PickUpGasCanIsTent[PickedUpGasCanNo] = true;
			while (true)
			{
				ResultOk = true;
				rndNewIntNo = UnityEngine.Random.Range(0, 91);
				if (SupplyTentGasCanPoUsed[rndNewIntNo])
				{
					ResultOk = false;
				}
				if (!SupplyTentBuilt[ SupplyTentGasCanTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
				TmpLoopCount++;
				if (TmpLoopCount > 300)
				{
					break;
				}
				if (ResultOk)
				{
					break;
				}
			}
			SupplyTentGasCanObj[rndNewIntNo].SetActive(true);
			SupplyTentGasCanPoUsed[rndNewIntNo] = true;
			PickUpGasCanActiveNo[PickedUpGasCanNo] = rndNewIntNo;
			GasCanTrans[PickedUpGasCanNo].position = SupplyTentGasCanTrans[rndNewIntNo].position;
			GasCanTrans[PickedUpGasCanNo].rotation = SupplyTentGasCanTrans[rndNewIntNo].rotation;
		}
		else
		{
			PickUpGasCanIsTent[PickedUpGasCanNo] = false;
			while (true)
			{
				ResultOk = true;
				rndNewIntNo = UnityEngine.Random.Range(0, 35);
				if (ShackGasCanPoUsed[rndNewIntNo])
				{
					ResultOk = false;
				}
				if (!ShackBuilt[ ShackGasCanTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
				TmpLoopCount++;
				if (TmpLoopCount > 300)
				{
					break;
				}
				if (ResultOk)
				{
					break;
				}
			}
			ShackGasCanObj[rndNewIntNo].SetActive(true);
			ShackGasCanPoUsed[rndNewIntNo] = true;
			PickUpGasCanActiveNo[PickedUpGasCanNo] = rndNewIntNo;
			GasCanTrans[PickedUpGasCanNo].position = ShackGasCanTrans[rndNewIntNo].position;
			GasCanTrans[PickedUpGasCanNo].rotation = ShackGasCanTrans[rndNewIntNo].rotation;
		}
	}

	/// <summary>
	/// Same as GasCanSpawn for gun clip slot PickedUpGunClipNo, but neither loop has a try limit
	/// and each repeats until a draw passes. A built structure with a point at least 65 units away,
	/// and an unused point on a built structure, must therefore exist.
	/// </summary>
	public virtual void GunClipSpawn()
	{
		if (PickUpGunClipIsTent[PickedUpGunClipNo])
		{
			SupplyTentGunClipPoUsed[PickUpGunClipActiveNo[PickedUpGunClipNo]] = false;
		}
		else
		{
			ShackGunClipPoUsed[PickUpGunClipActiveNo[PickedUpGunClipNo]] = false;
		}
		PickUpGunClipActive[PickedUpGunClipNo] = true;
		TmpLoopCount = 0;
		while (true)
		{
			ResultOk = true;
			rndIntNo = UnityEngine.Random.Range(0, 11);
			if (rndIntNo < 5)
			{
				rndNewIntNo = UnityEngine.Random.Range(0, 91);
				if (Vector3.Distance(HumanTransform.position, SupplyTentGunClipTrans[rndNewIntNo].position) < 65)
				{
					ResultOk = false;
				}
				if (!SupplyTentBuilt[ SupplyTentGunClipTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
			}
			else
			{
				rndNewIntNo = UnityEngine.Random.Range(0, 35);
				if (Vector3.Distance(HumanTransform.position, ShackGunClipTrans[rndNewIntNo].position) < 65)
				{
					ResultOk = false;
				}
				if (!ShackBuilt[ ShackGunClipTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
			}
			if (ResultOk)
			{
				break;
			}
		}
		TmpLoopCount = 0;
		if (rndIntNo < 5)
		{
			PickUpGunClipIsTent[PickedUpGunClipNo] = true;
			while (true)
			{
				ResultOk = true;
				rndNewIntNo = UnityEngine.Random.Range(0, 91);
				if (SupplyTentGunClipPoUsed[rndNewIntNo])
				{
					ResultOk = false;
				}
				if (!SupplyTentBuilt[ SupplyTentGunClipTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
				if (ResultOk)
				{
					break;
				}
			}
			SupplyTentGunClipObj[rndNewIntNo].SetActive(true);
			SupplyTentGunClipPoUsed[rndNewIntNo] = true;
			PickUpGunClipActiveNo[PickedUpGunClipNo] = rndNewIntNo;
			GunClipTrans[PickedUpGunClipNo].position = SupplyTentGunClipTrans[rndNewIntNo].position;
			GunClipTrans[PickedUpGunClipNo].rotation = SupplyTentGunClipTrans[rndNewIntNo].rotation;
		}
		else
		{
			PickUpGunClipIsTent[PickedUpGunClipNo] = false;
			while (true)
			{
				ResultOk = true;
				rndNewIntNo = UnityEngine.Random.Range(0, 35);
				if (ShackGunClipPoUsed[rndNewIntNo])
				{
					ResultOk = false;
				}
				if (!ShackBuilt[ ShackGunClipTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
				if (ResultOk)
				{
					break;
				}
			}
			ShackGunClipObj[rndNewIntNo].SetActive(true);
			ShackGunClipPoUsed[rndNewIntNo] = true;
			PickUpGunClipActiveNo[PickedUpGunClipNo] = rndNewIntNo;
			GunClipTrans[PickedUpGunClipNo].position = ShackGunClipTrans[rndNewIntNo].position;
			GunClipTrans[PickedUpGunClipNo].rotation = ShackGunClipTrans[rndNewIntNo].rotation;
		}
	}

	/// <summary>
	/// Same as GunClipSpawn for medikit slot PickedUpMediKitNo, over 39 supply tent and 21 shack
	/// points, also with no try limit.
	/// </summary>
	public virtual void MediKitSpawn()
	{
		if (PickUpMediKitIsTent[PickedUpMediKitNo])
		{
			SupplyTentMediKitPoUsed[PickUpMediKitActiveNo[PickedUpMediKitNo]] = false;
		}
		else
		{
			ShackMediKitPoUsed[PickUpMediKitActiveNo[PickedUpMediKitNo]] = false;
		}
		PickUpMediKitActive[PickedUpMediKitNo] = true;
		TmpLoopCount = 0;
		while (true)
		{
			ResultOk = true;
			rndIntNo = UnityEngine.Random.Range(0, 11);
			if (rndIntNo < 5)
			{
				rndNewIntNo = UnityEngine.Random.Range(0, 39);
				if (Vector3.Distance(HumanTransform.position, SupplyTentMediKitTrans[rndNewIntNo].position) < 65)
				{
					ResultOk = false;
				}
				if (!SupplyTentBuilt[ SupplyTentMediKitTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
			}
			else
			{
				rndNewIntNo = UnityEngine.Random.Range(0, 21);
				if (Vector3.Distance(HumanTransform.position, ShackMediKitTrans[rndNewIntNo].position) < 65)
				{
					ResultOk = false;
				}
				if (!ShackBuilt[ ShackMediKitTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
			}
			if (ResultOk)
			{
				break;
			}
		}
		TmpLoopCount = 0;
		if (rndIntNo < 5)
		{
			PickUpMediKitIsTent[PickedUpMediKitNo] = true;
			while (true)
			{
				ResultOk = true;
				rndNewIntNo = UnityEngine.Random.Range(0, 39);
				if (SupplyTentMediKitPoUsed[rndNewIntNo])
				{
					ResultOk = false;
				}
				if (!SupplyTentBuilt[ SupplyTentMediKitTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
				if (ResultOk)
				{
					break;
				}
			}
			SupplyTentMediKitObj[rndNewIntNo].SetActive(true);
			SupplyTentMediKitPoUsed[rndNewIntNo] = true;
			PickUpMediKitActiveNo[PickedUpMediKitNo] = rndNewIntNo;
			MediKitTrans[PickedUpMediKitNo].position = SupplyTentMediKitTrans[rndNewIntNo].position;
			MediKitTrans[PickedUpMediKitNo].rotation = SupplyTentMediKitTrans[rndNewIntNo].rotation;
		}
		else
		{
			PickUpMediKitIsTent[PickedUpMediKitNo] = false;
			while (true)
			{
				ResultOk = true;
				rndNewIntNo = UnityEngine.Random.Range(0, 21);
				if (ShackMediKitPoUsed[rndNewIntNo])
				{
					ResultOk = false;
				}
				if (!ShackBuilt[ ShackMediKitTentNo[ rndNewIntNo ] ])
				{
					ResultOk = false;
				}
				if (ResultOk)
				{
					break;
				}
			}
			ShackMediKitObj[rndNewIntNo].SetActive(true);
			ShackMediKitPoUsed[rndNewIntNo] = true;
			PickUpMediKitActiveNo[PickedUpMediKitNo] = rndNewIntNo;
			MediKitTrans[PickedUpMediKitNo].position = ShackMediKitTrans[rndNewIntNo].position;
			MediKitTrans[PickedUpMediKitNo].rotation = ShackMediKitTrans[rndNewIntNo].rotation;
		}
	}

	/// <summary>
	/// Places the starting pickups. Built state comes from whether each ShackObj and SupplyTentObj
	/// is active, so those must be set before this runs. All points and slots are cleared, then
	/// HowManyPickUps*[HowManyBuilt] gas cans, gun clips and medikits are placed. Here a supply
	/// tent is chosen when rndIntNo is above 5, that is 6 to 10, with no distance test, and each
	/// draw repeats until an unused point on a built structure turns up.
	/// </summary>
	public virtual void SceneSetUp()
	{
		iLoop = 0;
		while (iLoop < 3)
		{
			PickUpMediKitActive[iLoop] = false;
			PickUpMediKitIsTent[iLoop] = false;
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 7)
		{
			PickUpGasCanIsTent[iLoop] = false;
			PickUpGunClipIsTent[iLoop] = false;
			PickUpGasCanActive[iLoop] = false;
			PickUpGunClipActive[iLoop] = false;
			if (ShackObj[iLoop].activeSelf)
			{
				ShackBuilt[iLoop] = true;
			}
			else
			{
				ShackBuilt[iLoop] = false;
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 13)
		{
			if (SupplyTentObj[iLoop].activeSelf)
			{
				SupplyTentBuilt[iLoop] = true;
			}
			else
			{
				SupplyTentBuilt[iLoop] = false;
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 35)
		{
			ShackGunClipPoUsed[iLoop] = false;
			ShackGasCanPoUsed[iLoop] = false;
			ShackGunClipObj[iLoop].SetActive(false);
			ShackGasCanObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 21)
		{
			ShackMediKitPoUsed[iLoop] = false;
			ShackMediKitObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 28)
		{
			ShackQuestScrollPoUsed[iLoop] = false;
			ShackQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 52)
		{
			SupplyTentQuestScrollPoUsed[iLoop] = false;
			SupplyTentQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		// Scroll slots are only cleared here; QuestNewScrolls places them.
		iLoop = 0;
		while (iLoop < 5)
		{
			PickUpQuestScrollActive[iLoop] = false;
			PickUpQuestScrollIsTent[iLoop] = false;
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 91)
		{
			SupplyTentGasCanPoUsed[iLoop] = false;
			SupplyTentGunClipPoUsed[iLoop] = false;
			SupplyTentGunClipObj[iLoop].SetActive(false);
			SupplyTentGasCanObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 39)
		{
			SupplyTentMediKitPoUsed[iLoop] = false;
			SupplyTentMediKitObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsGasCans[HowManyBuilt])
		{
			PickUpGasCanActive[iLoop] = true;
			rndIntNo = UnityEngine.Random.Range(0, 11);
			if (rndIntNo > 5)
			{
				ResultOk = false;
				while (!ResultOk)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 91);
					if (SupplyTentGasCanPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!SupplyTentBuilt[ SupplyTentGasCanTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				PickUpGasCanIsTent[iLoop] = true;
				PickUpGasCanActiveNo[iLoop] = rndNewIntNo;
				SupplyTentGasCanPoUsed[rndNewIntNo] = true;
				GasCanTrans[iLoop].position = SupplyTentGasCanTrans[rndNewIntNo].position;
				GasCanTrans[iLoop].rotation = SupplyTentGasCanTrans[rndNewIntNo].rotation;
				SupplyTentGasCanObj[rndNewIntNo].SetActive(true);
			}
			else
			{
				ResultOk = false;
				while (!ResultOk)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 35);
					if (ShackGasCanPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!ShackBuilt[ ShackGasCanTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				PickUpGasCanIsTent[iLoop] = false;
				PickUpGasCanActiveNo[iLoop] = rndNewIntNo;
				ShackGasCanPoUsed[rndNewIntNo] = true;
				GasCanTrans[iLoop].position = ShackGasCanTrans[rndNewIntNo].position;
				GasCanTrans[iLoop].rotation = ShackGasCanTrans[rndNewIntNo].rotation;
				ShackGasCanObj[rndNewIntNo].SetActive(true);
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsGunClips[HowManyBuilt])
		{
			PickUpGunClipActive[iLoop] = true;
			rndIntNo = UnityEngine.Random.Range(0, 11);
			if (rndIntNo > 5)
			{
				ResultOk = false;
				while (!ResultOk)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 91);
					if (SupplyTentGunClipPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!SupplyTentBuilt[ SupplyTentGunClipTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				PickUpGunClipIsTent[iLoop] = true;
				PickUpGunClipActiveNo[iLoop] = rndNewIntNo;
				SupplyTentGunClipPoUsed[rndNewIntNo] = true;
				GunClipTrans[iLoop].position = SupplyTentGunClipTrans[rndNewIntNo].position;
				GunClipTrans[iLoop].rotation = SupplyTentGunClipTrans[rndNewIntNo].rotation;
				SupplyTentGunClipObj[rndNewIntNo].SetActive(true);
			}
			else
			{
				ResultOk = false;
				while (!ResultOk)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 35);
					if (ShackGunClipPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!ShackBuilt[ ShackGunClipTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				PickUpGunClipIsTent[iLoop] = false;
				PickUpGunClipActiveNo[iLoop] = rndNewIntNo;
				ShackGunClipPoUsed[rndNewIntNo] = true;
				GunClipTrans[iLoop].position = ShackGunClipTrans[rndNewIntNo].position;
				GunClipTrans[iLoop].rotation = ShackGunClipTrans[rndNewIntNo].rotation;
				ShackGunClipObj[rndNewIntNo].SetActive(true);
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsMediKits[HowManyBuilt])
		{
			PickUpMediKitActive[iLoop] = true;
			rndIntNo = UnityEngine.Random.Range(0, 11);
			if (rndIntNo > 5)
			{
				ResultOk = false;
				while (!ResultOk)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 39);
					if (SupplyTentMediKitPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!SupplyTentBuilt[ SupplyTentMediKitTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				PickUpMediKitIsTent[iLoop] = true;
				PickUpMediKitActiveNo[iLoop] = rndNewIntNo;
				SupplyTentMediKitPoUsed[rndNewIntNo] = true;
				MediKitTrans[iLoop].position = SupplyTentMediKitTrans[rndNewIntNo].position;
				MediKitTrans[iLoop].rotation = SupplyTentMediKitTrans[rndNewIntNo].rotation;
				SupplyTentMediKitObj[rndNewIntNo].SetActive(true);
			}
			else
			{
				ResultOk = false;
				while (!ResultOk)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 21);
					if (ShackMediKitPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!ShackBuilt[ ShackMediKitTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				PickUpMediKitIsTent[iLoop] = false;
				PickUpMediKitActiveNo[iLoop] = rndNewIntNo;
				ShackMediKitPoUsed[rndNewIntNo] = true;
				MediKitTrans[iLoop].position = ShackMediKitTrans[rndNewIntNo].position;
				MediKitTrans[iLoop].rotation = ShackMediKitTrans[rndNewIntNo].rotation;
				ShackMediKitObj[rndNewIntNo].SetActive(true);
			}
			iLoop++;
		}
	}

	/// <summary>
	/// Adds one clip, up to a stock of 9, and updates WeaponStateController's count alongside; at 9
	/// nothing changes and no sound plays. The chest grants through this.
	/// </summary>
	public virtual void PickUpGunClip()
	{
		GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
		if (GunClipsNo < 9)
		{
			GunClipsNo++;
			OurWeaponStateController.GunClipsNo = GunClipsNo;
			PlayerPrefs.SetInt("GunClipsNo", GunClipsNo);
			PlayerPrefs.Save();
			GunClipsNoLabel.text = GunClipsNo.ToString("f0");
			AudioSource.PlayClipAtPoint(GunClipSfx, Ranger.position, 1f);
		}
	}

	/// <summary>
	/// Chest reward: one gas can, up to a stock of 9.
	/// </summary>
	public virtual void PickUpGasCan()
	{
		GasCansNo = PlayerPrefs.GetInt("GasCansNo");
		if (GasCansNo < 9)
		{
			GasCansNo++;
			PlayerPrefs.SetInt("GasCansNo", GasCansNo);
			PlayerPrefs.Save();
			GasCansNoLabel.text = GasCansNo.ToString("f0");
			AudioSource.PlayClipAtPoint(GasCanSfx, Ranger.position, 1f);
		}
	}

	/// <summary>
	/// Chest reward: one medikit, up to 3, the same cap as map pickups.
	/// </summary>
	public virtual void PickUpMediKit()
	{
		MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
		if (MediKitsNo < 3)
		{
			MediKitsNo++;
			ItemMediKitAmLabel.text = MediKitsNo.ToString("f0");
			PlayerPrefs.SetInt("MediKitsNo", MediKitsNo);
			PlayerPrefs.Save();
			MediKitsNoLabel.text = MediKitsNo.ToString("f0");
			AudioSource.PlayClipAtPoint(MediKitSfx, Ranger.position, 1f);
		}
	}

	/// <summary>
	/// Adds three crossbow arrows, capped at 9: 7 becomes 10 and is cut to 9, and at 9 or more
	/// nothing happens.
	/// </summary>
	public virtual void PickUpPistolArrows()
	{
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");
		if (CrossbowArrowsNo < 9)
		{
			CrossbowArrowsNo += 3;
			if (CrossbowArrowsNo > 9)
			{
				CrossbowArrowsNo = 9;
			}
			CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");
			PlayerPrefs.SetInt("CrossbowArrowsNo", CrossbowArrowsNo);
			AudioSource.PlayClipAtPoint(PistolArrowsSfx, Ranger.position, 1f);
		}
	}

	/// <summary>
	/// Collects any active pickup within 1.6 units of the Ranger. A gas can, gun clip or medikit is
	/// taken only while its stock is under 9, 9 or 3; otherwise it stays on the map. A taken item
	/// is hidden, its slot index is stored in PickedUp*No, and the matching spawn method, which
	/// reads that index, moves the slot elsewhere.
	/// </summary>
	public virtual void PickUpCheck()
	{
		iLoop = 0;
		while (iLoop < HowManyPickUpsGasCans[HowManyBuilt])
		{
			if (PickUpGasCanActive[iLoop])
			{
				if (Vector3.Distance(GasCanTrans[iLoop].position, Ranger.position) < 1.6f)
				{
					GasCansNo = PlayerPrefs.GetInt("GasCansNo");
					if (GasCansNo < 9)
					{
						PickUpGasCanActive[iLoop] = false;
						GasCansNo++;
						PlayerPrefs.SetInt("GasCansNo", GasCansNo);
						PlayerPrefs.Save();
						GasCansNoLabel.text = GasCansNo.ToString("f0");
						if (PickUpGasCanIsTent[iLoop])
						{
							SupplyTentGasCanObj[PickUpGasCanActiveNo[iLoop]].SetActive(false);
						}
						else
						{
							ShackGasCanObj[PickUpGasCanActiveNo[iLoop]].SetActive(false);
						}
						AudioSource.PlayClipAtPoint(GasCanSfx, GasCanTrans[iLoop].position, 1f);
						PickedUpGasCanNo = iLoop;
						GasCanSpawn();
					}
				}
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsGunClips[HowManyBuilt])
		{
			if (PickUpGunClipActive[iLoop])
			{
				if (Vector3.Distance(GunClipTrans[iLoop].position, Ranger.position) < 1.6f)
				{
					GunClipsNo = PlayerPrefs.GetInt("GunClipsNo");
					if (GunClipsNo < 9)
					{
						PickUpGunClipActive[iLoop] = false;
						GunClipsNo++;
						OurWeaponStateController.GunClipsNo = GunClipsNo;
						PlayerPrefs.SetInt("GunClipsNo", GunClipsNo);
						PlayerPrefs.Save();
						GunClipsNoLabel.text = GunClipsNo.ToString("f0");
						if (PickUpGunClipIsTent[iLoop])
						{
							SupplyTentGunClipObj[PickUpGunClipActiveNo[iLoop]].SetActive(false);
						}
						else
						{
							ShackGunClipObj[PickUpGunClipActiveNo[iLoop]].SetActive(false);
						}
						AudioSource.PlayClipAtPoint(GunClipSfx, GunClipTrans[iLoop].position, 1f);
						PickedUpGunClipNo = iLoop;
						GunClipSpawn();
					}
				}
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsMediKits[HowManyBuilt])
		{
			if (PickUpMediKitActive[iLoop])
			{
				if (Vector3.Distance(MediKitTrans[iLoop].position, Ranger.position) < 1.6f)
				{
					MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
					if (MediKitsNo < 3)
					{
						PickUpMediKitActive[iLoop] = false;
						MediKitsNo++;
						ItemMediKitAmLabel.text = MediKitsNo.ToString("f0");
						PlayerPrefs.SetInt("MediKitsNo", MediKitsNo);
						PlayerPrefs.Save();
						MediKitsNoLabel.text = MediKitsNo.ToString("f0");
						if (PickUpMediKitIsTent[iLoop])
						{
							SupplyTentMediKitObj[PickUpMediKitActiveNo[iLoop]].SetActive(false);
						}
						else
						{
							ShackMediKitObj[PickUpMediKitActiveNo[iLoop]].SetActive(false);
						}
						AudioSource.PlayClipAtPoint(MediKitSfx, MediKitTrans[iLoop].position, 1f);
						PickedUpMediKitNo = iLoop;
						MediKitSpawn();
					}
				}
			}
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsScrolls[HowManyBuilt])
		{
			if (PickUpQuestScrollActive[iLoop])
			{
				if (Vector3.Distance(QuestScrollTrans[iLoop].position, Ranger.position) < 1.6f)
				{
					// Touching any scroll collects them all: every scroll slot is cleared and
					// hidden, 2 XP are awarded and a new quest starts. The slots stay empty until
					// QuestNewScrolls places new ones.
					InsideLoop = 0;
					while (InsideLoop < HowManyPickUpsScrolls[HowManyBuilt])
					{
						PickUpQuestScrollActive[InsideLoop] = false;
						if (PickUpQuestScrollIsTent[InsideLoop])
						{
							SupplyTentQuestScrollObj[PickUpQuestScrollActiveNo[InsideLoop]].SetActive(false);
						}
						else
						{
							ShackQuestScrollObj[PickUpQuestScrollActiveNo[InsideLoop]].SetActive(false);
						}
						InsideLoop++;
					}
					PickedUpQuestScrollNo = iLoop;
					OurDinoMainLoop.AwardCalc = OurDinoMainLoop.AwardCalc + 2;
					OurDinoMainLoop.ShotSomething();
					OurQuest.NewQuest();
					// The quest panel opens unless an animal quest is already showing, in which
					// case only the fanfare plays.
					if (!OurQuest.AnimalQuestShowing)
					{
						OurQuest.QuestOpen();
					}
					else
					{
						ScrollFanFareSound.Play();
					}
				}
			}
			iLoop++;
		}
	}

	/// <summary>
	/// Clears every scroll point and slot, then places HowManyPickUpsScrolls[HowManyBuilt] scrolls.
	/// As in GasCanSpawn, the first loop chooses supply tent or shack using a point at least 65
	/// units from the player on a built structure, and the second draws an unused point of that
	/// kind; neither loop has a try limit.
	/// </summary>
	public virtual void QuestNewScrolls()
	{
		iLoop = 0;
		while (iLoop < 28)
		{
			ShackQuestScrollPoUsed[iLoop] = false;
			ShackQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 52)
		{
			SupplyTentQuestScrollPoUsed[iLoop] = false;
			SupplyTentQuestScrollObj[iLoop].SetActive(false);
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < 5)
		{
			PickUpQuestScrollActive[iLoop] = false;
			PickUpQuestScrollIsTent[iLoop] = false;
			iLoop++;
		}
		iLoop = 0;
		while (iLoop < HowManyPickUpsScrolls[HowManyBuilt])
		{
			PickUpQuestScrollActive[iLoop] = true;
			while (true)
			{
				ResultOk = true;
				rndIntNo = UnityEngine.Random.Range(0, 11);
				if (rndIntNo < 5)
				{
					rndNewIntNo = UnityEngine.Random.Range(0, 52);
					if (Vector3.Distance(HumanTransform.position, SupplyTentQuestScrollTrans[rndNewIntNo].position) < 65)
					{
						ResultOk = false;
					}
					if (!SupplyTentBuilt[ SupplyTentQuestScrollTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				else
				{
					rndNewIntNo = UnityEngine.Random.Range(0, 28);
					if (Vector3.Distance(HumanTransform.position, ShackQuestScrollTrans[rndNewIntNo].position) < 65)
					{
						ResultOk = false;
					}
					if (!ShackBuilt[ ShackQuestScrollTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
				}
				if (ResultOk)
				{
					break;
				}
			}
			if (rndIntNo < 5)
			{
				PickUpQuestScrollIsTent[iLoop] = true;
				while (true)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 52);
					if (SupplyTentQuestScrollPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!SupplyTentBuilt[ SupplyTentQuestScrollTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
					if (ResultOk)
					{
						break;
					}
				}
				SupplyTentQuestScrollObj[rndNewIntNo].SetActive(true);
				SupplyTentQuestScrollPoUsed[rndNewIntNo] = true;
				PickUpQuestScrollActiveNo[iLoop] = rndNewIntNo;
				QuestScrollTrans[iLoop].position = SupplyTentQuestScrollTrans[rndNewIntNo].position;
				QuestScrollTrans[iLoop].rotation = SupplyTentQuestScrollTrans[rndNewIntNo].rotation;
			}
			else
			{
				PickUpQuestScrollIsTent[iLoop] = false;
				while (true)
				{
					ResultOk = true;
					rndNewIntNo = UnityEngine.Random.Range(0, 28);
					if (ShackQuestScrollPoUsed[rndNewIntNo])
					{
						ResultOk = false;
					}
					if (!ShackBuilt[ ShackQuestScrollTentNo[ rndNewIntNo ] ])
					{
						ResultOk = false;
					}
					if (ResultOk)
					{
						break;
					}
				}
				ShackQuestScrollObj[rndNewIntNo].SetActive(true);
				ShackQuestScrollPoUsed[rndNewIntNo] = true;
				PickUpQuestScrollActiveNo[iLoop] = rndNewIntNo;
				QuestScrollTrans[iLoop].position = ShackQuestScrollTrans[rndNewIntNo].position;
				QuestScrollTrans[iLoop].rotation = ShackQuestScrollTrans[rndNewIntNo].rotation;
			}
			iLoop++;
		}
	}

	/// <summary>
	/// Opens the item view. It rereads the stocks from PlayerPrefs into the labels, shows the
	/// unlocked items and hides the weapon-bar icons; each tweener is reset and re-enabled so its
	/// show animation plays from the start.
	/// </summary>
	public virtual void ItemVeiwSetUp()
	{
		ItemsView = true;
		ProxMineCount = PlayerPrefs.GetInt("ProxMineCount");
		MediKitsNo = PlayerPrefs.GetInt("MediKitsNo");
		StrapsNo = PlayerPrefs.GetInt("StrapsNo");
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");
		ProxMinesNoLabel.text = ProxMineCount.ToString("f0");
		ItemMediKitAmLabel.text = MediKitsNo.ToString("f0");
		ItemStrapAmLabel.text = StrapsNo.ToString("f0");
		CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");
		if (PortalUnlocked)
		{
			ItemMirrorObj.SetActive(true);
		}
		ItemMediKitObj.SetActive(true);
		if (MinesUnlocked)
		{
			ItemMinesObj.SetActive(true);
			ItemMinesAmountObj.SetActive(true);
		}
		ItemCompoundBowObj.SetActive(false);
		ItemPistolObj.SetActive(false);
		ItemPistolCompoundObj.SetActive(false);
		ItemWhistleObj.SetActive(false);
		ItemPistolCrossbowObj.SetActive(false);
		if (GasCanisterUnlocked)
		{
			ItemGasCanObj.SetActive(true);
		}
		if (CameraUnlocked)
		{
			ItemCameraObj.SetActive(true);
		}
		if (!MediKitsUnlocked)
		{
			ItemMediKitAmountObj.SetActive(true);
		}
		ItemMinesTweener.Reset();
		ItemMinesTweener.enabled = true;
		ItemMinesAmTweener.Reset();
		ItemMinesAmTweener.enabled = true;
		ItemMirrorTweener.Reset();
		ItemMirrorTweener.enabled = true;
		ItemMediKitTweener.Reset();
		ItemMediKitTweener.enabled = true;
		ItemMediKitAmTweener.Reset();
		ItemMediKitAmTweener.enabled = true;
		ItemGasCanTweener.Reset();
		ItemGasCanTweener.enabled = true;
		ItemCameraTweener.Reset();
		ItemCameraTweener.enabled = true;
		OurDinoMainLoop.HealthTempShow();
	}

	/// <summary>
	/// Closes the item view and rebuilds the weapon bar from the equipped weapon, as read from the
	/// GUI. An active ItemCompoundBowBigObj means the bow, an active GunFireGUIObj means the pistol
	/// and an active ItemPistolCrossbowBigObj means the pistol crossbow, matching what
	/// UseCompoundBow, UsePistol and UsePistolCrossbow show. The whistle shows when a horse is out
	/// but not ridden.
	/// </summary>
	public virtual void ItemVeiwClose()
	{
		ItemsView = false;
		ItemMinesObj.SetActive(false);
		ItemMinesAmountObj.SetActive(false);
		ItemMirrorObj.SetActive(false);
		ItemMediKitObj.SetActive(false);
		ItemMediKitAmountObj.SetActive(false);
		ItemGasCanObj.SetActive(false);
		ItemCameraObj.SetActive(false);
		ItemPistolCrossbowObj.SetActive(false);
		if (OurHorseAI.HorseOn && !OurHorseAI.HorseRide)
		{
			ItemWhistleObj.SetActive(true);
			ItemWhistleTweener.Reset();
			ItemWhistleTweener.enabled = true;
		}
		if (ItemCompoundBowBigObj.activeSelf)
		{
			ItemPistolObj.SetActive(false);
			ItemPistolCompoundObj.SetActive(true);
			ItemPistolCompoundTweener.Reset();
			ItemPistolCompoundTweener.enabled = true;
			ItemPistolCrossbowBigObj.SetActive(false);
			ItemCrossbowAmountObj.SetActive(false);
			if (PistolCrossbowUnlocked)
			{
				if ((!OurDinoMainLoop.Tutorial))
				{
					ItemPistolCrossbowObj.SetActive(true);
					ItemPistolCrossbowTweener.Reset();
					ItemPistolCrossbowTweener.enabled = true;
				}
			}
		}
		if (GunFireGUIObj.activeSelf)
		{
			CompoundBowObj.SetActive(false);
			ItemCompoundBowObj.SetActive(true);
			ItemCompoundBowTweener.Reset();
			ItemCompoundBowTweener.enabled = true;
			ItemPistolObj.SetActive(false);
			ItemPistolCompoundObj.SetActive(false);
			ItemCompoundBowBigObj.SetActive(false);
			ItemPistolCrossbowBigObj.SetActive(false);
			ItemCrossbowAmountObj.SetActive(false);
			if (PistolCrossbowUnlocked)
			{
				if ((!OurDinoMainLoop.Tutorial))
				{
					ItemPistolCrossbowObj.SetActive(true);
					ItemPistolCrossbowTweener.Reset();
					ItemPistolCrossbowTweener.enabled = true;
				}
			}
		}
		if (ItemPistolCrossbowBigObj.activeSelf)
		{
			CompoundBowObj.SetActive(false);
			ItemCompoundBowObj.SetActive(true);
			ItemCompoundBowTweener.Reset();
			ItemCompoundBowTweener.enabled = true;
			ItemPistolObj.SetActive(true);
			ItemPistolTweener.Reset();
			ItemPistolTweener.enabled = true;
		}
	}

	/// <summary>
	/// Death while driving: hides the controls and shows BloodSplashGUIObj, with no ragdoll. The
	/// RangerDead test lets StopJeep run only on the first call; later calls repeat only the GUI
	/// steps.
	/// </summary>
	public virtual void JeepDie()
	{
		ItemVeiwClose();
		ItemStrapObj.SetActive(false);
		if (OurQuest.AnimalQuestShowing)
		{
			OurQuest.QuestClose();
		}
		OurCarMain.RangerDead = true;
		OurShooterGameCamera.Restart();
		GunAimGUIObj.SetActive(false);
		JoystickGUIObj.SetActive(false);
		GunFireGUIObj.SetActive(false);
		RiffleBulletObj.SetActive(false);
		WeaponsGUIObj.SetActive(false);
		WalkBikeButtonGUIObj.SetActive(false);
		WalkJeepButtonGUIObj.SetActive(false);
		WalkHorseButtonGUIObj.SetActive(false);
		ZoomOffButtonObj.SetActive(false);
		TouchRiffleObj.SetActive(false);
		TouchScreenObj.SetActive(false);
		TouchZipLineObj.SetActive(false);
		ZoomScopeImage.SetActive(false);
		ScopeZoomGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		BloodSplashGUIObj.SetActive(true);
		OurSceneController.RangerDead = true;
		if (!RangerDead)
		{
			OurCarMain.StopJeep();
		}
		OurCameraObj.SetActive(true);
		RangerDead = true;
	}

	/// <summary>
	/// Death on foot, called from Update when a mine goes off. It hides the controls, shows
	/// BloodSlashGUIObj and puts back the pistol camera offset and material. Only on the first call
	/// does it spawn the ragdoll, stop the jeep and hide HumanSubObj, and RangerDead then makes
	/// Update stop after BottleCheck until Activate clears it.
	/// </summary>
	public virtual void OnDie()
	{
		ItemVeiwClose();
		ItemStrapObj.SetActive(false);
		if (OurQuest.AnimalQuestShowing)
		{
			OurQuest.QuestClose();
		}
		OurCarMain.RangerDead = true;
		OurShooterGameCamera.Restart();
		GunAimGUIObj.SetActive(false);
		JoystickGUIObj.SetActive(false);
		GunFireGUIObj.SetActive(false);
		RiffleBulletObj.SetActive(false);
		WeaponsGUIObj.SetActive(false);
		WalkBikeButtonGUIObj.SetActive(false);
		WalkJeepButtonGUIObj.SetActive(false);
		WalkHorseButtonGUIObj.SetActive(false);
		ZoomOffButtonObj.SetActive(false);
		TouchRiffleObj.SetActive(false);
		TouchScreenObj.SetActive(false);
		TouchZipLineObj.SetActive(false);
		ZoomScopeImage.SetActive(false);
		ScopeZoomGUIObj.SetActive(false);
		ZoomGUIObj.SetActive(false);
		BloodSlashGUIObj.SetActive(true);
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		PistolCrossbowObj.SetActive(false);
		CompoundBowObj.SetActive(false);
		CompoundBowObj.SetActive(false);
		OurSceneController.RangerDead = true;
		if (!RangerDead)
		{
			OurRagdollInstantiator.Die();
			OurCarMain.StopJeep();
			HumanSubObj.SetActive(false);
		}
		OurCameraObj.SetActive(true);
		RangerDead = true;
	}

	/// <summary>
	/// Hides the bottle under the BlackBerryVersion or WP8Version flags. Otherwise it places the
	/// bottle at one of 63 points, 0 to 62, with its icon 0.4 units above, and clears the scroll
	/// state so BottleCheck can open it again.
	/// </summary>
	public virtual void BottleRespawn()
	{
		if (OurDinoMainLoop.BlackBerryVersion || OurDinoMainLoop.WP8Version)
		{
			BottleObj.SetActive(false);
			BottleMessageIconOn = false;
			BottleMessageIconObj.SetActive(false);
		}
		else
		{
			SpawnNo = UnityEngine.Random.Range(0, 63);
			BottleObj.SetActive(true);
			BottleTransform.position = BottleSpwanTrans[SpawnNo].position;
			BottleTransform.rotation = BottleSpwanTrans[SpawnNo].rotation;
			BottleMessageIconOn = true;
			BottleMessageIconObj.SetActive(true);
			BottleMessageIconTrans.position = BottleTransform.position;
			Vector3 moveTmp9 = BottleMessageIconTrans.position;
			moveTmp9.y = BottleMessageIconTrans.position.y + 0.4f;
			BottleMessageIconTrans.position = moveTmp9;
			TweetScrollOpen = false;
			TweetScrollClose = false;
			BottleFound = false;
		}
	}

	/// <summary>
	/// Drops the streak to level 0, stores it and redraws the rewards; does nothing under the
	/// BlackBerryVersion or WP8Version flags.
	/// </summary>
	public virtual void BottleTweetReset()
	{
		if (OurDinoMainLoop.BlackBerryVersion || OurDinoMainLoop.WP8Version)
		{
			return;
		}
		DayRwardLevelNo = 0;
		PlayerPrefs.SetInt("DayRwardLevelNo", DayRwardLevelNo);
		BottleDayRewards();
	}

	/// <summary>
	/// Draws the day's rewards at the streak level, capped at 5, and puts out the bottle.
	/// </summary>
	public virtual void BottleDayRewards()
	{
		if (DayRwardLevelNo > 5)
		{
			DayRwardLevelNo = 5;
		}
		iLoop = 0;
		while (iLoop < 5)
		{
			// Random.Range with ints excludes the maximum, so bounds of 10 and 20 would give 10 to
			// 19. At level 5 the five rewards read entries 5 to 9.
			SpawnNo = UnityEngine.Random.Range(DayRewardMin[iLoop + DayRwardLevelNo], DayRewardMax[iLoop + DayRwardLevelNo]);
			DayRewardValues[iLoop] = SpawnNo;
			// Only reward 0 is shown as an exact XP value and paid out by TwiiterCompleteTask; the
			// others show their bounds.
			if (iLoop == 0)
			{
				TodaysRewardValue = SpawnNo;
				TweetRewardLabel[iLoop].text = "XP " + SpawnNo.ToString("f0");
			}
			else
			{
				TweetRewardLabel[iLoop].text = DayRewardMin[iLoop + DayRwardLevelNo].ToString("f0") + "-" + DayRewardMax[iLoop + DayRwardLevelNo].ToString("f0");
			}
			iLoop++;
		}
		// Clearing TweetSucessful lets BottleCheck open the new day's scroll.
		TweetSucessful = false;
		BottleRespawn();
	}

	/// <summary>
	/// Moves the character to a random point from 0 to HumanSpawnMax - 1, or to the tutorial point.
	/// </summary>
	public virtual void Respawn()
	{
		SpawnNo = UnityEngine.Random.Range(0, HumanSpawnMax);
		if (OurDinoMainLoop.Tutorial)
		{
			HumanTransform.position = TutorialSpawnTransform.position;
		}
		else
		{
			HumanTransform.position = HumanSpawnTransform[SpawnNo].position;
		}
	}

	/// <summary>
	/// Starts a new life. It places the chest at one of 35 points with its rewards hidden and
	/// lowered back, updates the bottle streak from the stored date, resets the Ranger flags and
	/// view, equips the pistol and respawns, then returns the canister, countdown and mine counters
	/// to their start state.
	/// </summary>
	public virtual void Activate()
	{
		MobileVersion = OurSceneController.MobileVersion;
		SpawnNo = UnityEngine.Random.Range(0, 35);
		TreasureChestObj.SetActive(true);
		TreasureChestTransform.position = TreasureChestSpwanTrans[SpawnNo].position;
		TreasureChestTransform.rotation = TreasureChestSpwanTrans[SpawnNo].rotation;
		iLoop = 0;
		while (iLoop < 4)
		{
			TreasureChestRewardsObj[iLoop].SetActive(false);
			TreasureItemRewarded[iLoop] = false;
			Vector3 moveTmp1 = TreasureChestRewardTrans[iLoop].localPosition;
			moveTmp1.y = 0;
			TreasureChestRewardTrans[iLoop].localPosition = moveTmp1;
			iLoop++;
		}
		TreasureChestOpened = false;
		TreasureChestFound = false;
		TreasureChestAnimation.Play("TreasureChestClosed");
		TweetObj.SetActive(false);
		TweetScrollObj.SetActive(false);
		TestTwitterClicked = false;
		TypewriterTweetMessage.Reset();
		PrefAmount = PlayerPrefs.GetInt("StoredDate");
		// A StoredDate under 5, which includes 0 when never set, marks a first run: the date is
		// stored and the streak starts at 0.
		if (PrefAmount < 5)
		{
			PlayerPrefs.SetString("Bottle_Date", System.DateTime.Now.ToString("yyyyMMdd"));
			PlayerPrefs.SetInt("StoredDate", 5);
			BottleTweetReset();
		}
		else
		{
			// Dates are compared as yyyyMMdd numbers.
			TmpLongDateNew = long.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
			TmpString = PlayerPrefs.GetString("Bottle_Date");
			TmpLongDate = long.Parse(TmpString);
			CalcDif = TmpLongDateNew - TmpLongDate;
			// A difference of 1, such as a stored number ending in 14 and today ending in 15 in
			// the same month, continues the streak and advances the message, wrapping 15 back to
			// 0, kept in step with OurAndroidFacebookHost. A difference of 0 changes nothing. Any
			// other value resets the streak, including a month or year change, where the numbers
			// differ by more than 1.
			if (CalcDif == 1)
			{
				DayRwardLevelNo = PlayerPrefs.GetInt("DayRwardLevelNo");
				TweetMessageNo = PlayerPrefs.GetInt("TweetMessageNo");
				OurAndroidFacebookHost.TweetMessageNo = TweetMessageNo;
				TweetMessageNo++;
				OurAndroidFacebookHost.TweetMessageNo = OurAndroidFacebookHost.TweetMessageNo + 1;
				if (TweetMessageNo >= 15)
				{
					TweetMessageNo = 0;
					OurAndroidFacebookHost.TweetMessageNo = 0;
				}
				PlayerPrefs.SetInt("TweetMessageNo", TweetMessageNo);
				BottleDayRewards();
			}
			else
			{
				if (CalcDif != 0)
				{
					BottleTweetReset();
				}
			}
		}
		// Today's date is stored on every call, so the next comparison is against the latest play.
		PlayerPrefs.SetString("Bottle_Date", System.DateTime.Now.ToString("yyyyMMdd"));
		PlayerPrefs.Save();
		RangerInDangerCount = 0;
		RangerDead = false;
		RangerReady = true;
		RangerInJeep = false;
		RangerCanRun = true;
		RangerAbleToEnter = true;
		RangerOutofJeep = true;
		OurSceneController.RangerCanRun = true;
		OurSceneController.GamePaused = false;
		OurSceneController.RangerDead = false;
		HumanShadow.SetActive(true);
		HumanRenderer.material = HumanMaterial;
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		// Turning HumanObj off and on runs OnDisable and OnEnable on its components.
		HumanObj.SetActive(false);
		HumanObj.SetActive(true);
		UsePistol();
		Respawn();
		GasCanisterThrow = false;
		GasCanisterObj.SetActive(false);
		GasHandCanisterObj.SetActive(false);
		GasCanisterRigidBody.isKinematic = true;
		GasCanisterTransform.position = GasCanisterHandTransform.position;
		GasCanisterTransform.rotation = GasCanisterHandTransform.rotation;
		GasCanisterTransform.localRotation = GasCanisterResetTransform.rotation;
		AnimalsObj.BroadcastMessage("TurnGasOff", SendMessageOptions.DontRequireReceiver);
		EnterCounterObj.SetActive(false);
		EnterCounterNo = 5;
		EnterCounterRenderer.material.mainTexture = SpinCountNosTexture[EnterCounterNo];
		ProxMineThrow = false;
		// Mine slots 1 to 3 restart their proximity counts.
		ProxMineExplodeCount[1] = 0;
		ProxMineExplodeCount[2] = 0;
		ProxMineExplodeCount[3] = 0;
		HumanSubObj.SetActive(false);
		MuzzleFlashRenderer.enabled = false;
		OurRagdollInstantiator.DestroyDie();
		CrossbowArrowsNo = PlayerPrefs.GetInt("CrossbowArrowsNo");
		// A negative stored arrow count is raised to 0.
		if (CrossbowArrowsNo < 0)
		{
			CrossbowArrowsNo = 0;
			PlayerPrefs.SetInt("CrossbowArrowsNo", CrossbowArrowsNo);
			PlayerPrefs.Save();
		}
		CrossbowArrowsNoLabel.text = CrossbowArrowsNo.ToString("f0");
		WeaponsGUIObj.SetActive(true);
		ItemVeiwClose();
		FireHeldDown = false;
		PressedEndTime = 0;
		TutorialArcheryHits = 0;
		// The whistle stays hidden in the tutorial, or when no horse is out.
		if (OurDinoMainLoop.Tutorial || !OurHorseAI.HorseOn)
		{
			ItemWhistleObj.SetActive(false);
		}
		ItemStrapObj.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
