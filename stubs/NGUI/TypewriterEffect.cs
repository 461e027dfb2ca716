// Stand-in for the NGUI library's typewriter: it types OriginalText out on the label on its own
// object, some characters a second; Reset() starts the typing again.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 40;
	public string OriginalText;
	float typed;

	public void Reset() { typed = 0; enabled = true; }

	public virtual void Update()
	{
		var label = (UILabel)gameObject.GetComponent(typeof(UILabel)) ?? gameObject.AddComponent<UILabel>();
		if (string.IsNullOrEmpty(OriginalText)) OriginalText = label.text;
		typed += charsPerSecond * Time.deltaTime;
		int n = Mathf.Clamp((int)typed, 0, OriginalText.Length);
		label.text = OriginalText.Substring(0, n);
		if (n == OriginalText.Length) enabled = false;
	}
}
