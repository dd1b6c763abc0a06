// Stand-in for the Vungle Android plug-in, an ad service: there is no network, so once initialised it
// has one video cached, and playing it raises the plug-in's callbacks as for a video watched to its end.
using System;

public class VungleAndroid
{
	public const double videoLength = 15.0;

	// A test may clear it; playing uses it up.
	public static bool adCached;

	public static void init(string appId)
	{
		adCached = true;
		VungleAndroidManager.cachedAdAvailable();
	}

	public static bool isVideoAvailable()
	{
		return adCached;
	}

	public static void playIncentivizedAd(string user)
	{
		playModalAd();
	}

	public static void playModalAd()
	{
		if (!adCached)
			return;
		adCached = false;
		VungleAndroidManager.played(videoLength);
	}
}

public class VungleAndroidManager
{
	public static event Action onAdStartEvent;
	public static event Action onAdEndEvent;
	public static event Action onCachedAdAvailableEvent;
	public static event Action<double, double> onVideoViewEvent;

	internal static void cachedAdAvailable()
	{
		if (onCachedAdAvailableEvent != null)
			onCachedAdAvailableEvent();
	}

	internal static void played(double length)
	{
		if (onAdStartEvent != null)
			onAdStartEvent();
		if (onVideoViewEvent != null)
			onVideoViewEvent(length, length);
		if (onAdEndEvent != null)
			onAdEndEvent();
	}
}
