/*
 * Shows the current customer's requested palette colours as a row of swatch images.
 * DisplaySwatches takes the customer from GameplayConstants, tints and activates one swatch per
 * requested palette ID through ColorFromID, and picks a vertical offset by scene. PlaceSwatches
 * then moves the swatch parent according to how many swatches are shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisplayColorSwatches : MonoBehaviour {

    public List<Image> swatches = new List<Image>(8);
    public RectTransform swatchParent01;
    float verticalPlacementValue;

    public void DisplaySwatches() {
        // currentCustomerID is one-based, so ID 1 reads allCustomers[0].
        int currentCustomer = GameplayConstants.currentCustomerID - 1;

        // One swatch is set per requested ID, so the swatches list needs at least as many entries
        // as the customer requests.
        for(int i = 0; i < GameplayConstants.allCustomers[currentCustomer].colorPaletteID_To_Use.Count; i++){
			swatches [i].color = ColorFromID (GameplayConstants.allCustomers [currentCustomer].colorPaletteID_To_Use[i]);
			swatches [i].gameObject.SetActive (true);
		}

		if (ScenesManager.IsScene (GameScenes.TattooSelection)) {
			// TattooSelection places the row at y 90, and every other scene places it at y -14.
			verticalPlacementValue = 90;
		} else {
			verticalPlacementValue = -14f;
		}

		PlaceSwatches (GameplayConstants.allCustomers[currentCustomer].colorPaletteID_To_Use.Count);
    }

    void PlaceSwatches(int numberOfSwatchesActive){

		// Shifts the parent left as swatches are added, about 40 units each, so the row stays
		// centred; 1 swatch sits at x 66, 2 at x 26 and 8 at x -220.
		if (numberOfSwatchesActive == 1) {
			swatchParent01.anchoredPosition = new Vector2 (66f, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 2) {
			swatchParent01.anchoredPosition = new Vector2 (26f, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 3) {
			swatchParent01.anchoredPosition = new Vector2 (-13f, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 4) {
			swatchParent01.anchoredPosition = new Vector2 (-56f, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 5) {
			swatchParent01.anchoredPosition = new Vector2 (-95f, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 6) {
			swatchParent01.anchoredPosition = new Vector2 (-137, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 7) {
			swatchParent01.anchoredPosition = new Vector2 (-180, verticalPlacementValue);
		} else if (numberOfSwatchesActive == 8) {
			swatchParent01.anchoredPosition = new Vector2 (-220, verticalPlacementValue);
		} else {
			// A count of 0 or more than 8 falls through to the eight-swatch position.
			swatchParent01.anchoredPosition = new Vector2 (-220, verticalPlacementValue);
		}

    }

	/// <summary>
	/// Maps palette IDs 1 to 10 to fixed opaque colours; any other ID, including 0, returns opaque
	/// white.
	/// </summary>
	Color32 ColorFromID(int colorID){
		if (colorID == 1) { //Purple
			return (new Color32 (156, 39, 176, 255));
		} else if (colorID == 2) { //Red
			return (new Color32 (238, 29, 48, 255));
		} else if (colorID == 3) { //Orange
			return (new Color32 (255,96,0, 255));
		} else if (colorID == 4) { //Yellow
			return (new Color32 (255, 235, 59, 255));
		} else if (colorID == 5) { //Green
			return (new Color32 (76, 175, 80, 255));
		} else if (colorID == 6) { //Cyan Blue
			return ( new Color32(41, 182,246, 255));
		} else if (colorID == 7) { //Brown
			return ( new Color32(173, 83,60, 255));
		} else if (colorID == 8) { //Light Gray
			return (new Color32 (200, 200, 200, 255));
		} else if (colorID == 9) { //Lime Green
			return (new Color32 (198, 255, 0, 255));
		} else if (colorID == 10) { //Pink
			return (new Color32 (255, 203, 226, 255));
		} else {
			return (new Color32 (255, 255, 255, 255));
		}
	}
}
