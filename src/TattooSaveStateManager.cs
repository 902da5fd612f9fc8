/*
 * Saves and restores coloured tattoos in two schemes: one per customer, and one per freestyle
 * category and tattoo ID. Both write the tattoo texture as PNG bytes to a .ftds file under
 * Application.persistentDataPath and store the rest through CustomerSaveData; freestyle also keeps
 * the body ID in PlayerPrefs. Within a scheme, the file path built in SaveState, LoadData,
 * DeleteData and DataExists must match, because DataExists checks only that file. Loading
 * overwrites FloodFiller and GameplayConstants statics, replacing the current colour state.
 */
using UnityEngine;
using System;
using System.IO;

public class TattooSaveStateManager : MonoBehaviour {

	/// <summary>
	/// Customer files are named this prefix plus the padded customer ID, e.g. customer 7 gives
	/// save_customer07.ftds.
	/// </summary>
	private static string saveFilePrefix = "save_customer"; 
	private static string saveFileExtension =  ".ftds";

	//Call this function to save the state of the tattoo
	public static void SaveState(Renderer tattooPlane, CustomerSaveData saveDataManager)
	{	
		// Customer save: takes the customer ID and tattoo from GameplayConstants, not from
		// parameters, and stores the transform, tattoo ID, colours and category under that ID.
		Texture2D tattooTexture = (tattooPlane.material.mainTexture as Texture2D);
		
		// i enter it to this byte variable
		byte[] bytes = tattooTexture.EncodeToPNG();

		// The 00 format pads to at least two digits: 7 becomes "07", while 123 stays "123".
		string custID = String.Format("{0:00}", GameplayConstants.currentCustomerID);

		// Save the picture 
		File.WriteAllBytes(Application.persistentDataPath + "/" + saveFilePrefix + custID + saveFileExtension, bytes);

		TattooTransforms tattooTransforms = GameplayConstants.currentTattoo.GetTattooTransform();

		saveDataManager.SaveTattooID(GameplayConstants.currentCustomerID,
		                             GameplayConstants.currentTattoo.subCategoryID);

		//assign some data to our DataManager. will work for both AC and FS
		saveDataManager.SaveTattooTransform(tattooTransforms.scale, 
		                                    tattooTransforms.rotation, 
		                                    tattooTransforms.normalizedPosition, 
		                                    GameplayConstants.currentCustomerID);

		// Colours are saved with FloodFiller's per-colour entry counts, palettes and string IDs,
		// so LoadData can restore all of them.
		saveDataManager.SaveUsedColors(GameplayConstants.currentColorsUsed,
		                               FloodFiller.GetMultipleColorEntries(),
		                               GameplayConstants.currentCustomerID,
		                               FloodFiller.colorPalettes,
		                               FloodFiller.colorStringIds);

		saveDataManager.SaveTattooCategory(GameplayConstants.currentTattoo.GetTattooCategory(), 
		                                   GameplayConstants.currentCustomerID);
	}

	public static void clientGA()
	{
		string custID = String.Format("{0:00}", GameplayConstants.currentCustomerID);
		GAHelper.LogEvent("Save Coloring - AC", "Customer ID: ", custID.ToString(),  1);
	}
	
	//This is for the freestyle mode basically saves it for the single slot
	public static void SaveState(Renderer tattooPlane, CustomerSaveData saveDataManager,
	                             TattooCategories ctgry, int tattooID, int bodyID)
	{	
		// Freestyle save: the file name is the category name followed by the unpadded tattoo ID,
		// and only the image, the transform and the body ID are stored.
		Texture2D tattooTexture = (tattooPlane.material.mainTexture as Texture2D);
		
		// i enter it to this byte variable
		byte[] bytes = tattooTexture.EncodeToPNG();
		
		// Save the picture 
		File.WriteAllBytes(Application.persistentDataPath + "/" + ctgry.ToString() 
		                   + tattooID.ToString() + saveFileExtension, bytes);
		
		// Here bodyID is passed in the slot that holds the customer ID in the customer save, so
		// the transform is filed by body.
		TattooTransforms tattooTransforms = GameplayConstants.currentTattoo.GetTattooTransform();
		
		//assign some data to our DataManager. will work for both AC and FS
		saveDataManager.SaveTattooTransform(tattooTransforms.scale, 
		                                    tattooTransforms.rotation, 
		                                    tattooTransforms.normalizedPosition, 
		                                    bodyID);
		
		// Records which body this tattoo was painted on; the freestyle LoadData reads this key
		// back.
		PlayerPrefs.SetInt("FreeplayCurrentBody_" + ctgry.ToString() 
		                   + tattooID.ToString(), bodyID);
	}

	public static void FreestyleGA(TattooCategories ctgry, int tattooID)
	{
		GAHelper.LogEvent("Save Coloring - FS", "Category", ctgry.ToString(), 1);
		GAHelper.LogEvent("Save Coloring - FS", "Tattoo ID", tattooID.ToString(), 1);
	}
	
	public static void DeleteData(int customerID, CustomerSaveData saveDataManager)
	{
		string custID = String.Format("{0:00}", customerID);
		// File.Delete does not throw when the file is already absent.
		File.Delete(Application.persistentDataPath + "/" + saveFilePrefix + custID + saveFileExtension);
		
		saveDataManager.DeleteData(customerID);
		
		GameplayConstants.SavedUsedColors.Clear();
	}
	
