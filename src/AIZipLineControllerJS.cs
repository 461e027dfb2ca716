/*
 * Runs a zip-line ride as a chain of flags. A strap-on call swaps the player model for a separate
 * rider model at the start point, and Update moves the ride from take-off to motion. While the
 * ride is moving, LateUpdate slides the line's moving point and pins the rider to it. On release,
 * Update drops the rider to the terrain in steps, then returns the player model, joysticks and
 * weapon UI once the landing clip ends. Between rides, standing within one unit of the start shows
 * the strap-on button.
 */
using UnityEngine;

[System.Serializable]
public class AIZipLineControllerJS : MonoBehaviour {
	public bool HighestVersion;
	public bool MobileVersion;
	public GameObject HumanObj;
	public Transform HumanTransform;
	public Animation HumanAnimation;
	public GameObject HumanShadow;
	public Renderer HumanRenderer;
	public Material HumanMaterial;
	public Material HumanInvMaterial;
	public GameObject HumanSubObj;
	public Transform HumanSubTransform;
	public Animation HumanSubAnimation;
	public GameObject HumanSubRealShadowObj;
	public Transform HumanZipLineStartTransform;
	public Transform HumanZipLineFollowTransform;
	public Animation ZipStrapAnimation;
	public GameObject ZipLineStrapObj;
	public GameObject ZipLineMoveObj;
	public Transform ZipLineMoveRestatTrans;
	public Transform ZipLineMoveTrans;
	public bool ZipLineStrapOn;
	public bool ZipLineInMotion;
	public bool ZipLineRelease;
	public bool ZipLineLand;
	/// <summary>
	/// Counts Update frames since motion began. Release is refused until the count passes 50 and is
	/// forced at 164, so ride length depends on frame rate.
	/// </summary>
	public int ZipSwingCount;
	public Transform Ranger;
	public bool RangerOnlyInJeep;
	public bool HorseRide;
	public bool RangerInJeep = true;
	public bool RangerCanRun = true;
	public bool RangerOutofJeep = true;
	public bool RangerDead;
	public bool RangerReady;
	public int RangerInDangerCount;
	public float RangerDistance;
	public int SpawnMax;
	public Transform[] SpawnTransform= new Transform[40];
	public int SpawnNo;
	public int iLoop;
	public int WaterCheckCount;
	public int AnimalWaterNo;
	public Vector3 SpawnVector;
	public Transform AimTarget;
	public Transform FireAimTargetTrans;
	public Transform CameraTransform;
	public GameObject CompoundBowObj;
	public GameObject WhistleGUIObj;
	public UITweener WhistleGUITweener;
	public GameObject ItemStrapObj;
	public UITweener ItemStrapTweener;
	public GameObject SnowObj;
	public Transform SnowAreaTransform;
	public LayerMask GunFireLayerMask;
	public bool BulletHitSomething;
	public float BulletDetectDistance = 75;
	public RaycastHit RayHitSomething;
	public RaycastHit OurRayHit;
	public LayerMask TerrainLayerMask;
	public GameObject MainLoopObj;
	public GameObject TouchZipLineObj;
	public GameObject GasCanisterObj;
	public GameObject GunAimGUIObj;
	public GameObject WeaponsGUIObj;
	public GameObject JoyLeftObj;
	public GameObject JoyRightObj;
	public GameObject PauseButtonObj;
	public Rigidbody RangerRagdollRigidbody;
	public RaycastHit WaterRayHitSomething;
	public Transform WaterCheckTransform;
	public GameObject WaterSplash;
	public Transform WaterSplashTransform;
	public AudioSource WaterSplashAudio;
	public AudioSource XPSfx;
	public UIJoystick OurUIJoystick;
	public UIJoystick OurUIRightJoystick;
	public SceneController OurSceneController;
	public DinosaurMainLoop OurDinoMainLoop;
	public CarMain OurCarMain;
	public AHorseCharacterController OurHorseAI;
	public CharacterController OurCharacterController;
	public AIHumanCharacterControllerJS OurAIHumanCharClr;
	public ShooterGameCamera OurShooterGameCamera;
	public WeaponStateController OurWeaponStateController;
	private Vector3 angles;
	public float angleH;
	public float angleV;
	private float x;
	private float y;
	private float z;
	public virtual void Awake ()
	{
			RangerInJeep = false;
			MobileVersion = OurSceneController.MobileVersion;
	}
	
