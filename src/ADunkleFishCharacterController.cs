/*
 * Controls one swimming fish that is switched on by a shop unlock, hidden and shown by its
 * distance from the player, and killed by shots, explosions, gas or proximity mines. Update runs a
 * per-frame state machine: it checks range, then hazards, then moves from swimming to attacking to
 * jumping, then plays the dying, fading-out and fading-in steps. Restart or Activate must run
 * before the fish can act, because Activate sets the in-range distance, the player transform and
 * the spawn point. The fish shares the DunkleIsTooFar flags, mine states and experience totals
 * with DinosaurMainLoop and AIHumanCharacterControllerJS.
 */
using System;
using UnityEngine;

[Serializable]
public class ADunkleFishCharacterController : MonoBehaviour
{
	public bool AnimalOn;

	public int AnimalNo;

	public int AnimalUniqueNo;

	public int AnimalShopNo;

	public bool OldSafari;

	public bool ShadowsOn;

	public bool AnimalPause;

	public bool GameBegin;

	public bool AnimalDying;

	public bool AnimalDead;

	public bool AnimalAttack;

	public bool AnimalSwim;

	public bool AnimalJump;

	public GameObject AnimalCodeObj;

	public GameObject AnimalObj;

	public Transform AnimalTransform;

	public GameObject AnimalColObj;

	public Transform AnimalColTrans;

	public Animation AnimalAnimation;

	public float AnimalInRangeDistance;

	public float AnimalAttackDistance;

	public Rigidbody AnimalRigidbody;

	/// <summary>
	/// Alpha of the fade material from 0 to 1. While it is below 1 and the fish is alive, the fish
	/// fades in and skips all behaviour; after death it counts down to 0.
	/// </summary>
	public float AnimalFadeDead;

	public Material AnimalMaterial;

	public Material AnimalFadeMaterial;

	public Renderer AnimalRenderer;

	public GameObject AnimalShadowObj;

	public GameObject AnimalShadowRealObj;

	public int SpawnMax;

	public Transform[] AnimalSpawnTransfom = new Transform[30];

	public bool[] SpawnInLake = new bool[30];

	public bool[] SpawnOldSafariInLake = new bool[30];

	/// <summary>
	/// Index of the spawn slot most recently picked by NewSpawn or TooFarSpawn; it selects which
	/// lake flag sets the agent's base offset.
	/// </summary>
	public int SpawnNo;

	public float AnimalSpawnDistance;

	public float AnimalSpawnHeight;

	public float AnimalNavNearDistance;

	public float AnimalTooFarDistance;

	public float AnimalDistance;

	public float AnimalKillDistance;

	/// <summary>
	/// Makes sure one jump deals HealthMinus at most once; it is cleared when a new jump starts.
	/// </summary>
	public bool AnimalDamagedHit;

	public int AnimalAttackDamage;

	/// <summary>
	/// Re-rolled in each Activate between RangerAttackDistanceMin and RangerAttackDistanceMax, so
	/// each fish starts its attack at a different range.
	/// </summary>
	public float RangerAttackDistance;

	public float RangerAttackDistanceMin = 20f;

	public float RangerAttackDistanceMax = 50f;

	public Transform AnimalAttackTransform;

	public float AnimalSwimFastSpeed;

	public float AnimalSwimSlowSpeed;

	public float XpAddValue;

	public RaycastHit WaterRayHitSomething;

	public RaycastHit OurRayHit;

	public LayerMask AnimalWaterMask;

	public int iLoop;

	public int rndIntNo;

	public float rndNo;

	/// <summary>
	/// Frames spent swimming since the last IdleDest; when it reaches IdleCountMax a new wander
	/// destination is picked.
	/// </summary>
	public int IdleCount;

	public int IdleCountMax;

	public Transform DinoAreaTransform;

	/// <summary>
	/// Counts frames spent beyond AnimalTooFarDistance; every 120th frame a respawn near the
	/// player's area is tried.
	/// </summary>
	public int TooFarCount;

