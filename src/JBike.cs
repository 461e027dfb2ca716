using System;
using UnityEngine;

/// <summary>
/// The bike's ride: while BikeRide it takes the steering and throttle from the axes or the touch
/// stick and moves the bike; OverideAccelNow keeps it going while the rider jumps off.
/// </summary>
[Serializable]
public class JBike : MonoBehaviour
{
	public bool BikeRide;
	public bool OverideAccelNow;
	public bool BikeIsGrounded = true;
	public float Speed;
	public float MaxSpeed = 15;
	public float Acceleration = 5;
	public float TurnRate = 60;
	public UIJoystick OurUIJoystick;
	public SceneController OurSceneController;

	public virtual void FixedUpdate()
	{
		float steer = 0;
		float throttle = 0;
		if (BikeRide && !OurSceneController.GamePaused)
		{
			steer = Mathf.Clamp(Input.GetAxis("Horizontal") + OurUIJoystick.position.x, -1, 1);
			throttle = Mathf.Clamp(Input.GetAxis("Vertical") + OurUIJoystick.position.y, -1, 1);
		}
		if (OverideAccelNow)
			throttle = 1;
		if (throttle == 0)
			Speed = Mathf.Sign(Speed) * Mathf.Max(0, Mathf.Abs(Speed) - Acceleration * Time.deltaTime);
		else
			Speed = Mathf.Clamp(Speed + throttle * Acceleration * Time.deltaTime, -MaxSpeed / 3, MaxSpeed);
		if (Speed != 0)
			transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y + steer * TurnRate * Time.deltaTime, 0);
		transform.position = transform.position + transform.forward * (Speed * Time.deltaTime);
	}

	public virtual void Main()
	{
	}
}
