using System;
using UnityEngine;

/// <summary>
/// The Android sharing host: which of the tweet messages is next.
/// </summary>
[Serializable]
public class AndroidFacebookHost : MonoBehaviour
{
	public int TweetMessageNo;

	public virtual void Main()
	{
	}
}
