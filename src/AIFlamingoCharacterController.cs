/*
 * Drives one flamingo: each frame Update runs a flag-based state machine that takes the bird from
 * standing or walking, through a take-off run, climb and flight, to a glide and a landing. A
 * NavMeshAgent does the moving, and its baseOffset lifts or lowers the model. Arrow, gun and blast
 * hits count up and call Die; Update then sinks the body, fades the fade material's alpha to zero
 * and calls Activate, which respawns the bird at a random spawn point. Spawn points, range and
 * unlock state come from the scene controller and main loop, so those references must be set
 * before Awake runs.
 */
using System;
using UnityEngine;

[Serializable]
public class AIFlamingoCharacterController : MonoBehaviour
{
	public bool AnimalOn = true;

	public bool AnimalPause;

	public bool GameBegin = true;

	public int AnimalNo;

	public int AnimalUniqueNo;

	public int AnimalWaterNo;

	public int AnimalShopNo;

	public int AnimalTypeNo;

	public int SpawnMax;

	/// <summary>
	/// Holds 70 slots; Awake fills the first SpawnMax of them, so SpawnMax must not exceed 70 or
	/// the copy throws.
	/// </summary>
	public Transform[] SpawnTransform = new Transform[70];

	private Transform Ranger;

	public float RangerDistance;

	public GameObject AnimalCodeObj;

	public GameObject AnimalObj;

	public GameObject AnimalWalkObj;

	public GameObject AnimalWalkBodyObj;

	public GameObject AnimalFlyObj;

	public GameObject AnimalFlyBodyObj;

	public Transform AnimalTransform;

	public int TooFarCount;

	public float AnimalSpawnDistance = 75f;

	public float AnimalInRangeDistance = 70f;

	public float AnimalFlySpeed = 6f;

	public float AnimalWalkSpeed = 0.3f;

	/// <summary>
	/// Alpha written to the fade material, where 1 is opaque. While it is below 1 on a living bird,
	/// Update skips the whole movement state machine.
	/// </summary>
	public float AnimalFadeDead;

	public bool AnimalDying;

	public bool AnimalDead;

	public bool FlamingoWalking;

	public bool FlamingoFlying;

	public bool FlamingoGlide;

	public bool FlamingoLand;

	public bool FlamingoTakeOff;

	public bool FlamingoTakeOffRun;

	public bool FlamingoTakeOffAdjust;

	public bool FlamingoTakeOffClimb;

	public bool FlamingOnFoot;

	public bool FlamingoLandAdjust;

	public bool FlamingoIdle;

	public Animation AnimalWalkAnimation;

	public Animation AnimalFlyAnimation;

	public Material AnimalMaterial;

	public Material AnimalFadeMaterial;

	public Renderer AnimalWalkRenderer;

	public Renderer AnimalFlyRenderer;

	public GameObject AnimalShadowObj;

	public GameObject AnimalShadowRealObj;

	public RaycastHit WaterRayHitSomething;

	public RaycastHit OurRayHit;

	public Collider AnimalWalkCollider;

	public Transform AnimalWalkColTrans;

	public GameObject AnimalWalkColObj;

	public Collider AnimalFlyCollider;

	public Transform AnimalFlyColTrans;

	public GameObject AnimalFlyColObj;

	public Rigidbody AnimalRigidbody;

	public GameObject AnimalWaterSplashMove;

	public Transform AnimalSplashMoveTransform;

	public float AnimalSpawnHeight;

	public float XpAddValue;

	public int AnimalAttackDamage;

	public int AnimalHitCount;

	/// <summary>
	/// Number of arrow or gun hits that kill the bird. Explosions ignore this count.
	/// </summary>
	public int AnimalHitCountDie = 3;

	public int WaterCheckCount;

	/// <summary>
	/// A shot landing within this distance of a bird on foot makes it take off instead of hurting
	/// it.
	/// </summary>
	public float NearMissDistance = 25f;

	public GameObject HitParticles;

	private Vector3 angles;

	private float x;

	private float y;

	private float z;

	private Vector3 NavDestination;

	private bool HighestVersion;

	private int rndIntNo;

	private int iLoop;

	public AudioSource FamingoSound;

	public DinosaurMainLoop OurDinoMainLoop;

	public GunAimer OurGunAimer;

	public SceneController OurSceneController;

