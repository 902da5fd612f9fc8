/*
 * Sets the single message label of a popup to wording in the device's system language when the
 * component starts, using the same Start-then-Localize steps as the other popup localizers here.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeplayTattooUnLockPopupLocalize : MonoBehaviour
{
    public Text subjectText01;

    // Use this for initialization
    void Start() 
    {
        this.Localize();
    }

    private void Localize()
    {
        // Only English, French, German, Italian, Portuguese and Spanish are handled; any other
        // language leaves subjectText01 as it was, because there is no default case.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                // Only the English text carries a line break.
                subjectText01.text = "You have unlocked all tattoos in the\n Freestyle Mode!";
                break;
            case SystemLanguage.French:
                subjectText01.text = "Vous avez déverrouillé tous les tatouages en mode Freestyle!";
                break;
            case SystemLanguage.German:
                subjectText01.text = "Du hast alle Tattoos im Freestyle-Modus freigeschaltet!";
                break;
            case SystemLanguage.Italian:
                subjectText01.text = "Hai sbloccato tutti i tatuaggi nella modalità Freestyle!";
                break;
            case SystemLanguage.Portuguese:
                subjectText01.text = "Você desbloqueou todas as tatuagens no Modo Freestyle!";
                break;
            case SystemLanguage.Spanish:
                subjectText01.text = "¡Has desbloqueado todos los tatuajes en el modo Freestyle!";
                break;
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
