/*
 * Fills a popup's two text labels with wording in the device's system language, once, when the
 * component starts. Start calls Localize, which picks the strings from Application.systemLanguage;
 * nothing else changes them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeplayLockPopupLocalize : MonoBehaviour
{
    /// <summary>
    /// subjectText01 and subjectText02 must be assigned in the Inspector, or the matching
    /// assignment in Localize throws whenever one of the listed languages is active.
    /// </summary>
    public Text subjectText01;
    public Text subjectText02;
    
    // Use this for initialization
    void Start() 
    {
        this.Localize();
    }

    private void Localize()
    {
        // The switch has no default branch, so for any language other than these six both labels
        // keep the text already set on them.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                subjectText01.text = "You need more";
                subjectText02.text = "to unlock the Freestyle Mode.\nAttend clients to earn more stars.";
                break;
            case SystemLanguage.French:
                subjectText01.text = "Tu as besoin de plus";
                subjectText02.text = "Pour déverrouiller le mode Freestyle. Faites en sorte que les clients gagnent davantage d'étoiles.";
                break;
            case SystemLanguage.German:
                subjectText01.text = "Du brauchst mehr";
                subjectText02.text = "Um den Freestyle-Modus freizuschalten.";
                break;
            case SystemLanguage.Italian:
                subjectText01.text = "Hai bisogno di più";
                subjectText02.text = "Per sbloccare la modalità Freestyle.Attend i clienti a guadagnare più stelle.";
                break;
            case SystemLanguage.Portuguese:
                subjectText01.text = "Você precisa de mais";
                subjectText02.text = "Para desbloquear o Freestyle Mode. Atender clientes para ganhar mais estrelas.";
                break;
            case SystemLanguage.Spanish:
                subjectText01.text = "Necesitas mas";
                subjectText02.text = "Para desbloquear el Freestyle Mode. Atender a los clientes para ganar más estrellas.";
                break;
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
