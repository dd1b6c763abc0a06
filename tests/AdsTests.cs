/*
 * Tests for the ad layer. They check that rewarded and interstitial videos fall back from one
 * network to the next, that Tapjoy forwards pauses, that the banner times out under a zero time
 * scale, and that the disable switch holds. They also cover interstitial and app-time stamps, and
 * values and dates stored through PlayerPrefsEncrypted. Every test starts with World.New, which
 * resets all static fields and reruns type initializers, so flags such as VungleAndroid.adCached
 * and mobileIntegration's banner flags begin at their launch values.
 */
using System;
using UnityEngine;
using Xunit;

public class AdsTests
{
	[Fact]
	public void RewardedVideo_PlaysVungleThenAdColonyThenNothing()
	{
		World.New();
		new GameObject("AdVideoManager").AddComponent<AdVideoManager>();
		string rewards = string.Empty;
		// The callback appends each reward as [name amount], so the string records the order and
		// content of every payout; an empty name with 0 reads as [ 0].
		AdVideoManager.OnVideoViewed callback = delegate(string name, int n) { rewards += "[" + name + " " + n + "]"; };

		Assert.True(AdVideoManager.isAwardedVideoAvailable());
		// The first show is expected to come from Vungle, which pays an empty name and 0, and to
		// leave AdColony with a cached ad for the next call.
		AdVideoManager.ShowAwardedVideo(callback);
		Assert.Equal("[ 0]", rewards);
		Assert.True(AdColony.adCached);

		// The second show falls to AdColony, which pays 50 coins, so the record grows by [coins
		// 50].
		AdVideoManager.ShowAwardedVideo(callback);
		Assert.Equal("[ 0][coins 50]", rewards);

		// With both networks spent, no video is available and a third show must add nothing to the
		// record.
		Assert.False(AdVideoManager.isAwardedVideoAvailable());
		AdVideoManager.ShowAwardedVideo(callback);
		Assert.Equal("[ 0][coins 50]", rewards);
	}

	[Fact]
	public void InterstitialVideo_PlaysOnTheFirstReadyNetwork()
	{
		World.New();
		// Vungle is uncached, so the interstitial must come from another network and must finish
		// without any reward line.
		VungleAndroid.adCached = false;

		Assert.True(AdVideoManager.isInterstitialVideoAvailable());
		// World.Log redirects Console.Out for the call and returns what was written, so these
		// checks rely on the ad code's messages reaching the console.
		string log = World.Log(AdVideoManager.ShowInterstitialVideo);

		Assert.Contains("Ad finished.", log);
		Assert.DoesNotContain("Awarded", log);
		Assert.False(AdVideoManager.isInterstitialVideoAvailable());
	}

	[Fact]
	public void Tapjoy_ShowsPreloadedContentAndStopsForwardingPauses()
	{
		World.New();
		AdVideoPlatformTapjoy tapjoy = new AdVideoPlatformTapjoy();
		tapjoy.Init(null);

		// Before any content has been shown, pauses reach TapjoyPlugin in both directions.
		tapjoy.onApplicationPause(true);
		Assert.True(TapjoyPlugin.paused);
		tapjoy.onApplicationPause(false);
		Assert.False(TapjoyPlugin.paused);

		string log = World.Log(tapjoy.showRewardedVideo) + World.Log(tapjoy.showAdVideo);
		// Splitting on a marker gives one more piece than there are matches, so Length - 1 counts
		// them: each of the two shows must both ready and display content.
		Assert.Equal(2, log.Split("ContentDidAppear").Length - 1);
		Assert.Equal(2, log.Split("ContentIsReady").Length - 1);

		// Once content has been shown, a pause is no longer forwarded, so the plugin stays
		// unpaused.
		tapjoy.onApplicationPause(true);
		Assert.False(TapjoyPlugin.paused);
	}

	[Fact]
	public void Banner_SetUpOnceAndHiddenAfterTenSecondsOfRealTime()
	{
		World.New();
		Assert.True(mobileIntegration.bannerSetUp);

		AdsManager.showBanner(true);
		// With time scale 0 only real time can count: two 5 s frames reach 10 s and the banner is
		// still up, and the next 0.1 s frame passes it and hides the banner.
		Time.timeScale = 0f;
		Engine.PlayFrame(5f);
		Engine.PlayFrame(5f);
		Assert.True(mobileIntegration.bannerShown);
		Engine.PlayFrame(0.1f);
		Assert.False(mobileIntegration.bannerShown);

		// Passing false gives no timeout, so the banner stays through 20 s until hideBanner.
		AdsManager.showBanner(false);
		Engine.PlayFrame(20f);
		Assert.True(mobileIntegration.bannerShown);
		AdsManager.hideBanner();
		Assert.False(mobileIntegration.bannerShown);
	}

