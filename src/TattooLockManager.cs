/*
 * Decides which tattoos are locked, changes those flags, and builds the popup text for a locked
 * tattoo. Lock flags, unlock costs, video costs and remaining-video counts live in per-category
 * arrays on GameplayConstants, indexed by the tattoo ID minus one, so every ID passed around here
 * is 1-based. DisplayLockPopup fills the popup and saves the chosen category and ID in static
 * fields. RecieveVideoRewardTattooUnlock later reads those fields to credit a watched ad, so the
 * popup has to be shown first. Tattoos are unlocked one at a time by UnlockTattoo, which is
 * reached from the video reward and from the star checks in UnlockTattooAtGameOver, or all at once
 * by UnlockAllTattoosAtPurchase.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so the chosen tattoo and the text pieces are shared by the whole app
/// rather than held per component instance.
/// </summary>
public class TattooLockManager : MonoBehaviour {

	/// <summary>
	/// First of three pieces that DisplayLockPopup joins as textStarter + area name + textMid +
	/// star count + textEnd. All three start in English, and in the code here only Localize
	/// replaces them.
	/// </summary>
	private static string textStarter = "This tattoo unlocks in ";
	/// <summary>
	/// Sits between the area name and the star count. Its leading line break puts the star
	/// requirement on a second line.
	/// </summary>
	private static string textMid = "\nYou need ";
	/// <summary>
	/// Follows the star count. Every language's version ends with a line break and OR, and the same
	/// popup then gets the video counts as the other route.
	/// </summary>
	private static string textEnd = " stars to unlock this area\nOR";

	/// <summary>
	/// Written by DisplayLockPopup and read by RecieveVideoRewardTattooUnlock. That method takes no
	/// arguments and relies on this field to know which tattoo the ad reward belongs to.
	/// </summary>
	private static TattooCategories currentChosenCategory;
	/// <summary>
	/// Holds a 1-based ID like every ID here. It stays 0 until DisplayLockPopup first runs, which
	/// is why the popup must come before any reward.
	/// </summary>
	private static int currentChosenID;

	/// <summary>
	/// Picks one set of the three pieces from Application.systemLanguage. Any language not listed,
	/// English included, gets the English set. Only the sentence pieces change; the area names that
	/// DisplayLockPopup inserts stay as written. Call it before DisplayLockPopup, or the English
	/// defaults are shown.
	/// </summary>
	public static void Localize(){
		if (Application.systemLanguage == SystemLanguage.French) {
			textStarter = "Ce tatouage déverrouille dans ";
			textMid = "\nVous avez besoin ";
			textEnd = " d'étoiles pour déverrouiller ce domaine\nOR";
		} else if(Application.systemLanguage == SystemLanguage.German){
			textStarter = "Diese Tätowierung entriegelt in ";
			textMid = "\nSie müssen ";
			textEnd = " Sterne um das Gebiet zu entsperren\nOR";
		}else if(Application.systemLanguage == SystemLanguage.Spanish){
			textStarter = "Este tatuaje se desbloquea en ";
			textMid = "\nEs necesario ";
			textEnd = " estrellas para desbloquear esta área\nOR";
		}else if(Application.systemLanguage == SystemLanguage.Italian){
			textStarter = "Questo tatuaggio sblocca in ";
			textMid = "\nÈ necessario ";
			textEnd = " stelle per sbloccare questa zona\nOR";
		}else if(Application.systemLanguage == SystemLanguage.Portuguese){
			textStarter = "Esta tatuagem desbloqueia em ";
			textMid = "\nVocê precisa ";
			textEnd = " estrelas para desbloquear esta área\nOR";
		}else{
			textStarter = "This tattoo unlocks in ";
			textMid = "\nYou need ";
			textEnd = " stars to unlock this area\nOR";
		}
	}

	/// <summary>
	/// Reads the flag at id - 1 in the chosen category's array, so id must run from 1 to that
	/// array's length or indexing throws. A category value outside the ten cases matches nothing
	/// and returns false, which callers see as unlocked.
	/// </summary>
	public static bool isLocked(TattooCategories ctgry, int id){
		bool isLocked = false;
		switch (ctgry) {
		case TattooCategories.Animal:
			// Example: id 1 reads AnimalLocked[0], and id 10 reads AnimalLocked[9].
			isLocked = GameplayConstants.AnimalLocked [id - 1];
			break;
		case TattooCategories.Bird:
			isLocked = GameplayConstants.BirdLocked [id - 1];
			break;
		case TattooCategories.Butterfly:
			isLocked = GameplayConstants.ButterflyLocked [id - 1];
			break;
		case TattooCategories.Fantasy:
			isLocked = GameplayConstants.FantasyLocked [id - 1];
			break;
		case TattooCategories.Flower:
			isLocked = GameplayConstants.FlowerLocked [id - 1];
			break;
		case TattooCategories.Geometry:
			isLocked = GameplayConstants.GeometryLocked [id - 1];
			break;
		case TattooCategories.Heart:
			isLocked = GameplayConstants.HeartLocked [id - 1];
			break;
		case TattooCategories.MarineLife:
			// MarineLife reads its lock flags from the arrays named Marine..., while its
			// unlock-cost and remaining-video arrays are named MarineLife....
			isLocked = GameplayConstants.MarineLocked [id - 1];
			break;
		case TattooCategories.Skull:
			isLocked = GameplayConstants.SkullLocked [id - 1];
			break;
		case TattooCategories.Tribal:
			isLocked = GameplayConstants.TribalLocked [id - 1];
			break;
		}
		return isLocked;
	}

	/// <summary>
	/// Fills the three Text fields for one locked tattoo and remembers that tattoo for the video
	/// reward. It chooses the area sentence by comparing the tattoo's unlock cost with the four
	/// page star counts in order, and the first equal one wins. If the cost matches none of them,
	/// starsRequired keeps whatever text it already had.
	/// </summary>
	public static void DisplayLockPopup(Text starsRequired, Text videosRemain, Text videosRequired, TattooCategories ctgry, int id){
		// Set before the switch, so the screen state becomes Shop even for a category that matches
		// no case.
		TattooSelectionUIManager.tattooScreen = TattooSelectionSubScreensEnum.Shop;
		// These two assignments are what RecieveVideoRewardTattooUnlock later reads. A reward
		// always goes to whichever tattoo was shown most recently.
		currentChosenCategory = ctgry;
		currentChosenID = id;
		switch (ctgry) {
		case TattooCategories.Animal:
			// Costs are compared by equality, not >=, so only a cost exactly equal to
			// StarCountForPage02 through 05 produces a sentence. The number printed is that page
			// count, which equals the cost.
			if (GameplayConstants.AnimalUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				// In English this gives This tattoo unlocks in, the area name, a line break, You
				// need, the star count, stars to unlock this area, and then a line break and OR.
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.AnimalUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.AnimalUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.AnimalUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			// Shows how many videos were already watched, computed as cost minus remaining. With a
			// cost of 3 and 1 remaining, this writes 2 and the next line writes /3, so the pair
			// reads 2/3.
			videosRemain.text = (GameplayConstants.AnimalVideoCosts [id - 1] - GameplayConstants.AnimalVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.AnimalVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Bird:
			// Same steps as Animal using the Bird arrays. Every case below repeats this pattern
			// with its own category's arrays.
			if (GameplayConstants.BirdUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.BirdUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.BirdUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.BirdUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.BirdVideoCosts [id - 1] - GameplayConstants.BirdVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.BirdVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Butterfly:
			if (GameplayConstants.ButterflyUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.ButterflyUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.ButterflyUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.ButterflyUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.ButterflyVideoCosts [id - 1] - GameplayConstants.ButterflyVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.ButterflyVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Fantasy:
			if (GameplayConstants.FantasyUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.FantasyUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.FantasyUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.FantasyUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.FantasyVideoCosts [id - 1] - GameplayConstants.FantasyVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.FantasyVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Flower:
			if (GameplayConstants.FlowerUnlockCost[id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.FlowerUnlockCost[id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.FlowerUnlockCost[id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.FlowerUnlockCost[id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.FlowerVideoCosts[id - 1] - GameplayConstants.FlowerVideoRemain[id - 1]).ToString();
			videosRequired.text = "/" + GameplayConstants.FlowerVideoCosts[id - 1].ToString();
			break;
		case TattooCategories.Geometry:
			if (GameplayConstants.GeometryUnlockCost[id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.GeometryUnlockCost[id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.GeometryUnlockCost[id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.GeometryUnlockCost[id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.GeometryVideoCosts [id - 1] - GameplayConstants.GeometryVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.GeometryVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Heart:
			if (GameplayConstants.HeartUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.HeartUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.HeartUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.HeartUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.HeartVideoCosts [id - 1] - GameplayConstants.HeartVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.HeartVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.MarineLife:
			// Reads MarineLifeUnlockCost here and MarineLifeVideoRemain below, but
			// MarineVideoCosts for the total.
			if (GameplayConstants.MarineLifeUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.MarineLifeUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.MarineLifeUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.MarineLifeUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			// Worked example: MarineVideoCosts of 5 with MarineLifeVideoRemain of 5 writes 0 here
			// and /5 below, meaning no video has been watched yet.
			videosRemain.text = (GameplayConstants.MarineVideoCosts [id - 1] - GameplayConstants.MarineLifeVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.MarineVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Skull:
			if (GameplayConstants.SkullUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.SkullUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.SkullUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.SkullUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.SkullVideoCosts [id - 1] - GameplayConstants.SkullVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.SkullVideoCosts [id - 1].ToString ();
			break;
		case TattooCategories.Tribal:
			if (GameplayConstants.TribalUnlockCost [id - 1] == GameConstants.StarCountForPage02) {
				starsRequired.text = textStarter + "Bruke Street!" + textMid + GameConstants.StarCountForPage02 + textEnd;
			} else if (GameplayConstants.TribalUnlockCost [id - 1] == GameConstants.StarCountForPage03) {
				starsRequired.text = textStarter + "New Cross District!" + textMid + GameConstants.StarCountForPage03 + textEnd;
			} else if (GameplayConstants.TribalUnlockCost [id - 1] == GameConstants.StarCountForPage04) {
				starsRequired.text = textStarter + "Capitol Valley!" + textMid + GameConstants.StarCountForPage04 + textEnd;
			} else if (GameplayConstants.TribalUnlockCost [id - 1] == GameConstants.StarCountForPage05) {
				starsRequired.text = textStarter + "Palmer Hills!" + textMid + GameConstants.StarCountForPage05 + textEnd;
			}
			videosRemain.text = (GameplayConstants.TribalVideoCosts [id - 1] - GameplayConstants.TribalVideoRemain [id - 1]).ToString ();
			videosRequired.text = "/" + GameplayConstants.TribalVideoCosts [id - 1].ToString ();
			break;
		}
	}

	//= Player Manually Watches Ad
	public static void WatchVideoForGivenTattoo()
	{
		// Only starts the rewarded ad; no count or flag changes here. Crediting the tattoo is left
		// to RecieveVideoRewardTattooUnlock, which acts on the tattoo saved by the last
		// DisplayLockPopup.
		AdMaker.ShowRewardedVideo();
		// Logged on every call, whether or not a reward follows.
		GAHelper.LogEvent ("Watch A Video", "Watch a video and Unlock Tattoo");
	}

	/// <summary>
	/// Credits one watched ad to the tattoo last chosen in DisplayLockPopup. The remaining count
	/// never goes below 0. Reaching 0 unlocks the tattoo, and so does a reward that arrives when
	/// the count is already 0. The unlock event is logged only when the count ends at 0.
	/// </summary>
	public static void RecieveVideoRewardTattooUnlock(){
		// Holds the category's remaining-video array. It is changed in place and then assigned
		// back to the same GameplayConstants member, so the update reaches that member whether or
		// not the read returned a copy.
		int[] videosRemain;
		// Set only inside a matching case. If no case matches, it stays 0, and the check at the
		// end treats that as an unlock and logs it.
		int remaining = 0;
		switch (currentChosenCategory) {
		case TattooCategories.Animal:
			videosRemain = GameplayConstants.AnimalVideoRemain;
			// Worked example: a stored 2 becomes 1 and is written back, with no unlock and no log.
			// The next reward turns 1 into 0, unlocks the tattoo, stores 0 and logs.
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			// The <= test also catches a stored negative count, which is raised to 0 before the
			// unlock.
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			// Written after any unlock, so the stored count is 0 whenever this reward unlocked the
			// tattoo.
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.AnimalVideoRemain = videosRemain;
			break;
		case TattooCategories.Bird:
			// Repeats the Animal steps on the Bird array. Each later case does the same with its
			// own category's array.
			videosRemain = GameplayConstants.BirdVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.BirdVideoRemain = videosRemain;
			break;
		case TattooCategories.Butterfly:
			videosRemain = GameplayConstants.ButterflyVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.ButterflyVideoRemain = videosRemain;
			break;
		case TattooCategories.Fantasy:
			videosRemain = GameplayConstants.FantasyVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.FantasyVideoRemain = videosRemain;
			break;
		case TattooCategories.Flower:
			videosRemain = GameplayConstants.FlowerVideoRemain;
			remaining = videosRemain[currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.FlowerVideoRemain = videosRemain;
			break;
		case TattooCategories.Geometry:
			videosRemain = GameplayConstants.GeometryVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.GeometryVideoRemain = videosRemain;
			break;
		case TattooCategories.Heart:
			videosRemain = GameplayConstants.HeartVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.HeartVideoRemain = videosRemain;
			break;
		case TattooCategories.MarineLife:
			// MarineLife takes its counts from MarineLifeVideoRemain, while UnlockTattoo clears
			// its flag in MarineLocked.
			videosRemain = GameplayConstants.MarineLifeVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.MarineLifeVideoRemain = videosRemain;
			break;
		case TattooCategories.Skull:
			videosRemain = GameplayConstants.SkullVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.SkullVideoRemain = videosRemain;
			break;
		case TattooCategories.Tribal:
			videosRemain = GameplayConstants.TribalVideoRemain;
			remaining = videosRemain [currentChosenID - 1];
			if (remaining > 0) {
				remaining--;
			}
			if (remaining <= 0) {
				remaining = 0;
				UnlockTattoo (currentChosenCategory, currentChosenID);
			}
			videosRemain [currentChosenID - 1] = remaining;
			GameplayConstants.TribalVideoRemain = videosRemain;
			break;
		}
		// There is no space before Unlock, so ID 3 of Animal gives Animal Tattoo No 3Unlock.
		// UnlockTattooAtGameOver builds the same form, so both unlock routes log under one event
		// id per tattoo.
		string eventId = currentChosenCategory.ToString () + " Tattoo No " + currentChosenID.ToString () + "Unlock";
		// Logged only when this video unlocked the tattoo.
		if (remaining == 0)
			GAHelper.LogEvent (eventId, "Unlocked Through", "Watch A Video", 1);
	}

	/// <summary>
	/// Clears one lock flag at index id - 1 and assigns the array back. It does not touch video
	/// counts, so a tattoo unlocked by stars keeps its remaining-video count. For a tattoo that is
	/// already unlocked, it simply writes false again.
	/// </summary>
	static void UnlockTattoo(TattooCategories ctgry, int id){
		switch (ctgry) {
		case TattooCategories.Animal:
			// The first case declares lockedFlags, and the later cases reuse it, as C# switch sections
			// allow.
			bool[] lockedFlags = GameplayConstants.AnimalLocked;
			// Example: id 4 clears index 3.
			lockedFlags [id - 1] = false;
			// Assigned back so the cleared flag reaches GameplayConstants even if the read
			// returned a copy. Every case below does the same.
			GameplayConstants.AnimalLocked = lockedFlags;
			break;
		case TattooCategories.Bird:
			lockedFlags = GameplayConstants.BirdLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.BirdLocked = lockedFlags;
			break;
		case TattooCategories.Butterfly:
			lockedFlags = GameplayConstants.ButterflyLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.ButterflyLocked = lockedFlags;
			break;
		case TattooCategories.Fantasy:
			lockedFlags = GameplayConstants.FantasyLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.FantasyLocked = lockedFlags;
			break;
		case TattooCategories.Flower:
			lockedFlags = GameplayConstants.FlowerLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.FlowerLocked = lockedFlags;
			break;
		case TattooCategories.Geometry:
			lockedFlags = GameplayConstants.GeometryLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.GeometryLocked = lockedFlags;
			break;
		case TattooCategories.Heart:
			lockedFlags = GameplayConstants.HeartLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.HeartLocked = lockedFlags;
			break;
		case TattooCategories.MarineLife:
			// MarineLife uses MarineLocked here, the same array that isLocked reads for this
			// category.
			lockedFlags = GameplayConstants.MarineLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.MarineLocked = lockedFlags;
			break;
		case TattooCategories.Skull:
			lockedFlags = GameplayConstants.SkullLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.SkullLocked = lockedFlags;
			break;
		case TattooCategories.Tribal:
			lockedFlags = GameplayConstants.TribalLocked;
			lockedFlags [id - 1] = false;
			GameplayConstants.TribalLocked = lockedFlags;
			break;
		}
	}

	/// <summary>
	/// A new bool[10] holds only false values, so assigning it marks every tattoo in a category as
	/// unlocked. Each category receives a length-10 array no matter what length it had before, and
	/// the same array object goes to all ten members.
	/// </summary>
	public static void UnlockAllTattoosAtPurchase(){
		bool[] arr = new bool[10];
		GameplayConstants.AnimalLocked = arr;
		GameplayConstants.BirdLocked = arr;
		GameplayConstants.ButterflyLocked = arr;
		GameplayConstants.FantasyLocked = arr;
		GameplayConstants.FlowerLocked = arr;
		GameplayConstants.GeometryLocked = arr;
		GameplayConstants.HeartLocked = arr;
		GameplayConstants.MarineLocked = arr;
		GameplayConstants.SkullLocked = arr;
		GameplayConstants.TribalLocked = arr;
		// The achieved flag is set right after the achievement call, so running the purchase
		// unlock again does not report the achievement a second time.
		if (AreAllTattoosUnlocked () && !GameConstants.achieved_UnlockAllTattoos) {
			GooglePlus.Achievement (GameConstants.achievement_UnlockAllTattoos);
			GameConstants.achieved_UnlockAllTattoos = true;
		}
	}

	/// <summary>
	/// Scans the ten lock arrays in a fixed order and returns false at the first true flag, so
	/// later arrays are not read. An empty array counts as fully unlocked. Example: if only Heart
	/// index 2 is locked, the Animal through Geometry scans finish and the Heart scan returns false
	/// at i = 2.
	/// </summary>
	public static bool AreAllTattoosUnlocked(){
		for (int i = 0; i < GameplayConstants.AnimalLocked.Length; i++){
			if (GameplayConstants.AnimalLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.BirdLocked.Length; i++){
			if (GameplayConstants.BirdLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.ButterflyLocked.Length; i++){
			if (GameplayConstants.ButterflyLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.FantasyLocked.Length; i++){
			if (GameplayConstants.FantasyLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.FlowerLocked.Length; i++){
			if (GameplayConstants.FlowerLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.GeometryLocked.Length; i++){
			if (GameplayConstants.GeometryLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.HeartLocked.Length; i++){
			if (GameplayConstants.HeartLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.MarineLocked.Length; i++){
			if (GameplayConstants.MarineLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.SkullLocked.Length; i++){
			if (GameplayConstants.SkullLocked [i] == true) {
				return false;
			}
		}
		for (int i = 0; i < GameplayConstants.TribalLocked.Length; i++){
			if (GameplayConstants.TribalLocked [i] == true) {
				return false;
			}
		}
		// Reached only when no scanned array holds a true flag.
		return true;
	}

	/// <summary>
	/// Unlocks each tattoo in a fixed list whose star threshold totalStars has reached and that is
	/// still locked. It returns them as two parallel lists: entry i of the category list belongs
	/// with entry i of the ID list. Both lists are newly created and stay empty when nothing
	/// qualifies. Each check reads index id - 1, so every ID added is that index plus one.
	/// </summary>
	public static void UnlockTattooAtGameOver(int totalStars, out List<TattooCategories> unlockedTattoosCtgry, out List<int> unlockedTattoosIDs){
		unlockedTattoosCtgry = new List<TattooCategories> ();
		unlockedTattoosIDs = new List<int> ();
		// Thresholds use >=, so a total equal to a page count qualifies. Example: a total that
		// reaches StarCountForPage03 but not StarCountForPage04 passes every Page02 and Page03
		// check and none of the Page04 or Page05 ones.
		if(totalStars >= GameConstants.StarCountForPage04){
			// Checking the flag first leaves already unlocked tattoos out of the result. Calling
			// again with the same total therefore adds nothing for entries the loop below has
			// already cleared.
			if (GameplayConstants.MarineLocked [3]) {
				unlockedTattoosCtgry.Add (TattooCategories.MarineLife);
				unlockedTattoosIDs.Add (4);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.GeometryLocked [3]) {
				unlockedTattoosCtgry.Add (TattooCategories.Geometry);
				unlockedTattoosIDs.Add (4);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.TribalLocked [7]) {
				unlockedTattoosCtgry.Add (TattooCategories.Tribal);
				unlockedTattoosIDs.Add (8);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.ButterflyLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.Butterfly);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.GeometryLocked [4]) {
				unlockedTattoosCtgry.Add (TattooCategories.Geometry);
				unlockedTattoosIDs.Add (5);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.AnimalLocked [5]) {
				unlockedTattoosCtgry.Add (TattooCategories.Animal);
				unlockedTattoosIDs.Add (6);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage04){
			if (GameplayConstants.TribalLocked [3]) {
				unlockedTattoosCtgry.Add (TattooCategories.Tribal);
				unlockedTattoosIDs.Add (4);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.BirdLocked [6]) {
				unlockedTattoosCtgry.Add (TattooCategories.Bird);
				unlockedTattoosIDs.Add (7);
			}
		}
		// Page05 checks like this one need totalStars to reach StarCountForPage05. Page02, 03 and
		// 04 are each compared against their own counts the same way.
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.ButterflyLocked [6]) {
				unlockedTattoosCtgry.Add (TattooCategories.Butterfly);
				unlockedTattoosIDs.Add (7);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.SkullLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.Skull);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.AnimalLocked [7]) {
				unlockedTattoosCtgry.Add (TattooCategories.Animal);
				unlockedTattoosIDs.Add (8);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage04){
			if (GameplayConstants.AnimalLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.Animal);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.MarineLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.MarineLife);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.HeartLocked [4]) {
				unlockedTattoosCtgry.Add (TattooCategories.Heart);
				unlockedTattoosIDs.Add (5);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.HeartLocked [3]) {
				unlockedTattoosCtgry.Add (TattooCategories.Heart);
				unlockedTattoosIDs.Add (4);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.SkullLocked [7]) {
				unlockedTattoosCtgry.Add (TattooCategories.Skull);
				unlockedTattoosIDs.Add (8);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.GeometryLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.Geometry);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.SkullLocked [6]) {
				unlockedTattoosCtgry.Add (TattooCategories.Skull);
				unlockedTattoosIDs.Add (7);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.FlowerLocked [3]) {
				unlockedTattoosCtgry.Add (TattooCategories.Flower);
				unlockedTattoosIDs.Add (4);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage04){
			if (GameplayConstants.TribalLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.Tribal);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage04){
			if (GameplayConstants.FlowerLocked [9]) {
				unlockedTattoosCtgry.Add (TattooCategories.Flower);
				unlockedTattoosIDs.Add (10);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.TribalLocked [1]) {
				unlockedTattoosCtgry.Add (TattooCategories.Tribal);
				unlockedTattoosIDs.Add (2);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage04){
			if (GameplayConstants.MarineLocked [1]) {
				unlockedTattoosCtgry.Add (TattooCategories.MarineLife);
				unlockedTattoosIDs.Add (2);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage04){
			if (GameplayConstants.HeartLocked [9]) {
				unlockedTattoosCtgry.Add (TattooCategories.Heart);
				unlockedTattoosIDs.Add (10);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.ButterflyLocked [5]) {
				unlockedTattoosCtgry.Add (TattooCategories.Butterfly);
				unlockedTattoosIDs.Add (6);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.BirdLocked [7]) {
				unlockedTattoosCtgry.Add (TattooCategories.Bird);
				unlockedTattoosIDs.Add (8);
			}
		}
		// Bird ID 1 checks index 0. Every entry in this list keeps the ID equal to the index plus
		// one.
		if(totalStars >= GameConstants.StarCountForPage02){
			if (GameplayConstants.BirdLocked [0]) {
				unlockedTattoosCtgry.Add (TattooCategories.Bird);
				unlockedTattoosIDs.Add (1);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.FlowerLocked [4]) {
				unlockedTattoosCtgry.Add (TattooCategories.Flower);
				unlockedTattoosIDs.Add (5);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.FantasyLocked [8]) {
				unlockedTattoosCtgry.Add (TattooCategories.Fantasy);
				unlockedTattoosIDs.Add (9);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.FantasyLocked [6]) {
				unlockedTattoosCtgry.Add (TattooCategories.Fantasy);
				unlockedTattoosIDs.Add (7);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage03){
			if (GameplayConstants.BirdLocked [3]) {
				unlockedTattoosCtgry.Add (TattooCategories.Bird);
				unlockedTattoosIDs.Add (4);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.HeartLocked [7]) {
				unlockedTattoosCtgry.Add (TattooCategories.Heart);
				unlockedTattoosIDs.Add (8);
			}
		}
		if(totalStars >= GameConstants.StarCountForPage05){
			if (GameplayConstants.FantasyLocked [5]) {
				unlockedTattoosCtgry.Add (TattooCategories.Fantasy);
				unlockedTattoosIDs.Add (6);
			}
		}
		// All checks finish before anything is unlocked. The returned lists follow the order of
		// the checks above, not category or ID order.
		for (int i = 0; i < unlockedTattoosCtgry.Count; i++) {
			TattooCategories ctgry = unlockedTattoosCtgry [i];
			int id = unlockedTattoosIDs [i];
			// Each call clears one flag and writes that category's array back before the next
			// entry, so two entries from the same category are both applied.
			UnlockTattoo (ctgry, id);
			// Uses the same event id form as the video route, with Stars recorded as the unlock
			// method.
			string eventId = ctgry.ToString () + " Tattoo No " + id.ToString () + "Unlock";
			GAHelper.LogEvent (eventId, "Unlocked Through", "Stars", 1);
		}
	}
}
