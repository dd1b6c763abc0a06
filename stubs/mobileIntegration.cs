// Stand-in for mobileIntegration, the app's native ads and analytics bridge: it keeps the banner's and
// the interstitial's state instead of showing them, and writes tracked events to the log.
using UnityEngine;

public class mobileIntegration
{
	public static bool bannerSetUp;
	public static bool bannerShown;
	static bool interstitialReady;

	public static void setupBanner(string adUnitId, string position) { bannerSetUp = true; }
	public static void setupInterstitial(string adUnitId) { interstitialReady = true; }
	public static void showAd() { bannerShown = bannerSetUp; }
	public static void hideAd() { bannerShown = false; }
	public static void showInterstitial() { interstitialReady = false; }
	public static bool isInterstitialReady() { return interstitialReady; }

	public static void trackEvent(string category, string action, string label, int value = 0)
	{
		Debug.Log("trackEvent " + category + " / " + action + " / " + label + " / " + value);
	}
}
