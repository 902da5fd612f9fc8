/*
 * Holds the game's shared settings as statics. Fixed strings and SDK and achievement identifiers
 * are plain fields. Player progress lives in properties that read or write PlayerPrefs on every
 * access and keep no cached copy, so a value set anywhere is what the next get sees anywhere else.
 * The plain fields go back to their initializers on each launch. Each property stores under a key
 * spelled like its own name, so changing a key string orphans whatever was already saved under the
 * old one. Flags go through PlayerPrefsX, while numbers and text use PlayerPrefs directly with
 * fixed fallbacks.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour, yet every member is static. Callers go through the class name, and
/// no instance or scene object is needed to read or change these values.
/// </summary>
public class GameConstants : MonoBehaviour {

	#region Application settings

	public static int pnsID = 95;
	public static string interstitialLink = "http://s01.ads.example/games/init?game_id=std_android";
	public static string moreGamesLink = "http://www.moregames.example/?utm_source=game&utm_medium=fab_tattoo_design_studio_android&utm_campaign=android_more_games";
	public static string rateUsLink = "market://details?id=com.ralnovan.fabtattoodesignstudio";
	/// <summary>
	/// These three are not persisted: they start at 0 and false on each launch and hold their value
	/// only while the process runs.
	/// </summary>
	public static int interstitialFreq;
	public static bool bIncentivizedRatingActive;
	public static bool isURLOpened;

	#endregion

	#region Achievement data

	//PLAYERPREFS KEYS

	static public bool achieved_FirstTattoo{
		// Each achievement flag is stored under a key that matches its property name, so once set
		// true it stays true across launches until something writes false.
		get{return PlayerPrefsX.GetBool("achieved_FirstTattoo");}
		set{PlayerPrefsX.SetBool("achieved_FirstTattoo",value);}
	}
	static public bool achieved_First5StarsMemory{
		get{return PlayerPrefsX.GetBool("achieved_First5StarsMemory");}
		set{PlayerPrefsX.SetBool("achieved_First5StarsMemory",value);}
	}
	static public bool achieved_20Customers{
		get{return PlayerPrefsX.GetBool("achieved_20Customers");}
		set{PlayerPrefsX.SetBool("achieved_20Customers",value);}
	}
	static public bool achieved_50Customers{
		get{return PlayerPrefsX.GetBool("achieved_50Customers");}
		set{PlayerPrefsX.SetBool("achieved_50Customers",value);}
	}
	static public bool achieved_100Customers{
		get{return PlayerPrefsX.GetBool("achieved_100Customers");}
		set{PlayerPrefsX.SetBool("achieved_100Customers",value);}
	}
	static public bool achieved_5StarsAllMemories{
		get{return PlayerPrefsX.GetBool("achieved_5StarsAllMemories");}
		set{PlayerPrefsX.SetBool("achieved_5StarsAllMemories",value);}
	}
	static public bool achieved_UnlockAllTattoos{
		get{return PlayerPrefsX.GetBool("achieved_UnlockAllTattoos");}
		set{PlayerPrefsX.SetBool("achieved_UnlockAllTattoos",value);}
	}
	static public bool achieved_RetryALevel{
		get{return PlayerPrefsX.GetBool("achieved_RetryALevel");}
		set{PlayerPrefsX.SetBool("achieved_RetryALevel",value);}
	}
	static public bool achieved_5StarsAllLevels{
		get{return PlayerPrefsX.GetBool("achieved_5StarsAllLevels");}
		set{PlayerPrefsX.SetBool("achieved_5StarsAllLevels",value);}
	}
	static public bool achieved_5StarsAnyTattoo{
		get{return PlayerPrefsX.GetBool("achieved_5StarsAnyTattoo");}
		set{PlayerPrefsX.SetBool("achieved_5StarsAnyTattoo",value);}
	}

	// Google Achievement ID

	public static string achievement_FirstTattoo 	   = "YOUR_ACHIEVEMENT_ID_FIRST_TATTOO";
	/// <summary>
	/// Each ID here pairs by its suffix with one achieved_ flag above, and it is the string that
	/// GooglePlus.Achievement hands to the unlock call.
	/// </summary>
	public static string achievement_First5StarsMemory = "YOUR_ACHIEVEMENT_ID_FIRST_5_STARS_MEMORY";
	public static string achievement_20Customers	   = "YOUR_ACHIEVEMENT_ID_20_CUSTOMERS";
	public static string achievement_50Customers	   = "YOUR_ACHIEVEMENT_ID_50_CUSTOMERS";
	public static string achievement_100Customers	   = "YOUR_ACHIEVEMENT_ID_100_CUSTOMERS";
	public static string achievement_5StarsAllMemories = "YOUR_ACHIEVEMENT_ID_5_STARS_ALL_MEMORIES";
	public static string achievement_UnlockAllTattoos  = "YOUR_ACHIEVEMENT_ID_UNLOCK_ALL_TATTOOS";
	public static string achievement_RetryALevel	   = "YOUR_ACHIEVEMENT_ID_RETRY_A_LEVEL";
	public static string achievement_5StarsAllLevels   = "YOUR_ACHIEVEMENT_ID_5_STARS_ALL_LEVELS";
	public static string achievement_5StarsAnyTattoo   = "YOUR_ACHIEVEMENT_ID_5_STARS_ANY_TATTOO";
                                                       
    #endregion
	
	#region Game Data

	// Storylines
	static public bool isStorySeen{
		get{return PlayerPrefsX.GetBool("isStorySeen");}
		set{PlayerPrefsX.SetBool("isStorySeen",value);}
	}

	//Tutorial System
	static public bool isFirstTutorialSeen{
		get{return PlayerPrefsX.GetBool("isFirstTutorialSeen");}
		set{PlayerPrefsX.SetBool("isFirstTutorialSeen",value);}
	}
	static public bool isFirstFreeplayTutorialSeen{
		get{return PlayerPrefsX.GetBool("isFirstFreeplayTutorialSeen");}
		set{PlayerPrefsX.SetBool("isFirstFreeplayTutorialSeen",value);}
	}
	static public bool isGameRated{
		get{return PlayerPrefsX.GetBool("isGameRated");}
		set{PlayerPrefsX.SetBool("isGameRated",value);}
	}
	static public bool isMemoryTutorialSeen{
		get{return PlayerPrefsX.GetBool("isMemoryTutorialSeen");}
		set{PlayerPrefsX.SetBool("isMemoryTutorialSeen",value);}
	}
	static public bool askLocationPermission{
		get{return PlayerPrefsX.GetBool("askLocationPermission");}
		set{PlayerPrefsX.SetBool("askLocationPermission",value);}
	}
	static public bool askStoragePermission{
		get{return PlayerPrefsX.GetBool("askStoragePermission");}
		set{PlayerPrefsX.SetBool("askStoragePermission",value);}
	}

	// Page access
	static public bool Page01Accessed{
		// The page flags pass false as an explicit fallback for keys never written, while the
		// flags above rely on PlayerPrefsX's own default.
		get{return PlayerPrefsX.GetBool("Page01Accessed",false);}
		set{PlayerPrefsX.SetBool("Page01Accessed",value);}
	}
	static public bool Page02Accessed{
		get{return PlayerPrefsX.GetBool("Page02Accessed",false);}
		set{PlayerPrefsX.SetBool("Page02Accessed",value);}
	}
	static public bool Page03Accessed{
		get{return PlayerPrefsX.GetBool("Page03Accessed",false);}
		set{PlayerPrefsX.SetBool("Page03Accessed",value);}
	}
	static public bool Page04Accessed{
		get{return PlayerPrefsX.GetBool("Page04Accessed",false);}
		set{PlayerPrefsX.SetBool("Page04Accessed",value);}
	}
	static public bool Page05Accessed{
		get{return PlayerPrefsX.GetBool("Page05Accessed",false);}
		set{PlayerPrefsX.SetBool("Page05Accessed",value);}
	}

	//Star count for pages
	static public int StarCountForPage02{
		// A star count returns its coded fallback only until a value is stored; after that the
		// stored number wins, even if the fallback in code is changed. Pages 02 to 05 fall back to
		// 35, 70, 105 and 140, rising in steps of 35. Pages 06 to 13 restart at 25 and rise by 5
		// up to 60, so page 09 falls back to 40.
		get{return PlayerPrefs.GetInt("StarCountForPage02",35);}
		// PlayerPrefs setters write through without calling PlayerPrefs.Save, so a new value
		// reaches disk when Unity next flushes PlayerPrefs, as on a normal quit.
		set{PlayerPrefs.SetInt("StarCountForPage02",value);}
	}
	static public int StarCountForPage03{
		get{return PlayerPrefs.GetInt("StarCountForPage03",70);}
		set{PlayerPrefs.SetInt("StarCountForPage03",value);}
	}
	static public int StarCountForPage04{
		get{return PlayerPrefs.GetInt("StarCountForPage04",105);}
		set{PlayerPrefs.SetInt("StarCountForPage04",value);}
	}
	static public int StarCountForPage05{
		get{return PlayerPrefs.GetInt("StarCountForPage05",140);}
		set{PlayerPrefs.SetInt("StarCountForPage05",value);}
	}
	static public int StarCountForPage06{
		get{return PlayerPrefs.GetInt("StarCountForPage06",25);}
		set{PlayerPrefs.SetInt("StarCountForPage06",value);}
	}
	static public int StarCountForPage07{
		get{return PlayerPrefs.GetInt("StarCountForPage07",30);}
		set{PlayerPrefs.SetInt("StarCountForPage07",value);}
	}
	static public int StarCountForPage08{
		get{return PlayerPrefs.GetInt("StarCountForPage08",35);}
		set{PlayerPrefs.SetInt("StarCountForPage08",value);}
	}
	static public int StarCountForPage09{
		get{return PlayerPrefs.GetInt("StarCountForPage09",40);}
		set{PlayerPrefs.SetInt("StarCountForPage09",value);}
	}
	static public int StarCountForPage10{
		get{return PlayerPrefs.GetInt("StarCountForPage10",45);}
		set{PlayerPrefs.SetInt("StarCountForPage10",value);}
	}
	static public int StarCountForPage11{
		get{return PlayerPrefs.GetInt("StarCountForPage11",50);}
		set{PlayerPrefs.SetInt("StarCountForPage11",value);}
	}
	static public int StarCountForPage12{
		get{return PlayerPrefs.GetInt("StarCountForPage12",55);}
		set{PlayerPrefs.SetInt("StarCountForPage12",value);}
	}
	static public int StarCountForPage13{
		get{return PlayerPrefs.GetInt("StarCountForPage13",60);}
		set{PlayerPrefs.SetInt("StarCountForPage13",value);}
	}

	//IAP Price
	static public string IAP_Price {
		// The fallback price applies only until IAPHelper's product query stores the price of the
		// first product it gets back. After that the stored price persists across launches, even
		// when no new query succeeds.
		get{return PlayerPrefs.GetString("IAP_Price","$3.99");}
		set{PlayerPrefs.SetString("IAP_Price",value);}
	}
	static public string PNSRegistrationID {
		get{return PlayerPrefs.GetString("PNSRegistrationID");}
		set{PlayerPrefs.SetString("PNSRegistrationID",value);}
	}

	//VERSION DATA
	static public int CustomerDataVersion{
		// The three data version numbers have no fallback, so they read 0 on a fresh install until
		// written. The application version string falls back to "1.0" instead.
		get{return PlayerPrefs.GetInt("CustomerDataVersion");}
		set{PlayerPrefs.SetInt("CustomerDataVersion",value);}
	}
	static public int CustomerDetailsVersion{
		get{return PlayerPrefs.GetInt("CustomerDetailsVersion");}
		set{PlayerPrefs.SetInt("CustomerDetailsVersion",value);}
	}
	static public int TattooUnlockVersion{
		get{return PlayerPrefs.GetInt("TattooUnlockVersion");}
		set{PlayerPrefs.SetInt("TattooUnlockVersion",value);}
	}
	static public string currentApplicationVersion{
		get{return PlayerPrefs.GetString("currentApplicationVersion","1.0");}
		set{PlayerPrefs.SetString("currentApplicationVersion",value);}
	}

	// Interstitial timer
	static public int interstitialTimer{
		// Persisted with a fallback of 60, unlike interstitialFreq, which is a plain field that
		// resets on every launch.
		get{return PlayerPrefs.GetInt("interstitialTimer",60);}
		set{PlayerPrefs.SetInt("interstitialTimer",value);}
	}

	#endregion

	#region Third Party SDK TIDS

	public static string unityRewardZoneID = "YOUR_UNITY_REWARD_ZONE_ID";

	public static string flurryAPIKey = "YOUR_FLURRY_API_KEY"; 
	
	/// <summary>
	/// These IDs are plain strings read by the ad code at runtime. Each _Phone field has a matching
	/// _Tab field, giving one ID per device class.
	/// </summary>
	public static string mopubBannerID_Phone		= "YOUR_MOPUB_BANNER_ID_PHONE";
	public static string mopubBannerID_Tab			= "YOUR_MOPUB_BANNER_ID_TAB";
	public static string mopubInterstitialID_Phone	= "YOUR_MOPUB_INTERSTITIAL_ID_PHONE";
	public static string mopubInterstitialID_Tab	= "YOUR_MOPUB_INTERSTITIAL_ID_TAB";
	public static string mopubExitBannerID_Phone	= "YOUR_MOPUB_EXIT_BANNER_ID_PHONE";
	public static string mopubExitBannerID_Tab		= "YOUR_MOPUB_EXIT_BANNER_ID_TAB";
	public static string admobThinBannerID_Phone	= "YOUR_ADMOB_THIN_BANNER_ID_PHONE";
	public static string admobThinBannerID_Tab		= "YOUR_ADMOB_THIN_BANNER_ID_TAB";
	
	public static string rewardedVideo_Phone		= "YOUR_REWARDED_VIDEO_ID_PHONE";
	public static string rewardedVideo_Tab			= "YOUR_REWARDED_VIDEO_ID_TAB";
	
	public static string SuperSonicApplicationKey	= "YOUR_SUPERSONIC_APP_KEY";
	
    //3rd parties
	public static string IAP_UnlockAllTattoosAndRemoveAds = "com.ralnovan.ftds.unlockall.removead"; //Google Play

	#endregion
}