	public AIHumanCharacterControllerJS OurAIHumanChaController;

	public NavMeshAgent AnimalNavMeshAgent;

	public GameObject AnimalsObj;

	private int UpdateMoveCount;

	private int WalkCount;

	/// <summary>
	/// Frame budget for one walk, picked between 90 and 599 by NewWalkDest.
	/// </summary>
	private int WalkCountMax;

	private int RunCount;

	/// <summary>
	/// Frame length of the take-off run; FlyOff sets it to 120.
	/// </summary>
	private int RunCountMax;

	public float NewDestDistance;

	/// <summary>
	/// The current target point. Every approach, glide and landing threshold in Update is measured
	/// against it.
	/// </summary>
	public Transform FlamingoDest;

	/// <summary>
	/// Turns the bird on only if the main loop's unlock table marks its shop slot; otherwise the
	/// whole bird object is hidden.
	/// </summary>
	public virtual void UpdateOn()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
			return;
		}
		AnimalsOff();
	}

	public virtual void AnimalsOff()
	{
		AnimalOn = false;
		AnimalObj.SetActive(false);
	}

	public virtual void Awake()
	{
		HighestVersion = OurSceneController.HighestVersion;
		Ranger = OurSceneController.RangerTransform;
		// Activate later adds 10 to this range, so the range differs before and after the first
		// spawn.
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax;
		SpawnMax = OurSceneController.FlamingoSpawnMax;
		for (iLoop = 0; iLoop < SpawnMax; iLoop++)
		{
			SpawnTransform[iLoop] = OurSceneController.FlamingoSpawnTransform[iLoop];
		}
	}

	public virtual void Update()
	{
		if (!AnimalOn || AnimalPause)
		{
			return;
		}
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
		// The 3-unit margin matches the one on the water check below, so out of range the splash
		// is hidden and not turned back on.
		if (RangerDistance >= AnimalInRangeDistance + 3.0)
		{
			AnimalWaterSplashMove.SetActive(false);
		}
		// Movement only runs for a living bird that has fully faded in.
		if (!AnimalDead && !AnimalDying && !(AnimalFadeDead < 1f))
		{
			NewDestDistance = Vector3.Distance(AnimalTransform.position, FlamingoDest.position);
			if (FlamingoFlying)
			{
				// The descent starts under 30 units and drops 0.025 per frame down to 0.8, the
				// walking offset Activate sets. From a cruise height of about 4.17 that takes
				// roughly 135 frames.
				if (NewDestDistance < 30f && AnimalNavMeshAgent.baseOffset > 0.8f)
				{
					AnimalNavMeshAgent.baseOffset = AnimalNavMeshAgent.baseOffset - 0.025f;
				}
				if (NewDestDistance < 25f)
				{
					FlamingoGlide = true;
					FlamingoFlying = false;
					AnimalFlyAnimation.CrossFade("Glide");
				}
			}
			if (FlamingoGlide)
			{
				if (AnimalNavMeshAgent.baseOffset > 0.8f)
				{
					AnimalNavMeshAgent.baseOffset = AnimalNavMeshAgent.baseOffset - 0.025f;
				}
				// Landing begins at 5.5 units and ends at 1 unit, where the flying model is
				// swapped for the walking one.
				if (NewDestDistance < 5.5f)
				{
					FlamingoLand = true;
					FlamingoGlide = false;
					AnimalFlyAnimation.CrossFade("FlyingLand");
				}
			}
			if (FlamingoLand)
			{
				if (AnimalNavMeshAgent.baseOffset > 0.8f)
				{
					AnimalNavMeshAgent.baseOffset = AnimalNavMeshAgent.baseOffset - 0.025f;
				}
				if (NewDestDistance < 1f)
				{
					FlamingoLand = false;
					AnimalFlyObj.SetActive(false);
					AnimalFlyBodyObj.SetActive(false);
					FlamingOnFoot = true;
					AnimalWalkObj.SetActive(true);
					AnimalWalkBodyObj.SetActive(true);
					AnimalWalkAnimation.CrossFade("Land");
					FlamingoLandAdjust = true;
				}
			}
			if (FlamingOnFoot)
			{
				// The integer range excludes 1500, so the bird has a 1 in 1500 chance per frame of
				// flying off by itself while on foot.
				rndIntNo = UnityEngine.Random.Range(0, 1500);
				if (rndIntNo == 700)
				{
					FlyOff();
				}
				if (FlamingoWalking)
				{
					WalkCount++;
					// A walk ends when its frame budget runs out or the target is within 1 unit,
					// whichever comes first.
					if (WalkCount > WalkCountMax || NewDestDistance < 1f)
					{
						FlamingoWalking = false;
						FlamingoIdle = true;
						AnimalWalkAnimation.CrossFade("Idle");
						AnimalNavMeshAgent.Stop(true);
					}
				}
				// Idle only starts once the Land clip has finished playing.
				if (FlamingoLandAdjust && !AnimalWalkAnimation.IsPlaying("Land"))
				{
					FlamingoLandAdjust = false;
					FlamingoIdle = true;
					AnimalWalkAnimation.CrossFade("Idle");
				}
			}
			// The run keeps walking speed for 60 frames, then switches to the Run clip at fly
			// speed. At RunCountMax (120 from FlyOff) the TakeOff clip starts.
			if (FlamingoTakeOffRun)
			{
				RunCount++;
				if (RunCount == 60)
				{
					AnimalWalkAnimation.CrossFade("Run");
					AnimalNavMeshAgent.speed = AnimalFlySpeed;
				}
				if (RunCount >= RunCountMax)
				{
					AnimalWalkAnimation.CrossFade("TakeOff");
					FlamingoTakeOffAdjust = true;
					FlamingoTakeOffRun = false;
				}
			}
			// When the TakeOff clip ends, the walking model is swapped for the flying one.
			if (FlamingoTakeOffAdjust && !AnimalWalkAnimation.IsPlaying("TakeOff"))
			{
				FlamingoTakeOffAdjust = false;
				FlamingoTakeOff = true;
				AnimalWalkObj.SetActive(false);
				AnimalWalkBodyObj.SetActive(false);
				AnimalFlyObj.SetActive(true);
				AnimalFlyBodyObj.SetActive(true);
				AnimalFlyAnimation.CrossFade("FlyingTakeOff");
			}
			if (FlamingoTakeOff && !AnimalFlyAnimation.IsPlaying("FlyingTakeOff"))
			{
				FamingoSound.Play();
				AnimalFlyAnimation.CrossFade("Flap");
				FlamingoTakeOff = false;
				FlamingoTakeOffClimb = true;
				// The lower acceleration softens the speed change as the bird climbs.
				AnimalNavMeshAgent.acceleration = 1f;
			}
			// The climb raises the offset 0.025 per frame from 0.8 until it passes 4.15, about 135
			// frames, and then hands over to the flying state above.
			if (FlamingoTakeOffClimb)
			{
				if (AnimalNavMeshAgent.baseOffset > 4.15f)
				{
					FlamingoFlying = true;
					FlamingoTakeOffClimb = false;
				}
				else
				{
					AnimalNavMeshAgent.baseOffset = AnimalNavMeshAgent.baseOffset + 0.025f;
				}
			}
		}
		WaterCheckCount++;
		// Runs once every 31 + AnimalWaterNo frames, so birds with different AnimalWaterNo values
		// do their raycasts on different frames.
		if (WaterCheckCount >= 31 + AnimalWaterNo && RangerDistance < AnimalInRangeDistance + 3.0)
		{
			WaterCheckCount = 0;
			if (Physics.Raycast(AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10f))
			{
				if (WaterRayHitSomething.collider.tag == "Water")
				{
					if (!AnimalWaterSplashMove.activeSelf)
					{
						AnimalWaterSplashMove.SetActive(true);
					}
					// This puts the splash just above the point the ray hit. For example, a bird
					// at y 5.0 whose ray hits water 4.2 below gets a splash at y 0.83.
					float splashY = AnimalTransform.position.y - WaterRayHitSomething.distance + 0.03f;
					Vector3 splashPosition = AnimalSplashMoveTransform.position;
					splashPosition.y = splashY;
					AnimalSplashMoveTransform.position = splashPosition;
				}
				else if (AnimalWaterSplashMove.activeSelf)
				{
					AnimalWaterSplashMove.SetActive(false);
				}
			}
		}
		// A dying bird sinks 0.05 per frame while its death clip plays; which clip it waits on
		// depends on FlamingOnFoot. Once the clip stops, the renderer gets the fade material at
		// full alpha and the bird counts as dead.
		if (!AnimalDead && AnimalDying)
		{
			float sinkY = AnimalTransform.position.y - 0.05f;
			Vector3 sinkPosition = AnimalTransform.position;
			sinkPosition.y = sinkY;
			AnimalTransform.position = sinkPosition;
			if (FlamingOnFoot)
			{
				if (!AnimalWalkAnimation.IsPlaying("Die"))
				{
					AnimalDead = true;
					AnimalDying = false;
					AnimalWalkRenderer.material = AnimalFadeMaterial;
					AnimalFadeDead = 1f;
					float fadeAlpha = AnimalFadeDead;
					Color fadeColor = AnimalFadeMaterial.color;
					fadeColor.a = fadeAlpha;
					AnimalFadeMaterial.color = fadeColor;
				}
			}
			else if (!AnimalFlyAnimation.IsPlaying("FlyingDie"))
			{
				AnimalDead = true;
				AnimalDying = false;
				AnimalFlyRenderer.material = AnimalFadeMaterial;
				AnimalFadeDead = 1f;
				float fadeAlpha = AnimalFadeDead;
				Color fadeColor = AnimalFadeMaterial.color;
				fadeColor.a = fadeAlpha;
				AnimalFadeMaterial.color = fadeColor;
			}
		}
		// A dead bird keeps sinking while alpha drops 0.01 per frame, which takes about 100 frames
		// from 1. At zero, Activate respawns it.
		if (AnimalDead)
		{
			float sinkY = AnimalTransform.position.y - 0.05f;
			Vector3 sinkPosition = AnimalTransform.position;
			sinkPosition.y = sinkY;
			AnimalTransform.position = sinkPosition;
			if (AnimalFadeDead > 0f)
			{
				AnimalFadeDead -= 0.01f;
			}
			float fadeAlpha = AnimalFadeDead;
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = fadeAlpha;
			AnimalFadeMaterial.color = fadeColor;
			if (AnimalFadeMaterial.color.a <= 0f)
			{
				Activate();
			}
		}
		// Fade-in after a respawn raises the value 0.05 per frame, about 20 frames from 0, and
		// holds off movement until then. Once the material alpha reaches 1, both renderers go back
		// to the normal material.
		if (!AnimalDead && !AnimalDying && !(AnimalFadeDead >= 1f))
		{
			if (AnimalFadeDead < 1f)
			{
				AnimalFadeDead += 0.05f;
			}
			float fadeAlpha = AnimalFadeDead;
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = fadeAlpha;
			AnimalFadeMaterial.color = fadeColor;
			if (!(AnimalFadeMaterial.color.a < 1f))
			{
				AnimalWalkRenderer.material = AnimalMaterial;
				AnimalFlyRenderer.material = AnimalMaterial;
			}
		}
	}

	/// <summary>
	/// RangerDistance is reused here for the blast distance; any blast within 6 units kills a
	/// living bird that is on outright, regardless of hit count.
	/// </summary>
	public virtual void Explosion(Vector3 ExplodePosition)
	{
		RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
		if (AnimalOn && !AnimalDead && !AnimalDying && RangerDistance < 6f)
		{
			Die();
		}
	}

	/// <summary>
	/// Does not check whether the bird is already dying, so callers must guard; a second call would
	/// award XP twice.
	/// </summary>
	public virtual void Die()
	{
		if (FlamingOnFoot)
		{
			AnimalWalkAnimation.CrossFade("Die");
		}
		else
		{
			AnimalFlyAnimation.CrossFade("FlyingDie");
		}
		AnimalDying = true;
		FamingoSound.Play();
		if (AnimalNavMeshAgent.enabled)
		{
			AnimalNavMeshAgent.Stop(true);
		}
		// Always-animate culling lets the death clips advance off screen, since Update waits for
		// them to stop. Activate restores renderer-based culling.
		AnimalWalkAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		AnimalFlyAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}

	/// <summary>
	/// Treats the shot as a hit only when the human controller's last ray hit this bird's
	/// rigidbody. Nothing is done while the main loop's BulletHitSomething is set.
	/// </summary>
	public virtual void OnArrow(Vector3 HitPoint)
	{
		if (!AnimalOn || !AnimalObj.activeSelf)
		{
			return;
		}
		if (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething)
		{
			if (OurAIHumanChaController.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				Quaternion rotation = OurAIHumanChaController.RayHitSomething.transform.rotation;
				GameObject hitParticle = (GameObject)UnityEngine.Object.Instantiate(HitParticles, HitPoint, rotation);
				if (FlamingOnFoot)
				{
					// The particle is parented to whichever collider is active, so it moves with
					// the bird.
					hitParticle.transform.parent = AnimalWalkColTrans.transform;
				}
				else
				{
					hitParticle.transform.parent = AnimalFlyColTrans.transform;
				}
				AnimalHitCount++;
				if (AnimalHitCount >= AnimalHitCountDie)
				{
					Die();
				}
			}
			else if (!(Vector3.Distance(AnimalTransform.position, HitPoint) >= NearMissDistance) && FlamingOnFoot)
			{
				FamingoSound.Play();
				FlyOff();
			}
		}
	}

	/// <summary>
	/// Same hit and near-miss rules as OnArrow, but it reads the gun aimer's ray and does not check
	/// whether AnimalObj is active.
	/// </summary>
	public virtual void OnFire(Vector3 HitPoint)
	{
		if (!AnimalOn)
		{
			return;
		}
		if (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething)
		{
			if (OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
			{
				Quaternion rotation = OurGunAimer.RayHitSomething.transform.rotation;
				GameObject hitParticle = (GameObject)UnityEngine.Object.Instantiate(HitParticles, HitPoint, rotation);
				if (FlamingOnFoot)
				{
					hitParticle.transform.parent = AnimalWalkColTrans.transform;
				}
				else
				{
					hitParticle.transform.parent = AnimalFlyColTrans.transform;
				}
				AnimalHitCount++;
				if (AnimalHitCount >= AnimalHitCountDie)
				{
					Die();
				}
			}
			else if (!(Vector3.Distance(AnimalTransform.position, HitPoint) >= NearMissDistance) && FlamingOnFoot)
			{
				FamingoSound.Play();
				FlyOff();
			}
		}
	}

	public virtual void NewSpawn()
	{
		// The integer range excludes SpawnMax, so any filled slot can be picked. Setting the
		// destination to the spawn point makes NewDestDistance start at 0.
		AnimalTransform.position = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
		FlamingoDest.position = AnimalTransform.position;
	}

	public virtual void NewDest()
	{
		NavDestination = FlamingoDest.position;
		// Needs at least one spawn point 5 or more units away; otherwise the loop never ends.
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 5f)
		{
			NavDestination = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
		}
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);
		AnimalNavMeshAgent.speed = AnimalFlySpeed;
	}

	/// <summary>
	/// Starts a take-off run at walking speed toward a spawn point at least 50 units away, which
	/// needs such a point to exist for the loop to end. FlamingoDest is moved there so the flight
	/// approach in Update measures against it.
	/// </summary>
	public virtual void FlyOff()
	{
		FlamingOnFoot = false;
		FlamingoIdle = false;
		FlamingoWalking = false;
		FlamingoTakeOffRun = true;
		AnimalWalkAnimation.CrossFade("Walk");
		RunCount = 0;
		RunCountMax = 120;
		NavDestination = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 50f)
		{
			NavDestination = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
		}
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);
		AnimalNavMeshAgent.speed = AnimalWalkSpeed;
		AnimalNavMeshAgent.acceleration = 2f;
		FlamingoDest.position = NavDestination;
		AnimalNavMeshAgent.Resume();
	}

	public virtual void NewWalkDest()
	{
		NavDestination = SpawnTransform[UnityEngine.Random.Range(0, SpawnMax)].position;
		// Makes a single pick and accepts it only between 3 and 15 units away. Otherwise nothing
		// changes and the bird stays idle.
		if (!(Vector3.Distance(NavDestination, AnimalTransform.position) >= 15f) && !(Vector3.Distance(NavDestination, AnimalTransform.position) <= 3f))
		{
			WalkCount = 0;
			WalkCountMax = UnityEngine.Random.Range(90, 600);
			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.SetDestination(NavDestination);
			AnimalNavMeshAgent.speed = AnimalWalkSpeed;
			FlamingoIdle = false;
			AnimalWalkAnimation.CrossFade("Walk");
			FlamingoWalking = true;
			FlamingoDest.position = NavDestination;
			AnimalNavMeshAgent.Resume();
		}
	}

	/// <summary>
	/// Freezes every clip and stops the agent on all birds except the one whose AnimalUniqueNo
	/// matches AnimalKillNo. Setting AnimalPause makes Update return early.
	/// </summary>
	public virtual void MakePause(int AnimalKillNo)
	{
		if (!AnimalOn || AnimalUniqueNo == AnimalKillNo)
		{
			return;
		}
		AnimalPause = true;
		foreach (AnimationState animationState in AnimalWalkAnimation)
		{
			animationState.speed = 0f;
		}
		foreach (AnimationState animationState2 in AnimalFlyAnimation)
		{
			animationState2.speed = 0f;
		}
		if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
		{
			AnimalNavMeshAgent.Stop(true);
		}
	}

	public virtual void UnPause()
	{
		if (!AnimalOn)
		{
			return;
		}
		// Every clip state is set to speed 1 rather than to whatever speed it had before the
		// pause.
		foreach (AnimationState animationState in AnimalWalkAnimation)
		{
			animationState.speed = 1f;
		}
		foreach (AnimationState animationState2 in AnimalFlyAnimation)
		{
			animationState2.speed = 1f;
		}
		if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
		{
			AnimalNavMeshAgent.Resume();
		}
		AnimalPause = false;
	}

	/// <summary>
	/// Repeats the unlock check from UpdateOn and then respawns. Activate clears GameBegin again
	/// when the bird is on.
	/// </summary>
	public virtual void Restart()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn = true;
			AnimalCodeObj.SetActive(true);
		}
		else
		{
			AnimalsOff();
		}
		GameBegin = true;
		Activate();
	}

	/// <summary>
	/// Resets every movement flag to standing idle on foot, shows the walking model and puts the
	/// bird at a random spawn point lowered by AnimalSpawnHeight.
	/// </summary>
	public virtual void Activate()
	{
		if (AnimalOn)
		{
			AnimalCodeObj.SetActive(true);
			AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10f;
			AnimalDying = false;
			AnimalDead = false;
			AnimalHitCount = 0;
			FlamingoWalking = false;
			FlamingoFlying = false;
			FlamingoGlide = false;
			FlamingoLand = false;
			FlamingoTakeOff = false;
			FlamingoTakeOffRun = false;
			FlamingoTakeOffAdjust = false;
			FlamingoTakeOffClimb = false;
			FlamingoLandAdjust = false;
			FlamingOnFoot = true;
			FlamingoIdle = true;
			GameBegin = false;
			AnimalObj.SetActive(true);
			AnimalFlyObj.SetActive(false);
			AnimalFlyBodyObj.SetActive(false);
			AnimalWalkObj.SetActive(true);
			AnimalWalkBodyObj.SetActive(true);
			AnimalWalkAnimation.CrossFade("Idle");
			AnimalNavMeshAgent.baseOffset = 0.8f;
			// The agent is disabled while the transform is placed, so the position is set
			// directly. It is then re-enabled and stopped so the bird stands still.
			AnimalNavMeshAgent.enabled = false;
			NewSpawn();
			float spawnY = AnimalTransform.position.y - AnimalSpawnHeight;
			Vector3 position = AnimalTransform.position;
			position.y = spawnY;
			AnimalTransform.position = position;
			AnimalNavMeshAgent.enabled = true;
			AnimalNavMeshAgent.Stop(true);
			AnimalNavMeshAgent.speed = AnimalWalkSpeed;
			AnimalNavMeshAgent.acceleration = 2f;
			AnimalRigidbody.WakeUp();
			AnimalWaterSplashMove.SetActive(false);
			AnimalWalkAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			AnimalFlyAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
			AnimalWalkRenderer.material = AnimalMaterial;
			AnimalFlyRenderer.material = AnimalMaterial;
		}
		else
		{
			AnimalObj.SetActive(false);
		}
	}

	/// <summary>
	/// Hides both models' renderers without changing any movement state; StartRender shows them
	/// again.
	/// </summary>
	public virtual void StopRender()
	{
		AnimalWalkRenderer.enabled = false;
		AnimalFlyRenderer.enabled = false;
	}

	public virtual void StartRender()
	{
		AnimalWalkRenderer.enabled = true;
		AnimalFlyRenderer.enabled = true;
	}

	public virtual void Main()
	{
	}
}
