/*
 * Sets the display text of eleven tutorial UI labels to the device's language once, when the
 * component wakes. Awake calls LocalizeAll, which runs one method per screen in order. Each of
 * those methods reads Application.systemLanguage, picks a hard-coded string for English, French,
 * German, Italian, Portuguese or Spanish, and writes it to one fixed slot of the shared
 * tutorialTexts array. Any other language falls through to the English text. The only state is
 * that array, which must hold eleven assigned Text components before Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The component exposes no public methods and does all of its work in Awake, so the labels keep
/// the language found at startup and do not change if the system language changes while the app is
/// running.
/// </summary>
public class TutorialLocalization : MonoBehaviour
{

    /// <summary>
    /// Slot n-1 belongs to LocalizeScreen n, so index 0 is screen 01 and index 10 is screen 11.
    /// Because the field is public, Unity serializes it, and the array assigned in the Inspector
    /// replaces this default of eleven empty entries. The array must keep at least eleven elements,
    /// otherwise one of the screen methods indexes past the end and throws.
    /// </summary>
    public Text[] tutorialTexts = new Text[11];

    /// <summary>
    /// Awake runs before any Start in the scene, so the labels already hold localized text when
    /// other scripts first read them and when the first frame is drawn.
    /// </summary>
    private void Awake()
    {
        LocalizeAll();
    }

    /// <summary>
    /// The screen methods run one after another with no error handling. An exception in one of
    /// them, for example from an element left unassigned in the Inspector, stops the rest, and
    /// every later label keeps whatever text it had in the scene.
    /// </summary>
    void LocalizeAll()
    {
        // The order does not change the result, because each method writes a different slot and
        // reads nothing the others write. It only decides which labels are already set if a later
        // call throws.
        LocalizeScreen01();
        LocalizeScreen02();
        LocalizeScreen03();
        LocalizeScreen04();
        LocalizeScreen05();
        LocalizeScreen06();
        LocalizeScreen07();
        LocalizeScreen08();
        LocalizeScreen09();
        LocalizeScreen10();
        LocalizeScreen11();
    }

    /// <summary>
    /// Every LocalizeScreen method has the same shape: one switch on the system language with six
    /// named cases, plus a default that repeats the English string. Adding a language therefore
    /// means adding a case to all eleven methods.
    /// </summary>
    void LocalizeScreen01()
    {
        // Application.systemLanguage reports the operating system's language, not a setting stored
        // by the game, and each method reads it again rather than sharing one value.
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:   
                // The \n inside the string forces a line break in the Text component, so each
                // translation fixes where its two sentences split instead of leaving that to word
                // wrapping.
                tutorialTexts[0].text = "Let's get started!\nYour clients are already queuing up.";
                break;

            case SystemLanguage.French:
                tutorialTexts[0].text = "Allons-y !\nVos clients s’alignent déjà.";
                break;

            case SystemLanguage.German:
                tutorialTexts[0].text = "Lass uns beginnen!\nDeine Kunden warten bereits in einer Schlange.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[0].text = "Iniziamo!\nI clienti sono già in coda.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[0].text = "Vamos começar!\nOs teus clientes já estão à espera.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[0].text = "¡Vamos a empezar!\nYa tienes una cola de clientes.";
                break;

            // Reached by every language without its own case, for example Dutch, Japanese or
            // SystemLanguage.Unknown, all of which then show the English sentence.
            default:
                tutorialTexts[0].text = "Let's get started!\nYour clients are already queuing up.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 1 only, using the same six-language pattern as screen 01, with the English
    /// string again repeated in the default branch.
    /// </summary>
    void LocalizeScreen02()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[1].text = "Click on the client to understand what they want.";
                break;

            case SystemLanguage.French:
                tutorialTexts[1].text = "Cliquez sur le client pour comprendre ce qu’ils veulent.";
                break;

            case SystemLanguage.German:
                tutorialTexts[1].text = "Klicke auf einen Kunden, um zu verstehen was er möchte.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[1].text = "Fare clic sul cliente per capire cosa vogliono.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[1].text = "Clica nos clientes para perceberes o que querem.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[1].text = "Haz clic en el cliente para entender lo que quieren.";
                break;

            default:
                tutorialTexts[1].text = "Click on the client to understand what they want.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 2, the third label. As in every method here, the English case and the default
    /// hold the same string, so editing one without the other makes English devices differ from
    /// unlisted languages.
    /// </summary>
    void LocalizeScreen03()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[2].text = "Choose a tattoo as per their requirement.";
                break;

            case SystemLanguage.French:
                tutorialTexts[2].text = "Choisissez un tatouage conformément à leurs exigences.";
                break;

            case SystemLanguage.German:
                tutorialTexts[2].text = "Wähle ein Tattoo aus ihren Anforderungen aus.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[2].text = "Scegliere un tatuaggio come richiesto.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[2].text = "Escolhe uma tatuagem de acordo com o seu pedido.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[2].text = "Elige un tatuaje según sus necesidades.";
                break;

            default:
                tutorialTexts[2].text = "Choose a tattoo as per their requirement.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 3. Like screens 01 and 05, its strings contain a \n, and each translation places
    /// the break at its own point in the sentence.
    /// </summary>
    void LocalizeScreen04()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[3].text = "Remember the colors\nthey're asking for.";
                break;

            case SystemLanguage.French:
                tutorialTexts[3].text = "Rappelez-vous les couleurs\nqu’ils demandent.";
                break;

            case SystemLanguage.German:
                tutorialTexts[3].text = "Erinnere dich an die Farben\nnach denen sie fragen.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[3].text = "Ricordare i colori\nche richiedono.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[3].text = "Lembra-te das cores\nque eles pedem.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[3].text = "Recuerda los colores\nque pidan.";
                break;

            default:
                tutorialTexts[3].text = "Remember the colors\nthey're asking for.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 4, again with a forced line break, which falls at a different word in each
    /// language (for example after "kreativ" in German and after "creativo" in Spanish).
    /// </summary>
    void LocalizeScreen05()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[4].text = "Get creative with\ncolors!";
                break;

            case SystemLanguage.French:
                tutorialTexts[4].text = "Soyez créatif avec\nles couleurs!";
                break;

            case SystemLanguage.German:
                tutorialTexts[4].text = "Werde kreativ\nmit Farben!";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[4].text = "Si creativo con\ni colori!";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[4].text = "Sê criativo com\nas cores!";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[4].text = "¡Sé creativo\ncon los colores!";
                break;

            default:
                tutorialTexts[4].text = "Get creative with\ncolors!";
                break;
        }
    }

    /// <summary>
    /// Writes slot 5. LocalizeScreen11 holds the same six strings, so both labels show identical
    /// text, and editing one method does not update the other.
    /// </summary>
    void LocalizeScreen06()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[5].text = "Wow! You can totally save & share your creation.";
                break;

            case SystemLanguage.French:
                tutorialTexts[5].text = "Hou la la! Vous pouvez tout à fait enregistrer et partager votre création.";
                break;

            case SystemLanguage.German:
                tutorialTexts[5].text = "Beeindruckend! Sie können völlig speichern und Ihre Kreation teilen.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[5].text = "Wow! È del tutto possibile salvare e condividere la tua creazione.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[5].text = "Uau! Você pode totalmente salvar e compartilhar sua criação.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[5].text = "¡Guauu! Puede totalmente salvar y compartir su creación.";
                break;

            default:
                tutorialTexts[5].text = "Wow! You can totally save & share your creation.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 6. Only the text changes here; nothing in this component reacts to the star
    /// rating the label describes.
    /// </summary>
    void LocalizeScreen07()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[6].text = "The clients are going to rate you with stars.";
                break;

            case SystemLanguage.French:
                tutorialTexts[6].text = "Les clients vont vous noter à l’aide des étoiles.";
                break;

            case SystemLanguage.German:
                tutorialTexts[6].text = "Die Kunden werden dich mit Sternen bewerten.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[6].text = "I clienti valuteranno con le stelle.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[6].text = "Os clientes vão classificar-te com estrelas.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[6].text = "Los clientes van a calificarte con estrellas.";
                break;

            default:
                tutorialTexts[6].text = "The clients are going to rate you with stars.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 7, following the same pattern, with the English default in the last branch.
    /// </summary>
    void LocalizeScreen08()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[7].text = "Unlock more awesome tattoos with stars.";
                break;

            case SystemLanguage.French:
                tutorialTexts[7].text = "Débloquez d’autres magnifiques tatouages à l’aide des étoiles.";
                break;

            case SystemLanguage.German:
                tutorialTexts[7].text = "Du kannst weitere Tattoos mit Sternen freischalten.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[7].text = "Sbloccare bei tatuaggi con le stelle.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[7].text = "Desbloqueia mais tatuagens fantásticas com estrelas.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[7].text = "Desbloquea más tatuajes impresionantes con estrellas.";
                break;

            default:
                tutorialTexts[7].text = "Unlock more awesome tattoos with stars.";
                break;
        }
    }

    /// <summary>
    /// Writes slot 8. Each string here holds two sentences on one line with no \n, so how it wraps
    /// depends on the width and settings of the assigned Text component.
    /// </summary>
    void LocalizeScreen09()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[8].text = "Some clients will come with specific designs. Recreate Them!";
                break;

            case SystemLanguage.French:
                tutorialTexts[8].text = "Certains clients vous présenteront des modèles particuliers. Recréer-les!";
                break;

            case SystemLanguage.German:
                tutorialTexts[8].text = "Einige Kunden wollen ein ganz spezielles Design. Bilde diese nach!";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[8].text = "Alcuni clienti arrivano con design specifici. Ricreali!";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[8].text = "Alguns clientes vão aparecer com desenhos específicos. Recria-os!";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[8].text = "Algunos clientes vendrán con diseños específicos. ¡Recréalos!";
                break;

            default:
                tutorialTexts[8].text = "Some clients will come with specific designs. Recreate Them!";
                break;
        }
    }

    /// <summary>
    /// Writes slot 9. Its French and German strings are the longest in the file, so this label has
    /// the most text to lay out of the eleven.
    /// </summary>
    void LocalizeScreen10()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[9].text = "Choose tattoos from different categories & color them the way you want!";
                break;

            case SystemLanguage.French:
                tutorialTexts[9].text = "Choisissez tatouages de différentes catégories et de les colorier comme vous le souhaitez!";
                break;

            case SystemLanguage.German:
                tutorialTexts[9].text = "Wählen Sie Tätowierungen aus verschiedenen Kategorien und färben sie so, wie Sie wollen!";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[9].text = "Scegli i tatuaggi di diverse categorie e colorarli come vuoi tu!";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[9].text = "Escolha tatuagens de diferentes categorias e colori-los da maneira que quiser!";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[9].text = "Elija tatuajes de diferentes categorías y que coloreen la forma que desee!";
                break;

            default:
                tutorialTexts[9].text = "Choose tattoos from different categories & color them the way you want!";
                break;
        }
    }

    /// <summary>
    /// Writes the last slot, index 10, which is the highest index the array must provide for
    /// LocalizeAll to finish without throwing.
    /// </summary>
    void LocalizeScreen11()
    {
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                tutorialTexts[10].text = "Wow! You can totally save & share your creation.";
                break;

            case SystemLanguage.French:
                tutorialTexts[10].text = "Hou la la! Vous pouvez tout à fait enregistrer et partager votre création.";
                break;

            case SystemLanguage.German:
                tutorialTexts[10].text = "Beeindruckend! Sie können völlig speichern und Ihre Kreation teilen.";
                break;

            case SystemLanguage.Italian:
                tutorialTexts[10].text = "Wow! È del tutto possibile salvare e condividere la tua creazione.";
                break;

            case SystemLanguage.Portuguese:
                tutorialTexts[10].text = "Uau! Você pode totalmente salvar e compartilhar sua criação.";
                break;

            case SystemLanguage.Spanish:
                tutorialTexts[10].text = "¡Guauu! Puede totalmente salvar y compartir su creación.";
                break;

            default:
                tutorialTexts[10].text = "Wow! You can totally save & share your creation.";
                break;
        }
    }
}
