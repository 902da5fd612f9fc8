using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game-over popup listing the tattoos the player's stars have just unlocked. While it is up,
/// GameOver holds back its navigation; its close button is GameOver.CloseUnlockPopupWithDestination.
/// </summary>
public class TattooUnlockHelper : MonoBehaviour
{
	public GameObject unlockPopup;

	/// <summary>
	/// Names every unlocked tattoo, one a line, e.g. "Animal 6".
	/// </summary>
	public Text unlockedTattoosText;

	/// <summary>
	/// The two lists are parallel, as TattooLockManager.UnlockTattooAtGameOver gives them. The screen
	/// state is switched at once, so the caller sees the popup as open straight after this call.
	/// </summary>
	public void DisplayUnlockedTattoos (List<TattooCategories> unlockedCtgrys, List<int> unlockedIDs)
	{
		string names = string.Empty;
		for (int i = 0; i < unlockedCtgrys.Count; i++)
		{
			names += unlockedCtgrys [i].ToString () + " " + unlockedIDs [i].ToString () + "\n";
		}
		unlockedTattoosText.text = names.TrimEnd ('\n');
		unlockPopup.SetActive (true);
		GameOver.gameOverScreens = GameOverSubScreensEnum.TattooUnlockPopup;
	}

	public void ClosePopup ()
	{
		unlockPopup.SetActive (false);
		GameOver.gameOverScreens = GameOverSubScreensEnum.GameOverScreen;
	}
}
