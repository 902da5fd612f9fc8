/*
 * Shows one tutorial screen at a time from a list indexed by 1-based id, picking the first screen
 * in Start from the game mode and whether the freeplay tutorial was seen. EndTutorial records the
 * seen flag for the current mode and closes the tutorial scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialPlayer : MonoBehaviour
{
    public List<GameObject> TutorialScreens = new List<GameObject> ();

    /// <summary>
    /// Static, so other code can read it without a reference; Start sets it true and EndTutorial
    /// sets it false.
    /// </summary>
    public static bool isTutorialOpen = false;

    // Use this for initialization
    void Start ()
    {
        isTutorialOpen = true;
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            ToggleScreen(1);
        }
        else if (!GameConstants.isFirstFreeplayTutorialSeen)
        {
            // Freeplay seen for the first time opens on screen 10, so the list needs at least ten
            // entries here.
            ToggleScreen(10);
        }
        else
        {
            ToggleScreen (1);
        }
    }

    public void ToggleScreen (int id)
    {
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            // Customer mode before the first tutorial is seen shows only ids 1-9, and id 10 ends the
            // tutorial instead; once seen, every id is shown.
            if (!GameConstants.isFirstTutorialSeen && id < 10 || GameConstants.isFirstTutorialSeen)
            {
                foreach (GameObject bigSquare in TutorialScreens) // hide all screens
                {
                    bigSquare.SetActive(false);
                }
                // Ids are 1-based: id 3 activates TutorialScreens[2], and id 0 or an id above the
                // list count throws.
                TutorialScreens[id-1].SetActive(true);
            }
            else if (!GameConstants.isFirstTutorialSeen && id == 10)
            {
                EndTutorial ();
            }
        }
        else
        {
            foreach (GameObject bigSquare in TutorialScreens) // hide all screens
            {
                bigSquare.SetActive(false);
            }
            TutorialScreens[id - 1].SetActive(true);
        }

    }

    public void EndTutorial ()
    {
        isTutorialOpen = false;
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            GameConstants.isFirstTutorialSeen = true;
        }
        else
        {
            GameConstants.isFirstFreeplayTutorialSeen = true;
        }

        if (ScenesManager.IsScene (GameScenes.Gameplay) || ScenesManager.IsScene (GameScenes.TattooSelection)) 
		{
			ScenesManager.CloseScene( GameScenes.Tutorial );
		}
		else
		{
			ScenesManager.CloseScene( GameScenes.Tutorial );
		}

    }


	void Update()
	{
		// Runs every frame, so the banner stays hidden while this object is active.
		AdMaker.ToggleBanner( false );
	}
}
