using UnityEngine;

/// <summary>
/// Manager of the TattooSelection scene: shows the customer's body and colours, starts the design
/// picker, previews the picked design on the tattoo plane and goes on to the Gameplay scene.
/// </summary>
public class TattooSelectionUIManager : MonoBehaviour
{
	/// <summary>
	/// Selection while the designs are shown; Shop while a locked design's unlock popup is up
	/// (TattooLockManager.DisplayLockPopup sets it).
	/// </summary>
	public static TattooSelectionSubScreensEnum tattooScreen;

	/// <summary>
	/// Set by GameOver and PauseScreen when they send the player straight here (retry or next
	/// customer), past the customer card of the main menu. The card is then shown here instead.
	/// </summary>
	public static bool isComingFromGameOverScreen;

	public DynamicTattooOptionsLoader optionsLoader;
	public TattooManager tattooManage;
	public BodyManager bodyManage;
	public DisplayColorSwatches swatches;
	public GameObject customerCard;

	void Start ()
	{
		tattooScreen = TattooSelectionSubScreensEnum.Selection;

		// Free play picks its design on the main menu, so there is nothing to choose here.
		if (GameplayConstants.currentGameMode == GameModes.FreePlay)
		{
			GoToGameplay ();
			return;
		}

		CustomerDataClass customer = GameplayConstants.allCustomers [GameplayConstants.currentCustomerID - 1];
		bodyManage.SetBody (customer.bodCat, customer.ethnic, customer.gender);
		swatches.DisplaySwatches ();

		customerCard.SetActive (isComingFromGameOverScreen);
		isComingFromGameOverScreen = false;

		// The plane stays hidden until a design is placed, and a design left from an earlier
		// customer must not reach gameplay.
		GameplayConstants.currentTattoo = null;
		TattooManager.tattooPlaneStatic.gameObject.SetActive (false);
		optionsLoader.uiManager = this;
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

	public void CloseCustomerCard ()
	{
		customerCard.SetActive (false);
	}

	/// <summary>
	/// Closes the unlock popup of a locked design. A video watched meanwhile may have unlocked it, so
	/// the lock icons are drawn again.
	/// </summary>
	public void CloseLockPopup ()
	{
		optionsLoader.lockedPopup.SetActive (false);
		tattooScreen = TattooSelectionSubScreensEnum.Selection;
		optionsLoader.AllLocks ();
	}

	void Update ()
	{
		// Back closes the popup on top first; with none, it returns to the customers on the map.
		if (Input.GetKeyDown (KeyCode.Escape) && !TutorialPlayer.isTutorialOpen)
		{
			if (tattooScreen == TattooSelectionSubScreensEnum.Shop)
			{
				CloseLockPopup ();
			}
			else if (customerCard.activeSelf)
			{
				CloseCustomerCard ();
			}
			else
			{
				MainMenu.doStartWithCustomerScreen = true;
				ScenesManager.OpenScene (GameScenes.MainMenu);
			}
		}
	}
}
