using System;
using UnityEngine;

/// <summary>
/// The player's follow camera: where it sits behind the player (camOffset), whom it follows (the
/// player on foot, the bike, the horse, or the jeep's target), the rifle scope zoom, and the aim
/// settings that the options save.
/// </summary>
[Serializable]
public class ShooterGameCamera : MonoBehaviour
{
	public Vector3 camOffset = new Vector3(0, 0.4f, -2.2f);
	public bool GamePaused;
	public bool CanJeepDrive;
	public bool BikeRide;
	public bool HorseRide;
	public bool GyroOn;
	public bool InvertYOn;
	public bool Tutorial;
	public bool InJeepRifleCam;
	public bool CameraJeepZoom;
	public bool CameraJeepZoomOut;
	public float ZoomLength = 60;
	public Transform SmoothFollowJeepTarget;
	public float SmoothFollowJeepHeight = 2;
	public float SmoothFollowJeepDistance = 7;
	public float SmoothFollowHumanDistance = 2.2f;
	public float AimSensitivity = 0.275f;

	/// <summary>
	/// Back on foot behind the player, out of the scope.
	/// </summary>
	public virtual void Restart()
	{
		CanJeepDrive = false;
		BikeRide = false;
		HorseRide = false;
		InJeepRifleCam = false;
		CameraJeepZoom = false;
		CameraJeepZoomOut = false;
		ZoomLength = 60;
		GamePaused = false;
	}

	/// <summary>
	/// Reads the aim sensitivity that the options saved.
	/// </summary>
	public virtual void AimSensitivityUpdate()
	{
		AimSensitivity = PlayerPrefs.GetFloat("ControlsSlider", AimSensitivity);
	}

	/// <summary>
	/// The jeep scope's zoom: the camera closes in on the jeep's rifle target, then looks through the rifle.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (!CameraJeepZoom)
			return;
		float distance = Vector3.Distance(transform.position, SmoothFollowJeepTarget.position);
		transform.position = Vector3.MoveTowards(transform.position, SmoothFollowJeepTarget.position, Mathf.Max(distance, 1) * 4 * Time.deltaTime);
		if (Vector3.Distance(transform.position, SmoothFollowJeepTarget.position) < 0.01f)
			ZoomInEnd();
	}

	/// <summary>
	/// The jeep scope's zoom has ended: the camera now looks through the rifle.
	/// </summary>
	public virtual void ZoomInEnd()
	{
		CameraJeepZoom = false;
		InJeepRifleCam = true;
	}

	public virtual void Main()
	{
	}
}
