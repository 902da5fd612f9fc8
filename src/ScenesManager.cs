using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens and closes scenes by their GameScenes name.
/// </summary>
public static class ScenesManager
{
	public static void OpenScene (GameScenes scene)
	{
		SceneManager.LoadScene (scene.ToString ());
	}

	public static void OpenSceneAdditive (GameScenes scene)
	{
		SceneManager.LoadScene (scene.ToString (), LoadSceneMode.Additive);
	}

	public static AsyncOperation OpenSceneAsync (GameScenes scene, LoadSceneMode mode)
	{
		return SceneManager.LoadSceneAsync (scene.ToString (), mode);
	}

	public static void CloseScene (GameScenes scene)
	{
		SceneManager.UnloadSceneAsync (scene.ToString ());
	}

	/// <summary>
	/// True when the given scene is the active one; additive scenes on top do not change it.
	/// </summary>
	public static bool IsScene (GameScenes scene)
	{
		return SceneManager.GetActiveScene ().name == scene.ToString ();
	}
}
