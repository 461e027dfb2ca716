// Stand-in for the NGUI library's slider: it keeps its value (0 to 1), which a drag sets.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1;
	void OnDrag(float value) { sliderValue = Mathf.Clamp01(value); }
}
