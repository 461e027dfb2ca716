/*
 * Runs one animal's behaviour in a Unity scene: it shows or hides the animal by its distance to
 * the ranger, drives an idle, run, chase, attack, hurt and flee cycle through boolean flags,
 * reacts to gunfire, and fades a dead animal out before respawning it. Awake copies spawn points
 * and safe areas from the scene controller, and Update then runs every frame. Activate resets all
 * state and places the animal, and Restart and the end of the death fade both call it. MakeIdle
 * and MakeRun hand movement back and forth between the CharacterController with its motor and the
 * NavMeshAgent, so only one of them moves the animal at a time. Other objects call UpdateOn,
 * MakePause, UnPause, MakeRaptorRun, MakeVelociraptorRun, StopRender and StartRender from outside.
 */
using System;
using UnityEngine;

[Serializable]
public class AICharacterControllerBackUp : MonoBehaviour
{
	/// <summary>
	/// Gates Update, OnFire, MakePause, UnPause and Activate. The constructor and UpdateOn set it
	/// to true, and nothing in this class clears it.
	/// </summary>
	public bool AnimalOn;
	public bool AnimalPause;
	/// <summary>
	/// UpdateOn compares its argument with this number. MakePause compares its argument with
	/// AnimalUniqueNo, and the velociraptor code maps AnimalUniqueNo 50 to 54 onto VelIsTooFar
	/// slots 0 to 4.
	/// </summary>
	public int AnimalNo;
	public int AnimalUniqueNo;
	/// <summary>
	/// Added to the water-check interval of 31 frames, so animals with different values raycast at
	/// different rates.
	/// </summary>
	public int AnimalWaterNo;
	/// <summary>
	/// Activate uses NewSpawn while this is true and TooFarSpawn afterwards. Activate clears it,
	/// and Restart sets it again.
	/// </summary>
	public bool GameBegin;
	public int AnimalTypeNo;
	/// <summary>
	/// Awake tests these mode flags in the order Safari, Dinosaur, IceAge. If more than one is set,
	/// the last matching list wins.
	/// </summary>
	public bool Safari;
	public bool Dinosaur;
	public bool IceAge;
	/// <summary>
	/// This is the number of valid entries at the front of SpawnTransform. The array has 70 slots,
	/// so the scene's spawn count must not exceed 70.
	/// </summary>
	public int SpawnMax;
	public Transform[] SpawnTransform;
	/// <summary>
	/// Awake copies this many safe areas into 15-slot arrays.
	/// </summary>
	public int SafeAreaMax;
	public Transform[] SafeAreaTransform;
	public float[] SafeAreaSize;
	public int SafeAreaTime;
	public int SafeAreaTimeMax;
	public bool SfxCanCallOut;
	public bool SfxCanRoar;
	private Transform Ranger;
	/// <summary>
	/// Update recomputes this every frame while the animal is on. MakeRaptorRun and
	/// MakeVelociraptorRun read the value from the last Update.
	/// </summary>
	public float RangerDistance;
	public float RangerOverallSpeed;
	public bool RangerDead;
	public bool RangerReady;
	/// <summary>
	/// An idle animal reacts only when the ranger is closer than this. MakeRun and Activate re-roll
	/// it between Min and Max, which is 35 to 50 by default.
	/// </summary>
	public float RangerAttackDistance;
	public float RangerAttackDistanceMin;
	public float RangerAttackDistanceMax;
	public bool Raptor;
	public bool Velociraptor;
	/// <summary>
	/// Read from the CharacterController's velocity each AI frame. OnFire picks the "RunDie" clip
	/// when it is above 0.3.
	/// </summary>
	public float AnimalOverallSpeed;
	/// <summary>
	/// These are the upper bounds of the random chase length, 200 to Endurance-1 frames, and the
	/// random calm-down length, 25 to Recovery-1 frames.
	/// </summary>
	public int AnimalEndurance;
	public int AnimalRecovery;
	public GameObject AnimalCodeObj;
	public GameObject AnimalObj;
	public GameObject AnimalBodyObj;
	public Transform AnimalTransform;
	/// <summary>
	/// Counts frames spent beyond AnimalTooFarDistance while hidden. Every 60th such frame triggers
	/// a relocation.
	/// </summary>
	public int TooFarCount;
	public float AnimalTooFarDistance;
	/// <summary>
	/// NewSpawn places the animal between this distance and AnimalTooFarDistance from the ranger.
	/// With the defaults that is 75 to 200 units.
	/// </summary>
	public float AnimalSpawnDistance;
	/// <summary>
	/// Awake replaces this value with the main loop's FarClipPlaneMax. Update shows the animal
	/// below this value plus 3.
	/// </summary>
	public float AnimalInRangeDistance;
	public float AnimalRunSpeed;
	public float AnimalAttackDistance;
	public int AnimalRunAwayTime;
	public float AnimalNavNearDistance;
	/// <summary>
	/// This is the fade alpha, from 0 to 1. The AI block in Update runs only at 1 or above. Below
	/// 1, a living animal fades in, and a dead one fades down to 0.
	/// </summary>
	public float AnimalFadeDead;
	public bool AnimalIdle;
	public bool AnimalChaseRanger;
	public bool AnimalRunAwayRanger;
	public bool AnimalCanRunLeap;
	public bool AnimalRunLeap;
	public bool AnimalAttack;
	public bool AnimalJumpAttack;
	/// <summary>
	/// These are times in seconds on the "Attack" clip. They control how a jump attack slows down
	/// and then stops.
	/// </summary>
	public float AnimalAttackMidSlow;
	public float AnimalAttackEndStop;
	public float AnimalKillDistance;
	public bool AnimalCanKill;
	public bool AnimalDying;
	public bool AnimalDead;
	public bool AnimalScaredOfRanger;
	public bool AnimalScaredOfRangerJeep;
	public bool AnimalCanRunDie;
	public bool AnimalCanHurt;
	public bool AnimalHurt;
	public bool AnimalDetectsMoveOnly;
	/// <summary>
	/// Both counters are per-frame counts. MakeRun rolls the maxima, and Update increments the
	/// counts while chasing or while waiting idle.
	/// </summary>
	public int AnimalChaseTime;
	public int AnimalChaseTimeMax;
	public int AnimalCalmDownTime;
	public int AnimalCalmDownTimeMax;
	/// <summary>
	/// Counts frames of the current attack. A velociraptor sends damage only on the frame where
	/// this equals 5.
	/// </summary>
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
	/// Each rigidbody hit increments this. The animal dies when it reaches AnimalHitCountDie, which
	/// is 3 by default.
	/// </summary>
	public int AnimalHitCount;
	public int AnimalHitCountDie;
	public int WaterCheckCount;
	/// <summary>
	/// A shot landing within this distance of an unhit animal still alarms it.
	/// </summary>
	public float NearMissDistance;
	public GameObject HitParticles;
	private Vector3 angles;
	private float x;
	private float y;
	private float z;
	private Vector3 NavDestination;
	/// <summary>
	/// Chooses the real shadow object when true and the simple one when false. Awake and Activate
	/// both set it to true.
	/// </summary>
	private bool HighestVersion;
	private int rndIntNo;
	private int iLoop;
	public DinosaurMainLoop OurDinoMainLoop;
	public SceneController OurSceneController;
	public GunAimer OurGunAimer;
	public WanderingAICharacterController OurWanderingAICharacterController;
	public AIHumanCharacterControllerJS OurAIHumanCharacterController;
	public HeadLookController OurHeadLookController;
	public CharacterController OurHumanCharacterController;
	public CharacterController OurCharacterController;
	public NormalCharacterMotor OurNormalCharacterMotor;
	public LegAnimator OurLegAnimator;
	public UnityEngine.NavMeshAgent AnimalNavMeshAgent;
	public UnityEngine.NavMeshAgent JeepRangerNavMeshAgent;
	public AnimalSFXController OurAnimalSFXController;
	public GameObject AnimalsObj;
	/// <summary>
	/// Sets default values. For a serialized MonoBehaviour, values saved in the inspector replace
	/// these after construction.
	/// </summary>
	public AICharacterControllerBackUp()
	{
		this.AnimalOn = true;
		this.GameBegin = true;
		this.SpawnTransform = new Transform[70];
		this.SafeAreaTransform = new Transform[15];
		this.SafeAreaSize = new float[15];
		this.RangerAttackDistanceMin = 35f;
		this.RangerAttackDistanceMax = 50f;
		this.AnimalEndurance = 500;
		this.AnimalRecovery = 500;
		this.AnimalTooFarDistance = 200f;
		this.AnimalSpawnDistance = 75f;
		this.AnimalInRangeDistance = 70f;
		this.AnimalRunSpeed = 5.2f;
		this.AnimalAttackDistance = 6f;
		this.AnimalIdle = true;
		this.AnimalAttackMidSlow = 0.5f;
		this.AnimalAttackEndStop = 2.5f;
		this.AnimalKillDistance = 1.5f;
		this.AnimalCanKill = true;
		this.AnimalHitCountDie = 3;
		this.NearMissDistance = 25f;
	}

