using System;
using UnityEngine;

/// <summary>
/// The aim: a shot is cast along this object's forward. RayHitSomething keeps the last hit, which
/// the animals compare with their bodies. In the tutorial a hit on one of the bottles smashes it
/// and counts it; a hit on the supply crate bursts it.
/// </summary>
[Serializable]
public class GunAimer : MonoBehaviour
{
	public RaycastHit RayHitSomething = new RaycastHit();
	public LayerMask AimLayerMask = -1;
	public float AimDistance = 145;
	public int BootleShotCount;
	public bool AllBottlesShot;
	public StarBurstController OurStarBurstController;
	public DinosaurMainLoop OurDinoMainLoop;

	/// <summary>
	/// Casts the shot and sends its hit point to the animals with the message (OnFire, OnArrow).
	/// </summary>
	public virtual void Shoot(string message)
	{
		if (Cast())
			OurDinoMainLoop.AnimalsObj.BroadcastMessage(message, RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// Casts the shot into RayHitSomething, where a hit bottle or supply crate takes it; false for a miss.
	/// </summary>
	public virtual bool Cast()
	{
		if (!Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out RayHitSomething, AimDistance, AimLayerMask))
			return false;
		BottleCheck();
		if (RayHitSomething.transform.IsChildOf(OurDinoMainLoop.ParachuteTransform))
			OurDinoMainLoop.ParachuteExplode();
		return true;
	}

	/// <summary>
	/// Bottles 1 to 3 (slot 0 is not used): a hit bottle is swapped for its smashed one.
	/// </summary>
	public virtual void BottleCheck()
	{
		GameObject[] bottles = OurStarBurstController.BottleObj;
		for (int i = 1; i < bottles.Length; i++)
		{
			if (bottles[i].activeSelf && RayHitSomething.transform.IsChildOf(bottles[i].transform))
			{
				bottles[i].SetActive(false);
				OurStarBurstController.BottleSmashObj[i].SetActive(true);
				BootleShotCount++;
				if (BootleShotCount >= bottles.Length - 1)
					AllBottlesShot = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
