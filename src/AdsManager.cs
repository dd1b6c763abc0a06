/*
 * Gates banner and interstitial calls to mobileIntegration behind a static enabled flag, and
 * answers timing questions about interstitials, game duration, install age and the last drink and
 * cup videos. All state is static, so this persistent component exists to load the saved disabled
 * flag in Awake and to run the banner auto-hide timer in Update. initAds performs setup once,
 * guarded by ads_initilized. Install and video dates are read from PlayerPrefs on the first query
 * and cached in the public date fields from then on.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {

	public const string ADMOB_BANNER_ID = "ca-app-pub-0000000000000000/0000000000";
	public const string ADMOB_INTERSTITIAL = "ca-app-pub-0000000000000000/1111111111";
	

	/// <summary>
	/// Once disableAds clears this, Awake reads the persisted flag on later launches, so ads stay
	/// off.
	/// </summary>
	private static bool ads_enabled = true;
	private static bool ads_initilized = false;

	/// <summary>
	/// Auto-hide state in realtimeSinceStartup seconds: a banner shown at 50 with hide_banner_time
	/// 10 is hidden on the first Update after 60.
	/// </summary>
	private static float show_ad_time =0f;
	private static int hide_banner_time = 10;
	private static bool ad_visible = false;

    private static bool oneTimeDateInstall = false;
    private static bool oneTimeDateVideoCup = false;
    private static bool oneTimeDateVideoDrink = false;


    public static float fGameDuration = 0;
    /// <summary>
    /// Starting at -1 makes HasPassedMoreThanSinceLastIntersitital(s) true once Time.time reaches s
    /// - 1, even before any interstitial.
    /// </summary>
    public static float timeSinceLastInterstitial = -1;
    public static System.DateTime dateInstall;
    public static System.DateTime dateViewVideoForCup;
    public static System.DateTime dateViewVideoForDrink;

    private void Awake () {
		// Keeps this object across scene loads so Update can still hide an auto-hidden banner.
		DontDestroyOnLoad(gameObject);
		if (PlayerPrefsEncrypted.GetBool("ads_disabled", false)) {
			ads_enabled = false;
		}
    }
    private void Start () {	}
	private void Update () {
		// Real time is used, so the banner timeout also runs while Time.timeScale is zero.
		if (ad_visible && Time.realtimeSinceStartup - show_ad_time > hide_banner_time ) {
			ad_visible = false;
			hideBanner();
		}
	}
	public static void disableAds() {
		PlayerPrefsEncrypted.SetBool("ads_disabled", true);
		ads_enabled = false;
	}

	public static void initAds() {
		if (ads_enabled && !ads_initilized) {
			mobileIntegration.setupBanner(ADMOB_BANNER_ID,"TC");
			mobileIntegration.setupInterstitial(ADMOB_INTERSTITIAL);
			hide_banner_time = 10;
			ads_initilized = true;
		}
	}

	public static void showBanner(bool auto_hide = false) {
		if (ads_enabled) {
			mobileIntegration.showAd();
			// Without auto_hide the banner stays up until hideBanner is called.
			if (auto_hide) {
				show_ad_time = Time.realtimeSinceStartup;
				ad_visible = true;
			}
		}
	}
	
	public static void hideBanner() {
		if (ads_enabled) {
			mobileIntegration.hideAd();
		}
	}
	
	public static void showInterstitial(int index = 0) {
		if (ads_enabled && isThereInterstitial()) {
			mobileIntegration.showInterstitial();
            // Time.time is recorded, so the interval check below uses the same scaled clock.
            timeSinceLastInterstitial = Time.time;
		}
	}
	
	public static bool isThereInterstitial(int index = 0) {
	    return mobileIntegration.isInterstitialReady();
	}

    public static bool HasPassedMoreThanSinceLastIntersitital(float seconds)
    {
        return Time.time >= timeSinceLastInterstitial + seconds;
    }

    public static bool GameDurationIsGreaterThan(float seconds)
    {
        return fGameDuration >= seconds;
    }

    public static bool GameDurationIsLessThan(float seconds)
    {
        return fGameDuration < seconds;
    }
    public static bool HasPassedMoreTimeSinceInstall(int minutes)
    {
        // The first call fixes the install date: if none is stored, the current time is saved and
        // used from then on.
        if (!oneTimeDateInstall)
        {
            string strDatePlayerPrefs = PlayerPrefs.GetString("DATE_INTALL", string.Empty);

            if (strDatePlayerPrefs == string.Empty)
            {
                dateInstall = System.DateTime.Now;

                PlayerPrefs.SetString("DATE_INTALL", dateInstall.ToString());
            }
            else
            {
                // If parsing fails, TryParse sets DateTime.MinValue, so the check below returns
                // true.
                System.DateTime.TryParse(strDatePlayerPrefs, out dateInstall);
            }

            oneTimeDateInstall = true;
        }

        if ((System.DateTime.Now - dateInstall).TotalMinutes >= minutes)
            return true;

        return false;
    }
    public static bool HasPassedMoreSinceLastVideoDrink(int minutes)
    {
        if (!oneTimeDateVideoDrink)
        {
            string strDatePlayerPrefs = PlayerPrefs.GetString("DATE_VIDEO_DRINK", string.Empty);

            // With no stored date, the field keeps its current value, which defaults to
            // DateTime.MinValue, so the check passes.
            if (strDatePlayerPrefs != string.Empty)
            {
                System.DateTime.TryParse(EncDec.Decrypt(strDatePlayerPrefs,"VIDEO_DATE_KEY_PLACEHOLDER"), out dateViewVideoForDrink);
            }

            oneTimeDateVideoDrink = true;
        }

        return (System.DateTime.Now - dateViewVideoForDrink).TotalMinutes >= minutes;
    }
    public static bool HasPassedMoreSinceLastVideoViewed(int minutes)
    {
        if (!oneTimeDateVideoCup)
        {
            string strDatePlayerPrefs = PlayerPrefs.GetString("DATE_VIDEO_CUP", string.Empty);

            if (strDatePlayerPrefs != string.Empty)
            {
                System.DateTime.TryParse(EncDec.Decrypt(strDatePlayerPrefs, "VIDEO_DATE_KEY_PLACEHOLDER"), out dateViewVideoForCup);
            }

            oneTimeDateVideoCup = true;
        }

        return (System.DateTime.Now - dateViewVideoForCup).TotalMinutes >= minutes;
    }
    public static bool HasPassedMoreTimeSinceAppStart(float seconds)
    {
        // timeSinceLevelLoad counts from the most recent scene load.
        return Time.timeSinceLevelLoad >= seconds;
    }
    public static void SaveDateVideoDrink()
    {
        // Stores whatever dateViewVideoForDrink currently holds, encrypted with the same key used
        // for reading it back.
        PlayerPrefs.SetString("DATE_VIDEO_DRINK", EncDec.Encrypt(dateViewVideoForDrink.ToString(), "VIDEO_DATE_KEY_PLACEHOLDER"));
    }
    public static void SaveDateVideoCup()
    {
        PlayerPrefs.SetString("DATE_VIDEO_CUP", EncDec.Encrypt(dateViewVideoForCup.ToString(), "VIDEO_DATE_KEY_PLACEHOLDER"));
    }
}