	public virtual void UpdateOn(int AnimalOnNo)
	{
		// Only the animal whose AnimalNo equals the argument switches on. Any other animal ignores
		// the call.
		if (AnimalOnNo == this.AnimalNo)
		{
			this.AnimalOn = true;
			this.AnimalCodeObj.SetActive(true);
		}
	}

	/// <summary>
	/// Requires OurSceneController and OurDinoMainLoop to be assigned before it runs. The ranger
	/// transform and the spawn data are read once here.
	/// </summary>
	public virtual void Awake()
	{
		this.HighestVersion = true;
		this.Ranger = this.OurSceneController.RangerTransform;
		this.AnimalInRangeDistance = this.OurDinoMainLoop.FarClipPlaneMax;
		if (this.Safari)
		{
			this.SpawnMax = this.OurSceneController.SafariSpawnMax;
		}
		if (this.Dinosaur)
		{
			this.SpawnMax = this.OurSceneController.DinoSpawnMax;
		}
		if (this.IceAge)
		{
			this.SpawnMax = this.OurSceneController.IceAgeSpawnMax;
		}
		this.iLoop = 0;
		// Copies spawn points from the list that matches the animal's mode. SpawnTransform holds
		// references to the scene controller's transforms.
		while (this.iLoop < this.SpawnMax)
		{
			if (this.Safari)
			{
				this.SpawnTransform[this.iLoop] = this.OurSceneController.SafariSpawnTransform[this.iLoop];
			}
			if (this.Dinosaur)
			{
				this.SpawnTransform[this.iLoop] = this.OurSceneController.DinoSpawnTransform[this.iLoop];
			}
			if (this.IceAge)
			{
				this.SpawnTransform[this.iLoop] = this.OurSceneController.IceAgeSpawnTransform[this.iLoop];
			}
			this.iLoop++;
		}
		this.SafeAreaMax = this.OurSceneController.SafeAreaMax;
		this.iLoop = 0;
		// Copies the safe-area transforms and sizes index by index, up to SafeAreaMax.
		for (; this.iLoop < this.SafeAreaMax; this.iLoop++)
		{
			this.SafeAreaTransform[this.iLoop] = this.OurSceneController.SafeAreaTransform[this.iLoop];
			this.SafeAreaSize[this.iLoop] = this.OurSceneController.SafeAreaSize[this.iLoop];
		}
	}