	/// <summary>
	/// Awake already reads this flag, so reading it again here picks up any change made on the
	/// scene controller between the two calls.
	/// </summary>
	public virtual void Start ()
	{
			MobileVersion = OurSceneController.MobileVersion;
	}
	
	/// <summary>
	/// Each frame the moving point advances 0.3 units along its own right axis, and the rider
	/// copies the follow point's pose. During release the rider is no longer pinned here, but the
	/// player model still copies the rider's position while Update drops it.
	/// </summary>
	public virtual void LateUpdate ()
	{
		if (ZipLineInMotion || ZipLineRelease) {
			if (ZipLineInMotion) {
				ZipLineMoveTrans.position = ZipLineMoveTrans.position + ZipLineMoveTrans.TransformDirection (Vector3.right * 0.3f);
				HumanSubTransform.position = HumanZipLineFollowTransform.position;
				HumanSubTransform.rotation = HumanZipLineFollowTransform.rotation;
			}
			HumanTransform.position = HumanSubTransform.position;
		}
	}
	
	public virtual void KeysUpdate ()
	{
		// Like the strap-on button, the key straps on once, at the start point, between rides.
		if (Input.GetKeyDown ("space") && ItemStrapObj.activeSelf) {
			ZipLineStrapOnSetUp ();
		}
		// The click uses the same threshold that ZipLineReleaseSetUp checks, so clicks in the
		// first 50 frames of motion do nothing.
		if (Input.GetMouseButtonDown (0) && ZipLineInMotion && ZipSwingCount > 50) {
			ZipLineReleaseSetUp ();
		}
	}
	
