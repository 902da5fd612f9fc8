/*
 * Builds a sprite from the current customer's cue image, stored as raw bytes, and puts it on the
 * given UI Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadVisualCue : MonoBehaviour {

	public void LoadCue(Image cueImg){
		
		TextAsset cue;
		// The id is zero-padded to two digits, so customer 7 gives the path
		// "VisualCues/Customer07.png".
		string selectedCue = "Customer"+string.Format("{0:00}", GameplayConstants.currentCustomerID);
		selectedCue += ".png";
		string path = "VisualCues/" + selectedCue;

		cue = Resources.Load( path ) as TextAsset; 
		Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		texture.wrapMode = TextureWrapMode.Repeat;
		// LoadImage decodes the PNG bytes and resizes the 2x2 placeholder to the image's real
		// size.
		texture.LoadImage(cue.bytes);
		Rect rec = new Rect(0, 0, texture.width, texture.height);
		Sprite spriteToUse = Sprite.Create(texture, rec, new Vector2(0.5f,0.5f));
		cueImg.sprite = spriteToUse;
	}
}
