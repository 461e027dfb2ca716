// Stand-in for the NGUI library's sprite widget: it keeps its colour (alpha lights a symbol).
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}
