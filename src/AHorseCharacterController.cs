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

	public virtual void Main()
	{
	}
}