	public virtual void Update()
	{
		// While the animal is off or paused, nothing runs, including the fade and the water check.
		if (!this.AnimalOn || this.AnimalPause)
		{
			return;
		}
		this.RangerDistance = Vector3.Distance(this.AnimalTransform.position, this.Ranger.position);
		// Example: with AnimalInRangeDistance at 70, the animal is shown once the ranger is closer
		// than 73 and hidden otherwise.
		if (this.RangerDistance < this.AnimalInRangeDistance + 3f)
		{
			// Acts only on the hidden-to-shown transition. It resets the flags to idle directly,
			// without calling MakeIdle, so the NavMeshAgent setup is left as it was.
			if (!this.AnimalObj.activeSelf)
			{
				this.AnimalColObj.SetActive(true);
				this.AnimalBodyObj.SetActive(true);
				this.AnimalObj.SetActive(true);
				// Marks this velociraptor's slot as in range. The slot index is AnimalUniqueNo
				// minus 50. Any other number changes no slot.
				if (this.Velociraptor)
				{
					if (this.AnimalUniqueNo == 50)
					{
						this.OurDinoMainLoop.VelIsTooFar[0] = false;
					}
					if (this.AnimalUniqueNo == 51)
					{
						this.OurDinoMainLoop.VelIsTooFar[1] = false;
					}
					if (this.AnimalUniqueNo == 52)
					{
						this.OurDinoMainLoop.VelIsTooFar[2] = false;
					}
					if (this.AnimalUniqueNo == 53)
					{
						this.OurDinoMainLoop.VelIsTooFar[3] = false;
					}
					if (this.AnimalUniqueNo == 54)
					{
						this.OurDinoMainLoop.VelIsTooFar[4] = false;
					}
				}
				if (this.HighestVersion)
				{
					this.AnimalShadowRealObj.SetActive(true);
				}
				else
				{
					this.AnimalShadowObj.SetActive(true);
				}
				this.AnimalChaseRanger = false;
				this.AnimalAttack = false;
				this.AnimalIdle = true;
			}
		}
		else
		{
			// Acts only on the shown-to-hidden transition. It hides the body, the collider, the
			// splash and the active shadow.
			if (this.AnimalObj.activeSelf)
			{
				this.AnimalColObj.SetActive(false);
				this.AnimalBodyObj.SetActive(false);
				this.AnimalObj.SetActive(false);
				if (this.Velociraptor)
				{
					if (this.AnimalUniqueNo == 50)
					{
						this.OurDinoMainLoop.VelIsTooFar[0] = true;
					}
					if (this.AnimalUniqueNo == 51)
					{
						this.OurDinoMainLoop.VelIsTooFar[1] = true;
					}
					if (this.AnimalUniqueNo == 52)
					{
						this.OurDinoMainLoop.VelIsTooFar[2] = true;
					}
					if (this.AnimalUniqueNo == 53)
					{
						this.OurDinoMainLoop.VelIsTooFar[3] = true;
					}
					if (this.AnimalUniqueNo == 54)
					{
						this.OurDinoMainLoop.VelIsTooFar[4] = true;
					}
				}
				this.AnimalWaterSplashStanding.SetActive(false);
				if (this.HighestVersion)
				{
					this.AnimalShadowRealObj.SetActive(false);
				}
				else
				{
					this.AnimalShadowObj.SetActive(false);
				}
			}
			// Example: at 250 units from the ranger with the default threshold of 200, the animal
			// is moved on every 60th hidden frame. Raptors and velociraptors are never moved here.
			if (this.RangerDistance > this.AnimalTooFarDistance)
			{
				this.TooFarCount += 1;
				if (this.TooFarCount == 60)
				{
					this.TooFarCount = 0;
					if (!this.Raptor && !this.Velociraptor)
					{
						this.TooFarSpawn();
					}
				}
			}
			// Returning here means the AI, the water check and any death or fade progress all wait
			// until the animal is back in range.
			return;
		}
		// The AI runs only for a living animal that has fully faded in.
		if (!this.AnimalDead && !this.AnimalDying && this.AnimalFadeDead >= 1f)
		{
			this.AnimalOverallSpeed = this.OurCharacterController.velocity.magnitude;
			// The ranger's speed comes from the jeep's NavMeshAgent when the ranger is only in the
			// jeep, and from the human CharacterController otherwise.
			if (!this.OurAIHumanCharacterController.RangerOnlyInJeep)
			{
				this.RangerOverallSpeed = this.OurHumanCharacterController.velocity.magnitude;
			}
			else
			{
				this.RangerOverallSpeed = this.JeepRangerNavMeshAgent.velocity.magnitude;
			}
			this.RangerDead = this.OurAIHumanCharacterController.RangerDead;
			this.RangerReady = this.OurAIHumanCharacterController.RangerReady;
			if (this.AnimalIdle)
			{
				if (this.RangerDistance < this.RangerAttackDistance && !this.RangerDead && this.RangerReady)
				{
					// Movement-only animals start running as soon as the ranger moves faster than
					// 0.01.
					if (this.AnimalDetectsMoveOnly)
					{
						if (this.RangerOverallSpeed > 0.01f)
						{
							this.MakeRun();
						}
					}
					else if (this.AnimalCalmDownTime >= this.AnimalCalmDownTimeMax || this.RangerDistance <= 8f)
					{
						if (!this.OurAIHumanCharacterController.RangerOnlyInJeep)
						{
							if (this.RangerOverallSpeed > 1.23f)
							{
								this.MakeRun();
							}
						}
						else
						{
							this.MakeRun();
						}
					}
					else
					{
						this.AnimalCalmDownTime += 1;
					}
				}
			}
			else
			{
				// Kill and damage checks run only when the ranger is within AnimalKillDistance,
				// which is 1.5 by default. A kill calls the ranger's OnDie, then turns off the
				// animal's collider and puts its rigidbody to sleep.
				if (this.AnimalCanKill)
				{
					if (this.RangerDistance < this.AnimalKillDistance && this.RangerReady && !this.RangerDead && !this.Velociraptor)
					{
						this.OurAIHumanCharacterController.OnDie();
						this.AnimalColObj.SetActive(false);
						this.AnimalRigidbody.Sleep();
					}
					if (this.RangerDistance < this.AnimalKillDistance && this.RangerReady && !this.RangerDead)
					{
						if (this.Velociraptor)
						{
							// Damage is sent once per attack, because AnimalAttackCount restarts
							// at 0 each time an attack begins.
							if (this.AnimalAttackCount == 5)
							{
								this.OurDinoMainLoop.SendMessage("HealthMinus", this.AnimalAttackDamage);
							}
						}
						else
						{
							this.OurAIHumanCharacterController.OnDie();
							this.AnimalColObj.SetActive(false);
							this.AnimalRigidbody.Sleep();
						}
					}
					// Once the ranger is dead, the animal returns to idle, but only after any
					// attack or leap in progress has finished.
					if (this.RangerDead && !this.AnimalAttack && !this.AnimalRunLeap && !this.AnimalIdle)
					{
						this.MakeIdle();
						return;
					}
				}
				if (this.AnimalChaseRanger)
				{
					// Movement-only animals give up the chase when the ranger stands still, unless
					// they are attacking, hurt or leaping.
					if (this.AnimalDetectsMoveOnly && this.RangerOverallSpeed <= 0.01f && !this.AnimalAttack && !this.AnimalHurt && !this.AnimalRunLeap)
					{
						this.MakeIdle();
						return;
					}
					if (this.AnimalAttack)
					{
						// During an attack, the agent heads for AnimalAttackTransform rather than
						// the ranger.
						this.AnimalNavMeshAgent.destination = this.AnimalAttackTransform.position;
						this.AnimalAttackCount += 1;
						if (this.AnimalJumpAttack)
						{
							// A jump attack loses 0.0025 speed per frame after
							// AnimalAttackMidSlow, and stops completely at AnimalAttackEndStop.
							if (this.AnimalAnimation["Attack"].time > this.AnimalAttackMidSlow)
							{
								this.AnimalNavMeshAgent.speed = this.AnimalNavMeshAgent.speed - 0.0025f;
							}
							if (this.AnimalAnimation["Attack"].time >= this.AnimalAttackEndStop)
							{
								this.AnimalNavMeshAgent.speed = 0f;
							}
						}
						else if (this.AnimalNavMeshAgent.speed > 0f)
						{
							// A plain attack loses 0.35 per frame. From 5.2, it passes zero after
							// 15 steps, and the next frame pins the speed at 0.
							this.AnimalNavMeshAgent.speed = this.AnimalNavMeshAgent.speed - 0.35f;
						}
						else
						{
							this.AnimalNavMeshAgent.speed = 0f;
						}
						// When the "Attack" clip ends, run speed and the locomotion clip are
						// restored.
						if (!this.AnimalAnimation.IsPlaying("Attack"))
						{
							this.AnimalAttack = false;
							this.AnimalNavMeshAgent.speed = this.AnimalRunSpeed;
							this.AnimalAnimation.CrossFade("locomotion");
						}
						if (this.AnimalHasTail)
						{
							// During an attack, the tail collider also kills the ranger if it
							// comes within 1.75 units.
							this.TailHitDistance = Vector3.Distance(this.AnimalTailColTrans.position, this.Ranger.position);
							if (this.TailHitDistance < 1.75f)
							{
								this.OurAIHumanCharacterController.OnDie();
							}
						}
					}
					else if (this.AnimalHurt)
					{
						// When the "Hurt" clip ends, the agent resumes at run speed and head-look
						// is turned back on.
						if (!this.AnimalAnimation.IsPlaying("Hurt"))
						{
							this.AnimalAnimation.CrossFade("locomotion", 0.85f);
							this.AnimalHurt = false;
							this.AnimalNavMeshAgent.speed = this.AnimalRunSpeed;
							this.AnimalNavMeshAgent.Resume();
							this.OurHeadLookController.NoLook = false;
						}
					}
					else if (this.AnimalRunLeap)
					{
						this.AnimalNavMeshAgent.destination = this.AnimalAttackTransform.position;
						// During a leap, speed drops by 0.001 per frame after 0.7 seconds of the
						// "RunLeap" clip. Run speed is restored when the clip ends.
						if (this.AnimalAnimation["RunLeap"].time > 0.7f)
						{
							this.AnimalNavMeshAgent.speed = this.AnimalNavMeshAgent.speed - 0.001f;
						}
						if (!this.AnimalAnimation.IsPlaying("RunLeap"))
						{
							this.AnimalAnimation.CrossFade("locomotion");
							this.AnimalRunLeap = false;
							this.AnimalNavMeshAgent.speed = this.AnimalRunSpeed;
						}
					}
					else
					{
						// In a plain chase, the destination is re-set to the ranger every frame.
						this.AnimalNavMeshAgent.destination = this.Ranger.position;
						this.AnimalChaseTime += 1;
						// The chase ends after AnimalChaseTimeMax frames, which MakeRun rolls
						// between 200 and AnimalEndurance-1.
						if (this.AnimalChaseTime > this.AnimalChaseTimeMax && !this.AnimalRunLeap)
						{
							this.MakeIdle();
							return;
						}
						if (this.AnimalCanRunLeap)
						{
							// Range(0, 100) returns 0 to 99, so a leap starts on about 1 frame in
							// 100.
							this.rndIntNo = UnityEngine.Random.Range(0, 100);
							if (this.rndIntNo == 50)
							{
								this.AnimalAnimation.CrossFade("RunLeap");
								this.AnimalRunLeap = true;
								return;
							}
						}
						if (this.RangerDistance < this.AnimalAttackDistance && !this.AnimalAttack && !this.RangerDead)
						{
							// The value is set to 7 right before the test, so an attack begins
							// whenever the ranger is inside AnimalAttackDistance.
							this.rndIntNo = 7;
							if (this.rndIntNo == 7)
							{
								this.AnimalAttack = true;
								this.AnimalAttackCount = 0;
								if (this.AnimalHasTail)
								{
									// An animal with a tail plays the tail sound when it attacks,
									// and any other animal plays its OnDie sound.
									this.OurAnimalSFXController.OnTail();
								}
								else
								{
									this.OurAnimalSFXController.OnDie();
								}
								this.AnimalAnimation.CrossFade("Attack");
							}
						}
					}
				}
				if (this.AnimalRunAwayRanger)
				{
					// While fleeing, the animal picks a new random destination each time it gets
					// within 1 unit of the current one and no path is pending. It returns to idle
					// after 150 frames.
					if (this.AnimalNavMeshAgent.remainingDistance < 1f && !this.AnimalNavMeshAgent.pathPending)
					{
						this.NewDest();
					}
					this.AnimalRunAwayTime += 1;
					if (this.AnimalRunAwayTime > 150)
					{
						this.MakeIdle();
					}
				}
			}
		}
		this.WaterCheckCount += 1;
		// Example: with AnimalWaterNo at 4, a 10-unit downward ray is cast every 35 frames. If the
		// ray hits nothing, the splash is left as it is.
		if (this.WaterCheckCount >= 31 + this.AnimalWaterNo)
		{
			this.WaterCheckCount = 0;
			if (Physics.Raycast(this.AnimalTransform.position, -Vector3.up, out this.WaterRayHitSomething, 10f))
			{
				if (this.WaterRayHitSomething.collider.tag == "Water")
				{
					if (!this.AnimalWaterSplashStanding.activeSelf)
					{
						this.AnimalWaterSplashStanding.SetActive(true);
					}
					Vector3 splashPosition = this.AnimalSplashStandTransform.position;
					// Places the splash 0.03 above the surface that was hit. For an animal at y 12
					// with a hit distance of 2, the splash goes to y 10.03.
					splashPosition.y = this.AnimalTransform.position.y - this.WaterRayHitSomething.distance + 0.03f;
					this.AnimalSplashStandTransform.position = splashPosition;
				}
				else if (this.AnimalWaterSplashStanding.activeSelf)
				{
					this.AnimalWaterSplashStanding.SetActive(false);
				}
			}
		}
		// When the "Die" clip is no longer playing, death is reported with AnimalTypeNo. The
		// animal then switches to the fade material at full alpha.
		if (!this.AnimalDead && this.AnimalDying && !this.AnimalAnimation.IsPlaying("Die"))
		{
			this.OurDinoMainLoop.SendMessage("StatsSetUp", this.AnimalTypeNo);
			this.AnimalDead = true;
			this.AnimalDying = false;
			this.AnimalShadowObj.SetActive(false);
			this.AnimalShadowRealObj.SetActive(false);
			this.AnimalRenderer.material = this.AnimalFadeMaterial;
			this.AnimalFadeDead = 1f;
			Color fadeColor = this.AnimalFadeMaterial.color;
			fadeColor.a = this.AnimalFadeDead;
			this.AnimalFadeMaterial.color = fadeColor;
		}
		if (this.AnimalDead && this.AnimalRenderer.enabled)
		{
			// Fades out by 0.01 per frame, which takes about 100 frames, and then calls Activate
			// to respawn. This runs only while the renderer is enabled, so StopRender holds the
			// fade.
			if (this.AnimalFadeDead > 0f)
			{
				this.AnimalFadeDead -= 0.01f;
			}
			Color fadeColor = this.AnimalFadeMaterial.color;
			fadeColor.a = this.AnimalFadeDead;
			this.AnimalFadeMaterial.color = fadeColor;
			if (this.AnimalFadeMaterial.color.a <= 0f)
			{
				this.Activate();
			}
		}
		if (!this.AnimalDead && !this.AnimalDying && this.AnimalFadeDead < 1f)
		{
			// Fades in by 0.05 per frame, about 20 frames from Activate's alpha of 0. The opaque
			// material comes back once alpha reaches 1.
			if (this.AnimalFadeDead < 1f)
			{
				this.AnimalFadeDead += 0.05f;
			}
			Color fadeColor = this.AnimalFadeMaterial.color;
			fadeColor.a = this.AnimalFadeDead;
			this.AnimalFadeMaterial.color = fadeColor;
			if (this.AnimalFadeMaterial.color.a >= 1f)
			{
				this.AnimalRenderer.material = this.AnimalMaterial;
			}
		}
	}

