// Stand-in for the NGUI library's stretch: it keeps its size relative to the screen.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
	public Vector2 relativeSize = new Vector2(1, 1);
}