	public virtual void Update ()
	{
		if (!MobileVersion) {
			KeysUpdate ();
		}
		// While the ranger is dead the ride stays frozen in its current state, because every later
		// step is skipped.
		RangerDead = OurAIHumanCharClr.RangerDead;
		if (RangerDead) {
			return;
		}
		if (ZipLineStrapOn) {
			// Motion starts once take-off has run past one second, which can be before the clip
			// ends; the swing clip only takes over when take-off stops playing.
			if (HumanSubAnimation["ZipLineTakeOff"].time > 1 && !ZipLineInMotion) {
				ZipLineInMotion = true;
			}
			if (!HumanSubAnimation.IsPlaying ("ZipLineTakeOff")) {
				ZipLineStrapOn = false;
				HumanSubAnimation.CrossFade ("ZipLineSwing");
			}
		}
		if (ZipLineInMotion) {
			ZipSwingCount++;
			if (ZipSwingCount >= 164) {
				ZipLineReleaseSetUp ();
			}
		}
		else if (!ZipLineStrapOn) {
			if (ZipLineRelease) {
				// Each release frame moves the rider 0.1 forward and drops them by at most 7 units
				// toward the terrain hit by a downward ray. With no hit within 100 units, nothing
				// moves. On flat ground, 13 units up drops 7, then the remaining 6 drops 4, then
				// the remaining 2 snaps to the ground and lands.
				if (Physics.Raycast (HumanSubTransform.position, - Vector3.up, out OurRayHit, 100, TerrainLayerMask)) {
					HumanSubTransform.position = HumanSubTransform.position + HumanSubTransform.TransformDirection (Vector3.forward * 0.1f);
					if (OurRayHit.distance > 7) {
						Vector3 dropPosition = HumanSubTransform.position;
						dropPosition.y = dropPosition.y - 7;
						HumanSubTransform.position = dropPosition;
					}
					else if (OurRayHit.distance > 5) {
						Vector3 dropPosition = HumanSubTransform.position;
						dropPosition.y = dropPosition.y - 4;
						HumanSubTransform.position = dropPosition;
					}
					else {
						Vector3 dropPosition = HumanSubTransform.position;
						dropPosition.y = dropPosition.y - OurRayHit.distance;
						HumanSubTransform.position = dropPosition;
						ZipLineRelease = false;
						ZipLineLand = true;
						HumanTransform.position = HumanSubTransform.position;
						HumanSubAnimation.CrossFade ("ZipLineLand");
					}
				}
			}
			else if (ZipLineLand) {
				// The player model takes the rider's position and yaw, and angleV is zeroed. The
				// right joystick returns only when gyro aiming is off.
				if (!HumanSubAnimation.IsPlaying ("ZipLineLand")) {
					ZipLineLand = false;
					HumanTransform.position = HumanSubTransform.position;
					angles = HumanTransform.eulerAngles;
					angleH = angles.y;
					angleV = 0;
					HumanObj.SetActive (true);
					HumanSubObj.SetActive (false);
					WeaponsGUIObj.SetActive (true);
					JoyLeftObj.SetActive (true);
					if (!OurDinoMainLoop.GyroOn) {
						JoyRightObj.SetActive (true);
					}
					PauseButtonObj.SetActive (true);
					OurUIJoystick.ResetPoJoystick ();
					OurUIRightJoystick.ResetPoJoystick ();
					OurAIHumanCharClr.UsePistol ();
				}
			}
			else {
				// Walking away hides the button and rewinds and re-enables its tween.
				RangerDistance = Vector3.Distance (HumanZipLineStartTransform.position, Ranger.position);
				if (RangerDistance < 1) {
					if (!OurAIHumanCharClr.ItemsView) {
						ItemStrapObj.SetActive (true);
						WhistleGUIObj.SetActive (false);
					}
				}
				else {
					if (ItemStrapObj.activeSelf) {
						ItemStrapObj.SetActive (false);
						ItemStrapTweener.Reset ();
						ItemStrapTweener.enabled = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Starts a ride from any state. It clears the motion, release and land flags, puts the moving
	/// point back at its restart position, zeroes the frame count, and places the rider model at
	/// the start point. The player model, weapons UI, joysticks and pause button are hidden.
	/// </summary>
	public virtual void ZipLineStrapOnSetUp ()
	{
		ZipLineStrapOn = true;
		OurDinoMainLoop.FadeInSetup ();
		CompoundBowObj.SetActive (false);
		OurShooterGameCamera.camOffset.y = 0.4f;
		OurShooterGameCamera.camOffset.z = -2.2f;
		HumanShadow.SetActive (true);
		HumanRenderer.material = HumanMaterial;
		ItemStrapObj.SetActive (false);
		ItemStrapTweener.Reset ();
		ItemStrapTweener.enabled = true;
		WeaponsGUIObj.SetActive (false);
		JoyLeftObj.SetActive (false);
		JoyRightObj.SetActive (false);
		PauseButtonObj.SetActive (false);
		ZipLineInMotion = false;
		ZipLineRelease = false;
		ZipLineLand = false;
		ZipLineMoveTrans.position = ZipLineMoveRestatTrans.position;
		ZipLineStrapObj.SetActive (false);
		HumanObj.SetActive (false);
		HumanSubObj.SetActive (true);
		TouchZipLineObj.SetActive (true);
		GasCanisterObj.SetActive (false);
		GunAimGUIObj.SetActive (false);
		ZipLineStrapObj.SetActive (true);
		HumanSubAnimation.CrossFade ("ZipLineTakeOff");
		HumanSubRealShadowObj.SetActive (false);
		HumanSubTransform.position = HumanZipLineStartTransform.position;
		HumanSubTransform.rotation = HumanZipLineStartTransform.rotation;
		HumanTransform.position = HumanSubTransform.position;
		ZipSwingCount = 0;
	}
	
	/// <summary>
	/// Only acts while the ride is in motion past 50 frames. It therefore cannot fire during
	/// take-off or twice in one ride. Setting ZipLineRelease hands control to the drop steps in
	/// Update.
	/// </summary>
	public virtual void ZipLineReleaseSetUp ()
	{
		if (ZipLineInMotion && ZipSwingCount > 50) {
			OurDinoMainLoop.FadeOut ();
			TouchZipLineObj.SetActive (false);
			ZipLineStrapObj.SetActive (false);
			ZipLineInMotion = false;
			ZipLineRelease = true;
			HumanSubAnimation.CrossFade ("ZipLineRelease");
			HumanSubRealShadowObj.SetActive (true);
		}
	}
	
}