	/// <summary>
	/// Counts as a hit only when the GunAimer's current ray hit this animal's rigidbody and the
	/// main loop's BulletHitSomething flag is false. Otherwise the shot can only count as a near
	/// miss.
	/// </summary>
	public virtual void OnFire(Vector3 HitPoint)
	{
		if (!this.AnimalOn)
		{
			return;
		}
		if (!this.AnimalDead && !this.AnimalDying && !this.OurDinoMainLoop.BulletHitSomething)
		{
			if (this.OurGunAimer.RayHitSomething.rigidbody == this.AnimalRigidbody)
			{
				GameObject hitParticle = (GameObject)UnityEngine.Object.Instantiate(this.HitParticles, HitPoint, this.OurGunAimer.RayHitSomething.transform.rotation);
				// The hit particles are parented to the collider transform so they move with the
				// animal.
				hitParticle.transform.parent = this.AnimalColTrans.transform;
				this.AnimalHitCount += 1;
				if (this.AnimalHitCount >= this.AnimalHitCountDie)
				{
					if (this.Raptor)
					{
						// When the first raptor or velociraptor dies, the scene controller spawns
						// new ones before the death is counted.
						if (this.OurSceneController.RaptorDeadCount == 0)
						{
							this.OurSceneController.NewSpawn();
						}
						this.OurSceneController.RaptorDie();
					}
					if (this.Velociraptor)
					{
						if (this.OurSceneController.VelociraptorDeadCount == 0)
						{
							this.OurSceneController.NewVelociraptorSpawn();
						}
						this.OurSceneController.VelociraptorDie();
					}
					if (this.AnimalOverallSpeed > 0.3f && this.AnimalCanRunDie)
					{
						this.AnimalAnimation.CrossFade("RunDie");
					}
					else
					{
						this.AnimalAnimation.CrossFade("Die");
					}
					// AnimalDying keeps Update's AI block and both raptor-run handlers from acting
					// while the death clip plays.
					this.AnimalIdle = true;
					this.AnimalDying = true;
					this.OurAnimalSFXController.OnDie();
					// The agent and both motion controllers are turned off so the corpse stays in
					// place. AlwaysAnimate lets the death clip play even offscreen, and Activate
					// resets it to BasedOnRenderers.
					if (this.AnimalNavMeshAgent.enabled)
					{
						this.AnimalNavMeshAgent.Stop(true);
						this.AnimalNavMeshAgent.enabled = false;
					}
					this.OurHeadLookController.NoLook = true;
					this.OurCharacterController.enabled = false;
					this.OurNormalCharacterMotor.enabled = false;
					this.AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
					this.OurDinoMainLoop.ShotSomething();
				}
				else
				{
					if (this.Raptor)
					{
						// A non-fatal hit on a raptor alerts every receiver under AnimalsObj.
						// MakeRaptorRun then filters which animals respond.
						this.AnimalsObj.BroadcastMessage("MakeRaptorRun", SendMessageOptions.DontRequireReceiver);
					}
					if (this.Velociraptor)
					{
						this.AnimalsObj.BroadcastMessage("MakeVelociraptorRun", SendMessageOptions.DontRequireReceiver);
					}
					if (this.AnimalIdle)
					{
						this.MakeRun();
					}
					else
					{
						this.OurAnimalSFXController.OnDie();
					}
					// The agent is stopped while the "Hurt" clip plays. Update's hurt branch
					// resumes it only if the animal is chasing.
					if (this.AnimalCanHurt)
					{
						this.AnimalAnimation.CrossFade("Hurt");
						this.AnimalHurt = true;
						this.OurHeadLookController.NoLook = true;
						if (this.AnimalNavMeshAgent.enabled)
						{
							this.AnimalNavMeshAgent.Stop(true);
						}
					}
				}
			}
			else if (Vector3.Distance(this.AnimalTransform.position, HitPoint) < this.NearMissDistance)
			{
				if (this.Raptor || this.Velociraptor)
				{
					if (this.Raptor)
					{
						this.AnimalsObj.BroadcastMessage("MakeRaptorRun", SendMessageOptions.DontRequireReceiver);
					}
					if (this.Velociraptor)
					{
						this.AnimalsObj.BroadcastMessage("MakeVelociraptorRun", SendMessageOptions.DontRequireReceiver);
					}
				}
				else if (this.AnimalIdle)
				{
					this.MakeRun();
				}
			}
		}
	}

