/*
 * Puts a popup's message into the device's system language once: Start calls Localize, which
 * writes one string into subjectText01.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeplayUnLockPopupLocalize : MonoBehaviour
{
    public Text subjectText01;

    // Use this for initialization
    void Start() 
    {
        this.Localize();
    }

    private void Localize()
    {
        // With no default case, a language outside these six leaves subjectText01 unchanged; an
        // unassigned subjectText01 throws only when one of these cases runs.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                // The line break is in the English string alone.
                subjectText01.text = "You've unlocked the\nFreestyle Mode.";
                break;
            case SystemLanguage.French:
                subjectText01.text = "Vous avez déverrouillé le mode Freestyle.";
                break;
            case SystemLanguage.German:
                subjectText01.text = "Du hast den Freestyle-Modus freigeschaltet.";
                break;
            case SystemLanguage.Italian:
                subjectText01.text = "Hai sbloccato la modalità Freestyle.";
                break;
            case SystemLanguage.Portuguese:
                subjectText01.text = "Você desbloqueou o Freestyle Mode.";
                break;
            case SystemLanguage.Spanish:
                subjectText01.text = "Has desbloqueado el modo Freestyle.";
                break;
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
