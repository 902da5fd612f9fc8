/*
 * Keeps one music player alive across scene loads and offers static calls to mute it and switch
 * its clip. The static fields are set in Awake, so ToggleSound and PlaySound need that to have run
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour {

	public AudioClip menuSound;
	public AudioClip gameplaySound01;
	public AudioClip gameplaySound02;
	public AudioClip gameOverSound;
	static SoundManager Instance;
	static AudioSource source01;
	
	void Awake()
	{
		// Runs for every instance before the check; a later copy is destroyed below.
		DontDestroyOnLoad(this.gameObject);
		if(Instance == null)
		{
			// Instance is taken from the object named SoundMan, which need not be the one running
			// Awake; its AudioSource backs every static call.
			Instance = GameObject.Find("SoundMan").GetComponent<SoundManager>();
			source01 = Instance.GetComponent<AudioSource>();
		}
		else if(Instance != this)
			Destroy(this.gameObject);
	}
	
	public static void ToggleSound(bool turnOn)
	{
		if(turnOn)
		{
			GAHelper.LogEvent("Sound On",
			                  "Tap Sound On");

			// Toggling sets only the volume and does not stop or start playback.
			source01.volume = 1.0f;
			GameplayConstants.isSoundOn = true;
		}
		else
		{
			GAHelper.LogEvent("Sound Off",
			                  "Tap Sound Off");

			source01.volume = 0.0f;
			GameplayConstants.isSoundOn = false;
		}
	}
	
	public static void PlaySound(GameSounds gameSound)
	{

		switch (gameSound) 
		{

		case GameSounds.GameOverSound:
			source01.clip = Instance.gameOverSound;
			break;
		case GameSounds.GameplaySound01:
			source01.clip = Instance.gameplaySound01;
			break;
		case GameSounds.GameplaySound02:
			source01.clip = Instance.gameplaySound02;
			break;
		case GameSounds.MenuSound:
			source01.clip = Instance.menuSound;
			break;

		default:
			// Any unmatched value falls back to the game-over clip.
			source01.clip = Instance.gameOverSound;
			break;
		
		}
		source01.Play();
	}
}
