/*
 * Loads the customer roster into the shared GameplayConstants.allCustomers array from two JSON
 * sources: a per-language text file under persistentDataPath and a bundled Resources asset of
 * category and numeric values. Start sizes the array and then starts LoadCustomerDetails before
 * LoadData. Neither coroutine yields until its loop is done, so each runs to the end inside its
 * StartCoroutine call, in that order. LoadCustomerDetails creates each entry and sets its identity
 * fields. LoadData then adds tattoo, colour and shade requirements onto the same entries, matched
 * by a key such as Customer01.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using SimpleJSON;

public class CustomerDataLoader : MonoBehaviour {

	//Dynamic Data
	JSONNode dynamic_Customers;
    /// <summary>
    /// Parsed JSON trees stay in these fields after loading; LoadData points dynamic_Customers and
    /// dynamic_score at the same trees it parses into jsonData and jsonScore.
    /// </summary>
    JSONNode customer_Details;
    JSONNode dynamic_score;

	string customerData;
    string customerDetails;
    JSONNode jsonData;
    JSONNode jsonScore;

	void Start () {
		// The array length caps the roster: totalCustomerCount must not exceed 100, and LoadData
		// also reads entry 99 directly before it yields.
		GameplayConstants.allCustomers = new CustomerDataClass[100];
		// Order matters: LoadCustomerDetails has no yield before its loop ends, so it fills every
		// slot before LoadData starts writing into those entries.
		StartCoroutine (LoadCustomerDetails ());
		StartCoroutine (LoadData ());
	}

	public IEnumerator LoadData() {
        string path =  Application.dataPath + "/std_customer_data";

        // Every branch picks a file under persistentDataPath; French, German, Italian, Portuguese
        // and Spanish add a language suffix, and any other system language uses the unsuffixed
        // name.
        if(Application.systemLanguage == SystemLanguage.French)
        {
            path = Application.persistentDataPath + "/std_customer_data_french";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            path = Application.persistentDataPath + "/std_customer_data_german";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
            path = Application.persistentDataPath + "/std_customer_data_italian";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            path = Application.persistentDataPath + "/std_customer_data_portuguese";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            path = Application.persistentDataPath + "/std_customer_data_spanish";
        }
        else
        {
            path = Application.persistentDataPath + "/std_customer_data";
        }

        string txt = string.Empty;

        // File.ReadAllText throws if the chosen file is absent, which ends the coroutine before
        // any customer gets its requirements.
        txt = File.ReadAllText (path);
        jsonData = JSON.Parse (txt);

        // Values shared by all languages come from a bundled Resources asset, while readable texts
        // come from the localised file; both are indexed by the same customer keys.
        TextAsset scoreData = Resources.Load ("DynamicData/std_customer_values") as TextAsset;
        string scoreTxt = string.Empty;
        scoreTxt = scoreData.text;
        jsonScore = JSON.Parse (scoreTxt);

        dynamic_Customers = jsonData;
        dynamic_score = jsonScore;


        for (int i = 0; i < GameplayConstants.totalCustomerCount; i++) {

            // The {0:00} format pads to at least two digits: i = 0 gives Customer01, i = 9 gives
            // Customer10, and i = 99 gives Customer100.
            string customerKey = "Customer" + string.Format ("{0:00}", i + 1);
            // Both files nest customers inside the first element of a Customers array, an object
            // keyed by these customer keys.
            JSONNode customerJSON = dynamic_Customers ["Customers"] [0] [customerKey];
            JSONNode customerValueJSON = dynamic_score ["Customers"] [0] [customerKey];

            // Enum.Parse needs the JSON string to match a member name exactly, including case, or
            // it throws.
            GameplayConstants.allCustomers [i].bodCat = (BodyPartCategories)Enum.Parse (typeof(BodyPartCategories),(string) customerValueJSON ["BodyPart"]);

            GameplayConstants.allCustomers [i].bIsDescriptionVisual = customerValueJSON ["bDescriptionVisual"].AsBool;

            GameplayConstants.allCustomers [i].tattooDesciptionText = (customerJSON ["TattooDescriptionText"].Value);
            GameplayConstants.allCustomers [i].ctgry =  (TattooCategories)Enum.Parse (typeof(TattooCategories),(string) customerValueJSON ["TattooCategory"]);
            GameplayConstants.allCustomers [i].bestTattooID = int.Parse ((string)customerValueJSON ["TattooID"]);

            // The number of scores read is set by the length of the entry's own tattooScores
            // array, not by the length of the JSON list.
            for (int s = 0; s < GameplayConstants.allCustomers [i].tattooScores.Length; s++) {
                GameplayConstants.allCustomers [i].tattooScores [s] = customerValueJSON ["TattooScores"][s].AsInt;
            }
            TattooTransforms tattooParams;
            tattooParams = new TattooTransforms ();

            tattooParams.rotation = 0f;
            tattooParams.scale = new Vector2(1f,1f);

            GameplayConstants.allCustomers [i].colorDescriptionText = (customerJSON ["ColorDescriptionText"].Value); 

            for (int s = 0; s < customerValueJSON ["ColorPaletteID_To_Use"].Count; s++) {
                GameplayConstants.allCustomers [i].colorPaletteID_To_Use.Add (customerValueJSON ["ColorPaletteID_To_Use"] [s].AsInt);
            }

            //Shade ID is in key-value pair with colorpalette id
            for (int s = 0; s < customerValueJSON ["ShadeID_To_Use"].Count; s++) {
                // Each shade entry is a colorID-shade string split on '-': entries 2-5 and 2-7
                // both land under key 2, giving the list ["5", "7"]; only the colour ID is parsed
                // to int.
                string val = customerValueJSON ["ShadeID_To_Use"] [s].Value;
                string[] datas = val.Split(new char[]{'-'},StringSplitOptions.RemoveEmptyEntries);
                int colorIDAssciatedWithShadeID = 0;
                colorIDAssciatedWithShadeID = int.Parse(datas[0]);
                // An existing key gets the shade appended to its list, and a new key starts a
                // one-element list, so Dictionary.Add never sees a duplicate key.
                if(GameplayConstants.allCustomers [i].shadeID_To_Use.ContainsKey(colorIDAssciatedWithShadeID)){

                    List<string> shadeValues = GameplayConstants.allCustomers [i].shadeID_To_Use [colorIDAssciatedWithShadeID];
                    shadeValues.Add (datas [1]);
                    GameplayConstants.allCustomers [i].shadeID_To_Use [colorIDAssciatedWithShadeID] = shadeValues;
                
                } else {
                    List<string> shadeValues = new List<string> ();
                    shadeValues.Add (datas [1]);
                    GameplayConstants.allCustomers [i].shadeID_To_Use.Add (colorIDAssciatedWithShadeID, shadeValues);
                }
            }
        }
        // This is the coroutine's only yield, so all parsing above finishes within the
        // StartCoroutine call in Start.
        yield return GameplayConstants.allCustomers [99].shadeID_To_Use;
	}

    void LogCustomer()
    {
        //Log Customer Test
        for (int i = 0; i < GameplayConstants.allCustomers [2].tattooScores.Length; i++)
        {
        }
            
        for (int i = 0; i < GameplayConstants.allCustomers [2].colorPaletteID_To_Use.Count; i++)
        {
        }

        for (int i = 1; i <= 10; i++) {
            if (GameplayConstants.allCustomers [2].shadeID_To_Use.ContainsKey (i)) {
                List<string> value = GameplayConstants.allCustomers [2].shadeID_To_Use [i];
                for (int j = 0; j < value.Count; j++) {
                }
            }
        }
    }

    //To Load Customer Basic Details
    public IEnumerator LoadCustomerDetails ()
    {
        string custText = string.Empty;
        string path =  Application.dataPath + "/std_customer_details";

        if (Application.systemLanguage == SystemLanguage.French)
        {
            path = Application.persistentDataPath + "/std_customer_details_french";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            path = Application.persistentDataPath + "/std_customer_details_german";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
            path = Application.persistentDataPath + "/std_customer_details_italian";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            path = Application.persistentDataPath + "/std_customer_details_portuguese";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            path = Application.persistentDataPath + "/std_customer_details_spanish";
        }
        else
        {
            path = Application.persistentDataPath + "/std_customer_details";
        }
                
        // Identity fields come only from this localised details file, read with the same
        // Customers[0][CustomerNN] layout that LoadData uses.
        custText = File.ReadAllText (path);
        customerDetails = custText;
        customer_Details = JSON.Parse (customerDetails);        
        for (int i = 0; i < GameplayConstants.totalCustomerCount; i++) {

            string customerKey = "Customer" + string.Format ("{0:00}", i + 1);
            JSONNode customerJSON = customer_Details["Customers"][0][customerKey];

            // A fresh entry replaces whatever the slot held, so this method must run before
            // LoadData adds its fields onto the same entries.
            CustomerDataClass cData = new CustomerDataClass ();
            GameplayConstants.allCustomers [i] = cData; //For this instantiating this class

            // Ethnicity and Gender must be exact enum member names; Name and Profession are copied
            // as plain strings.
            GameplayConstants.allCustomers [i].ethnic = (Ethnicity)Enum.Parse (typeof (Ethnicity), (string)customerJSON ["Ethnicity"]);
            GameplayConstants.allCustomers [i].gender = (CustomerGender)Enum.Parse (typeof (CustomerGender), (string)customerJSON ["Gender"]);

            GameplayConstants.allCustomers [i].customerName = (string)customerJSON ["Name"];
            GameplayConstants.allCustomers [i].customerProfession = (string)customerJSON ["Profession"];
        }
        yield return GameplayConstants.allCustomers [GameplayConstants.totalCustomerCount - 1].gender;
    }
}
