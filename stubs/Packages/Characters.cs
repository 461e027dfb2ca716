// Stand-in for the outside character-animation package scripts (LegAnimator, HeadLookController,
// NormalCharacterMotor, WanderingAICharacterController, ArmIK, DontGoThroughtThings): nothing is
// animated here; each keeps the flags the game's scripts set, and the wandering AI walks its
// character about while its motor is on.
using UnityEngine;

public class LegAnimator : MonoBehaviour { }

public class HeadLookController : MonoBehaviour
{
	public bool NoLook, RangerLook;
}

public class NormalCharacterMotor : MonoBehaviour
{
	public bool AnimalPause;
}

public class WanderingAICharacterController : MonoBehaviour
{
	public bool AnimalIdle, AnimalPause;

	/// <summary>While idle and not paused, walks 1 unit a second on a heading that drifts at random.</summary>
	void Update()
	{
		var motor = (NormalCharacterMotor)GetComponent(typeof(NormalCharacterMotor));
		if (!AnimalIdle || AnimalPause || motor == null || !motor.enabled) return;
		transform.rotation = Quaternion.Euler(0, Random.Range(-5f, 5f), 0) * transform.rotation;
		transform.position = transform.position + transform.forward * Time.deltaTime;
	}
}

public class ArmIK : MonoBehaviour { }

public class DontGoThroughtThings : MonoBehaviour { }
