// Stand-in for the AdColony plug-in, an ad service: there is no network, so once configured it has one
// video cached, and showing it raises the plug-in's callbacks as for a video watched to its end.
using System;
using System.Collections.Generic;

public enum ADCVideoZoneType { Interstitial, V4VC }

public class AdColony
{
	public const string currencyName = "coins";
	public const int currencyAmount = 50;

	public static Action OnVideoStarted;
	public static Action<bool> OnVideoFinished;
	public static Action<bool, string, int> OnV4VCResult;

	// A test may clear it; showing uses it up.
	public static bool adCached;
	static List<string> zones = new List<string>();

	public static void Configure(string version, string appId, params string[] zoneIds)
	{
		zones.AddRange(zoneIds);
		adCached = true;
	}

	public static int GetV4VCAmount(string zoneId)
	{
		return zones.Contains(zoneId) ? currencyAmount : 0;
	}

	public static bool IsV4VCAvailable(string zoneId)
	{
		return adCached && zones.Contains(zoneId);
	}

	public static bool IsVideoAvailable()
	{
		return adCached;
	}

	public static void ShowV4VC(bool popup, string zoneId)
	{
		Play(zoneId, ADCVideoZoneType.V4VC);
	}

	public static void ShowVideoAd(string zoneId)
	{
		Play(zoneId, ADCVideoZoneType.Interstitial);
	}

	static void Play(string zoneId, ADCVideoZoneType type)
	{
		if (!adCached || !zones.Contains(zoneId))
			return;
		adCached = false;
		if (OnVideoStarted != null)
			OnVideoStarted();
		if (type == ADCVideoZoneType.V4VC && OnV4VCResult != null)
			OnV4VCResult(true, currencyName, currencyAmount);
		if (OnVideoFinished != null)
			OnVideoFinished(true);
	}
}
