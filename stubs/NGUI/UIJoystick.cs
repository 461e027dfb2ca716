// Stand-in for the NGUI touch joystick: its stick's position (-1 to 1 on each axis), and its
// return to the centre.
using UnityEngine;

public class UIJoystick : MonoBehaviour
{
	public Vector2 position;

	public void ResetJoystick() { position = new Vector2(0, 0); }
	public void ResetPoJoystick() { position = new Vector2(0, 0); }
}
