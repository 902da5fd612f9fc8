/*
 * Holds the game's shared state as static members that other scripts read and write directly; the
 * class has no instance behaviour. The plain static fields carry the current session, such as the
 * chosen customer, body, tattoo, colour, mode and description text, and they return to their
 * defaults on every launch. The static properties call PlayerPrefs or PlayerPrefsX on every get
 * and set, so their values persist between runs and nothing is cached in memory. For the array
 * properties, only the setter writes to storage, so a changed element is saved only when the whole
 * array is assigned back. The static constructor builds the colour-tracking collections, turns
 * sound on and fills the fixed list of memory tattoo customer numbers.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameplayConstants : MonoBehaviour
{
	/// <summary>
	/// Runs once, before any static member is first used. C# runs the static field initializers
	/// before this body, so the three dictionaries below are created by their initializers and then
	/// replaced here. isSoundOn has no initializer, so this is where it becomes true.
	/// </summary>
	static GameplayConstants ()
	{
		currentColorsUsed = new Dictionary<int, List<string>>();
		SavedUsedColors = new Dictionary<int, List<string>>();
		allFinalGameplayShades = new Dictionary<Color, Dictionary<int, List<string>>>();

		isSoundOn = true;

		// Builds the ascending list that becomes allMemoryTattooCustomers. It holds 40 customer
		// numbers, from 4 up to 100.
		List<int> temp = new List<int>();

		temp.Add (4);
		temp.Add (6);
		temp.Add (10);
		temp.Add (12);
		temp.Add (17);
		temp.Add (18);
		temp.Add (21);
		temp.Add (24);
		temp.Add (27);
		temp.Add (29);
		temp.Add (30);
		temp.Add (33);
		temp.Add (36);
		temp.Add (39);
		temp.Add (42);
		temp.Add (44);
		temp.Add (45);
		temp.Add (48);
		temp.Add (51);
		temp.Add (54);
		temp.Add (57);
		temp.Add (59);
		temp.Add (60);
		temp.Add (63);
		temp.Add (66);
		temp.Add (69);
		temp.Add (71);
		temp.Add (72);
		temp.Add (74);
		temp.Add (75);
		temp.Add (78);
		temp.Add (81);
		temp.Add (83);
		temp.Add (84);
		temp.Add (87);
		temp.Add (92);
		temp.Add (93);
		temp.Add (96);
		temp.Add (99);
		temp.Add (100);
		allMemoryTattooCustomers = temp;
		// AllColorsUsed has no field initializer, so it exists only from this point and starts
		// empty.
		AllColorsUsed = new List<Color> ();
	}

	/// <summary>
	/// One-based: in customer mode GameplayManager subtracts 1 before indexing allCustomers, so the
	/// default 1 selects allCustomers[0].
	/// </summary>
	public static int currentCustomerID = 1;
	/// <summary>
	/// GameplayManager uses this value as the allCustomers index without subtracting 1, so the
	/// default 1 selects allCustomers[1].
	/// </summary>
	public static int currentFreeplayBodyID = 1;
	public static int totalCustomerCount = 100;

	/// <summary>
	/// The fields from here to currentGameMode live only in memory, so each launch starts from
	/// these defaults rather than from saved values.
	/// </summary>
	public static bool isTattooPlaced = false;
	public static Color currentColor = Color.blue;
	public static int currentPalette = 1;
	public static string currentColorID = "A";
	public static BodyPart currentBody;
	public static Tattoo currentTattoo;
	public static GameModes currentGameMode;
	
	public static bool bIsCurrentDescriptionVisual = false;
	public static string currentTattooDesciptionText = "Tattoo Needed";
	public static string currentVisualImageName = "i1";
	public static string currentColorDescriptionText = "Make it Red";

	/// <summary>
	/// Stored in PlayerPrefs without an explicit default, so it reads 0 until it is first written.
	/// </summary>
	public static int lastSavedCustomer {
		get { return PlayerPrefs.GetInt ("lastSavedCustomer");}
		set { PlayerPrefs.SetInt ("lastSavedCustomer", value);}
	}

	public static List <int> currentColorPalettesUsed = new List<int> ();
	/// <summary>
	/// Keyed by palette number, as GameplayManager.CalculateScores treats keys 1 to 10 as palettes.
	/// GameplayManager clears it in Awake and replaces the whole dictionary with FloodFiller's
	/// result when scoring.
	/// </summary>
	public static Dictionary<int, List<string>> currentColorsUsed = new Dictionary<int, List<string>>();

	/// <summary>
	/// Reassigned by the static constructor after this initializer runs.
	/// </summary>
	public static Dictionary<int, List<string>> SavedUsedColors = new Dictionary<int, List<string>>();
	/// <summary>
	/// Nests the same palette-to-strings shape under a Color key, and is also reassigned by the
	/// static constructor.
	/// </summary>
	public static Dictionary<Color, Dictionary<int, List<string>>> allFinalGameplayShades = new Dictionary<Color, Dictionary<int, List<string>>>();

	/// <summary>
	/// Computes the sum fresh on each read, because nothing is cached. The loop calls the
	/// allCustomerStars getter once for the length check and once for each element, so storage is
	/// read about twice per entry. If the stored array has no entries, the sum is 0. For example, a
	/// stored {3, 5, 0} gives 8.
	/// </summary>
	public static int totalStars{

		get{ 
			int value = 0;

			for(int i = 0; i < allCustomerStars.Length; i++)
			{
				value += allCustomerStars [i];
			}
			return value;
		}

	}
	
	public static string CrossPromo01 = "https://play.google.com/store/apps/details?id=air.com.ralnovan.starfashiondesigner&referrer=utm_source%3Dalso%26utm_campaign%3Dsfd_android_also";
	public static string CrossPromo02 = "https://play.google.com/store/apps/details?id=air.com.ralnovan.bffhsfashion&referrer=utm_source%3Dalso%26utm_campaign%3Dbff1_android_also";
	public static string CrossPromo03 = "https://play.google.com/store/apps/details?id=com.ralnovan.fashiondiva&referrer=utm_source%3Dalso%26utm_campaign%3Dfd_android_also";

	/// <summary>
	/// Stored as a float, and it reads 0 until the first write.
	/// </summary>
	public static float extraColorsPunishValue {
		get { return PlayerPrefs.GetFloat ("extraColorsPunishValue", 0f);}
		set { PlayerPrefs.SetFloat ("extraColorsPunishValue", value);}
	}

	/// <summary>
	/// Persists through PlayerPrefsX, and it reads false until the first write.
	/// </summary>
	public static bool isPenModeSelected {
		get { return (PlayerPrefsX.GetBool("isPenModeSelected", false));}
		set { PlayerPrefsX.SetBool("isPenModeSelected", value);}
	}

	/// <summary>
	/// In memory only. GameplayManager.OnApplicationFocus reads it together with the state of the
	/// save-image screen.
	/// </summary>
	public static bool isGamePaused = false;
	/// <summary>
	/// Not persisted, so the static constructor sets it back to true on every launch.
	/// </summary>
	public static bool isSoundOn;

	/// <summary>
	/// Has no explicit default, so it reads 0 until the first write.
	/// </summary>
	public static int totalCustomersAttendedAtleastOnce {
		get { return PlayerPrefs.GetInt ("totalCustomersAttendedAtleastOnce");}
		set { PlayerPrefs.SetInt ("totalCustomersAttendedAtleastOnce", value);}
	}

	/// <summary>
	/// Each street has its own key with an explicit default of 0, and writing one counter leaves
	/// the others unchanged.
	/// </summary>
	public static int totalCustomersAttendedOnceStreet01 {
		get { return PlayerPrefs.GetInt ("totalCustomersAttendedOnceStreet01",0);}
		set { PlayerPrefs.SetInt ("totalCustomersAttendedOnceStreet01", value);}
	}
	public static int totalCustomersAttendedOnceStreet02 {
		get { return PlayerPrefs.GetInt ("totalCustomersAttendedOnceStreet02",0);}
		set { PlayerPrefs.SetInt ("totalCustomersAttendedOnceStreet02", value);}
	}
	public static int totalCustomersAttendedOnceStreet03 {
		get { return PlayerPrefs.GetInt ("totalCustomersAttendedOnceStreet03",0);}
		set { PlayerPrefs.SetInt ("totalCustomersAttendedOnceStreet03", value);}
	}
	public static int totalCustomersAttendedOnceStreet04 {
		get { return PlayerPrefs.GetInt ("totalCustomersAttendedOnceStreet04",0);}
		set { PlayerPrefs.SetInt ("totalCustomersAttendedOnceStreet04", value);}
	}
	public static int totalCustomersAttendedOnceStreet05 {
		get { return PlayerPrefs.GetInt ("totalCustomersAttendedOnceStreet05",0);}
		set { PlayerPrefs.SetInt ("totalCustomersAttendedOnceStreet05", value);}
	}

	/// <summary>
	/// Holds every customer's stars in one stored array. To change one entry, read the array,
	/// change it and assign it back, because only the setter writes to storage. totalStars sums
	/// this array.
	/// </summary>
	public static int[] allCustomerStars {
		get { return PlayerPrefsX.GetIntArray("allCustomerStars");}
		set { PlayerPrefsX.SetIntArray("allCustomerStars", value);}
	}

	private static int street1PlayersSequence = 0;

	/// <summary>
	/// The flags from here to isTouchGlowShown each use their own key, so marking one flag does not
	/// mark any other.
	/// </summary>
	public static bool isNotFirstPlay{ 
		get { return PlayerPrefsX.GetBool("isNotFirstPlay");}
		set { PlayerPrefsX.SetBool("isNotFirstPlay", value);}
	}

	public static bool isTouchTutShown{ 
		get { return PlayerPrefsX.GetBool("isTouchTutShown");}
		set { PlayerPrefsX.SetBool("isTouchTutShown", value);}
	}
	public static bool isPenTutShown{ 
		get { return PlayerPrefsX.GetBool("isPenTutShown");}
		set { PlayerPrefsX.SetBool("isPenTutShown", value);}
	}
	public static bool isPenGlowShown{ 
		get { return PlayerPrefsX.GetBool("isPenGlowShown");}
		set { PlayerPrefsX.SetBool("isPenGlowShown", value);}
	}
	public static bool isTouchGlowShown{ 
		get { return PlayerPrefsX.GetBool("isTouchGlowShown");}
		set { PlayerPrefsX.SetBool("isTouchGlowShown", value);}
	}

	public static int customerDynamicDataVersion {
		get { return PlayerPrefs.GetInt ("customerDynamicDataVersion");}
		set { PlayerPrefs.SetInt ("customerDynamicDataVersion", value);}
	}

	/// <summary>
	/// Reads 0 until the first write, following the PlayerPrefs.GetInt default.
	/// </summary>
	public static int saveImageCounter {
		get { return PlayerPrefs.GetInt ("saveImageCounter");}
		set { PlayerPrefs.SetInt ("saveImageCounter", value);}
	}

	/// <summary>
	/// Each of the ten categories from Animal to Tribal has its own separate key for video costs,
	/// for videos remaining, for locked flags and for unlock costs. No code here ties the lengths
	/// or indices of these arrays together.
	/// </summary>
	public static int[] AnimalVideoCosts {
		get { return PlayerPrefsX.GetIntArray("AnimalVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("AnimalVideoCosts", value);}
	}
	public static int[] BirdVideoCosts {
		get { return PlayerPrefsX.GetIntArray("BirdVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("BirdVideoCosts", value);}
	}
	public static int[] ButterflyVideoCosts {
		get { return PlayerPrefsX.GetIntArray("ButterflyVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("ButterflyVideoCosts", value);}
	}
	public static int[] FantasyVideoCosts {
		get { return PlayerPrefsX.GetIntArray("FantasyVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("FantasyVideoCosts", value);}
	}
	public static int[] FlowerVideoCosts {
		get { return PlayerPrefsX.GetIntArray("FlowerVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("FlowerVideoCosts", value);}
	}
	public static int[] GeometryVideoCosts {
		get { return PlayerPrefsX.GetIntArray("GeometryVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("GeometryVideoCosts", value);}
	}
	public static int[] HeartVideoCosts {
		get { return PlayerPrefsX.GetIntArray("HeartVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("HeartVideoCosts", value);}
	}
	public static int[] MarineVideoCosts {
		get { return PlayerPrefsX.GetIntArray("MarineVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("MarineVideoCosts", value);}
	}
	public static int[] SkullVideoCosts {
		get { return PlayerPrefsX.GetIntArray("SkullVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("SkullVideoCosts", value);}
	}
	public static int[] TribalVideoCosts {
		get { return PlayerPrefsX.GetIntArray("TribalVideoCosts", 0, 0);}
		set { PlayerPrefsX.SetIntArray("TribalVideoCosts", value);}
	}

	/// <summary>
	/// These remaining-count arrays follow the same per-category pattern as the cost arrays above,
	/// again with one key per category.
	/// </summary>
	public static int[] AnimalVideoRemain {
		get { return PlayerPrefsX.GetIntArray("AnimalVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("AnimalVideoRemain", value);}
	}
	public static int[] BirdVideoRemain {
		get { return PlayerPrefsX.GetIntArray("BirdVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("BirdVideoRemain", value);}
	}
	public static int[] ButterflyVideoRemain {
		get { return PlayerPrefsX.GetIntArray("ButterflyVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("ButterflyVideoRemain", value);}
	}
	public static int[] FantasyVideoRemain {
		get { return PlayerPrefsX.GetIntArray("FantasyVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("FantasyVideoRemain", value);}
	}
	public static int[] FlowerVideoRemain {
		get { return PlayerPrefsX.GetIntArray("FlowerVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("FlowerVideoRemain", value);}
	}
	public static int[] GeometryVideoRemain {
		get { return PlayerPrefsX.GetIntArray("GeometryVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("GeometryVideoRemain", value);}
	}
	public static int[] HeartVideoRemain {
		get { return PlayerPrefsX.GetIntArray("HeartVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("HeartVideoRemain", value);}
	}
	/// <summary>
	/// The key for this category is spelled "MarineLife" here and in MarineLifeUnlockCost, but
	/// "Marine" in MarineVideoCosts, MarineLocked and FreeplayMarineUnlockCost. Each property reads
	/// only its own key, so callers must use the exact property they mean.
	/// </summary>
	public static int[] MarineLifeVideoRemain {
		get { return PlayerPrefsX.GetIntArray("MarineLifeVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("MarineLifeVideoRemain", value);}
	}
	public static int[] SkullVideoRemain {
		get { return PlayerPrefsX.GetIntArray("SkullVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("SkullVideoRemain", value);}
	}
	public static int[] TribalVideoRemain {
		get { return PlayerPrefsX.GetIntArray("TribalVideoRemain", 0, 0);}
		set { PlayerPrefsX.SetIntArray("TribalVideoRemain", value);}
	}

	/// <summary>
	/// Lock states are stored as bool arrays through PlayerPrefsX.GetBoolArray and SetBoolArray,
	/// one key per category.
	/// </summary>
	public static bool[] AnimalLocked {
		get { return PlayerPrefsX.GetBoolArray("AnimalLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("AnimalLocked", value);}
	}
	public static bool[] BirdLocked {
		get { return PlayerPrefsX.GetBoolArray("BirdLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("BirdLocked", value);}
	}
	public static bool[] ButterflyLocked {
		get { return PlayerPrefsX.GetBoolArray("ButterflyLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("ButterflyLocked", value);}
	}
	public static bool[] FantasyLocked {
		get { return PlayerPrefsX.GetBoolArray("FantasyLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("FantasyLocked", value);}
	}
	public static bool[] FlowerLocked {
		get { return PlayerPrefsX.GetBoolArray("FlowerLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("FlowerLocked", value);}
	}
	public static bool[] GeometryLocked {
		get { return PlayerPrefsX.GetBoolArray("GeometryLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("GeometryLocked", value);}
	}
	public static bool[] HeartLocked {
		get { return PlayerPrefsX.GetBoolArray("HeartLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("HeartLocked", value);}
	}
	public static bool[] MarineLocked {
		get { return PlayerPrefsX.GetBoolArray("MarineLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("MarineLocked", value);}
	}
	public static bool[] SkullLocked {
		get { return PlayerPrefsX.GetBoolArray("SkullLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("SkullLocked", value);}
	}
	public static bool[] TribalLocked {
		get { return PlayerPrefsX.GetBoolArray("TribalLocked", false, 0);}
		set { PlayerPrefsX.SetBoolArray("TribalLocked", value);}
	}

	public static int[] AnimalUnlockCost {
		get { return PlayerPrefsX.GetIntArray("AnimalUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("AnimalUnlockCost", value);}
	}
	public static int[] BirdUnlockCost {
		get { return PlayerPrefsX.GetIntArray("BirdUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("BirdUnlockCost", value);}
	}
	public static int[] ButterflyUnlockCost {
		get { return PlayerPrefsX.GetIntArray("ButterflyUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("ButterflyUnlockCost", value);}
	}
	public static int[] FantasyUnlockCost {
		get { return PlayerPrefsX.GetIntArray("FantasyUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("FantasyUnlockCost", value);}
	}
	public static int[] FlowerUnlockCost {
		get { return PlayerPrefsX.GetIntArray("FlowerUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("FlowerUnlockCost", value);}
	}
	public static int[] GeometryUnlockCost {
		get { return PlayerPrefsX.GetIntArray("GeometryUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("GeometryUnlockCost", value);}
	}
	public static int[] HeartUnlockCost {
		get { return PlayerPrefsX.GetIntArray("HeartUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("HeartUnlockCost", value);}
	}
	public static int[] MarineLifeUnlockCost {
		get { return PlayerPrefsX.GetIntArray("MarineLifeUnlockCost");}
		set { PlayerPrefsX.SetIntArray("MarineLifeUnlockCost", value);}
	}
	public static int[] SkullUnlockCost {
		get { return PlayerPrefsX.GetIntArray("SkullUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("SkullUnlockCost", value);}
	}
	public static int[] TribalUnlockCost {
		get { return PlayerPrefsX.GetIntArray("TribalUnlockCost", 0, 0);}
		set { PlayerPrefsX.SetIntArray("TribalUnlockCost", value);}
	}

	/// <summary>
	/// Defaults to 50 until a value is written. After that, the stored value is used.
	/// </summary>
	public static int FreeplayUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayUnlockCost", 50);}
		set { PlayerPrefs.SetInt("FreeplayUnlockCost", value);}
	}

	/// <summary>
	/// Each freeplay category cost below has its own key and defaults to 80 until it is first
	/// written.
	/// </summary>
	public static int FreeplayAnimalUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayAnimalUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayAnimalUnlockCost", value);}
	}
	public static int FreeplayBirdUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayBirdUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayBirdUnlockCost", value);}
	}
	public static int FreeplayButterflyUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayButterflyUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayButterflyUnlockCost", value);}
	}
	public static int FreeplayFantasyUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayFantasyUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayFantasyUnlockCost", value);}
	}
	public static int FreeplayFlowerUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayFlowerUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayFlowerUnlockCost", value);}
	}
	public static int FreeplayGeometryUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayGeometryUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayGeometryUnlockCost", value);}
	}
	public static int FreeplayHeartUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayHeartUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayHeartUnlockCost", value);}
	}
	public static int FreeplayMarineUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayMarineUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayMarineUnlockCost", value);}
	}
	public static int FreeplaySkullUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplaySkullUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplaySkullUnlockCost", value);}
	}
	public static int FreeplayTribalUnlockCost {
		get { return PlayerPrefs.GetInt("FreeplayTribalUnlockCost", 80);}
		set { PlayerPrefs.SetInt("FreeplayTribalUnlockCost", value);}
	}

	/// <summary>
	/// Both hint flags read false until they are set, and once set they persist across launches.
	/// </summary>
	public static bool IsStencilTextShown {
		get { return PlayerPrefsX.GetBool("IsStencilTextShown", false);}
		set { PlayerPrefsX.SetBool("IsStencilTextShown", value);}
	}
	public static bool IsSliderTextShown {
		get { return PlayerPrefsX.GetBool("IsSliderTextShown", false);}
		set { PlayerPrefsX.SetBool("IsSliderTextShown", value);}
	}

	/// <summary>
	/// Stored rather than held in memory, so once it is set true it stays true on later launches.
	/// </summary>
	public static bool IsFreeplayUnlockEventSent {
		get { return PlayerPrefsX.GetBool("IsFreeplayUnlockEventSent", false);}
		set { PlayerPrefsX.SetBool("IsFreeplayUnlockEventSent", value);}
	}

	/// <summary>
	/// Reads 0 until the first write, and it persists through PlayerPrefs.
	/// </summary>
	public static int TotalGameplays {
		get { return PlayerPrefs.GetInt("TotalGameplays", 0);}
		set { PlayerPrefs.SetInt("TotalGameplays", value);}
	}

	public static bool IsFreeplayTattooUnlock {
		get { return PlayerPrefsX.GetBool("IsFreeplayTattooUnlock", false);}
		set { PlayerPrefsX.SetBool("IsFreeplayTattooUnlock", value);}
	}

	/// <summary>
	/// In memory only, so it starts true on every launch.
	/// </summary>
	public static bool isShowingLocationPermission = true;
	/// <summary>
	/// Has no initializer here. GameplayManager.Start indexes into it, so it must be filled before
	/// a gameplay scene starts.
	/// </summary>
	public static CustomerDataClass[] allCustomers;
	/// <summary>
	/// Assigned by the static constructor from the fixed list built there.
	/// </summary>
	public static List<int> allMemoryTattooCustomers;

	public static List<Color> AllColorsUsed;
}
