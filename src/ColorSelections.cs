using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on each swatch of a colour panel. GetColor makes a shade of that panel the current colour and
/// marks its swatch.
/// </summary>
public class ColorSelections : MonoBehaviour
{
	/// <summary>
	/// Shade ids are letters in swatch order, so "A" is the panel's first swatch and "C" its third. The
	/// colour is the swatch Image's colour; the palette is GameplayConstants.currentPalette, which
	/// GameplayUIManager.GetPanel sets when the panel opens.
	/// </summary>
	public void GetColor (string shadeId)
	{
		Image swatch = FindSwatch (shadeId);
		if (swatch == null)
		{
			Debug.LogError ("No swatch for shade " + shadeId);
			return;
		}
		GameplayConstants.currentColor = swatch.color;
		GameplayConstants.currentColorID = shadeId;

		// Moves the selection marker onto the swatch and fills the pen tank with the colour.
		if (GameplayUIManager._GameplayUIManager != null)
		{
			GameplayUIManager._GameplayUIManager.ShowColorSelection (swatch);
		}
	}

	Image FindSwatch (string shadeId)
	{
		if (string.IsNullOrEmpty (shadeId) || transform.parent == null)
			return null;
		int index = shadeId [0] - 'A';
		int swatchCount = 0;
		foreach (Transform child in transform.parent)
		{
			if (child.GetComponent<ColorSelections> () == null)
				continue;
			if (swatchCount == index)
				return child.GetComponent<Image> ();
			swatchCount++;
		}
		return null;
	}
}
