/*
 * Fills the per-category tattoo unlock and video cost arrays in GameplayConstants at startup.
 * Start gives any empty cost array one zeroed slot per entry of its category's Locked array, then
 * FetchCostData reads the JSON file TattooUnlockCosts from persistentDataPath and starts
 * LoadCosts. LoadCosts copies star costs from TattooUnlockCostsDynamic's arrays and reads video
 * costs from the file under category keys with two-digit entry numbers, all before its single
 * yield. One frame later, if the story has not been seen, each video Remain array is set from its
 * cost array.
 */
using UnityEngine;
using SimpleJSON;
using System.IO;
using System.Collections;

public class TattooUnlockCostsReader : MonoBehaviour
{

	/// <summary>
	/// Set to the same parsed node as jsonDataNode when LoadCosts starts; the video loops index it
	/// first by category, then by entry key.
	/// </summary>
	JSONNode dynamicCosts;
	/// <summary>
	/// Result of parsing the cost file in FetchCostData; it is the only data LoadCosts reads from
	/// the file.
	/// </summary>
	JSONNode jsonDataNode;
	/// <summary>
	/// Raw text of the cost file, reset and reread on each FetchCostData call.
	/// </summary>
	string costDataString;

	void Start()
	{
		#region Standard Costs Initialization

		// All ten categories follow one rule: an empty array is replaced with zeros sized by the
		// matching Locked array, so the loops in LoadCosts get one slot per tattoo. A non-empty
		// array keeps its length even when it differs from the Locked count.
		if (GameplayConstants.AnimalUnlockCost.Length == 0 || GameplayConstants.AnimalUnlockCost == null)
			GameplayConstants.AnimalUnlockCost = new int[GameplayConstants.AnimalLocked.Length];

		if (GameplayConstants.BirdUnlockCost.Length == 0 || GameplayConstants.BirdUnlockCost == null)
			GameplayConstants.BirdUnlockCost = new int[GameplayConstants.BirdLocked.Length];

		if (GameplayConstants.ButterflyUnlockCost.Length == 0 || GameplayConstants.ButterflyUnlockCost == null)
			GameplayConstants.ButterflyUnlockCost = new int[GameplayConstants.ButterflyLocked.Length];

		if (GameplayConstants.FantasyUnlockCost.Length == 0 || GameplayConstants.FantasyUnlockCost == null)
			GameplayConstants.FantasyUnlockCost = new int[GameplayConstants.FantasyLocked.Length];

		if (GameplayConstants.FlowerUnlockCost.Length == 0 || GameplayConstants.FlowerUnlockCost == null)
			GameplayConstants.FlowerUnlockCost = new int[GameplayConstants.FlowerLocked.Length];

		if (GameplayConstants.GeometryUnlockCost.Length == 0 || GameplayConstants.GeometryUnlockCost == null)
			GameplayConstants.GeometryUnlockCost = new int[GameplayConstants.GeometryLocked.Length];

		if (GameplayConstants.HeartUnlockCost.Length == 0 || GameplayConstants.HeartUnlockCost == null)
			GameplayConstants.HeartUnlockCost = new int[GameplayConstants.HeartLocked.Length];

		// The marine unlock array is named MarineLifeUnlockCost but is sized from MarineLocked.
		if (GameplayConstants.MarineLifeUnlockCost.Length == 0 || GameplayConstants.MarineLifeUnlockCost == null)
			GameplayConstants.MarineLifeUnlockCost = new int[GameplayConstants.MarineLocked.Length];

		if (GameplayConstants.SkullUnlockCost.Length == 0 || GameplayConstants.SkullUnlockCost == null)
			GameplayConstants.SkullUnlockCost = new int[GameplayConstants.SkullLocked.Length];

		if (GameplayConstants.TribalUnlockCost.Length == 0 || GameplayConstants.TribalUnlockCost == null)
			GameplayConstants.TribalUnlockCost = new int[GameplayConstants.TribalLocked.Length];

		#endregion

		#region Video Costs Initialization

		// Video cost arrays are sized from the same Locked arrays, and their lengths set how many
		// entry keys each video loop reads.
		if (GameplayConstants.AnimalVideoCosts.Length == 0 || GameplayConstants.AnimalVideoCosts == null)
			GameplayConstants.AnimalVideoCosts = new int[GameplayConstants.AnimalLocked.Length];

		if (GameplayConstants.BirdVideoCosts.Length == 0 || GameplayConstants.BirdVideoCosts == null)
			GameplayConstants.BirdVideoCosts = new int[GameplayConstants.BirdLocked.Length];

		if (GameplayConstants.ButterflyVideoCosts.Length == 0 || GameplayConstants.ButterflyVideoCosts == null)
			GameplayConstants.ButterflyVideoCosts = new int[GameplayConstants.ButterflyLocked.Length];

		if (GameplayConstants.FantasyVideoCosts.Length == 0 || GameplayConstants.FantasyVideoCosts == null)
			GameplayConstants.FantasyVideoCosts = new int[GameplayConstants.FantasyLocked.Length];

		if (GameplayConstants.FlowerVideoCosts.Length == 0 || GameplayConstants.FlowerVideoCosts == null)
			GameplayConstants.FlowerVideoCosts = new int[GameplayConstants.FlowerLocked.Length];

		if (GameplayConstants.GeometryVideoCosts.Length == 0 || GameplayConstants.GeometryVideoCosts == null)
			GameplayConstants.GeometryVideoCosts = new int[GameplayConstants.GeometryLocked.Length];

		if (GameplayConstants.HeartVideoCosts.Length == 0 || GameplayConstants.HeartVideoCosts == null)
			GameplayConstants.HeartVideoCosts = new int[GameplayConstants.HeartLocked.Length];

		if (GameplayConstants.MarineVideoCosts.Length == 0 || GameplayConstants.MarineVideoCosts == null)
			GameplayConstants.MarineVideoCosts = new int[GameplayConstants.MarineLocked.Length];

		if (GameplayConstants.SkullVideoCosts.Length == 0 || GameplayConstants.SkullVideoCosts == null)
			GameplayConstants.SkullVideoCosts = new int[GameplayConstants.SkullLocked.Length];

		if (GameplayConstants.TribalVideoCosts.Length == 0 || GameplayConstants.TribalVideoCosts == null)
			GameplayConstants.TribalVideoCosts = new int[GameplayConstants.TribalLocked.Length];

		#endregion

		// Runs only after every array has a length, because LoadCosts takes its loop bounds from
		// those lengths.
		FetchCostData();
	}

