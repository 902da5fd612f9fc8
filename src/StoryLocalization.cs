/*
 * Sets the story label once in Awake from the device's system language, using one of five
 * translated texts or the English text. Any language without its own case falls back to English.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryLocalization:MonoBehaviour
{
	public Text storyText;

	void Awake()
	{
		// Doing this in Awake fills the label before the scene's first frame renders.
		LocalizeStory();
	}

	void LocalizeStory()
	{
		switch(Application.systemLanguage)
		{
		case SystemLanguage.English:
			// The English text separates its sentences with blank lines, while the other languages
			// use a single \r\n after the greeting and run the rest together.
			storyText.text="Hey You!\n\nAttend your clients and build a name for yourself.\n\nDesign awesome tattoos and become famous!";
			break;
			
		case SystemLanguage.French:
			storyText.text="Hé toi!"+"\r\n"+"Allez assister à des clients et de construire un nom pour vous-même. Concevoir tatouages \u200B\u200Bimpressionnant et gagner en popularité pour déverrouiller localités intéressantes!";
			break;
			
		case SystemLanguage.German:
			storyText.text="Hallo du!"+"\r\n"+"Gehen Kunden besuchen und einen Namen für sich selbst bauen. Design Fantastische Tattoos und an Popularität gewinnen interessante Örtlichkeiten zu entsperren!";
			break;
			
		case SystemLanguage.Italian:
			storyText.text="Hey tu!"+"\r\n"+"Vai assistere i clienti e costruire un nome per te. Progettare tatuaggi impressionante e guadagnare popolarità per sbloccare località interessanti!";
			break;
			
		case SystemLanguage.Portuguese:
			storyText.text="Ei!"+"\r\n"+"Vá atender clientes e construir um nome para si mesmo. Desenhar tatuagens incrível e ganhar popularidade para desbloquear localidades interessantes!";
			break;
			
		case SystemLanguage.Spanish:
			storyText.text="¡Eh, tú!"+"\r\n"+"Ir asistir a los clientes y construir un nombre por sí mismo. Diseñar tatuajes impresionantes y ganar popularidad para desbloquear localidades interesantes!";
			break;
			
		default:
			// This is the same string as the English case, so unsupported languages show English,
			// and a change to one has to be made to both.
			storyText.text="Hey You!\n\nAttend your clients and build a name for yourself.\n\nDesign awesome tattoos and become famous!";
			break;
		}
	}
}
