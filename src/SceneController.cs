using System;
using UnityEngine;

/// <summary>
/// The scene's settings and spawn registry. The animals copy the spawn tables in their
/// Awake/Start; group animals (raptors, velociraptors, bees, mallards, insectorsaurus) share one
/// spawn point per group, which moves when the group starts again, and count their dead here.
/// </summary>
[Serializable]
public class SceneController : MonoBehaviour
{
	public bool HighestVersion;
	public bool ShadowsOn;
	public bool MobileVersion;
	public bool GamePaused;
	public bool RangerDead;
	public bool RangerCanRun;
	public Transform RangerTransform;
	public int SafariSpawnMax;
	public Transform[] SafariSpawnTransform = new Transform[70];
	public int DinoSpawnMax;
	public Transform[] DinoSpawnTransform = new Transform[70];
	public int IceAgeSpawnMax;
	public Transform[] IceAgeSpawnTransform = new Transform[70];
	public int FlamingoSpawnMax;
	public Transform[] FlamingoSpawnTransform = new Transform[70];
	public int CanyonSpawnMax;
	public Transform[] CanyonSpawnTransform = new Transform[70];
	public int CanyonSvannahMax;
	public Transform[] CanyonSvannahTransform = new Transform[70];
	public int SafeAreaMax;
	public Transform[] SafeAreaTransform = new Transform[15];
	public float[] SafeAreaSize = new float[15];
	public Transform RaptorSpawnTransform;
	public Transform VelociraptorSpawnTransform;
	public Transform BeeSpawnTransform;
	public Transform MallardSpawnTransform;
	public Transform MallardFlyDestTransform;
	public Transform InsectorsaurusSpawnTransform;
	public Transform InsectorsaurusFlyDestTransform;
	/// <summary>
	/// The insectorsaurus hives, one of which the group's spawn point takes.
	/// </summary>
	public Transform[] InsectorsaurusHivesTransform = new Transform[10];
	public int RaptorDeadCount;
	public int VelociraptorDeadCount;
	public int BeeDeadCount;
	public int MallardDeadCount;
	public int InsectorsaurusDeadCount;
	/// <summary>
	/// The caller sets MeerkatNo (MonkeyNo) to its own slot before NewMeerkatSpawn
	/// (NewMonkeySpawn); the slot then holds a fresh hole (tree).
	/// </summary>
	public int MeerkatNo;
	public Transform[] MeerkatTransform = new Transform[20];
	public int MonkeyNo;
	public Transform[] MonkeyTransform = new Transform[20];

	/// <summary>
	/// A random ground spawn point of the scene's table: the dinosaur one where it has points,
	/// else the safari one, else the ice age one.
	/// </summary>
	public virtual Vector3 RandomSpawnPosition()
	{
		if (DinoSpawnMax > 0)
			return DinoSpawnTransform[UnityEngine.Random.Range(0, DinoSpawnMax)].position;
		if (SafariSpawnMax > 0)
			return SafariSpawnTransform[UnityEngine.Random.Range(0, SafariSpawnMax)].position;
		return IceAgeSpawnTransform[UnityEngine.Random.Range(0, IceAgeSpawnMax)].position;
	}

	public virtual void RaptorDie()
	{
		RaptorDeadCount++;
	}

	public virtual void VelociraptorDie()
	{
		VelociraptorDeadCount++;
	}

	/// <summary>
	/// A bee or insectorsaurus group's fourth death, and a mallard flock's fifth, is its last (the
	/// callers move its spawn point then): the count goes back to 0, which brings the faded group
	/// back (MakeFlyingAnimalsRespawn).
	/// </summary>
	public virtual void BeeDie()
	{
		BeeDeadCount = (BeeDeadCount + 1) % 4;
	}

	public virtual void MallardDie()
	{
		MallardDeadCount = (MallardDeadCount + 1) % 5;
	}

	public virtual void InsectorsaurusDie()
	{
		InsectorsaurusDeadCount = (InsectorsaurusDeadCount + 1) % 4;
	}

	/// <summary>
	/// The New*Spawn calls move a group's spawn point; its count is the main loop's to reset.
	/// </summary>
	public virtual void NewSpawn()
	{
		RaptorSpawnTransform.position = RandomSpawnPosition();
	}

	public virtual void NewVelociraptorSpawn()
	{
		VelociraptorSpawnTransform.position = RandomSpawnPosition();
	}

	public virtual void NewBeeSpawn()
	{
		BeeSpawnTransform.position = RandomSpawnPosition();
	}

	public virtual void NewMallardSpawn()
	{
		MallardSpawnTransform.position = RandomSpawnPosition();
	}

	public virtual void NewInsectorsaurusSpawn()
	{
		InsectorsaurusSpawnTransform.position = InsectorsaurusHivesTransform[UnityEngine.Random.Range(0, InsectorsaurusHivesTransform.Length)].position;
	}

	/// <summary>
	/// Bees fly between their own spawn points; only the group's start moves (NewBeeSpawn).
	/// </summary>
	public virtual void NewBeeDest()
	{
	}

	public virtual void NewMallardDest()
	{
		MallardFlyDestTransform.position = RandomSpawnPosition();
	}

	public virtual void NewInsectorsaurusDest()
	{
		InsectorsaurusFlyDestTransform.position = RandomSpawnPosition();
	}

	/// <summary>
	/// Moves each hive to a random ground spawn point.
	/// </summary>
	public virtual void NewInsectorsaurusHives()
	{
		for (int i = 0; i < InsectorsaurusHivesTransform.Length; i++)
			InsectorsaurusHivesTransform[i].position = RandomSpawnPosition();
	}

	public virtual void NewMeerkatSpawn()
	{
		SwapSlot(MeerkatTransform, MeerkatNo);
	}

	public virtual void NewMonkeySpawn()
	{
		SwapSlot(MonkeyTransform, MonkeyNo);
	}

	/// <summary>
	/// Gives the slot another point of the array, the slot it came from taking the old one, so no
	/// two slots share a point.
	/// </summary>
	public virtual void SwapSlot(Transform[] points, int slot)
	{
		int other = UnityEngine.Random.Range(0, points.Length - 1);
		if (other >= slot)
			other++;
		Transform tmp = points[slot];
		points[slot] = points[other];
		points[other] = tmp;
	}

	public virtual void Main()
	{
	}
}
