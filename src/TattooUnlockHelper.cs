using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game-over popup listing the tattoos the player's stars have just unlocked. While it is up,
/// GameOver holds back its navigation; closing it lets GameOver finish the trip.
/// </summary>
public class TattooUnlockHelper : MonoBehaviour
{
	public GameObject unlockPopup;

	/// <summary>
	/// Slot i shows unlocked tattoo i; slots past the list are hidden. Nine is the most one star
	/// threshold unlocks.
	/// </summary>
	public Image[] tattooThumbs = new Image[9];

	/// <summary>
	/// Names every unlocked tattoo, one a line, e.g. "Animal 6".
	/// </summary>
	public Text unlockedTattoosText;

	public GameOver gameOver;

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

		for (int i = 0; i < tattooThumbs.Length; i++)
		{
			if (i < unlockedCtgrys.Count)
			{
				// The thumbnail is the design's own texture, e.g. "Tattoos/Animal/Animal06".
				string path = "Tattoos/" + unlockedCtgrys [i] + "/" + unlockedCtgrys [i] + string.Format ("{0:00}", unlockedIDs [i]);
				Texture2D texture = Resources.Load (path) as Texture2D;
				if (texture != null)
				{
					tattooThumbs [i].sprite = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
				}
				tattooThumbs [i].gameObject.SetActive (true);
			}
			else
			{
				tattooThumbs [i].gameObject.SetActive (false);
			}
		}

		unlockPopup.SetActive (true);
		GameOver.gameOverScreens = GameOverSubScreensEnum.TattooUnlockPopup;
	}

	/// <summary>
	/// Hides the popup. When it was open, GameOver then goes where the player was headed before the
	/// popup stopped it; GameOver.Start calls this with the popup shut, which only hides it.
	/// </summary>
	public void ClosePopup ()
	{
		bool wasOpen = GameOver.gameOverScreens == GameOverSubScreensEnum.TattooUnlockPopup;
		unlockPopup.SetActive (false);
		GameOver.gameOverScreens = GameOverSubScreensEnum.GameOverScreen;
		if (wasOpen)
		{
			gameOver.CloseUnlockPopupWithDestination ();
		}
	}
}
