// Stand-in for the NGUI library's slider: it keeps its value (0 to 1).
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
}
