/*
 * Persists and restores one customer's tattoo work in PlayerPrefs. Every key is a fixed prefix
 * followed by the customer ID, so each customer's entries stay apart. Plain values go through
 * PlayerPrefs, and vectors, colours and arrays go through PlayerPrefsX. Dictionaries are stored as
 * parallel arrays written in one enumeration order and rebuilt by position when loaded. Loading
 * saved colours also rewrites FloodFiller's static colour data. DeleteData removes the
 * per-customer keys, reading the stored key count before it removes the key list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class CustomerSaveData : MonoBehaviour {

    //Tattoo Save Related
        public void SaveTattooID(int CustomerID, int tattooID) { PlayerPrefs.SetInt("SavedTattooID_" + CustomerID.ToString(), tattooID); }
        /// <summary>
        /// PlayerPrefs.GetInt returns 0 when the key was never saved, so a customer with no saved
        /// tattoo yields tattoo ID 0.
        /// </summary>
        public int LoadTattooID(int CustomerID) { return PlayerPrefs.GetInt("SavedTattooID_" + CustomerID.ToString()); }

    //Tattoo Category Related
        public void SaveTattooCategory(TattooCategories ctgry, int customerID) { PlayerPrefs.SetInt("SavedTattooCategory_" + customerID.ToString(), (int)ctgry); }
        public TattooCategories LoadTattooCategory(int customerID) {
			// The stored integer is cast back to the enum without a range check; an unsaved
			// customer gets the category whose value is 0.
			int ctgry = PlayerPrefs.GetInt("SavedTattooCategory_" + customerID.ToString());
            return (TattooCategories)ctgry;
        }

    //Tattoo Transform Related
        public void SaveTattooTransform(Vector2 scale, float rotation, Vector2 position, int customerID) {
            // Scale, rotation and position go under three separate keys, and LoadTattooTransform
            // reads them back by the same prefixes.
            PlayerPrefsX.SetVector2("TattooTransformScale_"+customerID.ToString(), scale);
            PlayerPrefs.SetFloat("TattooTransformRotation_" + customerID.ToString(), rotation);
            PlayerPrefsX.SetVector2("TattooTransformPos_" + customerID.ToString(), position);
        }

        public TattooTransforms LoadTattooTransform(int customerID) {
            TattooTransforms loadedTattooTransforms = new TattooTransforms();
            // Position and scale fall back to Vector2.zero as passed here, and rotation falls back
            // to 0 through PlayerPrefs.GetFloat's default.
            loadedTattooTransforms.normalizedPosition = PlayerPrefsX.GetVector2("TattooTransformPos_" + customerID.ToString(), Vector2.zero);
            loadedTattooTransforms.rotation = PlayerPrefs.GetFloat("TattooTransformRotation_" + customerID.ToString());
            loadedTattooTransforms.scale = PlayerPrefsX.GetVector2("TattooTransformScale_" + customerID.ToString(), Vector2.zero);
            return loadedTattooTransforms;
        }

    //Colors And Color List Save Related
        public void SaveUsedColors(Dictionary<int, List<string>> savedColors, Dictionary<Color, int> colorsUsedNumberOftimes, int customerID, int[] paletteIDs, string[] colorIDs) {

            //Keys Save
            int[] allKeys = new int[savedColors.Keys.Count];
            // Keys are copied in the dictionary's enumeration order, and each value list below is
            // saved under its position i rather than under the key itself, so loading pairs them
            // by position; keys {4, 9} store their lists as UsedColorsValues_0_ and
            // UsedColorsValues_1_ plus the ID.
            for (int i = 0; i < savedColors.Keys.Count; i++) { allKeys[i] = savedColors.Keys.ElementAt(i); }
            PlayerPrefsX.SetIntArray("UsedColorsKeys_" + customerID.ToString(), allKeys);

            //Values Save
            for (int i = 0; i < savedColors.Keys.Count; i++) {
                List<string> allValuesInput = new List<string>();

                for (int j = 0; j < savedColors[allKeys[i]].Count; j++) {
                    allValuesInput.Add(savedColors[allKeys[i]][j]);
                }

                PlayerPrefsX.SetStringArray("UsedColorsValues_" + i.ToString() + "_" + customerID.ToString(), allValuesInput.ToArray());
            }

            //Colors Save
			PlayerPrefsX.SetColorArray("AllColorsUsed_" + customerID.ToString(), FloodFiller.colorAndIndexDict.Keys.ToArray());
			PlayerPrefsX.SetIntArray("AllColorIndices_" + customerID.ToString(), FloodFiller.colorAndIndexDict.Values.ToArray());


            //Multiple Colors Save
            Color[] allMultipleColors = new Color[colorsUsedNumberOftimes.Keys.Count];
            for (int i = 0; i < colorsUsedNumberOftimes.Keys.Count; i++) {
                allMultipleColors[i] = colorsUsedNumberOftimes.Keys.ElementAt(i);
            }
            PlayerPrefsX.SetColorArray("ColorsUsedMultipleTimes_" + customerID.ToString(), allMultipleColors);

            //Multiple Colors Amounts
            int[] multipleColorsTimesAmount = new int[colorsUsedNumberOftimes.Keys.Count];
            // Amounts are looked up by the colours just collected, so the colour and amount arrays
            // stay parallel for LoadMultipleColorAmounts.
            for (int i = 0; i < colorsUsedNumberOftimes.Keys.Count; i++) {
                multipleColorsTimesAmount[i] = colorsUsedNumberOftimes[allMultipleColors[i]];
            }

            PlayerPrefsX.SetIntArray("MultipleColorsAmount_" + customerID.ToString(), multipleColorsTimesAmount);


            //ID Save - I want them in order of color used, so each color pick represents its ID
            for (int i = 0; i < colorIDs.Length; i++) {
                // Null entries become empty strings in the caller's own array before it is stored.
                if (colorIDs[i] == null) { colorIDs[i] = string.Empty; }
            }

            PlayerPrefsX.SetIntArray("AllPaletteIDsUsed_" + customerID.ToString(), paletteIDs);
            PlayerPrefsX.SetStringArray("AllColorIDsUsed_" + customerID.ToString(), colorIDs);
        }

        //Load Saved Colors Per Region
        public Dictionary<int, List<string>> LoadSavedColors(int customerID) {
            Dictionary<int, List<string>> loadedTattooColors = new Dictionary<int, List<string>>();
            // Only the stored length is taken here; each key is then read again by index inside
            // the loop.
            int[] loadedKeys = new int[PlayerPrefsX.GetIntArray("UsedColorsKeys_" + customerID.ToString()).Length];

            for (int i = 0; i < loadedKeys.Length; i++) {
                loadedKeys[i] = PlayerPrefsX.GetIntArray("UsedColorsKeys_" + customerID.ToString())[i];
                List<string> loadedValues = new List<string>();

                // Value list i is read from the position it was saved under and attached to key i.
                for (int j = 0; j < PlayerPrefsX.GetStringArray("UsedColorsValues_" + (i).ToString() + "_" + (customerID).ToString()).Length; j++) {
                    loadedValues.Add(PlayerPrefsX.GetStringArray("UsedColorsValues_" + (i).ToString() + "_" + (customerID).ToString())[j]);
                }

                loadedTattooColors.Add(loadedKeys[i], loadedValues);
            }

			// FloodFiller's static state is reset before the saved colours are replayed into it
			// through ManageFinalColors.
			FloodFiller.ResetData();
			for(int i = 0; i < PlayerPrefsX.GetColorArray ("AllColorsUsed_" + customerID.ToString()).Length; i++){
				// When saved indices exist, colour i gets saved index i; when none were saved,
				// each colour gets its position, so three colours become indices 0, 1 and 2.
				if(PlayerPrefsX.GetIntArray("AllColorIndices_" + customerID).Length > 0){
					FloodFiller.ManageFinalColors(PlayerPrefsX.GetColorArray("AllColorsUsed_" + customerID)[i], PlayerPrefsX.GetIntArray("AllColorIndices_" + customerID)[i]);
				}else{
					FloodFiller.ManageFinalColors(PlayerPrefsX.GetColorArray("AllColorsUsed_" + customerID)[i], i);
				}
			}

			// colorIndexer is set only after the replay, from the key count of
			// multipleColorEntryCounter at that point.
			FloodFiller.colorIndexer = FloodFiller.multipleColorEntryCounter.Keys.Count;
            return loadedTattooColors;
        }

        //Load Saved Multiple Amounts
        public Dictionary<Color, int> LoadMultipleColorAmounts(int customerID) {
            Dictionary<Color, int> multipleColorsAmounts = new Dictionary<Color, int>();

            int multipleColorsLength = PlayerPrefsX.GetColorArray("ColorsUsedMultipleTimes_" + customerID.ToString()).Count();

            // Colours and amounts are paired by position; Dictionary.Add throws on a repeated
            // colour, but the saved colours were written from dictionary keys and so are distinct.
            for (int i = 0; i < multipleColorsLength; i++) {
                multipleColorsAmounts.Add(
                    PlayerPrefsX.GetColorArray("ColorsUsedMultipleTimes_" + customerID.ToString())[i],
                    PlayerPrefsX.GetIntArray("MultipleColorsAmount_" + customerID.ToString())[i]);
            }

            return multipleColorsAmounts;
        }

        public void LoadColorPalettesAndIDsUsed(int customerID, out int[] paletteIDs, out string[] colorIDs) {

            // An empty stored array falls back to a new array of 3000 zeros, so the caller always
            // receives a non-empty array.
            if (PlayerPrefsX.GetIntArray("AllPaletteIDsUsed_" + customerID).Length > 0) { paletteIDs = PlayerPrefsX.GetIntArray("AllPaletteIDsUsed_" + customerID); } else { paletteIDs = new int[3000]; }
            // Colour IDs follow the same rule, except that the fallback holds 3000 null strings.
            if (PlayerPrefsX.GetStringArray("AllColorIDsUsed_" + customerID).Length > 0) { colorIDs = PlayerPrefsX.GetStringArray("AllColorIDsUsed_" + customerID); } else { colorIDs = new string[3000]; }
        }

    //Delete All Data
        public void DeleteData(int customerID) {
            string custID = customerID.ToString();
            PlayerPrefs.DeleteKey("SavedTattooID_" + custID);
            PlayerPrefs.DeleteKey("TattooTransformScale_" + custID);
            PlayerPrefs.DeleteKey("TattooTransformRotation_" + custID);
            PlayerPrefs.DeleteKey("TattooTransformPos_" + custID);
            PlayerPrefs.DeleteKey("AllColorsUsed_" + custID);
            PlayerPrefs.DeleteKey("ColorsUsedMultipleTimes_" + custID);
            PlayerPrefs.DeleteKey("MultipleColorsAmount_" + custID);
            PlayerPrefs.DeleteKey("SavedTattooCategory_" + custID);
            PlayerPrefs.DeleteKey("AllColorIndices_" + custID);
            PlayerPrefs.DeleteKey("AllPaletteIDsUsed_" + custID);
            PlayerPrefs.DeleteKey("AllColorIDsUsed_" + custID);

            // The value entries are counted from the UsedColorsKeys_ array, so that key is removed
            // only after this loop has used its length.
            for (int i = 0; i < PlayerPrefsX.GetIntArray("UsedColorsKeys_" + custID).Length; i++) {
                PlayerPrefs.DeleteKey("UsedColorsValues_" + i.ToString() + "_" + custID);
            }
            PlayerPrefs.DeleteKey("UsedColorsKeys_" + custID);
        }
	}