	public void FetchCostData()
	{
		costDataString = string.Empty;
		// The file is read from the device's persistent data folder under a name with no
		// extension. It must exist, because File.ReadAllText throws otherwise and LoadCosts is
		// then never started.
		string localJsonCopyLocation = Application.persistentDataPath + @"/TattooUnlockCosts";
		costDataString = File.ReadAllText(localJsonCopyLocation);
		// Calling FetchCostData again rereads and reparses the file and runs LoadCosts once more.
		jsonDataNode = JSON.Parse(costDataString);
		// StartCoroutine runs LoadCosts up to its yield before returning, so every cost array is
		// written by the time FetchCostData returns.
		StartCoroutine(LoadCosts());
	}

	IEnumerator LoadCosts()
	{
		Debug.Log("Tattoo Costs loaded");

		// Holds the 1-based number that each video key is built from.
		int entryNumber = 0;
		dynamicCosts = jsonDataNode;
		// One buffer serves every category. Each assignment below stores a copy of its values in
		// PlayerPrefs, so the categories keep their own costs. Its size is taken from the Animal
		// count, so a category with more entries would index past the end.
		int[] tempCost = new int[GameplayConstants.AnimalUnlockCost.Length];

		#region Updating Costs

		string descriptor = "AnimalUnlockCost";

		// Star costs come from TattooUnlockCostsDynamic, not from the file, and the
		// GameplayConstants length sets the bound. Each Dynamic array therefore needs at least
		// that many entries.
		for (int i = 0; i < GameplayConstants.AnimalUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.AnimalTattoosStarCosts[i];
		GameplayConstants.AnimalUnlockCost = tempCost;

		descriptor = "BirdUnlockCost";

		for (int i = 0; i < GameplayConstants.BirdUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.BirdTattoosStarCosts[i];
		GameplayConstants.BirdUnlockCost = tempCost;

		descriptor = "ButterflyUnlockCost";

		for (int i = 0; i < GameplayConstants.ButterflyUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.ButterflyTattoosStarCosts[i];
		GameplayConstants.ButterflyUnlockCost = tempCost;

		descriptor = "FantasyUnlockCost";

		for (int i = 0; i < GameplayConstants.FantasyUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.FantasyTattoosStarCosts[i];
		GameplayConstants.FantasyUnlockCost = tempCost;

		descriptor = "FlowerUnlockCost";

		for (int i = 0; i < GameplayConstants.FlowerUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.FlowerTattoosStarCosts[i];
		GameplayConstants.FlowerUnlockCost = tempCost;

		descriptor = "GeometryUnlockCost";

		for (int i = 0; i < GameplayConstants.GeometryUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.GeometryTattoosStarCosts[i];
		GameplayConstants.GeometryUnlockCost = tempCost;

		descriptor = "HeartUnlockCost";

		for (int i = 0; i < GameplayConstants.HeartUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.HeartTattoosStarCosts[i];
		GameplayConstants.HeartUnlockCost = tempCost;

		descriptor = "MarineLifeUnlockCost";

		// The loop bound is MarineLifeUnlockCost's length, while the values come from
		// MarineTattoosStarCosts.
		for (int i = 0; i < GameplayConstants.MarineLifeUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.MarineTattoosStarCosts[i];
		GameplayConstants.MarineLifeUnlockCost = tempCost;

		descriptor = "SkullUnlockCost";

		for (int i = 0; i < GameplayConstants.SkullUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.SkullTattoosStarCosts[i];
		GameplayConstants.SkullUnlockCost = tempCost;

		descriptor = "TribalUnlockCost";

		for (int i = 0; i < GameplayConstants.TribalUnlockCost.Length; i++)
			tempCost[i] = TattooUnlockCostsDynamic.TribalTattoosStarCosts[i];
		GameplayConstants.TribalUnlockCost = tempCost;

		// From here on, the descriptor names the JSON object read for each category.
		descriptor = "AnimalVideoCost";

		for (int i = 0; i < GameplayConstants.AnimalVideoCosts.Length; i++) {
			entryNumber = i + 1;
			// The {0:00} format pads to at least two digits: i = 0 gives "01", i = 9 gives "10",
			// and a hundredth entry would be "100".
			string entryKey = string.Format("{0:00}", entryNumber);
			// Example: the first Animal entry is read from dynamicCosts["AnimalVideoCost"]["01"].
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.AnimalVideoCosts = tempCost;

		descriptor = "BirdVideoCost";

		for (int i = 0; i < GameplayConstants.BirdVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.BirdVideoCosts = tempCost;

		descriptor = "ButterflyVideoCost";

		for (int i = 0; i < GameplayConstants.ButterflyVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.ButterflyVideoCosts = tempCost;

		descriptor = "FantasyVideoCost";

		for (int i = 0; i < GameplayConstants.FantasyVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.FantasyVideoCosts = tempCost;

		descriptor = "FlowerVideoCost";

		for (int i = 0; i < GameplayConstants.FlowerVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.FlowerVideoCosts = tempCost;

		descriptor = "GeometryVideoCost";

		for (int i = 0; i < GameplayConstants.GeometryVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.GeometryVideoCosts = tempCost;

		descriptor = "HeartVideoCost";

		for (int i = 0; i < GameplayConstants.HeartVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.HeartVideoCosts = tempCost;

		// The JSON object is named MarineLifeVideoCost, while the array it fills is
		// MarineVideoCosts.
		descriptor = "MarineLifeVideoCost";

		for (int i = 0; i < GameplayConstants.MarineVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.MarineVideoCosts = tempCost;

		descriptor = "SkullVideoCost";

		for (int i = 0; i < GameplayConstants.SkullVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.SkullVideoCosts = tempCost;

		descriptor = "TribalVideoCost";

		for (int i = 0; i < GameplayConstants.TribalVideoCosts.Length; i++) {
			entryNumber = i + 1;
			string entryKey = string.Format("{0:00}", entryNumber);
			tempCost [i] = dynamicCosts[descriptor][entryKey].AsInt;
		}
		GameplayConstants.TribalVideoCosts = tempCost;

		#endregion

		// Yielding an object that is not a yield instruction makes Unity resume the coroutine on
		// the next frame, so the check below runs one frame after the costs were written.
		yield return GameplayConstants.TribalVideoCosts;

	    // Remain arrays are reset from the costs only while isStorySeen is false; once it is true,
	    // the existing Remain values are left as they are.
	    if (!GameConstants.isStorySeen)
	        InitializeVideoCosts();
	}

	/// <summary>
	/// Each Remain field is stored in PlayerPrefs as a copy of its Costs field, so lowering a
	/// Remain entry leaves the matching cost as it is.
	/// </summary>
	private void InitializeVideoCosts()
	{
		// Reached one frame after LoadCosts filled every VideoCosts array, so each Remain starts
		// at the full video cost of its category.
		Debug.Log("Video Costs init.");
		GameplayConstants.AnimalVideoRemain = GameplayConstants.AnimalVideoCosts;
		GameplayConstants.BirdVideoRemain = GameplayConstants.BirdVideoCosts;
		GameplayConstants.ButterflyVideoRemain = GameplayConstants.ButterflyVideoCosts;
		GameplayConstants.FantasyVideoRemain = GameplayConstants.FantasyVideoCosts;
		GameplayConstants.FlowerVideoRemain = GameplayConstants.FlowerVideoCosts;
		GameplayConstants.GeometryVideoRemain = GameplayConstants.GeometryVideoCosts;
		GameplayConstants.HeartVideoRemain = GameplayConstants.HeartVideoCosts;
		GameplayConstants.MarineLifeVideoRemain = GameplayConstants.MarineVideoCosts;
		GameplayConstants.SkullVideoRemain = GameplayConstants.SkullVideoCosts;
		GameplayConstants.TribalVideoRemain = GameplayConstants.TribalVideoCosts;
	}
}
