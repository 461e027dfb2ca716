/*
 * Spawns one octopus attack near the ranger and kills the ranger on contact. Nothing runs until
 * UpdateOn sets OctopusOn. While no octopus is out, Update gives each nearby spawn point a random
 * chance to spawn it. Once it is out, Update times two sounds to the attack clip, keeps a splash
 * on the water under one body point, and tests seven body points against per-point kill distances.
 */
using UnityEngine;

[System.Serializable]
public class AOctopusCharacterController : MonoBehaviour {
	public int AnimalNo;
	public int AnimalShopNo;
	public bool OctopusOn;
	public bool OctopusOut;
	public int OctopusOutNo;
	public GameObject OctopusObj;
	public Transform OctopusTrans;
	public Transform OctopusShadowTrans;
	public Animation OctopusAnimation;
	public float OctopusAttackDistance;
	public Transform[] OctopusSpawnTransfom= new Transform[67];
	public Transform[] OctopusCollideTransfom= new Transform[8];
	public float[] OctopusCollideDistance= new float[8];
	public bool AnimalPause;
	public float AnimalDistance;
	public float XpAddValue;
	public RaycastHit OurRayHit;
	public LayerMask TerrainLayerMask;
	public int iLoop;
	public int ScLoop;
	public int rndIntNo;
	public float rndNo;
	public int HealthBarNo;
	private Transform Ranger;
	public bool RangerDead;
	public bool RangerReady;
	public bool AssassinOutofJeep;
	public bool AssassinOnBike;
	public GameObject OctopusWaterSplashMove;
	public Transform OctopusSplashMoveTransform;
	public AudioSource OctopusWooshSound;
	public AudioSource OctopusThunpSound;
	public float OctopusAttackTime;
	public DinosaurMainLoop OurDinoMainLoop;
	public GunAimer OurGunAimer;
	public SceneController OurSceneController;
	public AIHumanCharacterControllerJS OurAIHumanCharacterController;
	public virtual void Awake ()
	{
			Ranger = OurSceneController.RangerTransform;
	}
	
	public virtual void UpdateOn ()
	{
		if (OurDinoMainLoop.AnimalsUnlocked[AnimalShopNo]) {
			OctopusOn = true;
		}
		else {
			AnimalsOff ();
		}
	}
	
	public virtual void AnimalsOff ()
	{
		OctopusOn = false;
		OctopusObj.SetActive (false);
	}
	
	public virtual void Update ()
	{
		if (OctopusOn && !AnimalPause) {
			if (!OctopusOut) {
				iLoop = 1;
				// Only points 1 to 45 are scanned. If several points win in one frame, the last
				// one wins, since each overwrites the position and OctopusOutNo.
				while ( iLoop < 46 ) {
					AnimalDistance = Vector3.Distance (OctopusSpawnTransfom[iLoop].position, Ranger.position);
					if (AnimalDistance < OctopusAttackDistance) {
						// With int arguments, Random.Range returns 0 to 119, so each near point
						// has a 1-in-120 chance per frame.
						rndNo = Random.Range (0, 120);
						if (rndNo == 25) {
							OctopusOut = true;
							OctopusOutNo = iLoop;
							OctopusTrans.position = OctopusSpawnTransfom[iLoop].position;
							OctopusTrans.rotation = OctopusSpawnTransfom[iLoop].rotation;
							OctopusObj.SetActive (true);
						}
					}
					iLoop++;
				}
			}
			else {
				AnimalDistance = Vector3.Distance (OctopusSpawnTransfom[OctopusOutNo].position, Ranger.position);
				// Each sound plays on the frame the attack clip passes its point.
				float attackTime = OctopusAnimation["OctopusAttack"].normalizedTime;
				// Compares against the previous frame's time, so each sound plays once per pass:
				// 0.28 last frame and 0.31 now plays the woosh. The thump point comes earlier in
				// the clip.
				if (OctopusAttackTime < 0.3f && attackTime >= 0.3f) {
					OctopusWooshSound.Play ();
				}
				if (OctopusAttackTime < 0.15f && attackTime >= 0.15f) {
					OctopusThunpSound.Play ();
				}
				OctopusAttackTime = attackTime;
				if (Physics.Raycast (OctopusCollideTransfom[6].position, - Vector3.up, out OurRayHit, 10)) {
					if (OurRayHit.collider.tag == "Water" || OurRayHit.collider.tag == "Ocean") {
						if (!OctopusWaterSplashMove.activeSelf) {
							OctopusWaterSplashMove.SetActive (true);
						}
						Vector3 splashPosition = OctopusSplashMoveTransform.position;
						splashPosition.y = OctopusCollideTransfom[6].position.y - OurRayHit.distance + 0.01f;
						OctopusSplashMoveTransform.position = splashPosition;
					}
					else if (OctopusWaterSplashMove.activeSelf) {
						OctopusWaterSplashMove.SetActive (false);
					}
				}
				OctopusShadowTrans.GetChild (0).gameObject.layer = 14;
				RangerDead = OurAIHumanCharacterController.RangerDead;
				iLoop = 1;
				// The first point within its distance kills the ranger and returns, so the despawn
				// check is skipped that frame.
				for(; iLoop < 8; iLoop++) {
					if (!RangerDead) {
						AnimalDistance = Vector3.Distance (OctopusCollideTransfom[iLoop].position, Ranger.position);
						if (AnimalDistance < OctopusCollideDistance[iLoop]) {
							OurAIHumanCharacterController.OnDie ();
							RangerDead = true;
							return;
						}
					}
				}
				// While the ranger lives, AnimalDistance here is the distance to point 7. A new
				// trigger distance of 20 to 44 applies to the next spawn.
				if (AnimalDistance > 40 && OctopusAnimation["OctopusAttack"].normalizedTime > 0.95f) {
					OctopusObj.SetActive (false);
					OctopusWaterSplashMove.SetActive (false);
					OctopusOut = false;
					OctopusAttackDistance = Random.Range (20, 45);
				}
			}
		}
	}
	
	/// <summary>
	/// Ignored while the octopus is off; otherwise it freezes every clip and halts Update's logic.
	/// </summary>
	public virtual void MakePause (int AnimalKillNo)
	{
		if (!OctopusOn) {
			return;
		}
		AnimalPause = true;
		foreach (AnimationState Anim in OctopusAnimation) {
			Anim.speed = 0;
		}
	}
	
	public virtual void UnPause ()
	{
		if (!OctopusOn) {
			return;
		}
		foreach (AnimationState Anim in OctopusAnimation) {
			Anim.speed = 1f;
		}
		AnimalPause = false;
	}
	
}