	/// <summary>
	/// Hands movement back to the CharacterController and motor, and turns off the agent's position
	/// and rotation updates. It mirrors the idle flag to the wandering controller and rolls a
	/// calm-down limit of 25 to AnimalRecovery-1 frames.
	/// </summary>
	public virtual void MakeIdle()
	{
		this.AnimalIdle = true;
		this.OurWanderingAICharacterController.AnimalIdle = true;
		this.AnimalNavMeshAgent.enabled = false;
		this.OurCharacterController.enabled = true;
		this.OurNormalCharacterMotor.enabled = true;
		this.AnimalNavMeshAgent.updateRotation = false;
		this.AnimalNavMeshAgent.updatePosition = false;
		this.OurHeadLookController.RangerLook = false;
		this.OurHeadLookController.NoLook = false;
		this.AnimalChaseRanger = false;
		this.AnimalRunAwayRanger = false;
		this.AnimalCalmDownTime = 0;
		this.AnimalCalmDownTimeMax = UnityEngine.Random.Range(25, this.AnimalRecovery);
	}

	/// <summary>
	/// Every animal except the one whose AnimalUniqueNo matches the argument freezes its animation
	/// speeds, its motor and its agent.
	/// </summary>
	public virtual void MakePause(int AnimalKillNo)
	{
		if (!this.AnimalOn)
		{
			return;
		}
		if (this.AnimalUniqueNo != AnimalKillNo)
		{
			this.AnimalPause = true;
			this.OurWanderingAICharacterController.AnimalPause = true;
			this.OurNormalCharacterMotor.AnimalPause = true;
			this.OurCharacterController.enabled = false;
			foreach (AnimationState animationState in this.AnimalAnimation)
			{
				animationState.speed = 0f;
			}
			if (this.AnimalNavMeshAgent.enabled && this.AnimalNavMeshAgent.hasPath)
			{
				this.AnimalNavMeshAgent.Stop(true);
			}
		}
	}

