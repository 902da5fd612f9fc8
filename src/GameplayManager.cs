/*
 * Runs one tattoo session in the scene. Awake clears the previous colour record, then Start picks
 * the customer or freeplay body from GameplayConstants and sets up the body.
 * PlaceTattooWithTransforms reveals the tattoo plane and hands the tattoo to TattooManager.
 * CalculateScores then collects the flood-filled colours and asks Scoring for stars, using the
 * customerIndex that Start stored.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.UI;

public class GameplayManager : MonoBehaviour
{
	public GameplayUIManager uiManager;
	public TattooManager tattooManage;
	public BodyManager bodyManage;

	public Scoring scoreCalculator;

	public TattooQualifyingCategoriesReader tattooQualifier;

	public TattooSaveStateManager saveStateManager;
	public CustomerSaveData saveDataManager;

	private YoyoImageCache yoyoCache;
	public RawImage yoyoImage;
	private int customerIndex;

	void Awake ()
	{
		
		GC.Collect ();
		// Empties the static colour map left over from an earlier session, so that scoring starts
		// from this scene only.
		GameplayConstants.currentColorsUsed.Clear ();
		GAHelper.LogRichEvent ("Start Screen", new string[0]);
	}

	void Start ()
	{
		// The tattoo plane stays hidden until PlaceTattooWithTransforms switches it on.
		uiManager.tattooPlane.gameObject.SetActive (false);

		AdMaker.ToggleBanner (false);
		
		if (GameplayConstants.currentGameMode == GameModes.CustomerMode) {
			// customerIndex is kept because CalculateScores later reads allCustomers[customerIndex] for
			// the description type. Start must therefore run before scoring.
			customerIndex = GameplayConstants.currentCustomerID - 1;
			bodyManage.SetBody (GameplayConstants.allCustomers [customerIndex].bodCat, GameplayConstants.allCustomers [customerIndex].ethnic, GameplayConstants.allCustomers [customerIndex].gender);
		} else
		{
			// Unlike the customer branch, the ID is used as the index without subtracting 1, so
			// body ID 1 reads allCustomers[1].
			customerIndex = GameplayConstants.currentFreeplayBodyID;
			bodyManage.SetBody (GameplayConstants.allCustomers [customerIndex].bodCat, GameplayConstants.allCustomers [customerIndex].ethnic, GameplayConstants.allCustomers [customerIndex].gender);
		}
	}

	public void StartYoyo ()
	{
		// Looks up the scene object named YoyoCache on every call, and needs it to carry a
		// YoyoImageCache.
		yoyoCache = GameObject.Find ("YoyoCache").GetComponent<YoyoImageCache> ();

		// The banner is shown only when the network is reachable and YoyoImageCache reports it
		// loaded. Otherwise yoyoImage is left as it is.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			if (YoyoImageCache.bUrlLoaded) {
				yoyoImage.texture = YoyoImageCache.wwwUrl.texture;
			}
		}
	}

	public void YoyoTap ()
	{
		// Checks only the static loaded flag. Unlike StartYoyo, it does not check network
		// reachability first.
		if (YoyoImageCache.bUrlLoaded)
			Application.OpenURL (YoyoImageCache.clickUrl);
	}

	public void PlaceTattooWithTransforms (Texture tattooTexture, TattooCategories ctgry, int tatID, TattooTransforms t)
	{
		uiManager.tattooPlane.gameObject.SetActive (true);
		tattooManage.SetTattoo (ctgry, tatID, t, tattooTexture);
	}

	public void CalculateScores ()
	{
		// Replaces the whole static dictionary with FloodFiller's result rather than merging into
		// it.
		GameplayConstants.currentColorsUsed = FloodFiller.FinalColorsUsed ();
		// Visual descriptions are scored from the colour map alone. Text descriptions also pass
		// the list of palette keys from 1 to 10 that were found. For example, colours from
		// palettes 2 and 7 give colorPalettes {2, 7}, and a key of 11 would not be listed.
		if (GameplayConstants.allCustomers [customerIndex].bIsDescriptionVisual) {
			scoreCalculator.CalculateStars (GameplayConstants.currentTattoo.GetTattooCategory (), GameplayConstants.currentTattoo.subCategoryID, GameplayConstants.currentColorsUsed);
		} else {
			List<int> colorPalettes = new List<int> ();
			for (int i=1; i<=10; i++) {
				if (GameplayConstants.currentColorsUsed.ContainsKey (i))
					colorPalettes.Add (i);
			}
			scoreCalculator.CalculateStars (GameplayConstants.currentTattoo.GetTattooCategory (), GameplayConstants.currentTattoo.subCategoryID, colorPalettes, GameplayConstants.currentColorsUsed);
		}
		
		// If saved state exists for this customer and the final star count is below 1, a default
		// is set: 5 stars for customer 1 and 3 for any other customer. This test uses
		// currentCustomerID in every game mode.
		if (TattooSaveStateManager.DataExists (GameplayConstants.currentCustomerID) && Scoring.GetFinalGameplayStars() < 1) {
			if (GameplayConstants.currentCustomerID == 1){
				Scoring.SetDefaultFinalStars(5);
			}
			else{
				Scoring.SetDefaultFinalStars(3);
			}
		}
	}

	void OnApplicationFocus (bool focus)
	{
		if (!(focus) && !(GameplayConstants.isGamePaused) && !(uiManager.saveImageScreen.activeSelf))
		{
		}
	}
}
