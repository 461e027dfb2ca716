// Stand-in for the Twitter and Facebook plugins: never logged in here, and a request never
// succeeds by itself. Only a test's own call raises a success event.
using System;
using UnityEngine;

public static class TwitterCombo
{
	public static bool isLoggedIn() { return false; }
	public static void showLoginDialog() { Engine.Output("twitter: login dialog"); }
}

public static class TwitterManager
{
	public static event Action<object> requestDidFinishEvent;
	/// <summary>For a test only: a finished request.</summary>
	public static void RaiseRequestDidFinish(object result) { if (requestDidFinishEvent != null) requestDidFinishEvent(result); }
}

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<string> loginFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<string> reauthorizationFailedEvent;
	/// <summary>For a test only: a session opened.</summary>
	public static void RaiseSessionOpened() { if (sessionOpenedEvent != null) sessionOpenedEvent(); }
}
