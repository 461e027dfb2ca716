using System;
using UnityEngine;

/// <summary>
/// The horse: whether it is in the game, ridden, or whistled for.
/// </summary>
[Serializable]
public class AHorseCharacterController : MonoBehaviour
{
	public bool HorseOn;
	public bool HorseRide;
	public bool HorseWhistled;
	public DinosaurMainLoop OurDinoMainLoop;

	/// <summary>
	/// The main loop's broadcast to the animals: the horse is in the game once its shop slot (35) is bought.
	/// </summary>
	public virtual void UpdateOn()
	{
		HorseOn = OurDinoMainLoop.AnimalsUnlocked[35];
	}

	public virtual void Main()
	{
	}
}
