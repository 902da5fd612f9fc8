using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Settings scene, opened additively over the main menu or the end screen, which leave the back
/// key to it while isSettingsOpen is set. It turns the sound on and off, opens feedback and closes
/// itself.
/// </summary>
public class Settings : MonoBehaviour
{
	public static bool isSettingsOpen;

	public Image btnSound;
	public Sprite soundOn;
	public Sprite soundOff;

	void Start ()
	{
		ShowSoundState ();
	}

	public void ToggleSound ()
	{
		SoundManager.ToggleSound (!GameplayConstants.isSoundOn);
		ShowSoundState ();
	}

	/// <summary>
	/// Feedback opens on top of settings and takes the back key while it is open.
	/// </summary>
	public void FeedbackScreen ()
	{
		GAHelper.LogEvent ("Open Feedback", "Source", "Settings Screen", 1);
		Feedback.isFeedbackOpen = true;
		ScenesManager.OpenSceneAdditive (GameScenes.Feedback);
	}

	public void Close ()
	{
		isSettingsOpen = false;
		ScenesManager.CloseScene (GameScenes.Settings);
	}

	void ShowSoundState ()
	{
		if (GameplayConstants.isSoundOn)
		{
			btnSound.sprite = soundOn;
		}
		else
		{
			btnSound.sprite = soundOff;
		}
	}

	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape) && !Feedback.isFeedbackOpen)
		{
			Close ();
		}
	}
}
