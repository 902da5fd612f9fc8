/*
 * Backs the pause overlay. Pause flips one shared paused flag and shows or hides the overlay and
 * banner ad with it. Restart and BackToCustomers leave the game scene; the latter also sets a flag
 * on MainMenu that chooses which screen it opens. The sound button sprite is read back from the
 * shared sound flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScreen : MonoBehaviour {

	public GameObject pauseScreenObject;
	public Image btnSound;
	public Sprite soundOff;
	public Sprite soundOn;

	public void Pause()
	{
		if(GameplayConstants.isGamePaused)
		{
			// Setting timeScale to 0 stops time-scaled updates while paused; 1 brings normal speed
			// back.
			Time.timeScale = 1;
			GameplayConstants.isGamePaused = false;
			pauseScreenObject.SetActive(false);
			AdMaker.ToggleBanner(false);
		}
		else
		{
			Time.timeScale = 0;
			GameplayConstants.isGamePaused = true;
			pauseScreenObject.SetActive(true);
			AdMaker.ToggleBanner(true);
		}
	}

	void OnEnable()
	{
		// Refreshes the icon each time the overlay opens, since sound may have been changed
		// elsewhere.
		if(GameplayConstants.isSoundOn)
		{
			btnSound.sprite = soundOn;
		}
		else
		{
			btnSound.sprite = soundOff;
		}

	}

	public void Restart()
	{
		System.GC.Collect();
		if(GameplayConstants.currentGameMode == GameModes.CustomerMode)
		{
			TattooSelectionUIManager.isComingFromGameOverScreen = true;
			ScenesManager.OpenScene(GameScenes.Loading);
		}
		else
		{
			TattooSelectionUIManager.isComingFromGameOverScreen = true;
			ScenesManager.OpenScene(GameScenes.Loading);
		}
	}

	public void BackToCustomers()
	{
		System.GC.Collect();
		if(GameplayConstants.currentGameMode == GameModes.CustomerMode)
		{
			GAHelper.LogEvent("Back to Customer", "Source", "Pause Screen", 1);
			AdMaker.ShowInterstitial();
			MainMenu.doStartWithCustomerScreen = true;
			ScenesManager.OpenScene(GameScenes.MainMenu);
		}
		else
		{
			AdMaker.ShowInterstitial();
			MainMenu.doStartWithFreeplay = true;
			ScenesManager.OpenScene(GameScenes.MainMenu);
		}
	}

	public void Tutorial()
	{
		ScenesManager.OpenSceneAdditive(GameScenes.Tutorial);
	}

	public void ToggleSound()
	{
		// Asks for the opposite state, then reads the flag back so the icon shows whatever
		// SoundManager actually set.
		SoundManager.ToggleSound(!GameplayConstants.isSoundOn);
		if(GameplayConstants.isSoundOn)
		{
			btnSound.sprite = soundOn;
		}
		else
		{
			btnSound.sprite = soundOff;
		}
	}
}
