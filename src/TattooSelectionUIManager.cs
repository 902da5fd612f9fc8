using UnityEngine;

/// <summary>
/// Manager of the TattooSelection scene: shows the customer's colours, starts the design picker,
/// previews the picked design on the tattoo plane and goes on to the Gameplay scene.
/// </summary>
public class TattooSelectionUIManager : MonoBehaviour
{
	/// <summary>
	/// Shop while a locked design's unlock popup is up (TattooLockManager.DisplayLockPopup sets it).
	/// </summary>
	public static TattooSelectionSubScreensEnum tattooScreen;

	/// <summary>
	/// Set by GameOver and PauseScreen when they send the player straight here (retry or next
	/// customer), past the customer card of the main menu.
	/// </summary>
	public static bool isComingFromGameOverScreen;

	public DynamicTattooOptionsLoader optionsLoader;
	public TattooManager tattooManage;
	public DisplayColorSwatches swatches;

	void Start ()
	{
		// Free play picks its design on the main menu, so there is nothing to choose here.
		if (GameplayConstants.currentGameMode == GameModes.FreePlay)
		{
			GoToGameplay ();
			return;
		}

		swatches.DisplaySwatches ();
		// The lock popup of this scene speaks the phone's language.
		TattooLockManager.Localize ();

		// The plane stays hidden until a design is placed, and a design left from an earlier
		// customer must not reach gameplay.
		GameplayConstants.currentTattoo = null;
		TattooManager.tattooPlaneStatic.gameObject.SetActive (false);
		optionsLoader.ShowOptions ();
	}

	/// <summary>
	/// Called by DynamicTattooOptionsLoader for the design the player picks; the design put on the
	/// plane becomes GameplayConstants.currentTattoo (TattooManager.SetTattoo).
	/// </summary>
	public void PlaceTattooWithTransforms (Texture tattooTexture, TattooCategories ctgry, int tatID, TattooTransforms t)
	{
		TattooManager.tattooPlaneStatic.gameObject.SetActive (true);
		tattooManage.SetTattoo (ctgry, tatID, t, tattooTexture);
	}

	/// <summary>
	/// Takes the picked design to the Gameplay scene; with no design picked yet it does nothing.
	/// </summary>
	public void GoToGameplay ()
	{
		if (GameplayConstants.currentTattoo == null)
			return;
		ScenesManager.OpenScene (GameScenes.Gameplay);
	}
}
