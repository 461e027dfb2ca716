// Stand-in for the Etcetera Android plugin's native dialogs: an alert or review prompt prints its
// text; the player's answer comes back as the alertButtonClicked message (the start's send line).
using UnityEngine;

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string button)
	{
		Engine.Output("alert: " + title + ": " + message + " [" + button + "]");
	}
	public static void askForReviewNow(string title, string message, bool isAmazonAppStore)
	{
		Engine.Output("review prompt: " + title + ": " + message);
	}
}
