/*
 * Routes ad video requests over a fixed, ordered array of vendor adapters that all implement the
 * abstract AdVideoPlatform operations. The first Awake of any AdVideoManager initializes each
 * adapter once and gives it awardedVideoViewed as its reward callback. Availability checks report
 * whether any adapter has a video. Show calls play on the first adapter in array order that
 * reports one. A reward reported by an adapter flows through awardedVideoViewed to whatever
 * callback the latest ShowAwardedVideo call stored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The static methods can be called without an instance, but the adapters are only initialized once
/// some instance has run Awake.
/// </summary>
public class AdVideoManager : MonoBehaviour {

    public delegate void OnVideoViewed(string name, int n);
    /// <summary>
    /// Holds only the callback from the latest ShowAwardedVideo call. A later call replaces it, and
    /// passing null means later rewards reach no one.
    /// </summary>
    private static OnVideoViewed callback;

    /// <summary>
    /// Array order is priority: Vungle is asked before AdColony in every availability and show
    /// loop.
    /// </summary>
    private static AdVideoPlatform[] plataformas = { new AdVideoPlatformVungle(), new AdVideoPlatformAdcolony()};
    /// <summary>
    /// Static, so the flag survives scene reloads together with the shared adapters.
    /// </summary>
    private static bool plataformasInitiated = false;

    void Awake()
    {
        GameObject.DontDestroyOnLoad(gameObject);
        // The platforms are shared, so a manager made by loading the scene again must not
        // subscribe them twice.
        if (plataformasInitiated)
        {
            return;
        }
        plataformasInitiated = true;
        foreach (AdVideoPlatform plataforma in plataformas)
        {
            // The static method group converts to onRewarderVideoViewed because its signature
            // matches, so every adapter reports rewards to the same entry point.
            plataforma.Init(awardedVideoViewed);
        }
    }



    /// <summary>
    /// Unity calls this on both pause and resume, and the flag is forwarded to every adapter in
    /// array order.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        foreach (AdVideoPlatform plataforma in plataformas)
        {
            plataforma.onApplicationPause(pause);
        }
    }

    /// <summary>
    /// Stops at the first adapter that has a video. For example, if Vungle has none and AdColony
    /// has one, this returns true after checking both; with no adapter ready it returns false.
    /// </summary>
    public static bool isAwardedVideoAvailable()
    {
        foreach (AdVideoPlatform plataforma in plataformas)
        {
            if (plataforma.isRewardedVideoAvailable())
            {
                return true;
            }
        }
        return false;
    }

    public static bool isInterstitialVideoAvailable()
    {
        foreach (AdVideoPlatform plataforma in plataformas)
        {
            if (plataforma.isAdVideoAvailable())
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// The callback is stored before the availability loop. If no adapter has a video, nothing
    /// plays, but the callback stays stored and would fire on a later reward.
    /// </summary>
    public static void ShowAwardedVideo(OnVideoViewed _callb = null)
    {
        callback = _callb;
        Debug.Log("Show Rewarded video");
        foreach (AdVideoPlatform plataforma in plataformas)
        {
            if (plataforma.isRewardedVideoAvailable())
            {
                plataforma.showRewardedVideo();

                // Returning here means at most one video plays per call, even when several
                // adapters have one ready.
                return;
            }
        }
    }

    /// <summary>
    /// Uses the same first-available rule with the interstitial check, and stores no reward
    /// callback.
    /// </summary>
    public static void ShowInterstitialVideo()
    {
        Debug.Log("Show video");
        foreach (AdVideoPlatform plataforma in plataformas)
        {
            if (plataforma.isAdVideoAvailable())
            {
                plataforma.showAdVideo();

                return;
            }
        }
    }

    /// <summary>
    /// Adapters call this from their reward handlers. The null check covers the case where
    /// ShowAwardedVideo was never called or was given null.
    /// </summary>
    public static void awardedVideoViewed(string name,int num)
    {
        if (callback != null)
        {
			callback(name, num);
        }
    }
}


/// <summary>
/// Each adapter's Init must store the callback and hook its vendor events; the remaining members
/// map directly onto vendor calls.
/// </summary>
public abstract class AdVideoPlatform
{
    public delegate void onRewarderVideoViewed(string name, int amount);
    /// <summary>
    /// Set in Init. Subclasses invoke it only when their vendor reports a finished rewarded view.
    /// </summary>
    public onRewarderVideoViewed callback;

    public abstract void Init(onRewarderVideoViewed _callb);

    public abstract bool isRewardedVideoAvailable();
    public abstract bool isAdVideoAvailable();
    public abstract void showRewardedVideo();

    public abstract void showAdVideo();

    public abstract void onApplicationPause(bool pause);



}

/// <summary>
/// Uses one availability check for both video kinds, and reports a reward once the view event says
/// the whole video was watched.
/// </summary>
public class AdVideoPlatformVungle : AdVideoPlatform {
    public override void Init(onRewarderVideoViewed _callb)
    {
        callback = _callb;

        // These += subscriptions would stack if Init ran twice; the manager's initiated flag
        // prevents that.
        VungleAndroidManager.onAdStartEvent += onAdStartEvent;
        VungleAndroidManager.onAdEndEvent += onAdEndEvent;
        VungleAndroidManager.onCachedAdAvailableEvent += onCachedAdAvailableEvent;
        VungleAndroidManager.onVideoViewEvent += onVideoViewEvent;


        string appId = "YOUR_VUNGLE_APP_ID";

        VungleAndroid.init(appId);
    }

    public override bool isRewardedVideoAvailable()
    {
        return VungleAndroid.isVideoAvailable();
    }

    /// <summary>
    /// Same query as the rewarded check, so both kinds depend on a single cached video.
    /// </summary>
    public override bool isAdVideoAvailable()
    {
        return VungleAndroid.isVideoAvailable();
    }

    public override void showRewardedVideo()
    {
        VungleAndroid.playIncentivizedAd("user");


    }

    public override void showAdVideo()
    {
        VungleAndroid.playModalAd();
    }

    public override void onApplicationPause(bool pause)
    {
    }

    void onAdStartEvent()
    {
        Debug.Log("onAdStartEvent");
    }

    void onAdEndEvent()
    {

        Debug.Log("onAdEndEvent");

    }

    void onCachedAdAvailableEvent()
    {
        Debug.Log("onCachedAdAvailableEvent");

    }

    /// <summary>
    /// Worked example: watched 30 and length 30 triggers the callback with an empty name and amount
    /// 0; watched 12 of 30 triggers nothing.
    /// </summary>
    void onVideoViewEvent(double watched, double length)
    {
        Debug.Log("onVideoViewEvent. watched: " + watched + ", length: " + length);

        if (watched >= length)
        {

            if(callback!=null)
                callback(string.Empty, 0);
        }
    }
}


/// <summary>
/// Rewarded videos use the V4VC zone and interstitials use the interstitial zone; both zones are
/// passed to Configure in Init.
/// </summary>
public class AdVideoPlatformAdcolony : AdVideoPlatform
{
    public const string ADCOLONY_APP_ID = "YOUR_ADCOLONY_APP_ID";
    public const string ADCOLONY_V4VC_ZONE_ID = "YOUR_ADCOLONY_V4VC_ZONE_ID";
    public const string ADCOLONY_INTERSTITIAL_ZONE_ID="YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID";
    private static bool is_ad_to_play = false;




    private static int coins_reward = 0;

    public override void Init(onRewarderVideoViewed _callb)
    {
        callback = _callb;
        // Configure runs before the delegates are set and before the reward amount is read from
        // the zone.
        AdColony.Configure("1.0", ADCOLONY_APP_ID, ADCOLONY_V4VC_ZONE_ID, ADCOLONY_INTERSTITIAL_ZONE_ID);

        // These are plain assignments, so each one replaces any handler set earlier rather than
        // adding to it.
        AdColony.OnVideoStarted = OnVideoStarted;
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.OnV4VCResult = OnV4VCResult;

        // Falls back to 50 when the zone reports 0; for example, a reported 25 stays 25.
        coins_reward = AdColony.GetV4VCAmount(ADCOLONY_V4VC_ZONE_ID);
        if (coins_reward == 0)
        {
            coins_reward = 50;
        }
    }

    public override bool isRewardedVideoAvailable()
    {
        return AdColony.IsV4VCAvailable(ADCOLONY_V4VC_ZONE_ID);
    }

    public override bool isAdVideoAvailable()
    {
        return AdColony.IsVideoAvailable();
    }

    public override void showRewardedVideo()
    {
        AdColony.ShowV4VC(false, ADCOLONY_V4VC_ZONE_ID);

    }

    public override void showAdVideo()
    {
        AdColony.ShowVideoAd(ADCOLONY_INTERSTITIAL_ZONE_ID);

    }

    public override void onApplicationPause(bool pause)
    {
    }

    // Video callbacks
    void OnVideoStarted()
    {
        Debug.Log("Ad playing.");
    }
    void OnVideoFinished(bool ad_shown)
    {
        Debug.Log("Ad finished.");
    }

    /// <summary>
    /// Only a successful result is forwarded, with the name and amount from the result itself; a
    /// failed result is dropped without logging.
    /// </summary>
    void OnV4VCResult(bool success, string name, int amount)
    {
        if (success)
        {
            Debug.Log("Awarded " + amount + " " + name);
            if (callback != null)
            {
                callback(name, amount);
            }
        }
    }

}



/// <summary>
/// Connects to Tapjoy on Android, and after a successful connect it sends a preloaded "showVideo"
/// event. SendEventSucceeded records whether that event has content, and the show methods play it
/// only when it is also ready. shouldTransition marks the pause caused by the content opening so it
/// is not passed on as an app pause.
/// </summary>
public class AdVideoPlatformTapjoy : AdVideoPlatform,ITapjoyEvent
{
    #region Tapjoy

    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";
    public const string TAPJOY_SECRET_KEY = "YOUR_TAPJOY_SECRET_KEY";

    /// <summary>
    /// Set just before Show and cleared on the following resume inside onApplicationPause.
    /// </summary>
    private bool shouldTransition = false;
    private bool viewIsShowing = false;
    /// <summary>
    /// Updated only from SendEventSucceeded for the direct play event.
    /// </summary>
    private bool directPlayContent = false;
    /// <summary>
    /// Created on connect success and replaced each time its content disappears.
    /// </summary>
    private TapjoyEvent diectPlayEvent;
#endregion

    public override void Init(onRewarderVideoViewed _callb)
    {
        callback = _callb; 

        //Attention Threads
        if (Application.platform == RuntimePlatform.Android)
        {
            // Attaches the calling thread to the Android JVM before any plugin calls go through
            // JNI.
            AndroidJNI.AttachCurrentThread();
        }
        //--Attention Threads

        TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
        TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
        TapjoyPlugin.videoAdStarted += HandleVideoAdStarted;
        TapjoyPlugin.videoAdFailed += HandleVideoAdFailed;
        TapjoyPlugin.videoAdCompleted += HandleVideoAdCompleted;
        TapjoyPlugin.viewOpened += HandleViewOpened;
        TapjoyPlugin.viewClosed += HandleViewClosed;


        // Connect to the Tapjoy servers.
        Dictionary<string, object> customParameters = new Dictionary<string, object>();


		// Only Android requests a connection; the iPhone branch is empty, so no event is ever
		// created there.
		if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("connect tapjoy");
            TapjoyPlugin.RequestTapjoyConnect(TAPJOY_APP_ID, TAPJOY_SECRET_KEY, customParameters);

            TapjoyPlugin.GetDisplayAd();

        }
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {

        }
    }

    /// <summary>
    /// Always reports true; whether content can really play is decided inside showRewardedVideo.
    /// </summary>
    public override bool isRewardedVideoAvailable()
    {
        Debug.Log("Tapjoy isRewardedVideoAvailable");
        return true;
    }

    public override bool isAdVideoAvailable()
    {
        Debug.Log("Tapjoy isAdVideoAvailable");
        return true;
    }

    public override void showRewardedVideo()
    {
        Debug.Log("showRewardedVideo");
        // Needs both the content flag from SendEventSucceeded and IsContentReady; if either fails,
        // it only logs.
        if (directPlayContent)
        {
            Debug.Log("showRewardedVideo 1");
            if (diectPlayEvent.IsContentReady())
            {
                Debug.Log("showRewardedVideo 2");
                // Set before Show so the pause caused by the content opening is skipped in
                // onApplicationPause.
                shouldTransition = true;
                Debug.Log("showRewardedVideo 3");
                diectPlayEvent.Show();
                Debug.Log("showRewardedVideo 4");
            }
            else
            {
                Debug.Log("showRewardedVideo5");
                Debug.Log("Direct play video not ready to show.");
            }
        }
        else
        {
            Debug.Log("showRewardedVideo 6");
            Debug.Log("No direct play video to show.");
        }
    }

    public override void showAdVideo()
    {
        if (directPlayContent)
        {
            if (diectPlayEvent.IsContentReady())
            {
                shouldTransition = true;
                diectPlayEvent.Show();
            }
            else
            {
                Debug.Log("Direct play video not ready to show.");
            }
        }
        else
        {
            Debug.Log("No direct play video to show.");
        }
    }

    /// <summary>
    /// Trace: with shouldTransition false, a pause calls AppPause and a resume calls AppResume.
    /// After a show, the pause is ignored, the resume clears the flag, and the next pause reaches
    /// AppPause again.
    /// </summary>
    public override void onApplicationPause(bool pause)
    {
        Debug.Log("C#: Application Pause: " + pause + " expected transition: " + shouldTransition);
        //Handle OnApplicationPause when returing from Tapjoy content
        if (!shouldTransition)
        {
            if (pause)
            {
                TapjoyPlugin.AppPause();
            }
            else
            {
                TapjoyPlugin.AppResume();
            }
        }
        else if (!pause)
        {
            // Back from Tapjoy's content: later pauses are the app's own again.
            shouldTransition = false;
        }
    }

    #region Tapjoy

    /// <summary>
    /// Direct play requires a connection first, so the first preload starts only here.
    /// </summary>
    public void HandleTapjoyConnectSuccess()
    {
        Debug.Log("C#: HandleTapjoyConnectSuccess");
        //Now that Tapjoy has successfully connected, you can make a Tapjoy direct play call.
        diectPlayEvent = new TapjoyEvent("showVideo", this);
        diectPlayEvent.EnablePreload(true);
        diectPlayEvent.Send();
    }

    public void HandleTapjoyConnectFailed()
    {
        Debug.Log("C#: HandleTapjoyConnectFailed");
    }

    void HandleVideoAdStarted()
    {
        Debug.Log("C#: HandleVideoAdStarted");
    }

    void HandleVideoAdFailed()
    {
        Debug.Log("C#: HandleVideoAdFailed");
    }
    void HandleVideoAdCompleted()
    {
        Debug.Log("C#: HandleVideoAdCompleted");
    }

    private void HandleViewOpened(TapjoyViewType viewType)
    {
        Debug.Log("C#: HandleViewOpened");
        viewIsShowing = true;
    }

    private void HandleViewClosed(TapjoyViewType viewType)
    {
        Debug.Log("C#: HandleViewClosed");
        viewIsShowing = false;
    }

    #endregion

    #region ITapjoyEvent Members

    public void SendEventSucceeded(TapjoyEvent tapjoyEvent, bool contentIsAvailable)
    {
        Debug.Log("C#: SendEventSucceeded, contentIsAvailable: " + contentIsAvailable + " for event: " + tapjoyEvent.GetName());
        // Compares by name because diectPlayEvent is replaced with a new object after each view.
        if (tapjoyEvent.GetName() == diectPlayEvent.GetName())
        {
            directPlayContent = contentIsAvailable;
        }
    }

    public void ContentIsReady(TapjoyEvent tapjoyEvent, int status)
    {
        Debug.Log("C#: ContentIsReady for event: " + tapjoyEvent.GetName() + " with status: " + status);
    }

    public void SendEventFailed(TapjoyEvent tapjoyEvent, string error)
    {
        Debug.Log("C#: SendEventFailed for event: " + tapjoyEvent.GetName() + " with error: " + error);
    }

    public void ContentDidAppear(TapjoyEvent tapjoyEvent)
    {
        Debug.Log("C#: ContentDidAppear for event: " + tapjoyEvent.GetName());
        //For video content this will be called when the video content has appeared

    }

    public void ContentDidDisappear(TapjoyEvent tapjoyEvent)
    {
        Debug.Log("C#: ContentDidDisappear for event: " + tapjoyEvent.GetName());
        //For video content this will be called when the video content has disappeared
        if (tapjoyEvent.GetName() == diectPlayEvent.GetName())
        {
            //Preload the next direct play video
            diectPlayEvent = new TapjoyEvent("showVideo", this);
            diectPlayEvent.EnablePreload(true);
            diectPlayEvent.Send();
        }
    }

    public void DidRequestAction(TapjoyEvent tapjoyEvent, TapjoyEventRequest request)
    {
        Debug.Log("C#: DidRequestAction type:" + request.type + ", identifier:" + request.identifier + ", quantity:" + request.quantity);
        // Marks every request as completed without acting on its type, identifier or quantity.
        request.EventRequestCompleted();
    }
    #endregion

}
