// Stand-in for the NGUI library's checkbox: it keeps whether it is checked, and a tap toggles it.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public bool isChecked = true;
	public void Set(bool state) { isChecked = state; }
	void OnClick() { isChecked = !isChecked; }
}
