using UnityEngine;

/// <summary>
/// The Settings scene, opened additively over the main menu or the end screen, which leave the back
/// key to it while isSettingsOpen is set. Its close button and the back key close it.
/// </summary>
public class Settings : MonoBehaviour
{
	public static bool isSettingsOpen;

	public void Close ()
	{
		isSettingsOpen = false;
		ScenesManager.CloseScene (GameScenes.Settings);
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Close ();
		}
	}
}
