// Stand-in for the AdMob Android ads plugin: no ads are served here; it records what was asked
// and whether a banner is shown.
using UnityEngine;

public enum AdMobAndroidAd { phone320x50 }
public enum AdMobAdPlacement { TopCenter, BottomCenter }

public static class AdMobAndroid
{
	public static string AdUnitId;
	public static string[] TestDevices;
	public static bool BannerCreated, BannerShown;
	public static AdMobAdPlacement BannerPlacement;

	public static void init(string adUnitId) { AdUnitId = adUnitId; }
	public static void setTestDevices(string[] devices) { TestDevices = devices; }
	public static void createBanner(AdMobAndroidAd size, AdMobAdPlacement placement) { BannerCreated = true; BannerPlacement = placement; }
	public static void hideBanner(bool hide)
	{
		BannerShown = BannerCreated && !hide;
		Engine.Output(BannerShown ? "ad banner shown (" + BannerPlacement + ")" : "ad banner hidden");
	}
}