	public int HealthBarNo;

	private Transform Ranger;

	public float RangerDistance;

	public float RangerInAreaDistance;

	public bool RangerDead;

	public bool RangerReady;

	public bool AssassinOutofJeep;

	public bool AssassinOnBike;

	private Vector3 angles;

	private float x;

	private float y;

	private float z;

	/// <summary>
	/// Counts frames between downward water raycasts during a jump; a ray is cast only on every
	/// third frame.
	/// </summary>
	public int WaterCheckCount;

	public int AnimalWaterNo;

	public GameObject RangerWaterSplash;

	public GameObject WaterSplash;

	public Transform SplashTransform;

	private Vector3 NavDestination;

	private bool HighestVersion;

	public GameObject MineExposion;

	/// <summary>
	/// Slots 1 to 3 of the mine arrays are checked in Update; TurnMineOn and TurnMineOff write any
	/// index they are given.
	/// </summary>
	public GameObject[] ProxMineObj = new GameObject[4];

	public bool[] ProxMineActive = new bool[4];

	public int ProxActiveNo;

	public Transform[] ProxMineTrams = new Transform[4];

	public bool GasCanisterOn;

	public Transform GasCanister;

	/// <summary>
	/// Starts at 100 in each Activate and drops by 2.5 per frame within 5 units of an active
	/// canister, so 40 frames of exposure kill the fish.
	/// </summary>
	public float GasHealth;

	public AudioSource DieSound;

	public GameObject HitParticles;

	public DinosaurMainLoop OurDinoMainLoop;

	public GunAimer OurGunAimer;

	public SceneController OurSceneController;

	public AIHumanCharacterControllerJS OurAIHumanCharacterController;

	public NavMeshAgent AnimalNavMeshAgent;

	public GameObject AnimalsObj;

	public virtual void Start()
	{
		Ranger = OurSceneController.RangerTransform;
		// Both game modes take the old safari spawn layout.
		if (OurDinoMainLoop.DinoSafariGame || OurDinoMainLoop.Safari4x4Game)
		{
			OldSafari = true;
		}
		if (OldSafari)
		{
			// For each of the first SpawnMax slots, the lake flag is cleared and the slot takes
			// the transform stored 40 slots later.
			for (iLoop = 0; iLoop < SpawnMax; AnimalSpawnTransfom[iLoop] = AnimalSpawnTransfom[iLoop + 40], iLoop++)
			{
				SpawnInLake[iLoop] = false;
			}
		}
	}

