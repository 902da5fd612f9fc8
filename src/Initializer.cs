/*
 * Keeps the customer data files in persistent storage in step with the copies bundled in
 * Resources, and resets progress on a first play. Awake starts a web request for the server's
 * customer data version, checks whether the app version changed, and notes whether the copied
 * files are missing. Start copies the files again when this is a first play, when files are
 * missing, or when newer data was flagged. The web request is asynchronous. If its reply comes
 * after Start has run, the coroutine copies the files itself. A change of app version also
 * recomputes the attended-customer counter from the per-street counters and can clear saved
 * freeplay tattoos.
 */
using System.Collections;
using System.IO;
using Prime31;
using SimpleJSON;
using UnityEngine;

public class Initializer : MonoBehaviour
{
	/// <summary>
	/// Set by CheckAppVersion and by the version coroutine, and read in Start.
	/// </summary>
	private bool isNewCustomerDataAvailable;


    /// <summary>
    /// Set in Awake when the French data file is absent from persistent storage.
    /// </summary>
    private bool bFilesMissing;

    /// <summary>
    /// Copies thirteen bundled text assets to persistentDataPath under the same names: six customer
    /// data files, six customer detail files and the unlock cost table.
    /// </summary>
    private void resetDataFiles()
    {
        FileInfo fileInfo = new FileInfo(Application.persistentDataPath + "/std_customer_data");
        // Creates the target folder first so that the writes below do not fail on a missing
        // directory.
        fileInfo.Directory.Create();
        TextAsset EngDS = Resources.Load("DynamicData/std_customer_data") as TextAsset;
        TextAsset FreDS = Resources.Load("DynamicData/std_customer_data_french") as TextAsset;
        TextAsset GerDS = Resources.Load("DynamicData/std_customer_data_german") as TextAsset;
        TextAsset ItaDS = Resources.Load("DynamicData/std_customer_data_italian") as TextAsset;
        TextAsset PorDS = Resources.Load("DynamicData/std_customer_data_portuguese") as TextAsset;
        TextAsset SpaDS = Resources.Load("DynamicData/std_customer_data_spanish") as TextAsset;

        // WriteAllText replaces any existing file, so local copies are fully overwritten each time
        // this runs.
        File.WriteAllText(Application.persistentDataPath + "/std_customer_data", EngDS.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_data_french", FreDS.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_data_german", GerDS.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_data_italian", ItaDS.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_data_portuguese", PorDS.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_data_spanish", SpaDS.text);

        TextAsset EngDT = Resources.Load("DynamicData/std_customer_details") as TextAsset;
        TextAsset FreDT = Resources.Load("DynamicData/std_customer_details_french") as TextAsset;
        TextAsset GerDT = Resources.Load("DynamicData/std_customer_details_german") as TextAsset;
        TextAsset ItaDT = Resources.Load("DynamicData/std_customer_details_italian") as TextAsset;
        TextAsset PorDT = Resources.Load("DynamicData/std_customer_details_portuguese") as TextAsset;
        TextAsset SpaDT = Resources.Load("DynamicData/std_customer_details_spanish") as TextAsset;

        File.WriteAllText(Application.persistentDataPath + "/std_customer_details", EngDT.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_details_french", FreDT.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_details_german", GerDT.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_details_italian", ItaDT.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_details_portuguese", PorDT.text);
        File.WriteAllText(Application.persistentDataPath + "/std_customer_details_spanish", SpaDT.text);

        TextAsset TT = Resources.Load("DynamicData/TattooUnlockCosts") as TextAsset;
        File.WriteAllText(Application.persistentDataPath + "/TattooUnlockCosts", TT.text);
        Debug.Log("FINISHED COPY!");
    }

	/// <summary>
	/// Returns the bundled customer data for the device language, using the same language mapping
	/// as the copy step, with English as the default.
	/// </summary>
	private TextAsset LocalCustomerDataJSON ()
	{
		// The new TextAsset is replaced by whichever Resources.Load result the branches pick.
		TextAsset DSJSON = new TextAsset();

		if (Application.systemLanguage == SystemLanguage.Portuguese)
			DSJSON = Resources.Load ("DynamicData/std_customer_data_portuguese") as TextAsset;
		else if (Application.systemLanguage == SystemLanguage.French)
			DSJSON = Resources.Load ("DynamicData/std_customer_data_french") as TextAsset;
		else if (Application.systemLanguage == SystemLanguage.German)
			DSJSON = Resources.Load ("DynamicData/std_customer_data_german") as TextAsset;
		else if (Application.systemLanguage == SystemLanguage.Italian)
			DSJSON = Resources.Load ("DynamicData/std_customer_data_italian") as TextAsset;
		else if (Application.systemLanguage == SystemLanguage.Spanish)
			DSJSON = Resources.Load ("DynamicData/std_customer_data_spanish") as TextAsset;
		else
			DSJSON = Resources.Load ("DynamicData/std_customer_data") as TextAsset;

		return DSJSON;
	}

	void Awake ()
	{
		// The coroutine runs until its first yield and then waits for the web reply, so
		// CheckAppVersion runs before the server version is known.
		StartCoroutine (CheckDataVersion ());
		CheckAppVersion ();

		// Only the French data file is checked, as a marker for whether the whole set was copied.
		bFilesMissing = !File.Exists(Application.persistentDataPath + "/std_customer_data_french");
	}

	void Start ()
	{
        // Any one of the three conditions triggers a full copy of all thirteen files.
        if (!GameplayConstants.isNotFirstPlay || bFilesMissing || isNewCustomerDataAvailable)
        {
            resetDataFiles();
        }

		// On a first play, every counter is cleared, the no-ads flag and the tutorial and rating
		// flags are reset, and the first-play flag is set so this block runs only once.
		if (!GameplayConstants.isNotFirstPlay) {
			GameplayConstants.saveImageCounter = 0;
			AdMaker.isNoAdsPurchased = false;
			// One star slot is kept for each of 100 customers.
			GameplayConstants.allCustomerStars = new int[100];
			GameplayConstants.totalCustomersAttendedAtleastOnce = 0;
			GameplayConstants.totalCustomersAttendedOnceStreet01 = 0;
			GameplayConstants.totalCustomersAttendedOnceStreet02 = 0;
			GameplayConstants.totalCustomersAttendedOnceStreet03 = 0;
			GameplayConstants.totalCustomersAttendedOnceStreet04 = 0;
			GameplayConstants.totalCustomersAttendedOnceStreet05 = 0;
			GameplayConstants.isNotFirstPlay = true;
			GameConstants.isFirstTutorialSeen = false;
			GameConstants.isGameRated = false;
			LockTattoos ();
		}
		// This runs on every start, so on a first play the lock arrays are allocated a second
		// time.
		LockTattoos ();
		GAEvent ();
	}

	/// <summary>
	/// Copies the attended-customer count from the per-street counters. The streets are checked
	/// from 05 down to 01, so the lowest-numbered street with a positive count wins. For example,
	/// if Street02 is 12 and Street04 is 30, the result is 12.
	/// </summary>
	void ConsolidateLastVersion ()
	{
		if (GameplayConstants.totalCustomersAttendedOnceStreet05 > 0) {
			GameplayConstants.totalCustomersAttendedAtleastOnce = GameplayConstants.totalCustomersAttendedOnceStreet05;
		}
		if (GameplayConstants.totalCustomersAttendedOnceStreet04 > 0) {
			GameplayConstants.totalCustomersAttendedAtleastOnce = GameplayConstants.totalCustomersAttendedOnceStreet04;
		}
		if (GameplayConstants.totalCustomersAttendedOnceStreet03 > 0) {
			GameplayConstants.totalCustomersAttendedAtleastOnce = GameplayConstants.totalCustomersAttendedOnceStreet03;
		}
		if (GameplayConstants.totalCustomersAttendedOnceStreet02 > 0) {
			GameplayConstants.totalCustomersAttendedAtleastOnce = GameplayConstants.totalCustomersAttendedOnceStreet02;
		}
		if (GameplayConstants.totalCustomersAttendedOnceStreet01 > 0) {
			GameplayConstants.totalCustomersAttendedAtleastOnce = GameplayConstants.totalCustomersAttendedOnceStreet01;
		}
		RefreshFreeplay ();
	}

	/// <summary>
	/// Deletes saved freeplay tattoos with ids 1 to 10 in all ten categories, but only when the
	/// stored version string equals "2.3". CheckAppVersion stores the new app version before
	/// calling this, so the check applies to the version just installed.
	/// </summary>
	void RefreshFreeplay ()
	{
		// The same empty save-data object is passed to every delete.
		CustomerSaveData customerSaveData = new CustomerSaveData ();
		if (GameConstants.currentApplicationVersion == "2.3") {
			for (int i = 1; i <= 10; i ++) {
				if (TattooSaveStateManager.DataExists (TattooCategories.Animal, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Animal, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Bird, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Bird, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Butterfly, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Butterfly, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Fantasy, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Fantasy, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Flower, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Flower, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Geometry, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Geometry, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Heart, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Heart, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.MarineLife, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.MarineLife, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Skull, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Skull, i, customerSaveData);
				}
				if (TattooSaveStateManager.DataExists (TattooCategories.Tribal, i)) {
					TattooSaveStateManager.DeleteData (TattooCategories.Tribal, i, customerSaveData);
				}
			}
		}

	}

	IEnumerator CheckDataVersion ()
	{
		// The reply is expected to be JSON holding result.extras.customer_data_version.
		WWW req = new WWW (GameConstants.interstitialLink);
		yield return req;

		// On any request error, the flag stays as CheckAppVersion left it.
		if (req.error == null){
			JSONNode rootNodes = JSON.Parse (req.text);
			var resultsNodes = rootNodes ["result"];
			if (resultsNodes != null) {
				var extrasNodes = resultsNodes ["extras"];
				int serverVersion = GameConstants.CustomerDataVersion;
				// If parsing fails, nothing changes. The out parameter overwrites the preset value
				// either way.
				if(int.TryParse(extrasNodes ["customer_data_version"], out serverVersion )){
					// check us against the server version - if different - change
					if (serverVersion <= GameConstants.CustomerDataVersion) {
						isNewCustomerDataAvailable = false;
					} else {
						isNewCustomerDataAvailable = true;
						resetDataFiles ();
						GameConstants.CustomerDataVersion = serverVersion;
					}

				}
				// The raw value is logged even when it could not be parsed.
				Debug.Log("Server Version: " + extrasNodes ["customer_data_version"]);
			}
		}
	}

	/// <summary>
	/// When the running app version differs from the stored one, it flags new data so that Start
	/// copies the files again. It then records the new version and rebuilds the attended count.
	/// </summary>
	void CheckAppVersion ()
	{
		//Change data version and update game only if the game update has been done.
		if (Application.version != GameConstants.currentApplicationVersion) {
			isNewCustomerDataAvailable = true;
			GameConstants.currentApplicationVersion = Application.version;
			ConsolidateLastVersion ();
		}
		Debug.Log ("Version: " + GameConstants.CustomerDataVersion + ", Change?: " + isNewCustomerDataAvailable);
	}

	void GAEvent ()
	{
		// The new-user event is sent only from the Intro scene, and only while the story is marked
		// as not yet seen.
		if (ScenesManager.IsScene (GameScenes.Intro) && GameConstants.isStorySeen == false) {
			Debug.Log ("New User");
			GAHelper.LogEvent ("New User", "TriggeredOnNew");
		} 
	}

	/// <summary>
	/// Replaces each category's lock table with ten entries, all false by default.
	/// </summary>
	void LockTattoos ()
	{
		GameplayConstants.AnimalLocked = new bool[10];
		GameplayConstants.BirdLocked = new bool[10];
		GameplayConstants.ButterflyLocked = new bool[10];
		GameplayConstants.FantasyLocked = new bool[10];
		GameplayConstants.FlowerLocked = new bool[10];
		GameplayConstants.GeometryLocked = new bool[10];
		GameplayConstants.HeartLocked = new bool[10];
		GameplayConstants.MarineLocked = new bool[10];
		GameplayConstants.SkullLocked = new bool[10];
		GameplayConstants.TribalLocked = new bool[10];


	}


}
