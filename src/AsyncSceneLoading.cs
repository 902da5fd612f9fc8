/*
 * Loading screen for the current customer: it resets the time scale, hides the top banner and
 * plays one of two gameplay tracks. A coroutine then loads the next scene asynchronously,
 * replacing the current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AsyncSceneLoading : MonoBehaviour {
	public Text progressText;
	
	private AsyncOperation async;

	void Start()
	{
        Time.timeScale = 1.0f;
        AdMaker.ToggleBanner(false);
        StartCoroutine(LoadScene());

        // Picks by parity: customer 4 plays track 02, customer 3 plays track 01.
        if(GameplayConstants.currentCustomerID % 2 == 0)
        {
            SoundManager.PlaySound(GameSounds.GameplaySound02);
        }
        else
        {
            SoundManager.PlaySound(GameSounds.GameplaySound01);
        }       
    }

    IEnumerator LoadScene()
	{
        // Customers with saved tattoo data go straight to Gameplay; others start at
        // TattooSelection.
        if(TattooSaveStateManager.DataExists(GameplayConstants.currentCustomerID))
        {
            async = ScenesManager.OpenSceneAsync(GameScenes.Gameplay, LoadSceneMode.Single);
        }
        else
        {
            async = ScenesManager.OpenSceneAsync(GameScenes.TattooSelection, LoadSceneMode.Single);
        }

        yield return async;
	}
}