	public virtual void UpdateOn()
	{
		// The fish is only enabled if its shop entry is unlocked; otherwise its model is hidden.
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo])
		{
			AnimalOn = true;
		}
		else
		{
			AnimalsOff();
		}
	}

	public virtual void AnimalsOff()
	{
		AnimalOn = false;
		AnimalObj.SetActive(false);
	}

	public virtual void TurnGasOn()
	{
		GasCanisterOn = true;
	}

	public virtual void TurnGasOff()
	{
		GasCanisterOn = false;
	}

	public virtual void TurnMineOn(int MineNo)
	{
		ProxMineActive[MineNo] = true;
	}

	public virtual void TurnMineOff(int MineNo)
	{
		ProxMineActive[MineNo] = false;
	}

	public virtual void Update()
	{
		// A fish that is switched off or paused does nothing at all, not even range checks.
		if (!AnimalOn || AnimalPause)
		{
			return;
		}
		RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
		// AnimalInRangeDistance is set in Activate to just beyond the far clip plane, so the model
		// is shown or hidden while it is still out of view.
		if (RangerDistance < AnimalInRangeDistance)
		{
			// On entering range, the model is shown at alpha 0 on the fade material, so the
			// fade-in block below brings it up over about 20 frames.
			if (!AnimalObj.activeSelf)
			{
				AnimalColObj.SetActive(true);
				AnimalObj.SetActive(true);
				AnimalRenderer.material = AnimalFadeMaterial;
				AnimalFadeDead = 0f;
				Color fadeColor = AnimalFadeMaterial.color;
				fadeColor.a = AnimalFadeDead;
				AnimalFadeMaterial.color = fadeColor;
				AnimalShadowRealObj.SetActive(false);
				AnimalShadowObj.SetActive(false);
				WaterSplash.SetActive(false);
				// Unique numbers 321 to 325 map to slots 0 to 4 of the shared DunkleIsTooFar
				// flags.
				if (AnimalUniqueNo == 321)
				{
					OurDinoMainLoop.DunkleIsTooFar[0] = false;
				}
				if (AnimalUniqueNo == 322)
				{
					OurDinoMainLoop.DunkleIsTooFar[1] = false;
				}
				if (AnimalUniqueNo == 323)
				{
					OurDinoMainLoop.DunkleIsTooFar[2] = false;
				}
				if (AnimalUniqueNo == 324)
				{
					OurDinoMainLoop.DunkleIsTooFar[3] = false;
				}
				if (AnimalUniqueNo == 325)
				{
					OurDinoMainLoop.DunkleIsTooFar[4] = false;
				}
			}
		}
		else
		{
			// On leaving range, the model, collider, shadows and splash are hidden and the idle
			// timer gets a new random limit of 90 to 599 frames.
			if (AnimalObj.activeSelf)
			{
				if (AnimalNavMeshAgent.enabled)
				{
					AnimalNavMeshAgent.Stop(false);
				}
				AnimalColObj.SetActive(false);
				AnimalObj.SetActive(false);
				AnimalShadowRealObj.SetActive(false);
				AnimalShadowObj.SetActive(false);
				WaterSplash.SetActive(false);
				IdleCount = 0;
				IdleCountMax = UnityEngine.Random.Range(90, 600);
				if (AnimalUniqueNo == 321)
				{
					OurDinoMainLoop.DunkleIsTooFar[0] = true;
				}
				if (AnimalUniqueNo == 322)
				{
					OurDinoMainLoop.DunkleIsTooFar[1] = true;
				}
				if (AnimalUniqueNo == 323)
				{
					OurDinoMainLoop.DunkleIsTooFar[2] = true;
				}
				if (AnimalUniqueNo == 324)
				{
					OurDinoMainLoop.DunkleIsTooFar[3] = true;
				}
				if (AnimalUniqueNo == 325)
				{
					OurDinoMainLoop.DunkleIsTooFar[4] = true;
				}
			}
			if (RangerDistance > AnimalTooFarDistance)
			{
				TooFarCount++;
				// For example, a fish far out of range tries to respawn every 120 frames, but only
				// while the player is within 253 units of DinoAreaTransform.
				if (TooFarCount == 120)
				{
					RangerInAreaDistance = Vector3.Distance(DinoAreaTransform.position, Ranger.position);
					if (RangerInAreaDistance < 253f)
					{
						TooFarSpawn();
					}
					TooFarCount = 0;
				}
			}
			return;
		}
		// Behaviour runs only for a living fish whose fade-in has finished.
		if (!AnimalDead && !AnimalDying && !(AnimalFadeDead < 1f))
		{
			if (GasCanisterOn)
			{
				// RangerDistance is reused here as scratch space for the canister distance; it is
				// recomputed from the player before the attack checks.
				RangerDistance = Vector3.Distance(AnimalTransform.position, GasCanister.position);
				if (RangerDistance < 5f)
				{
					GasHealth -= 2.5f;
				}
				if (GasHealth <= 0f)
				{
					Die();
					return;
				}
			}
			for (iLoop = 1; iLoop < 4; iLoop++)
			{
				if (!ProxMineActive[iLoop])
				{
					continue;
				}
				RangerDistance = Vector3.Distance(AnimalTransform.position, ProxMineTrams[iLoop].position);
				if (RangerDistance < 6f)
				{
					// A triggered mine explodes, is hidden and is switched off for every fish
					// under AnimalsObj and for the human controller, so it cannot trigger twice.
					UnityEngine.Object.Instantiate(MineExposion, ProxMineTrams[iLoop].position, ProxMineTrams[iLoop].rotation);
					ProxMineObj[iLoop].SetActive(false);
					AnimalsObj.BroadcastMessage("TurnMineOff", iLoop, SendMessageOptions.DontRequireReceiver);
					OurAIHumanCharacterController.ProxMineActive[iLoop] = false;
					Die();
					return;
				}
			}
			RangerDistance = Vector3.Distance(AnimalTransform.position, Ranger.position);
			RangerDead = OurAIHumanCharacterController.RangerDead;
			RangerReady = OurAIHumanCharacterController.RangerReady;
			if (AnimalSwim)
			{
				IdleCount++;
				if (IdleCount >= IdleCountMax)
				{
					IdleDest();
				}
				// A swimming fish attacks only while the player's water splash is active, meaning
				// the player is in the water, and only if the player is alive and ready.
				if (RangerDistance < RangerAttackDistance && !RangerDead && RangerReady && RangerWaterSplash.activeSelf)
				{
					AnimalAttack = true;
					AnimalSwim = false;
					AnimalNavMeshAgent.speed = 5.25f;
				}
			}
			if (AnimalAttack)
			{
				// While attacking, the agent's destination follows the player every frame.
				AnimalNavMeshAgent.destination = Ranger.position;
				if (RangerDistance < AnimalAttackDistance && !AnimalJump && !RangerDead)
				{
					AnimalJump = true;
					AnimalAnimation.CrossFade("Jump");
					DieSound.Play();
					AnimalDamagedHit = false;
				}
				// As soon as the player's splash turns off, the fish gives up the chase and
				// wanders again.
				if (!RangerWaterSplash.activeSelf)
				{
					AnimalAttack = false;
					AnimalSwim = true;
					AnimalAnimation.CrossFade("Swim");
					IdleDest();
				}
			}
			if (AnimalJump)
			{
				// During a jump the agent steers toward AnimalAttackTransform; when the Jump clip
				// ends, the fish goes back to attacking.
				AnimalNavMeshAgent.destination = AnimalAttackTransform.position;
				if (!AnimalAnimation.IsPlaying("Jump"))
				{
					AnimalJump = false;
					AnimalAttack = true;
					AnimalAnimation.CrossFade("Swim");
				}
				if (RangerDistance < AnimalKillDistance && RangerReady && !RangerDead)
				{
					if (!AnimalDamagedHit)
					{
						OurDinoMainLoop.SendMessage("HealthMinus", AnimalAttackDamage);
					}
					AnimalDamagedHit = true;
				}
				WaterCheckCount++;
				// WaterCheckCount starts at 31 plus AnimalWaterNo in Activate, so the first
				// jumping frame casts a ray at once, and later rays follow every third frame.
				if (WaterCheckCount >= 3)
				{
					WaterCheckCount = 0;
					if (Physics.Raycast(AnimalTransform.position, -Vector3.up, out WaterRayHitSomething, 10f, AnimalWaterMask.value))
					{
						if (WaterRayHitSomething.collider.tag == "Water")
						{
							if (!WaterSplash.activeSelf)
							{
								WaterSplash.SetActive(true);
							}
							Vector3 position = SplashTransform.position;
							// Places the splash on the water surface: with the fish at y 5.0 and
							// the ray hitting at a distance of 0.4, the splash sits at 5.0 − 0.4 +
							// 0.03 = 4.63.
							position.y = AnimalTransform.position.y - WaterRayHitSomething.distance + 0.03f;
							SplashTransform.position = position;
						}
						else if (WaterSplash.activeSelf)
						{
							WaterSplash.SetActive(false);
						}
					}
				}
			}
		}
		// Once the Die clip has finished, statistics are reported and the fish moves to the dead
		// state at full alpha on the fade material.
		if (!AnimalDead && AnimalDying && !AnimalAnimation.IsPlaying("Die"))
		{
			OurDinoMainLoop.SendMessage("StatsSetUp", AnimalNo);
			AnimalDead = true;
			AnimalDying = false;
			AnimalShadowObj.SetActive(false);
			AnimalShadowRealObj.SetActive(false);
			AnimalRenderer.material = AnimalFadeMaterial;
			AnimalFadeDead = 1f;
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = fadeColor;
		}
		if (AnimalDead && AnimalRenderer.enabled)
		{
			// Fading out at 0.01 per frame takes about 100 frames from alpha 1; at alpha 0
			// Activate respawns the fish.
			if (AnimalFadeDead > 0f)
			{
				AnimalFadeDead -= 0.01f;
			}
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = fadeColor;
			if (AnimalFadeMaterial.color.a <= 0f)
			{
				Activate();
			}
		}
		if (!AnimalDead && !AnimalDying && AnimalFadeDead < 1f)
		{
			if (AnimalFadeDead < 1f)
			{
				// Fading in at 0.05 per frame takes about 20 frames; at alpha 1 the opaque
				// material comes back, along with the shadow object that matches the quality
				// setting.
				AnimalFadeDead += 0.05f;
			}
			Color fadeColor = AnimalFadeMaterial.color;
			fadeColor.a = AnimalFadeDead;
			AnimalFadeMaterial.color = fadeColor;
			if (AnimalFadeMaterial.color.a >= 1f)
			{
				AnimalRenderer.material = AnimalMaterial;
				if (ShadowsOn)
				{
					if (HighestVersion)
					{
						AnimalShadowRealObj.SetActive(true);
					}
					else
					{
						AnimalShadowObj.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Any explosion within 6 units kills the fish, if it is on and alive.
	/// </summary>
	public virtual void Explosion(Vector3 ExplodePosition)
	{
		// RangerDistance holds the explosion distance here.
		RangerDistance = Vector3.Distance(AnimalTransform.position, ExplodePosition);
		if (AnimalOn && !AnimalDead && !AnimalDying && RangerDistance < 6f)
		{
			Die();
		}
	}

	public virtual void Die()
	{
		// Die only starts the dying state; Update finishes it once the Die clip stops playing.
		AnimalAnimation.CrossFade("Die");
		DieSound.Play();
		AnimalSwim = false;
		AnimalDying = true;
		if (AnimalNavMeshAgent.enabled)
		{
			AnimalNavMeshAgent.Stop(true);
			AnimalNavMeshAgent.enabled = false;
		}
		// AlwaysAnimate lets the Die clip finish while the fish is off screen, so the IsPlaying
		// check in Update can end the dying state.
		AnimalAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
		OurDinoMainLoop.AwardCalc += XpAddValue;
		OurDinoMainLoop.ShotSomething();
	}

	public virtual void OnArrow(Vector3 HitPoint)
	{
		// A hit counts only if the human controller's ray hit this fish's own rigidbody and no
		// bullet has already hit something this shot.
		if (AnimalOn && (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething) && OurAIHumanCharacterController.RayHitSomething.rigidbody == AnimalRigidbody)
		{
			// The hit particles are parented to the collider so they move with the fish.
			GameObject hitParticle = (GameObject)UnityEngine.Object.Instantiate(HitParticles, HitPoint, OurAIHumanCharacterController.RayHitSomething.transform.rotation);
			hitParticle.transform.parent = AnimalColTrans.transform;
			Die();
		}
	}

	public virtual void OnFire(Vector3 HitPoint)
	{
		if (AnimalOn && (!AnimalDead && !AnimalDying && !OurDinoMainLoop.BulletHitSomething) && OurGunAimer.RayHitSomething.rigidbody == AnimalRigidbody)
		{
			GameObject hitParticle = (GameObject)UnityEngine.Object.Instantiate(HitParticles, HitPoint, OurGunAimer.RayHitSomething.transform.rotation);
			hitParticle.transform.parent = AnimalColTrans.transform;
			Die();
		}
	}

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
		// GameBegin makes the next Activate use NewSpawn, which respawns outside
		// AnimalSpawnDistance, instead of TooFarSpawn.
		GameBegin = true;
		Activate();
	}

	public virtual void Activate()
	{
		if (!AnimalOn)
		{
			AnimalObj.SetActive(false);
			return;
		}
		HighestVersion = OurSceneController.HighestVersion;
		ShadowsOn = OurSceneController.ShadowsOn;
		Ranger = OurAIHumanCharacterController.HumanTransform;
		// For example, a far clip plane of 300 gives an in-range distance of 310.
		AnimalInRangeDistance = OurDinoMainLoop.FarClipPlaneMax + 10f;
		AnimalDying = false;
		AnimalDead = false;
		AnimalShadowObj.SetActive(false);
		AnimalShadowRealObj.SetActive(false);
		AnimalRigidbody.WakeUp();
		AnimalSwim = true;
		AnimalJump = false;
		AnimalAttack = false;
		GasHealth = 100f;
		// GameBegin is cleared after one use, so later respawns after death go through
		// TooFarSpawn.
		if (GameBegin)
		{
			NewSpawn();
		}
		else
		{
			TooFarSpawn();
		}
		GameBegin = false;
		// Nudges the spawn point by up to 0.1 units on x and z and adds a random yaw, so fish
		// sharing a slot do not overlap or face the same way.
		float posX = AnimalTransform.position.x + UnityEngine.Random.Range(-0.1f, 0.1f);
		Vector3 position = AnimalTransform.position;
		position.x = posX;
		AnimalTransform.position = position;
		float posZ = AnimalTransform.position.z + UnityEngine.Random.Range(-0.1f, 0.1f);
		Vector3 position2 = AnimalTransform.position;
		position2.z = posZ;
		AnimalTransform.position = position2;
		angles = AnimalTransform.eulerAngles;
		x = angles.y;
		y = angles.x;
		x += UnityEngine.Random.Range(0f, 360f);
		AnimalTransform.rotation = Quaternion.Euler(y, x, 0f);
		RangerAttackDistance = UnityEngine.Random.Range(RangerAttackDistanceMin, RangerAttackDistanceMax);
		WaterCheckCount = 31 + AnimalWaterNo;
		AnimalAnimation.CrossFade("Swim");
		WaterSplash.SetActive(false);
		AnimalAnimation.cullingType = AnimationCullingType.BasedOnRenderers;
		// Activate ends with the model hidden; Update shows it again when the player comes into
		// range.
		if (AnimalObj.activeSelf)
		{
			AnimalObj.SetActive(false);
			WaterSplash.SetActive(false);
		}
	}

	public virtual void MakePause(int AnimalKillNo)
	{
		if (!AnimalOn)
		{
			return;
		}
		// Every fish but the one whose unique number equals AnimalKillNo freezes its animations
		// and navigation.
		if (AnimalUniqueNo != AnimalKillNo)
		{
			AnimalPause = true;
			foreach (AnimationState animationState in AnimalAnimation)
			{
				animationState.speed = 0f;
			}
			if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
			{
				AnimalNavMeshAgent.Stop(true);
			}
		}
	}

	public virtual void UnPause()
	{
		if (AnimalOn)
		{
			// Restores the animation speeds that MakePause set to zero and resumes the agent if it
			// still has a path.
			foreach (AnimationState animationState in AnimalAnimation)
			{
				animationState.speed = 1f;
			}
			if (AnimalNavMeshAgent.enabled && AnimalNavMeshAgent.hasPath)
			{
				AnimalNavMeshAgent.Resume();
			}
			AnimalPause = false;
		}
	}

	public virtual void NewSpawn()
	{
		// Keeps drawing random slots until one is at least AnimalSpawnDistance from the player.
		SpawnNo = UnityEngine.Random.Range(0, SpawnMax);
		AnimalTransform.position = AnimalSpawnTransfom[SpawnNo].position;
		while (Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalSpawnDistance)
		{
			SpawnNo = UnityEngine.Random.Range(0, SpawnMax);
			AnimalTransform.position = AnimalSpawnTransfom[SpawnNo].position;
		}
		// The base offset sinks the fish a little below the navmesh surface, and the range depends
		// on whether the chosen slot is flagged as a lake.
		if (OldSafari)
		{
			if (SpawnOldSafariInLake[SpawnNo])
			{
				AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.1f, -0.2f);
			}
			else
			{
				AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.1f, -0.2f);
			}
		}
		else if (SpawnInLake[SpawnNo])
		{
			AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.15f, -0.25f);
		}
		else
		{
			AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.1f, -0.2f);
		}
	}

	public virtual void TooFarSpawn()
	{
		SpawnNo = UnityEngine.Random.Range(0, SpawnMax);
		AnimalTransform.position = AnimalSpawnTransfom[SpawnNo].position;
		// Unlike NewSpawn, this requires the slot to lie beyond AnimalInRangeDistance, so the fish
		// respawns out of view.
		while (Vector3.Distance(Ranger.position, AnimalTransform.position) < AnimalInRangeDistance)
		{
			SpawnNo = UnityEngine.Random.Range(0, SpawnMax);
			AnimalTransform.position = AnimalSpawnTransfom[SpawnNo].position;
		}
		if (OldSafari)
		{
			if (SpawnOldSafariInLake[SpawnNo])
			{
				AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.15f, -0.25f);
			}
			else
			{
				AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.1f, -0.2f);
			}
		}
		else if (SpawnInLake[SpawnNo])
		{
			AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.05f, -0.15f);
		}
		else
		{
			AnimalNavMeshAgent.baseOffset = UnityEngine.Random.Range(-0.1f, -0.2f);
		}
	}

	/// <summary>
	/// Picks a random spawn slot at least 10 units from the fish as its destination and re-enables
	/// the agent, which Die turns off.
	/// </summary>
	public virtual void NewDest()
	{
		AnimalNavNearDistance = UnityEngine.Random.Range(0f, 10f);
		NavDestination = AnimalSpawnTransfom[UnityEngine.Random.Range(0, SpawnMax)].position;
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 10f)
		{
			NavDestination = AnimalSpawnTransfom[UnityEngine.Random.Range(0, SpawnMax)].position;
		}
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);
		AnimalNavMeshAgent.Resume();
	}

	/// <summary>
	/// Like NewDest, but it also restarts the idle timer and picks a random swim speed between the
	/// slow and fast limits, which replaces the 5.25 attack speed.
	/// </summary>
	public virtual void IdleDest()
	{
		IdleCount = 0;
		IdleCountMax = UnityEngine.Random.Range(90, 600);
		AnimalNavNearDistance = UnityEngine.Random.Range(0f, 10f);
		NavDestination = AnimalSpawnTransfom[UnityEngine.Random.Range(0, SpawnMax)].position;
		while (Vector3.Distance(NavDestination, AnimalTransform.position) < 10f)
		{
			NavDestination = AnimalSpawnTransfom[UnityEngine.Random.Range(0, SpawnMax)].position;
		}
		AnimalNavMeshAgent.enabled = true;
		AnimalNavMeshAgent.SetDestination(NavDestination);
		AnimalNavMeshAgent.speed = UnityEngine.Random.Range(AnimalSwimSlowSpeed, AnimalSwimFastSpeed);
		AnimalNavMeshAgent.Resume();
	}
}