	/// <summary>
	/// Restores animation and agent for every animal that is on. The CharacterController is
	/// re-enabled only if the motor is enabled, so an animal in agent mode stays agent-driven.
	/// </summary>
	public virtual void UnPause()
	{
		if (!this.AnimalOn)
		{
			return;
		}
		foreach (AnimationState animationState in this.AnimalAnimation)
		{
			animationState.speed = 1f;
		}
		if (this.AnimalNavMeshAgent.enabled && this.AnimalNavMeshAgent.hasPath)
		{
			this.AnimalNavMeshAgent.Resume();
		}
		this.AnimalPause = false;
		this.OurWanderingAICharacterController.AnimalPause = false;
		this.OurNormalCharacterMotor.AnimalPause = false;
		this.OurCharacterController.enabled = this.OurNormalCharacterMotor.enabled;
	}

	public virtual void MakeRaptorRun()
	{
		// A raptor responds only if it is idle, alive, fully faded in, and within the camera's far
		// clip plane plus 3 of the ranger.
		if (this.Raptor && !this.AnimalDead && !this.AnimalDying && this.AnimalFadeDead >= 1f && this.RangerDistance < this.OurDinoMainLoop.OurCamera.farClipPlane + 3f && this.AnimalIdle)
		{
			this.MakeRun();
			this.OurAnimalSFXController.OnCallOut();
		}
	}

	public virtual void MakeVelociraptorRun()
	{
		if (this.Velociraptor && !this.AnimalDead && !this.AnimalDying && this.AnimalFadeDead >= 1f && this.RangerDistance < this.OurDinoMainLoop.OurCamera.farClipPlane + 3f && this.AnimalIdle)
		{
			this.MakeRun();
			this.OurAnimalSFXController.OnCallOut();
		}
	}

