// Stand-in for the outside character-animation package scripts (LegAnimator, HeadLookController,
// NormalCharacterMotor, WanderingAICharacterController, ArmIK, DontGoThroughtThings): nothing is
// animated here; each keeps the flags the game's scripts set.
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
}

public class ArmIK : MonoBehaviour { }

public class DontGoThroughtThings : MonoBehaviour { }
