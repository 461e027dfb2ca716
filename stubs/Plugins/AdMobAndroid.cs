// Stand-in for the AdMob Android ads plugin: no ads are served here; it records what was asked.
using UnityEngine;

public static class AdMobAndroid
{
	public static string AdUnitId;
	public static string[] TestDevices;

	public static void init(string adUnitId) { AdUnitId = adUnitId; }
	public static void setTestDevices(string[] devices) { TestDevices = devices; }
}
