// Stand-in for the NGUI library's tweens: an enabled tween runs for its duration, then turns
// itself off. Reset() puts it back to its start.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1;
	public float factor;

	public void Reset() { factor = 0; }

	public virtual void Update()
	{
		factor += Time.deltaTime / duration;
		if (factor >= 1) { factor = 1; enabled = false; }
	}
}

public class TweenColor : UITweener { }
