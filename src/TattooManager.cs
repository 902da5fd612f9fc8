using UnityEngine;

/// <summary>
/// Owns the plane the tattoo is drawn on. Awake shares it as tattooPlaneStatic, the plane every Tattoo
/// draws on, and SetTattoo puts a design on it with its placement.
/// </summary>
public class TattooManager : MonoBehaviour
{
	public static Renderer tattooPlaneStatic;

	/// <summary>
	/// The tattoo plane of this scene (the "TattooObject" that FillMechanism paints).
	/// </summary>
	public Renderer tattooPlane;

	void Awake ()
	{
		tattooPlaneStatic = tattooPlane;
	}

	/// <summary>
	/// The texture goes on the plane's material, and the transforms give its offset, tiling and
	/// rotation (Tattoo.SetTattooTransform). The tattoo made here is the one on the plane from now on,
	/// so it becomes GameplayConstants.currentTattoo, and the tattoo counts as placed (the pen shows).
	/// </summary>
	public void SetTattoo (TattooCategories ctgry, int tatID, TattooTransforms t, Texture tattooTexture)
	{
		Tattoo placed = new Tattoo (tattooTexture, ctgry, tatID);
		placed.SetTattooTransform (t);
		GameplayConstants.currentTattoo = placed;
		GameplayConstants.isTattooPlaced = true;
	}
}
