// Stand-in for the NGUI touch joystick: its stick's position (-1 to 1 on each axis), which follows
// the held axes (Horizontal, Vertical), as a thumb on the touch screen holds it.
using UnityEngine;

public class UIJoystick : MonoBehaviour
{
	public Vector2 position { get { return new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")); } }

	/// <summary>The stick is where the held axes put it: a released axis is its centre.</summary>
	public void ResetJoystick() { }
	public void ResetPoJoystick() { }
}