	public static void DeleteData(TattooCategories ctgry, int tattooID, CustomerSaveData saveDataManager)
	{
		
		File.Delete(Application.persistentDataPath + "/" + ctgry.ToString() + tattooID.ToString() + saveFileExtension);
		// Removes the body key; the transform stored under the body ID is left as it is.
		PlayerPrefs.DeleteKey("FreeplayCurrentBody_" + ctgry.ToString() + tattooID.ToString());
		GameplayConstants.SavedUsedColors.Clear();
	}

	/// <summary>
	/// Customer load: File.ReadAllBytes throws if the file is missing, so check
	/// DataExists(customerID) first.
	/// </summary>
	public static Tattoo LoadData(int customerID, CustomerSaveData saveDataManager)
	{
		GAHelper.LogEvent("Resume Coloring - AC",
		                  "Customer ID: ",
		                  customerID.ToString(),
		                  1);

		// The 1x1 size is only a start; LoadImage resizes the texture to the PNG's dimensions.
		Texture2D tex = new Texture2D(1,1);
		tex.wrapMode = TextureWrapMode.Repeat;
		
		string custID = String.Format("{0:00}", customerID);
		byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + saveFilePrefix + custID + saveFileExtension);
		tex.LoadImage(bytes);

		// customerID-1 maps customer 1 to element 0 of allCustomers.
		Tattoo restoredTattoo = new Tattoo(GameplayConstants.allCustomers[customerID-1].ctgry, 0); 
		
		//clear previous data to start over with fresh color data
		FloodFiller.colorPalettes = null;
		FloodFiller.colorStringIds = null;
		
		restoredTattoo.SetImage(tex);

		restoredTattoo.subCategoryID = saveDataManager.LoadTattooID(customerID);
		restoredTattoo.SetTattooTransform(saveDataManager.LoadTattooTransform(customerID));
		restoredTattoo.SetTattooCategory(saveDataManager.LoadTattooCategory(customerID));
		
		GameplayConstants.SavedUsedColors = saveDataManager.LoadSavedColors(customerID);
		// The out parameters assign FloodFiller's palette and ID arrays directly, replacing the
		// nulls set above.
		saveDataManager.LoadColorPalettesAndIDsUsed(customerID, 
		                                            out FloodFiller.colorPalettes,
		                                            out FloodFiller.colorStringIds);

		// Restores the per-colour entry counts that SaveState read through
		// GetMultipleColorEntries.
		FloodFiller.SetMultipleColorEntries(saveDataManager.LoadMultipleColorAmounts(customerID));

		return restoredTattoo;
	}
	
	/// <summary>
	/// Freestyle load: no colours are read back here, and the colour arrays start empty.
	/// </summary>
	public static Tattoo LoadData(TattooCategories ctgry, int tattooID)
	{

		GAHelper.LogEvent("Resume Coloring - FS",
		                  "Category",
		                  ctgry.ToString(),
		                  1);

		GAHelper.LogEvent("Resume Coloring - FS",
		                  "Tattoo ID",
		                  tattooID.ToString(),
		                  1);

		Texture2D tex = new Texture2D(1,1);
		tex.wrapMode = TextureWrapMode.Repeat;
		
		byte[] bytes = File.ReadAllBytes(Application.persistentDataPath + "/" + ctgry.ToString() + tattooID.ToString() + saveFileExtension);
		tex.LoadImage(bytes);
		// GetInt returns 0 when the key is missing, so a tattoo with no stored body falls back to
		// body ID 0.
		GameplayConstants.currentFreeplayBodyID = PlayerPrefs.GetInt("FreeplayCurrentBody_" + ctgry.ToString() + tattooID.ToString());
		Tattoo restoredTattoo = new Tattoo(ctgry, tattooID); 
		
		//clear previous data to start over with fresh color data
		FloodFiller.colorPalettes = new int[3000];
		// Fresh 3000-slot arrays are used here, where the customer load uses nulls that its out
		// parameters then fill.
		FloodFiller.colorStringIds = new string[3000];
		
		restoredTattoo.SetImage(tex);
		restoredTattoo.subCategoryID = tattooID;
		TattooTransforms tattooTransforms = new TattooTransforms();
		CustomerSaveData saveDataManager = new CustomerSaveData();
		
		// Of the loaded transform, scale, rotation and position are reset below to 1, 0 and zero.
		tattooTransforms = saveDataManager.LoadTattooTransform(GameplayConstants.currentFreeplayBodyID);
		
		//for some reason, freestyle mode body transforms translate the position of the tattoo and so on. 
		//so i figured i would just make a freestyle tattoo at default values and change
		//their body transforms during start instead
		
		tattooTransforms.scale = new Vector2(1,1);
		tattooTransforms.rotation = 0;
		tattooTransforms.normalizedPosition = new Vector2();
		
		restoredTattoo.SetTattooTransform(tattooTransforms);
		restoredTattoo.SetTattooCategory(ctgry);
		
		return restoredTattoo;
	}
	
	/// <summary>
	/// Only the image file is checked, not the CustomerSaveData entries.
	/// </summary>
	public static bool DataExists(int customerID)
	{
		bool dataExists = false;
		
		string custID = String.Format("{0:00}", customerID);
		dataExists = File.Exists(Application.persistentDataPath + "/" + saveFilePrefix + custID + saveFileExtension);
		return dataExists;
	}
	
	/// <summary>
	/// Uses the same unpadded category-plus-ID name as the freestyle save.
	/// </summary>
	public static bool DataExists(TattooCategories ctgry, int tattooID)
	{
		bool dataExists = false;
		
		dataExists = File.Exists(Application.persistentDataPath + "/" + ctgry.ToString() + tattooID.ToString() + saveFileExtension);
		return dataExists;
	}
}
