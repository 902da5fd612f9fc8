/*
 * Drives the intro screen. Awake creates the exit banner and sets up install tracking. Start logs
 * the game start, the data version and the device language, clears the exit-banner flags, asks for
 * a Google Plus sign-in, starts a Flurry session and plays the menu music. The Escape key toggles
 * an exit popup. The public methods are button handlers that continue to the main menu, quit,
 * dismiss the popup or open a store page.
 */
using Prime31;
using UnityEngine;

public class Intro : MonoBehaviour {

    public GameObject exitPopup;

    bool bExitPopupShown = false;
    /// <summary>
    /// Static, so the sign-in is requested at most once per process, even when the intro scene
    /// loads again.
    /// </summary>
    static bool isSignInCalled = false;

    void Awake()
    {
        AdMaker.CreateExitBanner ();
        InitAppsFlyer ();
    }

	void Start () {
        GAHelper.LogRichEvent ("Start Game");

        // Both exit-banner flags are cleared on every start, so a banner state left from an
        // earlier visit does not carry over.
        AdMaker.bCallExitBanner = false;
        AdMaker.bExitBannerCallLock = false;
        // If sign-in fails, the static flag stays set and no further attempt is made in this
        // process.
        if (!GooglePlus.IsSignedIn() && !isSignInCalled)
        {
            Debug.Log("Google Plus - not signed in: ");
            isSignInCalled = true;
            GooglePlus.SignIn();
        }
        FlurryAnalytics.startSession(GameConstants.flurryAPIKey, false);
        SoundManager.PlaySound (GameSounds.MenuSound);
        GAHelper.LogEvent("DataVersion", GameConstants.CustomerDataVersion.ToString());
        GAHelper.LogEvent("Game Language", "Language Used", Application.systemLanguage.ToString(), 1);
    }

    void InitAppsFlyer()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APPSFLYER_APP_ID");
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks");
    }

	public void TapToContinue ()
	{
		GAHelper.LogEvent("Game Start", "Tap");
		ScenesManager.OpenScene (GameScenes.MainMenu);
	}

    public void ExitYes()
    {
        Application.Quit();
    }
    /// <summary>
    /// Closes the popup and clears the banner flags, the same as the second Escape press.
    /// </summary>
    public void ExitNo()
    {
        bExitPopupShown = false;
        AdMaker.bCallExitBanner = false;
        AdMaker.bExitBannerCallLock = false;
        exitPopup.SetActive(false);
    }

    public void StaticExitBanner()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=air.com.ralnovan.starfashiondesigner&referrer=utm_source%3Dexit_banner%26utm_campaign%3Dftds");
    }

    void Update()
    {
        // The first press shows the popup and the exit banner and sets both banner flags. The next
        // press clears the flags and hides the popup but does not call ToggleExitBanner(false).
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!bExitPopupShown)
            {
                exitPopup.SetActive(true);
                AdMaker.bCallExitBanner = true;
                AdMaker.bExitBannerCallLock = true;
                AdMaker.ToggleExitBanner(true);
                bExitPopupShown = true;
            }
            else
            {
                bExitPopupShown = false;
                AdMaker.bCallExitBanner = false;
                AdMaker.bExitBannerCallLock = false;
                exitPopup.SetActive(false);
            }
        }
    }
}
