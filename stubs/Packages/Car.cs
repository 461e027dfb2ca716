// Stand-in for the outside car package's scripts (CarControl, CarWheel, CarSettings): CarControl
// drives its body plainly from its inputs; steering turns it, throttle and brakes change its speed.
using UnityEngine;

public class CarControl : MonoBehaviour
{
	public float steerInput, motorInput, brakeInput, handbrakeInput;
	public int gearInput = 1;
	public float maxSpeed = 20, acceleration = 6, brakeDeceleration = 12, turnRate = 45;

	public virtual void FixedUpdate()
	{
		Rigidbody body = rigidbody;
		float speed = Vector3.Dot(body.velocity, transform.forward);
		speed += motorInput * gearInput * acceleration * Time.deltaTime;
		float brake = (brakeInput + handbrakeInput) * brakeDeceleration * Time.deltaTime;
		speed = speed > 0 ? Mathf.Max(0, speed - brake) : Mathf.Min(0, speed + brake);
		speed = Mathf.Clamp(speed, -maxSpeed / 3, maxSpeed);
		if (speed != 0)
			transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y + steerInput * turnRate * Time.deltaTime * Mathf.Sign(speed), 0);
		body.velocity = transform.forward * speed;
	}
}

public class CarWheel : MonoBehaviour
{
	public bool CanJeepDrive = true;
}

public class CarSettings : MonoBehaviour { }
