/*
 * Runs the game's ads: a persisted no-ads flag, MoPub top banners (a regular one and an "exit"
 * one), Supersonic interstitials and Unity Ads rewarded video whose completion unlocks a tattoo.
 * One instance survives scene loads. Awake reads the Android advertising ID, and Start passes it
 * to Supersonic's interstitial init. The public static flags and timer are shared with other
 * scripts and with the ad SDK callbacks, which set and clear them. Interstitials are requested
 * when none is loaded or pending, and shown only after the timer, which FixedUpdate advances,
 * reaches a configured interval.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Prime31;


public class AdMaker : MonoBehaviour {

	/// <summary>
	/// Stored through PlayerPrefsX, so it persists between sessions; AdsPurchaseProcess sets it,
	/// and CreateBanner, CreateExitBanner, RequestInterstitial and ShowInterstitial all check it.
	/// </summary>
	public static bool isNoAdsPurchased {
		get {
			return PlayerPrefsX.GetBool("isNoAdsPurchased");
		}
		
		set {
			PlayerPrefsX.SetBool("isNoAdsPurchased", value);
		}
	}


	#region Private Variables
	private static bool isInterstitialVisible = false;
	private static bool isAdLoaded = false;
	
	/// <summary>
	/// Set true by the Supersonic ready event and cleared by load failure, show failure and close;
	/// ShowInterstitial needs it true, and RequestInterstitial needs it false.
	/// </summary>
	public static bool isInterstitialLoaded = false;
	public static bool isRewardVideoLoaded = false;
	public static bool isRewardRecieved = false;

    /// <summary>
    /// Stops RequestInterstitial from starting a second load while one is pending; the ready event
    /// and either failure event clear it.
    /// </summary>
    public static bool isInterstitialRequested = false;

	/// <summary>
	/// While bCallExitBanner and bExitBannerCallLock are both false in the Intro scene, Update
	/// hides the exit banner every frame; CreateExitBanner resets both to false.
	/// </summary>
	public static bool bCallCreateBanner = false;
	public static bool bCallExitBanner = false;
	public static bool bExitBannerCallLock = false;

    /// <summary>
    /// Seconds added in FixedUpdate since the last interstitial close or earned reward;
    /// ShowInterstitial waits until it reaches GameConstants.interstitialTimer.
    /// </summary>
    public static float interstitialTimer = 0;

    public static bool isFirstInterstitialRequestSent = false;

    /// <summary>
    /// First instance to run Awake; later copies destroy themselves.
    /// </summary>
    private static AdMaker myInstance = null;
    public string fyberID;
    public string fyberSecurityToken;

    string advertisingID;
    bool limitTracking;

    void Awake()
    {
        // Only the first instance reads the ad ID, registers the MoPub plugins and becomes
        // persistent.
        if (!myInstance || myInstance == null)
        {
            // Must run here, before Start, because Start passes advertisingID to initInterstitial.
            FetchSuperSonicAdID();

            // Registers plugins for all four banner units and both interstitial units up front, so
            // each later create call uses an ID that is already loaded.
            string[] mopubBannerIDs = { GameConstants.mopubBannerID_Phone, GameConstants.mopubBannerID_Tab, GameConstants.mopubExitBannerID_Phone, GameConstants.mopubExitBannerID_Tab };
            string[] mopubInterstitialIDs = { GameConstants.mopubInterstitialID_Phone, GameConstants.mopubInterstitialID_Tab };

            MoPub.loadBannerPluginsForAdUnits(mopubBannerIDs);
            MoPub.loadInterstitialPluginsForAdUnits(mopubInterstitialIDs);

            DontDestroyOnLoad(gameObject);
            myInstance = this;
        }
        else
        {
            // The duplicate is removed at once, but the lines after this if/else still run during
            // this Awake call.
            DestroyImmediate(gameObject);
        }

        bCallCreateBanner = false;
        InitRewardedVideo();
        // Starts with the exit banner hidden; it is created hidden too.
        ToggleExitBanner(false);
	}

    //SuperSonic

    void OnEnable()
    {
        //Interstitial
        SupersonicEvents.onInterstitialInitSuccessEvent += SuperSonicInterstitialInitSuccessEvent;
        SupersonicEvents.onInterstitialInitFailedEvent += SuperSonicInterstitialInitFailEvent;
        SupersonicEvents.onInterstitialReadyEvent += SuperSonicInterstitialReadyEvent;
        SupersonicEvents.onInterstitialLoadFailedEvent += SuperSonicInterstitialLoadFailedEvent;
        SupersonicEvents.onInterstitialShowSuccessEvent += SuperSonicInterstitialShowSuccessEvent;
        SupersonicEvents.onInterstitialShowFailedEvent += SuperSonicInterstitialShowFailEvent;
        SupersonicEvents.onInterstitialClickEvent += SuperSonicInterstitialAdClickedEvent;
        SupersonicEvents.onInterstitialOpenEvent += SuperSonicInterstitialAdOpenedEvent;
        SupersonicEvents.onInterstitialCloseEvent += SuperSonicInterstitialAdClosedEvent;
    }

    /// <summary>
    /// Detaches the same nine handlers that OnEnable attaches, so a disabled or destroyed instance
    /// gets no Supersonic callbacks.
    /// </summary>
    void OnDisable()
    {
        SupersonicEvents.onInterstitialInitSuccessEvent -= SuperSonicInterstitialInitSuccessEvent;
        SupersonicEvents.onInterstitialInitFailedEvent -= SuperSonicInterstitialInitFailEvent;
        SupersonicEvents.onInterstitialReadyEvent -= SuperSonicInterstitialReadyEvent;
        SupersonicEvents.onInterstitialLoadFailedEvent -= SuperSonicInterstitialLoadFailedEvent;
        SupersonicEvents.onInterstitialShowSuccessEvent -= SuperSonicInterstitialShowSuccessEvent;
        SupersonicEvents.onInterstitialShowFailedEvent -= SuperSonicInterstitialShowFailEvent;
        SupersonicEvents.onInterstitialClickEvent -= SuperSonicInterstitialAdClickedEvent;
        SupersonicEvents.onInterstitialOpenEvent -= SuperSonicInterstitialAdOpenedEvent;
        SupersonicEvents.onInterstitialCloseEvent -= SuperSonicInterstitialAdClosedEvent;
    }

    /// <summary>
    /// Calls the Google Play services AdvertisingIdClient over JNI with the current Unity activity,
    /// so it works only on Android.
    /// </summary>
    void FetchSuperSonicAdID()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass client = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");

        //Get Advertising Id Info Object
        AndroidJavaObject adInfo = client.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", activity);

        //Extract user Advertising Id
        advertisingID = adInfo.Call<string>("getId").ToString();

        //Extract Limit Ad Tracking Flag
        limitTracking = adInfo.Call<bool>("isLimitAdTrackingEnabled");
    }
    

    void SuperSonicInterstitialInitSuccessEvent()
    {
        Debug.Log("InterstitialInitSuccessEvent");
    }

    void SuperSonicInterstitialReadyEvent()
    {
        // Clearing the request flag together with setting loaded lets ShowInterstitial proceed and
        // keeps RequestInterstitial idle until the ad is used.
        isInterstitialLoaded = true;
        isInterstitialRequested = false;
        Debug.Log("InterstitialReadyEvent");
    }

    void SuperSonicInterstitialLoadFailedEvent(SupersonicError error)
    {
        isInterstitialLoaded = false;
        isInterstitialRequested = false;
        Debug.Log("InterstitialLoadFailedEvent, code: " + error.getCode() + ", description : " + error.getDescription());

        // When the load ran before init had finished, init is run again; the flags above are
        // already cleared, so a later RequestInterstitial can retry the load.
        if(error.getDescription().Contains("loadInterstitial can't be called before the Interstitial ad unit initialization completed successfully"))
        {
            Debug.Log("initialization completed successfully");
            Supersonic.Agent.initInterstitial(GameConstants.SuperSonicApplicationKey, advertisingID);
        }
    }

    void SuperSonicInterstitialShowSuccessEvent()
    {
        Debug.Log("InterstitialShowSuccessEvent");
    }

    void SuperSonicInterstitialShowFailEvent(SupersonicError error)
    {
        // Clearing both flags lets the next RequestInterstitial load a fresh ad.
        isInterstitialLoaded = false;
        isInterstitialRequested = false;
        Debug.Log("InterstitialShowFailEvent, code :  " + error.getCode() + ", description : " + error.getDescription());

    }

    void SuperSonicInterstitialAdClickedEvent()
    {
        Debug.Log("InterstitialAdClickedEvent");
    }

    void SuperSonicInterstitialAdClosedEvent()
    {
        // A close restarts the wait interval and starts loading the next interstitial at once.
        interstitialTimer = 0;
        isInterstitialLoaded = false;
        RequestInterstitial();
        Debug.Log("InterstitialAdClosedEvent");
    }

    void SuperSonicInterstitialInitFailEvent(SupersonicError error)
    {
        Debug.Log("InterstitialInitFailEvent");
    }

    void SuperSonicInterstitialAdOpenedEvent()
    {
        Debug.Log("InterstitialAdOpenedEvent");
    }

    void Start()
    {
        // Runs after Awake, so advertisingID is already filled in when it is passed to
        // initInterstitial below.
        Supersonic.Agent.start();

        Debug.Log("Ad ID: " + advertisingID);

        string accountType = advertisingID;
        string appKey = GameConstants.SuperSonicApplicationKey;

        Supersonic.Agent.initInterstitial(appKey, accountType);
        Supersonic.Agent.reportAppStarted();
        SupersonicConfig.Instance.setClientSideCallbacks(true);
        Supersonic.Agent.validateIntegration();
    }

    public static void CreateBanner()
    {
        // Removes the exit banner first. It subscribes one-shot load and fail handlers and creates
        // the regular banner hidden at the top centre; ToggleBanner shows it later.
        if (!isNoAdsPurchased)
        {
            string bannerID = DeviceSize.isPhone() ? GameConstants.mopubExitBannerID_Phone : GameConstants.mopubExitBannerID_Tab;

            MoPub.destroyBanner(bannerID);

            string id = string.Empty;
                
            MoPubManager.onAdLoadedEvent += HandleonAdLoadedEvent;
            MoPubManager.onAdFailedEvent += HandleonAdFailedEvent;

            id = DeviceSize.isPhone() ? GameConstants.mopubBannerID_Phone : GameConstants.mopubBannerID_Tab;

            MoPub.createBanner(id, MoPubAdPosition.TopCenter);
            MoPub.showBanner(id, false);
        }
    }

    /// <summary>
    /// Does not check isNoAdsPurchased; after a purchase, AdsPurchaseProcess has destroyed this
    /// banner.
    /// </summary>
    public static void ToggleBanner(bool show)
    {
        string id = DeviceSize.isPhone() ? GameConstants.mopubBannerID_Phone : GameConstants.mopubBannerID_Tab;
        MoPub.showBanner(id, show);
    }

	public static void CreateExitBanner()
	{
		// Mirrors CreateBanner with the two banners swapped. It also clears both exit flags and
		// hides the new banner, so the Intro-scene logic keeps it hidden until a flag is set.
		if(!isNoAdsPurchased)
		{
			string bannerID = DeviceSize.isPhone() ? GameConstants.mopubBannerID_Phone : GameConstants.mopubBannerID_Tab;
			
			MoPub.destroyBanner(bannerID);

			string id = string.Empty;
			
			MoPubManager.onAdLoadedEvent += HandleonExitAdLoadedEvent;
			MoPubManager.onAdFailedEvent += HandleonExitAdFailedEvent;
	
			id = DeviceSize.isPhone() ? GameConstants.mopubExitBannerID_Phone : GameConstants.mopubExitBannerID_Tab;
		
			MoPub.createBanner(id, MoPubAdPosition.TopCenter);
			MoPub.showBanner(id, false);

			bCallExitBanner = false;
			bExitBannerCallLock = false;
		
			ToggleExitBanner(false);
		}
	}

	public static void ToggleExitBanner(bool show)
	{
		string id = DeviceSize.isPhone() ? GameConstants.mopubExitBannerID_Phone : GameConstants.mopubExitBannerID_Tab;
		MoPub.showBanner(id, show);
    }
    
    public static void RequestInterstitial()
    {
        // Needs all four conditions: nothing loaded, no purchase, no load pending and a network
        // connection. A call while a load is pending does nothing.
        if (!isInterstitialLoaded && !isNoAdsPurchased && !isInterstitialRequested && Application.internetReachability != NetworkReachability.NotReachable)
        {
            isInterstitialRequested = true;
            Debug.Log("request interstitial");
            Supersonic.Agent.loadInterstitial();
        }   
    }
    
	public static void ShowInterstitial()
	{
        // Does not request a new ad when none is ready. If the timer is short of the interval, it
        // only logs, and a later call can show the same loaded ad.
        if (isInterstitialLoaded && !isNoAdsPurchased && Supersonic.Agent.isInterstitialReady())
        {
            if (interstitialTimer >= GameConstants.interstitialTimer)
            {
                Supersonic.Agent.showInterstitial();
            }
            else
            {
                Debug.Log("Let Timer Pass: " + interstitialTimer);
            }
        }
	}

	public static void InitRewardedVideo()
	{
    }
	
	public static void RequestRewardedVideo()
	{
    }

	public static void ShowRewardedVideo()
	{
        // Each attempt clears isRewardRecieved first, so the caller can tell from it whether this
        // video was finished.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            isRewardRecieved = false;
            ShowOptions ops = new ShowOptions();
            ops.resultCallback = HandleShowResult;

            if (Advertisement.IsReady(GameConstants.unityRewardZoneID))
            {
                Advertisement.Show(GameConstants.unityRewardZoneID, ops);
                // Marks a video as being shown; HandleShowResult clears it on Finished or Failed
                // but not on Skipped.
                isRewardVideoLoaded = true;
            }
            else
            {
                EtceteraAndroid.showToast("No video ad available now. Please try again later", false);
            }
        }
        else
        {
            EtceteraAndroid.showToast("No Internet Connection", false);
        }
    }

    private static void HandleShowResult(ShowResult result)
    {
        // Only a finished view grants the tattoo unlock and restarts the interstitial interval, so
        // a rewarded view also delays the next interstitial.
        switch (result)
        {
            case ShowResult.Finished:
                isRewardRecieved = true;
                interstitialTimer = 0;
                TattooLockManager.RecieveVideoRewardTattooUnlock();
                isRewardVideoLoaded = false;
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                isRewardVideoLoaded = false;
                break;
        }
    }
    
    #region Ads Listener

    //Mopub

    static void HandleOnRewardLoadedEvent(string adUnitId)
    {
        isRewardRecieved = false;
        MoPubManager.onRewardedVideoLoadedEvent -= HandleOnRewardLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoExpiredEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoFailedToPlayEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoReceivedRewardEvent -= HandleRewardRecievedEvent; 
        isRewardVideoLoaded = true;
    }

    static void HandleOnRewardFailedEvent(string adUnitId)
    {
        // Each rewarded listener detaches all five rewarded events, so whichever event fires first
        // ends the subscription.
        MoPubManager.onRewardedVideoLoadedEvent -= HandleOnRewardLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoExpiredEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoFailedToPlayEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoReceivedRewardEvent -= HandleRewardRecievedEvent;
        isRewardVideoLoaded = false;
    }

    static void HandleRewardRecievedEvent(MoPubManager.RewardedVideoData rewardedVideoData)
    {
        // Same reward path as the Finished case in HandleShowResult: grant, reset the timer, then
        // mark no video loaded.
        isRewardRecieved = true;
        interstitialTimer = 0;
        MoPubManager.onRewardedVideoLoadedEvent -= HandleOnRewardLoadedEvent;
        MoPubManager.onRewardedVideoFailedEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoExpiredEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoFailedToPlayEvent -= HandleOnRewardFailedEvent;
        MoPubManager.onRewardedVideoReceivedRewardEvent -= HandleRewardRecievedEvent;
        TattooLockManager.RecieveVideoRewardTattooUnlock();
        isRewardVideoLoaded = false;
    }

    /// <summary>
    /// One-shot: the first load or fail event for the banner removes both handlers, so repeated
    /// CreateBanner calls do not pile up subscriptions.
    /// </summary>
    static void HandleonAdLoadedEvent(float height)
    {
		MoPubManager.onAdLoadedEvent -= HandleonAdLoadedEvent;
		MoPubManager.onAdFailedEvent -= HandleonAdFailedEvent;
    }

    static void HandleonAdFailedEvent(string s)
    {
        MoPubManager.onAdLoadedEvent -= HandleonAdLoadedEvent;
        MoPubManager.onAdFailedEvent -= HandleonAdFailedEvent;
    }

	static void HandleonExitAdLoadedEvent(float height)
	{
		MoPubManager.onAdLoadedEvent -= HandleonExitAdLoadedEvent;
		MoPubManager.onAdFailedEvent -= HandleonExitAdFailedEvent;

		// Same check as Update, so a banner that loads while the Intro scene is active is hidden
		// at once.
		if(ScenesManager.IsScene(GameScenes.Intro) && !bExitBannerCallLock && !bCallExitBanner)
		{
			ToggleExitBanner(false);
		}
			
	}
	
	static void HandleonExitAdFailedEvent(string s)
	{
		MoPubManager.onAdLoadedEvent -= HandleonExitAdLoadedEvent;
		MoPubManager.onAdFailedEvent -= HandleonExitAdFailedEvent;
	}

    /// <summary>
    /// Same flag handling as the Supersonic load-failure event: nothing loaded and nothing pending.
    /// </summary>
    static void HandleonInterstitialFailedEvent(string s)
    {
        MoPubManager.onInterstitialFailedEvent -= HandleonInterstitialFailedEvent;
        MoPubManager.onInterstitialLoadedEvent -= HandleonInterstitialLoadedEvent;
		isInterstitialLoaded = false;
        isInterstitialRequested = false;
    }

    static void HandleonInterstitialLoadedEvent(string adUnitId)
    {
        MoPubManager.onInterstitialFailedEvent -= HandleonInterstitialFailedEvent;
        MoPubManager.onInterstitialLoadedEvent -= HandleonInterstitialLoadedEvent;
		isInterstitialLoaded = true;
        isInterstitialRequested = false;
    }

	/// <summary>
	/// Like the Supersonic close event, it restarts the interval but does not request a new ad.
	/// </summary>
	static void HandleOnInterstitialDismissedEvent(string adUnitId)
    {
        interstitialTimer = 0;
        MoPubManager.onInterstitialDismissedEvent -= HandleOnInterstitialDismissedEvent;
		isInterstitialLoaded = false;
    }

    #endregion

    public static void AdsPurchaseProcess()
    {
        // Only the regular banner for this device size is destroyed; saving the flag makes later
        // create, request and show calls do nothing.
        string bannerID = DeviceSize.isPhone() ? GameConstants.mopubBannerID_Phone : GameConstants.mopubBannerID_Tab;
        MoPub.destroyBanner(bannerID);
        isNoAdsPurchased = true;
    }




	void Update()
	{
		// Runs every frame, so another script has to set bCallExitBanner or bExitBannerCallLock
		// before a shown exit banner can stay visible in Intro.
		if(ScenesManager.IsScene(GameScenes.Intro) && !bExitBannerCallLock && !bCallExitBanner)
		{
			ToggleExitBanner(false);
		}
    }

	void FixedUpdate()
	{
        // After a purchase the timer stops growing. Inside FixedUpdate, Time.deltaTime returns the
        // fixed step, so the timer counts real physics-step seconds.
        if (isNoAdsPurchased)
            return;

        interstitialTimer += Time.deltaTime;
	}

    #endregion
}
