/*
 * Hides each collider under sanitizerObject and adds 9.5 to the sanitizer progress bar, then opens
 * the save-image screen at 100.
 */
using UnityEngine;
using Prime31;
using UnityEngine.UI;


public class Sanitizer : MonoBehaviour {

	public Transform sanitizerObject;
	public GameplayUIManager uiManager;

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.IsChildOf (sanitizerObject)) {
			col.gameObject.SetActive(false);
			uiManager.sanitizerProgressBar.value += 9.5f;
		}
	}

	void Update()
	{
		// Checked every frame, so the screen call repeats while the value stays 100.
		if (uiManager.sanitizerProgressBar.value == 100.0f) {
			uiManager.ShowSaveImageScreen();		
		}
	}
}
