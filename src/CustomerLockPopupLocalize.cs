/*
 * Sets one UI label to a fixed message in the device language when the component starts, and falls
 * back to English for any language that has no case.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomerLockPopupLocalize : MonoBehaviour
{
	/// <summary>
	/// Label that Localize writes to; it must be assigned in the Inspector before Start runs.
	/// </summary>
	public Text subjectText;

	// Use this for initialization
	void Start ()
	{
		Localize ();
	}

	void Localize ()
	{
		// The language is read once at Start, so changing the system language later has no effect
		// until the component starts again.
		switch (Application.systemLanguage) {
		case SystemLanguage.English:
			subjectText.text = "A few customers are already waiting for you. Attend to them first!";
			break;
		case SystemLanguage.French:
			subjectText.text = "Quelques clients vous attendent déjà, assistez-les d'abord!";
			break;
		case SystemLanguage.German:
			subjectText.text = "Ein paar Kunden warten schon auf dich, kümmern uns um sie!";
			break;
		case SystemLanguage.Italian:
			subjectText.text = "Alcuni clienti sono già in attesa per voi, occuparsi di loro per primi!";
			break;
		case SystemLanguage.Portuguese:
			subjectText.text = "Alguns clientes já estão esperando por você, atendê-los primeiro!";
			break;
		case SystemLanguage.Spanish:
			subjectText.text = "¡Unos cuantos clientes ya te esperan, atiende primero!";
			break;
		// Covers every language without its own case; the text matches the English case.
		default:
			subjectText.text = "A few customers are already waiting for you. Attend to them first!";
			break;
		}
	}


	// Update is called once per frame
	void Update ()
	{
	
	}
}