	[Fact]
	public void DisabledAds_StayOffForAnAdsManagerWokenLater()
	{
		World.New();
		// Only the AdsManager and mobileIntegration statics are reset after disableAds, so the
		// disabled state must come from somewhere those resets leave alone.
		AdsManager.disableAds();
		World.Reset(typeof(AdsManager));
		World.Reset(typeof(mobileIntegration));

		new GameObject("Later").AddComponent<AdsManager>();
		AdsManager.initAds();
		AdsManager.showBanner(false);
		AdsManager.showInterstitial();

		Assert.False(mobileIntegration.bannerSetUp);
		Assert.False(mobileIntegration.bannerShown);
		// The value stays -1, which the test takes as no interstitial having been stamped.
		Assert.Equal(-1f, AdsManager.timeSinceLastInterstitial);
	}

	[Fact]
	public void Interstitial_StampsTheTimeItWasShown()
	{
		World.New();
		// After 40 s of play with nothing shown yet, an interstitial is ready and 30 s count as
		// passed.
		Engine.PlayFrame(40f);
		Assert.True(AdsManager.isThereInterstitial());
		Assert.True(AdsManager.HasPassedMoreThanSinceLastIntersitital(30f));

		AdsManager.showInterstitial();
		Assert.False(AdsManager.isThereInterstitial());
		Assert.False(AdsManager.HasPassedMoreThanSinceLastIntersitital(30f));
		// Showing stamps the time, so the 30 s check fails until another 30 s frame.
		Engine.PlayFrame(30f);
		Assert.True(AdsManager.HasPassedMoreThanSinceLastIntersitital(30f));

		AdsManager.fGameDuration = 20f;
		// Both comparisons include the equal case: a duration of 20 passes GreaterThan(20) and
		// fails LessThan(20), and an app time of 40 + 30 = 70 passes 70 but not 71.
		Assert.True(AdsManager.GameDurationIsGreaterThan(20f));
		Assert.False(AdsManager.GameDurationIsLessThan(20f));
		Assert.True(AdsManager.HasPassedMoreTimeSinceAppStart(70f));
		Assert.False(AdsManager.HasPassedMoreTimeSinceAppStart(71f));
	}

	[Fact]
	public void Dates_AreStoredEncryptedAndReadBack()
	{
		World.New();
		// The first ask stores DATE_INTALL; right after install, the check with 1 is false.
		Assert.False(AdsManager.HasPassedMoreTimeSinceInstall(1));
		Assert.True(PlayerPrefs.HasKey("DATE_INTALL"));

		AdsManager.dateViewVideoForDrink = DateTime.Now;
		AdsManager.dateViewVideoForCup = DateTime.Now.AddHours(-2);
		AdsManager.SaveDateVideoDrink();
		AdsManager.SaveDateVideoCup();
		// The stored drink date must not contain the current year, so it is not kept as plain
		// text.
		Assert.DoesNotContain(DateTime.Now.Year.ToString(), PlayerPrefs.GetString("DATE_VIDEO_DRINK", string.Empty));

		// The reset clears the in-memory dates, so the checks read them back: the drink date is
		// new, and the cup date, two hours old, passes 60 but not 180.
		World.Reset(typeof(AdsManager));
		Assert.False(AdsManager.HasPassedMoreSinceLastVideoDrink(60));
		Assert.True(AdsManager.HasPassedMoreSinceLastVideoViewed(60));
		Assert.False(AdsManager.HasPassedMoreSinceLastVideoViewed(180));
	}

	[Fact]
	public void PlayerPrefsEncrypted_RoundTripsWithoutPlainText()
	{
		World.New();
		PlayerPrefsEncrypted.SetString("player", "Ana");
		PlayerPrefsEncrypted.SetInt("coins", 1234);
		PlayerPrefsEncrypted.SetBool("music", true);

		Assert.Equal("Ana", PlayerPrefsEncrypted.GetString("player", "none"));
		Assert.Equal(1234, PlayerPrefsEncrypted.GetInt("coins", 0));
		Assert.True(PlayerPrefsEncrypted.GetBool("music", false));
		// A missing key returns the default it is given.
		Assert.Equal(7, PlayerPrefsEncrypted.GetInt("missing", 7));
		// The key name is encrypted too, so no plain key exists and the value under the encrypted
		// key differs from the plain text.
		Assert.False(PlayerPrefs.HasKey("player"));
		Assert.NotEqual("Ana", PlayerPrefs.GetString(EncDec.Encrypt("player", "PREFS_ENCRYPTION_KEY_PLACEHOLDER"), "Ana"));
	}
}
