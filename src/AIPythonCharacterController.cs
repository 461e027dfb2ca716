/// <summary>
/// Sends a NavMeshAgent, once at startup, toward the position of an assigned target Transform, and
/// otherwise only holds a large set of public, inspector-editable fields and references. Start
/// reads the target's position into a private Vector3 and hands it to the agent, which then plans
/// and follows its own path. The empty LateUpdate and Main give no further per-frame steering, so
/// the goal is fixed at the position the target had when Start ran.
/// </summary>
[System.Serializable]
public class AIPythonCharacterController : UnityEngine.MonoBehaviour
{
  public bool        AnimalOn = true;
  public bool        AnimalPause;
  public bool        GameBegin = true;
  public int         AnimalNo;
  public int         AnimalUniqueNo;
  public int         AnimalWaterNo;
  public int         AnimalTypeNo;

  public bool        Safari;
  public bool        Dinosaur;
  public bool        IceAge;
  public int         SpawnMax;

  /// <summary>
  /// Starts as 70 null slots, but Unity's serializer replaces it with whatever array size and
  /// contents the scene or prefab saved, so the 70 applies only to a freshly added component.
  /// </summary>
  public UnityEngine.Transform[] SpawnTransform = new UnityEngine.Transform[70];

  public bool        SfxCanCallOut;
  public bool        SfxCanRoar;

  private UnityEngine.Transform  Ranger;
  public float       RangerDistance;
  public float       RangerOverallSpeed;
  public bool        RangerDead;
  public bool        RangerReady;
  public float       RangerAttackDistance;
  /// <summary>
  /// With the defaults this pair gives a range of 35 to 50; nothing in this class checks that Min
  /// stays at or below Max.
  /// </summary>
  public float       RangerAttackDistanceMin = 35;
  public float       RangerAttackDistanceMax = 50;
  public bool        Raptor;
  public bool        Velociraptor;
  public float       AnimalOverallSpeed;
  public int         AnimalEndurance   = 500;
  public int         AnimalRecovery    = 500;
  public UnityEngine.GameObject  AnimalCodeObj;
  public UnityEngine.GameObject  AnimalObj;
  public UnityEngine.GameObject  AnimalBodyObj;
  public UnityEngine.Transform   AnimalTransform;
  public int         TooFarCount;
  public float       AnimalTooFarDistance = 200;
  public float       AnimalSpawnDistance = 75;
  public float       AnimalInRangeDistance = 70;
  public float       AnimalWalkSpeed = 1f;
  public float       AnimalRunSpeed = 5.2f ;
  public float       AnimalAttackDistance = 6f;
  public int         AnimalRunAwayTime;
  public float       AnimalNavNearDistance;
  public float       AnimalFadeDead;
  public bool        AnimalIdle = true;
  public bool        AnimalStandIdle;
  public bool        AnimalChaseRanger;
  public bool        AnimalRunAwayRanger;
  public bool        AnimalCanRunLeap;
  public bool        AnimalRunLeap;
  public bool        AnimalAttack;
  public bool        AnimalJumpAttack;
  public float       AnimalAttackMidSlow = 0.5f;
  public float       AnimalAttackEndStop = 2.5f;
  public float       AnimalKillDistance = 1.5f;
  public bool        AnimalCanKill = true;
  public bool        AnimalDying;
  public bool        AnimalDead;
  public bool        AnimalScaredOfRanger;
  public bool        AnimalScaredOfRangerJeep;
  public bool        AnimalCanRunDie;
  public bool        AnimalCanHurt;
  public bool        AnimalHurt;

  public bool        AnimalDetectsMoveOnly;
 
  public int         AnimalChaseTime;
  public int         AnimalChaseTimeMax;
  public int         AnimalCalmDownTime;
  public int         AnimalCalmDownTimeMax;
  public int         AnimalAttackCount;
  public UnityEngine.Transform   AnimalAttackTransform;

