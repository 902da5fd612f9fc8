/*
 * Decides, for one tattoo category, whether its freeplay buttons can be used and whether the
 * buy-all button and the unlock-cost label are shown. The decision rests on two shared values: the
 * no-ads purchase flag and the player's total stars, compared with that category's unlock cost.
 * ShowFreeplayLocks first sets the visibility of the buy controls from the current menu screen.
 * The category switch that follows can then override that visibility. The caller supplies the
 * category each time, because no state is kept between calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeplayLockManager : MonoBehaviour
{
	/// <summary>
	/// Each array holds the buttons of one category that are disabled while that category cannot be
	/// afforded.
	/// </summary>
	public Button[] animalsLocked;
	public Button[] birdsLocked;
	public Button[] butterfliesLocked;
	public Button[] fantasiesLocked;
	public Button[] flowersLocked;
	public Button[] geometriesLocked;
	public Button[] heartsLocked;
	public Button[] marinesLocked;
	public Button[] skullsLocked;
	public Button[] tribalsLocked;

	/// <summary>
	/// Only the parent object of this label is shown or hidden, so the cost badge appears and
	/// disappears together with btnBuyAll.
	/// </summary>
	public Text freeplayUnlockText;
	public GameObject btnBuyAll;


	public TattooSaveStateManager saveStateManager;

	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// Returns the static DataExists result for the given category and id.
	/// </summary>
	bool CheckForExistingData(TattooCategories ctgry, int ID)
	{
		bool doesSaveDataExist = false;
		doesSaveDataExist = TattooSaveStateManager.DataExists (ctgry, ID);
		return doesSaveDataExist;
	}
		
	/// <summary>
	/// When no-ads has not been bought, each category is locked while totalStars is strictly below
	/// its cost. With 40 stars and a cost of 50, the buttons are disabled and the label reads "50".
	/// With exactly 50 stars the buy controls are hidden.
	/// </summary>
	public void ShowFreeplayLocks (TattooCategories ctgry)
	{
		// The buy controls show only on a FreePlay screen other than FreePlayCategories. The name
		// check is a substring match on the enum value's name.
		if (AdMaker.isNoAdsPurchased == false && MainMenu.currentMainMenuScreen != MainMenuSubScreensEnum.FreePlayCategories && MainMenu.currentMainMenuScreen.ToString ().Contains ("FreePlay")) {
			btnBuyAll.SetActive (true);
			freeplayUnlockText.transform.parent.gameObject.SetActive (true);
		} else {
			btnBuyAll.SetActive (false);
			freeplayUnlockText.transform.parent.gameObject.SetActive (false);
		}

		// Every case below sets the visibility of the buy controls again, so for any listed
		// category the visibility from the block above does not last.
		if (AdMaker.isNoAdsPurchased == false) {
			switch (ctgry) {
			case TattooCategories.Animal:
				// The comparison is strict, so an equal star count counts as affordable.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayAnimalUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					// Buttons are only ever disabled on this path. The affordable branch hides the
					// buy controls but does not set the buttons back to interactable.
					foreach (Button btn in animalsLocked) {
						btn.interactable = false;
					}
					// The label shows the full cost of the category, not the number of stars still
					// missing.
					freeplayUnlockText.text = GameplayConstants.FreeplayAnimalUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Bird:
				// Same rule as Animal, using the Bird cost and birdsLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayBirdUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in birdsLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayBirdUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Butterfly:
				// Same rule, using the Butterfly cost and butterfliesLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayButterflyUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in butterfliesLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayButterflyUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Fantasy:
				// Same rule, using the Fantasy cost and fantasiesLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayFantasyUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in fantasiesLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayFantasyUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Flower:
				// Same rule, using the Flower cost and flowersLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayFlowerUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in flowersLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayFlowerUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Geometry:
				// Same rule, using the Geometry cost and geometriesLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayGeometryUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in geometriesLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayGeometryUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Heart:
				// Same rule, using the Heart cost and heartsLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayHeartUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in heartsLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayHeartUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.MarineLife:
				// Same rule, using the Marine cost and marinesLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayMarineUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in marinesLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayMarineUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Skull:
				// Same rule, using the Skull cost and skullsLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplaySkullUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in skullsLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplaySkullUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			case TattooCategories.Tribal:
				// Same rule, using the Tribal cost and tribalsLocked.
				if (GameplayConstants.totalStars < GameplayConstants.FreeplayTribalUnlockCost) {
					btnBuyAll.SetActive (true);
					freeplayUnlockText.transform.parent.gameObject.SetActive (true);
					foreach (Button btn in tribalsLocked) {
						btn.interactable = false;
					}
					freeplayUnlockText.text = GameplayConstants.FreeplayTribalUnlockCost.ToString ();
				} else {
					btnBuyAll.SetActive (false);
					freeplayUnlockText.transform.parent.gameObject.SetActive (false);
				}
				break;
			}
		} else {
			// With no-ads bought, the stars are not checked. Every button of the category becomes
			// interactable, and the buy controls stay hidden because the first block hid them.
			switch (ctgry) {
			case TattooCategories.Animal:
				foreach (Button btn in animalsLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Bird:
				foreach (Button btn in birdsLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Butterfly:
				foreach (Button btn in butterfliesLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Fantasy:
				foreach (Button btn in fantasiesLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Flower:
				foreach (Button btn in flowersLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Geometry:
				foreach (Button btn in geometriesLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Heart:
				foreach (Button btn in heartsLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.MarineLife:
				foreach (Button btn in marinesLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Skull:
				foreach (Button btn in skullsLocked) {
					btn.interactable = true;
				}
				break;
			case TattooCategories.Tribal:
				foreach (Button btn in tribalsLocked) {
					btn.interactable = true;
				}
				break;
			}
		}
	}
	/// <summary>
	/// Nothing runs per frame; all work happens in ShowFreeplayLocks.
	/// </summary>
	void Update ()
	{
	}
}