	/// <summary>
	/// Does nothing unless the animal is idle. It switches movement to the NavMeshAgent at
	/// AnimalRunSpeed.
	/// </summary>
	public virtual void MakeRun()
	{
		if (!this.AnimalIdle)
		{
			return;
		}
		this.AnimalIdle = false;
		this.OurWanderingAICharacterController.AnimalIdle = false;
		this.AnimalNavMeshAgent.enabled = true;
		this.AnimalNavMeshAgent.speed = this.AnimalRunSpeed;
		this.OurCharacterController.enabled = false;
		this.OurNormalCharacterMotor.enabled = false;
		this.AnimalNavMeshAgent.updateRotation = true;
		this.AnimalNavMeshAgent.updatePosition = true;
		this.OurHeadLookController.RangerLook = true;
		this.OurHeadLookController.NoLook = false;
		// Sound priority is call-out first, then roar, then the OnDie sound.
		if (this.SfxCanCallOut)
		{
			this.OurAnimalSFXController.OnCallOut();
		}
		else if (this.SfxCanRoar)
		{
			this.OurAnimalSFXController.OnRoar();
		}
		else
		{
			this.OurAnimalSFXController.OnDie();
		}
		// A ranger out of the jeep who can run is judged against AnimalScaredOfRanger. Otherwise
		// AnimalScaredOfRangerJeep decides. A scared animal flees through NewDest, and any other
		// animal chases.
		if (this.OurAIHumanCharacterController.RangerOutofJeep && this.OurAIHumanCharacterController.RangerCanRun)
		{
			if (this.AnimalScaredOfRanger)
			{
				this.NewDest();
			}
			else
			{
				this.AnimalNavMeshAgent.destination = this.Ranger.position;
				this.AnimalChaseRanger = true;
			}
		}
		else if (this.AnimalScaredOfRangerJeep)
		{
			this.NewDest();
		}
		else
		{
			this.AnimalNavMeshAgent.destination = this.Ranger.position;
			this.AnimalChaseRanger = true;
		}
		if (this.AnimalChaseRanger)
		{
			this.AnimalChaseTime = 0;
			// Example: with AnimalEndurance at 500, the chase lasts 200 to 499 frames.
			this.AnimalChaseTimeMax = UnityEngine.Random.Range(200, this.AnimalEndurance);
			this.SafeAreaTime = 0;
			this.SafeAreaTimeMax = UnityEngine.Random.Range(150, 600);
		}
		this.RangerAttackDistance = UnityEngine.Random.Range(this.RangerAttackDistanceMin, this.RangerAttackDistanceMax);
	}

	public virtual void Restart()
	{
		this.GameBegin = true;
		this.Activate();
	}

	/// <summary>
	/// Resets every state flag, sets alpha to 0 so that Update fades the animal in, and places it
	/// again. A raptor goes to its fixed spawn point. Any other animal uses NewSpawn on the first
	/// activation and TooFarSpawn on later ones.
	/// </summary>
	public virtual void Activate()
	{
		if (this.AnimalOn)
		{
			this.AnimalCodeObj.SetActive(true);
			this.TooFarCount = 0;
			this.AnimalIdle = true;
			this.AnimalHurt = false;
			this.AnimalAttack = false;
			this.AnimalChaseRanger = false;
			this.AnimalRunAwayRanger = false;
			this.AnimalCanRunLeap = false;
			this.AnimalRunLeap = false;
			this.AnimalDying = false;
			this.AnimalDead = false;
			this.AnimalHitCount = 0;
			this.AnimalChaseTime = 0;
			this.AnimalChaseTimeMax = 0;
			this.AnimalRenderer.material = this.AnimalFadeMaterial;
			this.AnimalFadeDead = 0f;
			Color fadeColor = this.AnimalFadeMaterial.color;
			fadeColor.a = this.AnimalFadeDead;
			this.AnimalFadeMaterial.color = fadeColor;
			this.AnimalShadowObj.SetActive(false);
			this.AnimalShadowRealObj.SetActive(false);
			this.AnimalRigidbody.WakeUp();
			this.RangerAttackDistance = UnityEngine.Random.Range(this.RangerAttackDistanceMin, this.RangerAttackDistanceMax);
			this.AnimalRenderer.enabled = true;
			this.MakeIdle();
			if (this.Raptor || this.Velociraptor)
			{
				if (this.Velociraptor)
				{
					this.AnimalTransform.position = this.OurSceneController.VelociraptorSpawnTransform.position;
				}
				else
				{
					this.AnimalTransform.position = this.OurSceneController.RaptorSpawnTransform.position;
				}
				Vector3 position = this.AnimalTransform.position;
				// Lowers the animal by AnimalSpawnHeight below the spawn point.
				position.y = this.AnimalTransform.position.y - this.AnimalSpawnHeight;
				this.AnimalTransform.position = position;
			}
			else if (this.GameBegin)
			{
				this.NewSpawn();
			}
			else
			{
				this.TooFarSpawn();
			}
			this.GameBegin = false;
			Vector3 position3 = this.AnimalTransform.position;
			// Jitters the position by up to 0.1 on x and z and gives the animal a random yaw, so
			// respawns do not overlap exactly.
			position3.x = this.AnimalTransform.position.x + UnityEngine.Random.Range(-0.1f, 0.1f);
			this.AnimalTransform.position = position3;
			Vector3 position5 = this.AnimalTransform.position;
			position5.z = this.AnimalTransform.position.z + UnityEngine.Random.Range(-0.1f, 0.1f);
			this.AnimalTransform.position = position5;
			this.angles = this.AnimalTransform.eulerAngles;
			this.x = this.angles.y;
			this.y = this.angles.x;
			this.x += UnityEngine.Random.Range(0f, 360f);
			this.AnimalTransform.rotation = Quaternion.Euler(this.y, this.x, 0f);
			this.AnimalWaterSplashStanding.SetActive(false);
			this.HighestVersion = true;
			this.AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			// Hides the body if it is showing, so that Update's range test shows it again cleanly
			// at the new position.
			if (this.AnimalObj.activeSelf)
			{
				this.AnimalBodyObj.SetActive(false);
				this.AnimalObj.SetActive(false);
				if (this.Velociraptor)
				{
					if (this.AnimalUniqueNo == 50)
					{
						this.OurDinoMainLoop.VelIsTooFar[0] = true;
					}
					if (this.AnimalUniqueNo == 51)
					{
						this.OurDinoMainLoop.VelIsTooFar[1] = true;
					}
					if (this.AnimalUniqueNo == 52)
					{
						this.OurDinoMainLoop.VelIsTooFar[2] = true;
					}
					if (this.AnimalUniqueNo == 53)
					{
						this.OurDinoMainLoop.VelIsTooFar[3] = true;
					}
					if (this.AnimalUniqueNo == 54)
					{
						this.OurDinoMainLoop.VelIsTooFar[4] = true;
					}
				}
				this.AnimalWaterSplashStanding.SetActive(false);
				if (this.HighestVersion)
				{
					this.AnimalShadowRealObj.SetActive(false);
				}
				else
				{
					this.AnimalShadowObj.SetActive(false);
				}
			}
			this.OurHeadLookController.NoLook = false;
		}
		else
		{
			// An animal that is switched off is only hidden.
			this.AnimalObj.SetActive(false);
		}
	}

