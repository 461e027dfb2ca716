// Stand-in for the NGUI library's anchor: it keeps its offset relative to the screen.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}