  public UnityEngine.Animation   AnimalAnimation;
  public UnityEngine.Material    AnimalMaterial;
  public UnityEngine.Material    AnimalFadeMaterial;
  public UnityEngine.Renderer    AnimalRenderer;
  public UnityEngine.GameObject  AnimalShadowObj;
  public UnityEngine.GameObject  AnimalShadowRealObj;
  public UnityEngine.RaycastHit  WaterRayHitSomething;
  public UnityEngine.RaycastHit  OurRayHit;
  public UnityEngine.Collider    AnimalCollider;
  public UnityEngine.Transform   AnimalColTrans;
  public UnityEngine.GameObject  AnimalColObj;
  public UnityEngine.Rigidbody   AnimalRigidbody;
  public bool        AnimalHasTail;
  public UnityEngine.Transform   AnimalTailColTrans;
  public UnityEngine.Rigidbody   AnimalTailRigidbody;
  public float       TailHitDistance;
  public float       AnimalSpawnHeight;

  public float       XpAddValue;
  public int         AnimalAttackDamage;
  public int         AnimalHitCount;
  public int         AnimalHitCountDie = 3;
  public int         WaterCheckCount;
 
  public float       NearMissDistance = 25;

  private UnityEngine.Vector3  angles;
  private float       x;
  private float       y;
  private float       z;
  public  DinosaurMainLoop       OurDinoMainLoop;
  public  SceneController        OurSceneController;
  public  AIHumanCharacterControllerJS      OurAIHumanCharacterController;
  public  UnityEngine.CharacterController OurHumanCharacterController;
  public  LegAnimator            OurLegAnimator;
  /// <summary>
  /// Must be assigned before Start runs, because Start calls SetDestination on it with no null
  /// check.
  /// </summary>
  public  UnityEngine.NavMeshAgent       AnimalNavMeshAgent;
  public  UnityEngine.NavMeshAgent       JeepRangerNavMeshAgent;
  public  UnityEngine.GameObject  AnimalsObj;
  /// <summary>
  /// Vector3 is a struct, so this holds a copy of the target's position rather than a live link to
  /// the Transform.
  /// </summary>
  private UnityEngine.Vector3  NavDestination;
  private bool        HighestVersion;
  public  UnityEngine.GameObject HitParticles;

  private int         IdleCount;
  private int         IdleCountMax;
  private int         rndIntNo;
  private int         iLoop;

  /// <summary>
  /// Must be assigned before Start runs, because Start reads its position with no null check; an
  /// empty reference throws there, and the agent never gets a destination.
  /// </summary>
  public UnityEngine.Transform SnakeDestination;
  public UnityEngine.Transform SankeBone6Ray;
  public UnityEngine.Transform SankeBone5Ray;
  public UnityEngine.Transform SankeBone3Ray;
  public UnityEngine.Transform SankeBone2Ray;
  public UnityEngine.Transform SankeBone1Ray;
  public UnityEngine.Transform SankeHeadRay;
	
  public UnityEngine.Transform SankeBone6;
  public UnityEngine.Transform SankeBone5;
  public UnityEngine.Transform SankeBone3;
  public UnityEngine.Transform SankeBone2;
  public UnityEngine.Transform SankeBone1;
  public UnityEngine.Transform SankeHead;
  public float       HitDist;

  void Start()
  {
    // Taking a snapshot here means later movement of SnakeDestination does not change where the
    // agent goes.
    NavDestination = SnakeDestination.position;
    // SetDestination returns false when the path request can't be made, for example when the agent
    // is not on a NavMesh. That result is ignored here, so the failure is silent and the agent
    // simply does not move.
    AnimalNavMeshAgent.SetDestination (NavDestination);
  }

  /// <summary>
  /// Unity calls this every frame after all Update calls, but the empty body adds no steering, so
  /// the agent keeps the goal set in Start.
  /// </summary>
  void LateUpdate()
  {
  }

  /// <summary>
  /// Main is not a Unity message, so only an explicit call from other code reaches this empty body.
  /// </summary>
  public void Main () {}
}