	public virtual void NewSpawn()
	{
		// Keeps drawing random spawn points until one lies between AnimalSpawnDistance and
		// AnimalTooFarDistance from the ranger. At least one point must fall in that band, or the
		// loop never ends.
		this.AnimalTransform.position = this.SpawnTransform[UnityEngine.Random.Range(0, this.SpawnMax)].position;
		while (Vector3.Distance(this.Ranger.position, this.AnimalTransform.position) < this.AnimalSpawnDistance || Vector3.Distance(this.Ranger.position, this.AnimalTransform.position) > this.AnimalTooFarDistance)
		{
			this.AnimalTransform.position = this.SpawnTransform[UnityEngine.Random.Range(0, this.SpawnMax)].position;
		}
		Vector3 position = this.AnimalTransform.position;
		position.y = this.AnimalTransform.position.y - this.AnimalSpawnHeight;
		this.AnimalTransform.position = position;
	}

	public virtual void TooFarSpawn()
	{
		this.AnimalTransform.position = this.SpawnTransform[UnityEngine.Random.Range(0, this.SpawnMax)].position;
		// Same as NewSpawn, but the lower bound is AnimalInRangeDistance, so the new spot lies
		// outside the visibility range.
		while (Vector3.Distance(this.Ranger.position, this.AnimalTransform.position) < this.AnimalInRangeDistance || Vector3.Distance(this.Ranger.position, this.AnimalTransform.position) > this.AnimalTooFarDistance)
		{
			this.AnimalTransform.position = this.SpawnTransform[UnityEngine.Random.Range(0, this.SpawnMax)].position;
		}
		Vector3 position = this.AnimalTransform.position;
		position.y = this.AnimalTransform.position.y - this.AnimalSpawnHeight;
		this.AnimalTransform.position = position;
	}

	public virtual void RaptorTooFarSpawn()
	{
		// Moves a raptor to its fixed spawn point with up to 0.5 of jitter, a random yaw, and the
		// spawn-height offset.
		if (this.Velociraptor)
		{
			this.AnimalTransform.position = this.OurSceneController.VelociraptorSpawnTransform.position;
		}
		else
		{
			this.AnimalTransform.position = this.OurSceneController.RaptorSpawnTransform.position;
		}
		Vector3 position = this.AnimalTransform.position;
		position.x = this.AnimalTransform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f);
		this.AnimalTransform.position = position;
		Vector3 position3 = this.AnimalTransform.position;
		position3.z = this.AnimalTransform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f);
		this.AnimalTransform.position = position3;
		this.angles = this.AnimalTransform.eulerAngles;
		this.x = this.angles.y;
		this.y = this.angles.x;
		this.x += UnityEngine.Random.Range(0f, 360f);
		this.AnimalTransform.rotation = Quaternion.Euler(this.y, this.x, 0f);
		this.AnimalWaterSplashStanding.SetActive(false);
		Vector3 position5 = this.AnimalTransform.position;
		position5.y = this.AnimalTransform.position.y - this.AnimalSpawnHeight;
		this.AnimalTransform.position = position5;
	}

	public virtual void NewDest()
	{
		// Starts fleeing and restarts the 150-frame flee timer. The destination is a random spawn
		// point at least 10 units from the animal, and at least one such point must exist for the
		// loop to end.
		this.AnimalRunAwayRanger = true;
		this.AnimalRunAwayTime = 0;
		this.AnimalNavNearDistance = UnityEngine.Random.Range(0f, 10f);
		this.NavDestination = this.SpawnTransform[UnityEngine.Random.Range(0, this.SpawnMax)].position;
		while (Vector3.Distance(this.NavDestination, this.AnimalTransform.position) < 10f)
		{
			this.NavDestination = this.SpawnTransform[UnityEngine.Random.Range(0, this.SpawnMax)].position;
		}
		this.AnimalNavMeshAgent.SetDestination(this.NavDestination);
	}

	public virtual void StopRender()
	{
		// Hiding the renderer also holds Update's death fade, because that fade runs only while
		// the renderer is enabled.
		this.AnimalRenderer.enabled = false;
		this.AnimalShadowRealObj.SetActive(false);
		this.AnimalShadowObj.SetActive(false);
	}

	public virtual void StartRender()
	{
		// Only the renderer is re-enabled. Shadows come back through Update's hidden-to-shown
		// transition.
		this.AnimalRenderer.enabled = true;
	}

	public virtual void Main()
	{
	}
}
