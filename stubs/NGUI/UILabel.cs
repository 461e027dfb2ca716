// Stand-in for the NGUI library's text label: it keeps its text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
