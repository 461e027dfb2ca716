using System;
using UnityEngine;

/// <summary>
/// An animal's sounds: its call, roar, death and tail swipe.
/// </summary>
[Serializable]
public class AnimalSFXController : MonoBehaviour
{
	public AudioSource CallOutSound;
	public AudioSource RoarSound;
	public AudioSource DieSound;
	public AudioSource TailSound;

	public virtual void OnCallOut()
	{
		CallOutSound.Play();
	}

	public virtual void OnRoar()
	{
		RoarSound.Play();
	}

	public virtual void OnDie()
	{
		DieSound.Play();
	}

	public virtual void OnTail()
	{
		TailSound.Play();
	}

	public virtual void Main()
	{
	}
}
