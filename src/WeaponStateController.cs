using System;
using UnityEngine;

/// <summary>
/// The player's gun state: which weapon is in hand, the pistol's bullets and clips, and the
/// crossbow's bolt. A shot is cast through the GunAimer and its hit point broadcast to the
/// animals (OnFire, or OnArrow for a bolt); each compares the hit with its own body.
/// </summary>
[Serializable]
public class WeaponStateController : MonoBehaviour
{
	public bool gunOn;
	public bool CompoundBowOn;
	public bool PistolCrossbowOn;
	public int GunClipsNo;
	public int bullets;
	public bool UnlimitedClips;
	public int ClipSize = 7;
	public bool CrossbowLoaded;
	public GunAimer OurGunAimer;
	public DinosaurMainLoop OurDinoMainLoop;
	public AIHumanCharacterControllerJS OurAIHumanCharController;
	public AudioSource GunFireSound;

	/// <summary>
	/// The magazine carries over from the last session.
	/// </summary>
	public virtual void Awake()
	{
		bullets = PlayerPrefs.GetInt("bullets");
	}

	public virtual void HolsterGun()
	{
		gunOn = false;
	}

	public virtual void UnHolsterGun()
	{
		gunOn = true;
	}

	/// <summary>
	/// One pistol shot. An empty magazine takes a new clip first (none is used up with
	/// UnlimitedClips); with no bullet and no clip left nothing is fired.
	/// </summary>
	public virtual void Fire()
	{
		if (bullets <= 0)
		{
			if (!UnlimitedClips)
			{
				if (GunClipsNo <= 0)
					return;
				GunClipsNo--;
			}
			bullets = ClipSize;
		}
		gunOn = true;
		bullets--;
		PlayerPrefs.SetInt("GunClipsNo", GunClipsNo);
		PlayerPrefs.SetInt("bullets", bullets);
		OurDinoMainLoop.GunClipsNoLabel.text = GunClipsNo.ToString("f0");
		OurAIHumanCharController.GunClipsNo = GunClipsNo;
		OurAIHumanCharController.GunClipsNoLabel.text = GunClipsNo.ToString("f0");
		for (int i = 1; i < OurDinoMainLoop.GunClipBullets.Length; i++)
			OurDinoMainLoop.GunClipBullets[i].SetActive(i < bullets + 1);
		GunFireSound.Play();
		OurGunAimer.Shoot("OnFire");
	}

	/// <summary>
	/// One crossbow bolt, when one is loaded and the quiver is not empty.
	/// </summary>
	public virtual void CrossbowFire()
	{
		int arrows = PlayerPrefs.GetInt("CrossbowArrowsNo");
		if (!CrossbowLoaded || arrows <= 0)
			return;
		arrows--;
		CrossbowLoaded = false;
		PlayerPrefs.SetInt("CrossbowArrowsNo", arrows);
		OurAIHumanCharController.CrossbowArrowsNo = arrows;
		OurAIHumanCharController.CrossbowArrowsNoLabel.text = arrows.ToString("f0");
		// The bolt's hit goes, as the bow's arrow's does, into the player's RayHitSomething, which OnArrow compares.
		if (OurGunAimer.Cast())
		{
			OurAIHumanCharController.RayHitSomething = OurGunAimer.RayHitSomething;
			OurAIHumanCharController.AnimalsObj.BroadcastMessage("OnArrow", OurAIHumanCharController.RayHitSomething.point, SendMessageOptions.DontRequireReceiver);
		}
		CrossbowReload();
	}

	public virtual void CrossbowReload()
	{
		CrossbowLoaded = true;
	}

	public virtual void Main()
	{
	}
}
