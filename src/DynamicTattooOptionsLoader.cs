/*
 * Drives a tattoo-picker screen with ten categories. It shows one category's option panel at a
 * time, marks which options are locked, and either places a chosen tattoo through
 * TattooSelectionUIManager or opens a locked popup. ShowOptions starts from the current customer's
 * category and calls one of the ten category methods. Each of those swaps panels, refreshes the
 * shared lock icons, moves the category highlight and records currentChosenCtgry, then
 * SelectFirstDefaultTattoo applies the customer's bestTattooID through the matching Apply method.
 * Customer data is read from GameplayConstants, so currentCustomerID must already point at a valid
 * allCustomers entry. GetPosition returns a fixed offset from a lookup table, and
 * DestroyUnusedTextures unloads every option texture.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DynamicTattooOptionsLoader : MonoBehaviour
{
	/// <summary>
	/// Option images for the Animal panel, indexed by tattoo id minus one, so ApplyAnimal(1) reads
	/// element 0. An array assigned in the inspector replaces this ten-element default. Every
	/// element needs a sprite, because DestroyUnusedTextures dereferences each one.
	/// </summary>
	public Image[]
		animalTattooOptions = new Image[10];

	/// <summary>
	/// Same layout as animalTattooOptions for the Bird panel. ApplyBird uses element id - 1 both
	/// for the highlight position and for the locked-popup thumbnail.
	/// </summary>
	public Image[]
		birdTattooOptions = new Image[10];

	/// <summary>
	/// Butterfly option images, read at id - 1 by ApplyButterfly and unloaded by
	/// DestroyUnusedTextures.
	/// </summary>
	public Image[]
		butterflyTattooOptions = new Image[10];

	public Image[]
		fantasyTattooOptions = new Image[10];

	public Image[]
		flowerTattooOptions = new Image[10];

	/// <summary>
	/// Geometry option images, read at id - 1 by ApplyGeometry.
	/// </summary>
	public Image[]
		geometryTattooOptions = new Image[10];

	public Image[]
		heartTattooOptions = new Image[10];

	public Image[]
		marineLifeTattooOptions = new Image[10];

	/// <summary>
	/// Skull option images, read at id - 1 by ApplySkull.
	/// </summary>
	public Image[]
		skullTattooOptions = new Image[10];

	/// <summary>
	/// Tribal option images, read at id - 1 by ApplyTribal and unloaded last by
	/// DestroyUnusedTextures.
	/// </summary>
	public Image[]
		tribalTattooOptions = new Image[10];

	/// <summary>
	/// One panel per category, in the order Animal, Bird, Butterfly, Fantasy, Flower, Geometry,
	/// Heart, MarineLife, Skull, Tribal. Indices 0 to 9 are hard-coded in that order by the
	/// category methods and the Apply methods. Every slot must be assigned, since each category
	/// method calls SetActive on all of them.
	/// </summary>
	public GameObject[]
		tattooMainOptions = new GameObject[10];

	/// <summary>
	/// Category menu labels in the same order as tattooMainOptions. Only their RectTransform
	/// anchoredPosition is read, to place tattooCategorySelection over the active entry.
	/// </summary>
	public Text[]
		tattooCategoryMenu = new Text[10];

	private TextAsset tempTextAsset;

	private TextAsset tempTextAssetTattoo;

	/// <summary>
	/// Highlight marking the applied option. Apply methods reparent it into the active panel and
	/// copy the option's anchoredPosition. The category methods hide it until an unlocked tattoo is
	/// applied.
	/// </summary>
	public Image tattooThumbSelection;

	/// <summary>
	/// Highlight over the active category label, moved by copying that label's anchoredPosition. An
	/// anchoredPosition is relative to parent and anchors, so it lines up only when the highlight
	/// shares the label's frame.
	/// </summary>
	public Image tattooCategorySelection;

	/// <summary>
	/// Receives each unlocked tattoo's image, category, id and transforms through
	/// PlaceTattooWithTransforms.
	/// </summary>
	public TattooSelectionUIManager uiManager;

	/// <summary>
	/// Reads the text data file named by FetchTxtDataFileName into width and height lists before a
	/// tattoo is placed.
	/// </summary>
	public TxtReader txtRead;

	/// <summary>
	/// One set of lock icons shared by every category. Each Lock method walks Locks.Count entries
	/// and indexes its category's locked array with the same i, so that array must be at least as
	/// long as Locks.
	/// </summary>
	public List<Image>
		Locks = new List<Image>();

	/// <summary>
	/// This and the next text are handed to TattooLockManager.DisplayLockPopup together with the
	/// total-videos text.
	/// </summary>
	public Text
		lockedPopupRequiredStarsText;

	public Text
		lockedPopupRequiredVideoText;

	/// <summary>
	/// Also written directly as "/" plus unlockVideosRequired by nine of the ten Apply methods, all
	/// but ApplyAnimal.
	/// </summary>
	public Text
		lockedPopupTotalVideosText;

	/// <summary>
	/// Activated by every Apply method that meets a locked id; this class only ever activates it.
	/// </summary>
	public GameObject
		lockedPopup;

	/// <summary>
	/// Category of the visible panel. It is set by the ten category methods and read by GetPosition
	/// and AllLocks. ShowOptions does not set it itself; it relies on the category method it calls.
	/// </summary>
	public TattooCategories
		currentChosenCtgry;

	/// <summary>
	/// Last id passed to any Apply method. It is stored before the lock check, so it holds the
	/// requested id even when that tattoo is locked.
	/// </summary>
	public int
		currentChosenID;

	//Image used to look of different tattoo on the locked screen thats been selected.
	public Image
		LockPopupThumb;

	//Number of videos required to unlock the locked tattoo.
	public static int
		unlockVideosRequired;

	/// <summary>
	/// Opens the panel for the current customer's requested category. currentCustomerID is 1-based:
	/// ID 1 reads allCustomers[0], and ID 0 would index -1 and throw. Each category method already
	/// ends with SelectFirstDefaultTattoo, so for the ten listed categories the default apply runs
	/// there and once more at the end here. Any other enum value changes no panel, and the final
	/// call then matches no case either.
	/// </summary>
	public void ShowOptions()
	{
		TattooCategories ctgry = GameplayConstants.allCustomers [GameplayConstants.currentCustomerID - 1].ctgry;
		switch (ctgry) {
		case TattooCategories.Animal:
			Animals ();
			break;
		case TattooCategories.Bird:
			Birds ();
			break;
		case TattooCategories.Butterfly:
			Butterflies ();
			break;
		case TattooCategories.Fantasy:
			Fantasies ();
			break;
		case TattooCategories.Flower:
			Flowers ();
			break;
		case TattooCategories.Geometry:
			Geometries ();
			break;
		case TattooCategories.Heart:
			Hearts ();
			break;
		case TattooCategories.MarineLife:
			MarineLives ();
			break;
		case TattooCategories.Skull:
			Skulls ();
			break;
		case TattooCategories.Tribal:
			Tribals ();
			break;
		default:
			break;
		}
		SelectFirstDefaultTattoo (ctgry);
	}

	/// <summary>
	/// Shows panel 0 and menu entry 0. Every panel is hidden first so that exactly one stays
	/// active. The thumbnail highlight is hidden before SelectFirstDefaultTattoo, and only an
	/// unlocked ApplyAnimal turns it back on, so it stays hidden when nothing unlocked is applied.
	/// currentChosenCtgry is set before the default apply, so AllLocks and GetPosition already see
	/// Animal afterwards.
	/// </summary>
	public void Animals()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [0].SetActive (true);
		LockAnimals ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [0].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Animal;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence as Animals with panel and menu index 1 and the Bird lock data.
	/// </summary>
	public void Birds()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [1].SetActive (true);
		LockBirds ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [1].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Bird;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 2 and Butterfly lock data.
	/// </summary>
	public void Butterflies()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [2].SetActive (true);
		LockButterflies ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [2].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Butterfly;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 3 and Fantasy lock data.
	/// </summary>
	public void Fantasies()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [3].SetActive (true);
		LockFantasies ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [3].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Fantasy;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 4 and Flower lock data.
	/// </summary>
	public void Flowers()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [4].SetActive (true);
		LockFlowers ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [4].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Flower;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 5 and Geometry lock data.
	/// </summary>
	public void Geometries()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [5].SetActive (true);
		LockGeometries ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [5].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Geometry;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 6 and Heart lock data.
	/// </summary>
	public void Hearts()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [6].SetActive (true);
		LockHearts ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [6].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Heart;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 7. The lock refresh goes through LockMarines, which reads
	/// GameplayConstants.MarineLocked.
	/// </summary>
	public void MarineLives()
	{
		
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [7].SetActive (true);
		LockMarines ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [7].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.MarineLife;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with index 8 and Skull lock data.
	/// </summary>
	public void Skulls()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [8].SetActive (true);
		LockSkulls ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [8].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Skull;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Same sequence with the last index, 9, and Tribal lock data.
	/// </summary>
	public void Tribals()
	{
		foreach (GameObject tattooMainOption in tattooMainOptions)
			tattooMainOption.SetActive (false);
		tattooMainOptions [9].SetActive (true);
		LockTribals ();
		tattooCategorySelection.rectTransform.anchoredPosition = tattooCategoryMenu [9].GetComponent<RectTransform> ().anchoredPosition;
		tattooThumbSelection.gameObject.SetActive (false);
		currentChosenCtgry = TattooCategories.Tribal;
		SelectFirstDefaultTattoo (currentChosenCtgry);
	}

	/// <summary>
	/// Applies Animal tattoo id, where id is 1-based: id 1 maps to animalTattooOptions[0], and 0 or
	/// a value past the array length throws where the array is indexed. Unlike the other nine Apply
	/// methods, it does not reset unlockVideosRequired or the total-videos text. The popup
	/// therefore keeps whatever an earlier call left there.
	/// </summary>
	public void ApplyAnimal(int id)
	{
		currentChosenID = id;
		// TattooLockManager decides the branch. The unlocked branch places the tattoo; the locked
		// branch only shows the popup and leaves any placed tattoo and the highlight as they were.
		if (!TattooLockManager.isLocked (TattooCategories.Animal, id)) {
			// Customer index for the data-file lookup: the 1-based customer ID minus one.
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			// The file name comes from the customer's gender, bodCat and this category, so each
			// category reads its own file for the same body.
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Animal);
			// ReadData assigns both lists through out parameters, replacing the empty lists
			// created just above.
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			// A new Tattoo built from category and id supplies the image that uiManager places
			// with those transforms.
			Tattoo tTattoo = new Tattoo (TattooCategories.Animal, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Animal, id, tempTransforms);
			tattooThumbSelection.gameObject.SetActive (true);
			// Moves the highlight into the Animal panel so it is shown with that panel. SetParent
			// keeps the world position by default, so the anchoredPosition set next is what
			// finally places it.
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [0].transform);
			// Copies the chosen option's anchoredPosition; id 3 puts the highlight at
			// animalTattooOptions[2].
			tattooThumbSelection.rectTransform.anchoredPosition = animalTattooOptions [id - 1].rectTransform.anchoredPosition;

		}
		else
		{
			// Locked path: the popup is shown, then filled with the requirement texts for this
			// category and id. Its thumbnail takes the option's sprite, so id 3 shows
			// animalTattooOptions[2].sprite.
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Animal, id);
			LockPopupThumb.sprite = animalTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow as ApplyAnimal for the Bird panel (index 1) and birdTattooOptions. It also resets
	/// the unlock video count first.
	/// </summary>
	public void ApplyBird(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		// Writes "/2" into the total-videos text before the lock check, so the text is set whether
		// or not the popup opens. DisplayLockPopup receives the same Text afterwards.
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();
		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Bird, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Bird);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			Tattoo tTattoo = new Tattoo (TattooCategories.Bird, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Bird, id, tempTransforms);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [1].transform);
			tattooThumbSelection.rectTransform.anchoredPosition = birdTattooOptions [id - 1].rectTransform.anchoredPosition;
		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Bird, id);
			LockPopupThumb.sprite = birdTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow as ApplyBird with panel index 2 and butterflyTattooOptions. Here the highlight is
	/// shown and reparented before the tattoo is placed, but its anchoredPosition is still set
	/// last, after the reparent.
	/// </summary>
	public void ApplyButterfly(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Butterfly, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Butterfly);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [2].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Butterfly, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Butterfly, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = butterflyTattooOptions [id - 1].rectTransform.anchoredPosition;
		} else {
			
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Butterfly, id);
			LockPopupThumb.sprite = butterflyTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow as ApplyButterfly for Fantasy, panel index 3.
	/// </summary>
	public void ApplyFantasy(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Fantasy, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Fantasy);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [3].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Fantasy, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Fantasy, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = fantasyTattooOptions [id - 1].rectTransform.anchoredPosition;

		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Fantasy, id);
			LockPopupThumb.sprite = fantasyTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow for Flower, panel index 4 and flowerTattooOptions.
	/// </summary>
	public void ApplyFlower(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Flower, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Flower);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [4].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Flower, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Flower, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = flowerTattooOptions [id - 1].rectTransform.anchoredPosition;
		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Flower, id);
			LockPopupThumb.sprite = flowerTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow for Geometry, panel index 5.
	/// </summary>
	public void ApplyGeometry(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Geometry, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Geometry);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [5].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Geometry, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Geometry, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = geometryTattooOptions [id - 1].rectTransform.anchoredPosition;

		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Geometry, id);
			LockPopupThumb.sprite = geometryTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow for Heart, panel index 6.
	/// </summary>
	public void ApplyHeart(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Heart, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Heart);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [6].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Heart, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Heart, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = heartTattooOptions [id - 1].rectTransform.anchoredPosition;
		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Heart, id);
			LockPopupThumb.sprite = heartTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow for MarineLife, panel index 7 and marineLifeTattooOptions.
	/// </summary>
	public void ApplyMarine(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.MarineLife, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.MarineLife);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [7].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.MarineLife, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.MarineLife, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = marineLifeTattooOptions [id - 1].rectTransform.anchoredPosition;

		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.MarineLife, id);
			LockPopupThumb.sprite = marineLifeTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow for Skull, panel index 8.
	/// </summary>
	public void ApplySkull(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Skull, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Skull);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);
			// Default transforms: no rotation, unit scale, normalized position at the origin.
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [8].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Skull, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Skull, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = skullTattooOptions [id - 1].rectTransform.anchoredPosition;
		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Skull, id);
			LockPopupThumb.sprite = skullTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Same flow for Tribal, the last panel, index 9.
	/// </summary>
	public void ApplyTribal(int id)
	{
		//sets video requirement to unlock the tattoo to 2.
		unlockVideosRequired = 2;
		lockedPopupTotalVideosText.text = "/"+unlockVideosRequired.ToString ();

		currentChosenID = id;
		if (!TattooLockManager.isLocked (TattooCategories.Tribal, id)) {
			int cusIndex = GameplayConstants.currentCustomerID - 1;
			List<float>
				tempLstWidth = new List<float> ();
			List<float>
				tempLstHeight = new List<float> ();
			string txtName = FetchTxtDataFileName.FetchFileName (GameplayConstants.allCustomers [cusIndex].gender, GameplayConstants.allCustomers [cusIndex].bodCat, TattooCategories.Tribal);
			txtRead.ReadData (txtName, out tempLstWidth, out tempLstHeight);

			//places the tattoo with default transforms (no rotation, unit scale, zero position).
			TattooTransforms tempTransforms;
			tempTransforms.rotation = 0;
			tempTransforms.scale = new Vector2 (1, 1);
			tempTransforms.normalizedPosition = new Vector2 (0, 0);
			tattooThumbSelection.gameObject.SetActive (true);
			tattooThumbSelection.rectTransform.SetParent (tattooMainOptions [9].transform);
			Tattoo tTattoo = new Tattoo (TattooCategories.Tribal, id);
			uiManager.PlaceTattooWithTransforms (tTattoo.GetImage (), TattooCategories.Tribal, id, tempTransforms);
			tattooThumbSelection.rectTransform.anchoredPosition = tribalTattooOptions [id - 1].rectTransform.anchoredPosition;
		} else {
			lockedPopup.SetActive (true);
			TattooLockManager.DisplayLockPopup (lockedPopupRequiredStarsText,lockedPopupRequiredVideoText,lockedPopupTotalVideosText, TattooCategories.Tribal, id);
			LockPopupThumb.sprite = tribalTattooOptions [id - 1].sprite;
		}
	}

	/// <summary>
	/// Returns a fixed offset picked from the current body part, currentChosenCtgry and, for arms
	/// only, the customer's gender. The tattoo id plays no part. It reads
	/// GameplayConstants.currentBody, so a body must be set before this is called.
	/// </summary>
	public Vector2 GetPosition()
	{
		// Index 0 is kept for any game mode other than CustomerMode and FreePlay. CustomerMode
		// converts the 1-based customer ID, while FreePlay uses currentFreeplayBodyID directly as
		// the allCustomers index, without subtracting one.
		int cusIndex=0;
		if (GameplayConstants.currentGameMode == GameModes.CustomerMode) {
			cusIndex = GameplayConstants.currentCustomerID - 1;
		}
		else if (GameplayConstants.currentGameMode == GameModes.FreePlay) {
			cusIndex = GameplayConstants.currentFreeplayBodyID;
		}
		Vector2
			tempPos;
		BodyPartCategories currentBodyCtgr = GameplayConstants.currentBody.GetBodyPartCategory ();
		tempPos = new Vector2 ();

		switch (currentBodyCtgr) {
		// Arm: every female value is the male value with x raised by 0.25 and y unchanged. For
		// example, a female customer with a Flower tattoo gets (-1.75 + 0.25, -0.84) = (-1.5,
		// -0.84).
		case BodyPartCategories.Arm:
			if(currentChosenCtgry==TattooCategories.Animal)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-1.93f, -0.97f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.68f, -0.97f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Bird)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-2f, -1f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.75f, -1f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Butterfly)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-2f, -1f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.75f, -1f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Fantasy)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-1.93f, -0.97f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.68f, -0.97f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Flower)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-1.75f, -0.84f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.5f, -0.84f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Geometry)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-2f, -1f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.75f, -1f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Heart)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-2f, -1f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.75f, -1f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.MarineLife)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-2f, -1f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.75f, -1f);
				}
			}
			else if(currentChosenCtgry==TattooCategories.Skull)
			{
				if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
				{
					tempPos = new Vector2 (-2f, -1f);
				} 
				else
				{
            		tempPos = new Vector2 (-1.75f, -1f);
				}
			}
			else
			{
			if (GameplayConstants.allCustomers [cusIndex].gender == CustomerGender.Male) 
			{
				tempPos = new Vector2 (-1.93f, -0.97f);
			} 
			else
			{
            tempPos = new Vector2 (-1.68f, -0.97f);
			}
			}
			break;
		// Back and LowerBack both return (-1, -0.5), whatever the category or gender.
		case BodyPartCategories.Back:
			tempPos = new Vector2 (-1f, -0.5f);
			break;
		// Leg ignores gender. Fantasy, Geometry, Heart and MarineLife get (-2, -1); every other
		// category, Tribal included through the final else, gets (-1.75, -0.6).
		case BodyPartCategories.Leg:
			if(currentChosenCtgry==TattooCategories.Animal)
			{
				tempPos = new Vector2 (-1.75f, -0.6f);
			}
			else if(currentChosenCtgry==TattooCategories.Bird)
			{
				tempPos = new Vector2 (-1.75f, -0.6f);
			}
			else if(currentChosenCtgry==TattooCategories.Butterfly)
			{
				tempPos = new Vector2 (-1.75f, -0.6f);
			}
			else if(currentChosenCtgry==TattooCategories.Fantasy)
			{
				tempPos = new Vector2 (-2f, -1f);
			}
			else if(currentChosenCtgry==TattooCategories.Flower)
			{
				tempPos = new Vector2 (-1.75f, -0.6f);
			}
			else if(currentChosenCtgry==TattooCategories.Geometry)
			{
				tempPos = new Vector2 (-2f, -1f);
			}
			else if(currentChosenCtgry==TattooCategories.Heart)
			{
				tempPos = new Vector2 (-2f, -1f);
			}
			else if(currentChosenCtgry==TattooCategories.MarineLife)
			{
				tempPos = new Vector2 (-2f, -1f);
			}
			else if(currentChosenCtgry==TattooCategories.Skull)
			{
				tempPos = new Vector2 (-1.75f, -0.6f);
			}
			else
			{
				tempPos = new Vector2 (-1.75f, -0.6f);	
			}
			break;
		case BodyPartCategories.LowerBack:
			tempPos=new Vector2(-1f,-0.5f);
			break;
		// Any other body part category falls back to (-2, -1).
		default:
			tempPos = new Vector2 (-2f, -1f);
			break;
		}
		return tempPos;
	}

	/// <summary>
	/// Refreshes the shared lock icons for the category currently shown, reading the latest lock
	/// arrays in GameplayConstants. If currentChosenCtgry is none of the ten values, the icons are
	/// left as they are.
	/// </summary>
	public void AllLocks()
	{
		if(currentChosenCtgry==TattooCategories.Animal)
		{
			LockAnimals ();
		}
		else if(currentChosenCtgry==TattooCategories.Bird)
		{
			LockBirds ();
		}
		else if(currentChosenCtgry==TattooCategories.Butterfly)
		{
			LockButterflies ();
		}
		else if(currentChosenCtgry==TattooCategories.Fantasy)
		{
			LockFantasies ();
		}
		else if(currentChosenCtgry==TattooCategories.Flower)
		{
			LockFlowers ();
		}
		else if(currentChosenCtgry==TattooCategories.Geometry)
		{
			LockGeometries ();
		}
		else if(currentChosenCtgry==TattooCategories.Heart)
		{
			LockHearts ();
		}
		else if(currentChosenCtgry==TattooCategories.MarineLife)
		{
			LockMarines ();
		}
		else if(currentChosenCtgry==TattooCategories.Skull)
		{
			LockSkulls ();
		}
		else if(currentChosenCtgry==TattooCategories.Tribal)
		{
			LockTribals ();
		}
		
	}
	/**
 ** These are LOCK functions for various tattoo categories.
 **/
	private void LockAnimals()
	{
		// The loop has no braces, so the if/else below is its whole body. Every icon from 0 to
		// Locks.Count - 1 is set on or off, so no icon keeps the state of the previous category.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.AnimalLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockBirds()
	{
		// Same mirroring from BirdLocked. That array must have at least Locks.Count entries, or
		// the loop throws once i passes its end.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.BirdLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockButterflies()
	{
		// Same mirroring from ButterflyLocked into the shared icons.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.ButterflyLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockFantasies()
	{
		// Same mirroring from FantasyLocked.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.FantasyLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockFlowers()
	{
		// Same mirroring from FlowerLocked.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.FlowerLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockGeometries()
	{
		// Same mirroring from GeometryLocked.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.GeometryLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockHearts()
	{
		// Same mirroring from HeartLocked.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.HeartLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockMarines()
	{
		// Same mirroring from MarineLocked; called by MarineLives and by AllLocks for MarineLife.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.MarineLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockSkulls()
	{
		// Same mirroring from SkullLocked.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.SkullLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	private void LockTribals()
	{
		// Same mirroring from TribalLocked.
		for (int i = 0; i < Locks.Count; i++)
			if (GameplayConstants.TribalLocked [i]==true)
		//if Tat locked, enable lock image. otherwise hide it.
			Locks [i].gameObject.SetActive (true);
		else
			Locks [i].gameObject.SetActive (false);
		
	}

	/** 
 ** Applies the current customer's best tattoo as the default for the given category.
 **/

	private void SelectFirstDefaultTattoo(TattooCategories startCtgry)
	{
		// Whatever is unlocked, the tattoo applied is always the customer's bestTattooID, once. The
		// lock array only decides whether the apply happens at all.
		switch(startCtgry)
		{
		// The customer is read afresh as allCustomers[currentCustomerID - 1] in every condition,
		// so the same 1-based precondition as ShowOptions applies.
		case TattooCategories.Animal:
			// The loop stops at its first match. With bIsDescriptionVisual true, the else-if fires
			// at i = 0 whatever the lock value. With it false, locked entries match neither
			// branch: AnimalLocked = {true, false, ...} skips i = 0 and applies at i = 1. If every
			// entry is locked or the array is empty, nothing is applied and the thumbnail
			// highlight stays hidden.
			for (int i = 0; i < GameplayConstants.AnimalLocked.Length; i++)
			{
				
				if(GameplayConstants.AnimalLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					// ApplyAnimal still checks the lock of bestTattooID itself. If that particular
					// id is locked, the locked popup opens instead of a placement.
					ApplyAnimal (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					// This break leaves only the for loop; the break after the loop leaves the
					// switch.
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyAnimal (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over BirdLocked, applying through ApplyBird, which also resets the video
		// count.
		case TattooCategories.Bird:
			for (int i = 0; i < GameplayConstants.BirdLocked.Length; i++)
			{
				
				if(GameplayConstants.BirdLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyBird (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyBird (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over ButterflyLocked, applying through ApplyButterfly.
		case TattooCategories.Butterfly:
			for (int i = 0; i < GameplayConstants.ButterflyLocked.Length; i++)
			{
				
				if(GameplayConstants.ButterflyLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyButterfly (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyButterfly (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over FantasyLocked.
		case TattooCategories.Fantasy:
			for (int i = 0; i < GameplayConstants.FantasyLocked.Length; i++)
			{
				
				if(GameplayConstants.FantasyLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyFantasy (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyFantasy (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over FlowerLocked.
		case TattooCategories.Flower:
			for (int i = 0; i < GameplayConstants.FlowerLocked.Length; i++)
			{
				
				if(GameplayConstants.FlowerLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyFlower (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyFlower (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over GeometryLocked.
		case TattooCategories.Geometry:
			for (int i = 0; i < GameplayConstants.GeometryLocked.Length; i++)
			{
				
				if(GameplayConstants.GeometryLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyGeometry (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyGeometry (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over HeartLocked.
		case TattooCategories.Heart:
			for (int i = 0; i < GameplayConstants.HeartLocked.Length; i++)
			{
				
				if(GameplayConstants.HeartLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyHeart (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyHeart (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over MarineLocked, applying through ApplyMarine.
		case TattooCategories.MarineLife:
			for (int i = 0; i < GameplayConstants.MarineLocked.Length; i++)
			{
				
				if(GameplayConstants.MarineLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyMarine (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyMarine (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over SkullLocked.
		case TattooCategories.Skull:
			for (int i = 0; i < GameplayConstants.SkullLocked.Length; i++)
			{
				
				if(GameplayConstants.SkullLocked[i]==false && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplySkull (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplySkull (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Same search over TribalLocked, applying through ApplyTribal.
		case TattooCategories.Tribal:
			for (int i = 0; i < GameplayConstants.TribalLocked.Length; i++)
			{
				
				if(GameplayConstants.TribalLocked[i]==false  && GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==false)
				{
					ApplyTribal (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);
					break;
				}
				else if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bIsDescriptionVisual==true)
				{
					ApplyTribal (GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].bestTattooID);	
					break;
				}
			}
			break;
		// Any other category applies nothing.
		default:
			break;
			
		}
	}

	/// <summary>
	/// Unloads the texture behind every option sprite in all ten arrays, then forces a garbage
	/// collection. Each element needs an assigned Image with a sprite. A null one throws, which
	/// stops the remaining unloads and skips the collection.
	/// </summary>
	public void DestroyUnusedTextures()
	{
		//unload the sprite textures of all tattoo options to save memory.
		foreach(Image img in animalTattooOptions)
		{
			
			// Only the texture is passed; the Image and its sprite field are not changed here.
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in birdTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in butterflyTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in fantasyTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in flowerTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in geometryTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in heartTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in marineLifeTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in skullTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		foreach(Image img in tribalTattooOptions)
		{
			
			Resources.UnloadAsset (img.sprite.texture);
		}
		// Reached only after all ten loops finish. It forces a collection of managed objects that
		// are no longer referenced.
		System.GC.Collect ();
	}
}
