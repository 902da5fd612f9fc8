/*
 * Shows a popup that explains an Android permission before requesting it. A caller sets the static
 * popupName before the popup starts. Start then fills the title, body and button Text fields with
 * strings chosen by popup kind and system language. French, German, Italian, Portuguese and
 * Spanish have their own text, and any other language falls back to English. ShowPermission, which
 * the popup's button calls, requests the matching permission, clears
 * MainMenu.IspermissioinPopUpActive and destroys the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public enum PermissionPopups
{
	Location,
	Storage
}

public class PermissionsPopupScript : MonoBehaviour 
{
	/// <summary>
	/// Static and shared by every instance, so it must hold the wanted kind before this popup's
	/// Start runs.
	/// </summary>
	public static PermissionPopups popupName;
	/// <summary>
	/// These three labels must be assigned on the component, because Start writes to each of them.
	/// </summary>
	public Text popupTitleText;
	public Text popupBodyText;
	public Text popupButtonText;
	void Start () 
	{
		// The enum is passed by name, for example PermissionPopups.Storage becomes "Storage",
		// which the getters compare against.
		popupTitleText.text = GetTitleText(popupName.ToString());
		popupBodyText.text = GetBodyText(popupName.ToString());
		popupButtonText.text = GetButtonText();
	}

	string GetTitleText(string popup)
	{
		// A name matching neither kind leaves this empty string as the title.
		string popupTitle = string.Empty;

		if(popup == PermissionPopups.Location.ToString())
		{
			// Every language branch of the Location case assigns the same English title.
			if( Application.systemLanguage == SystemLanguage.French )
			{
				popupTitle = "Tattoo Studio needs to access location.";
			}
			else if( Application.systemLanguage == SystemLanguage.German )
			{
				popupTitle = "Tattoo Studio needs to access location.";
			}
			else if( Application.systemLanguage == SystemLanguage.Italian )
			{
				popupTitle = "Tattoo Studio needs to access location.";
			}
			else if( Application.systemLanguage == SystemLanguage.Portuguese )
			{
				popupTitle = "Tattoo Studio needs to access location.";
			}
			else if( Application.systemLanguage == SystemLanguage.Spanish )
			{
				popupTitle = "Tattoo Studio needs to access location.";
			}
			else
			{
				popupTitle = "Tattoo Studio needs to access location.";
			}
		}
		else if(popup == PermissionPopups.Storage.ToString())
		{
			// For example, Storage with SystemLanguage.German yields "Tattoo Studio muss Speicher
			// zugreifen."
			if( Application.systemLanguage == SystemLanguage.French )
			{
				popupTitle = "Tattoo Studio a besoin pour accéder au stockage.";
			}
			else if( Application.systemLanguage == SystemLanguage.German )
			{
				popupTitle = "Tattoo Studio muss Speicher zugreifen.";
			}
			else if( Application.systemLanguage == SystemLanguage.Italian )
			{
				popupTitle = "Tattoo Studio ha bisogno di accedere allo storage.";
			}
			else if( Application.systemLanguage == SystemLanguage.Portuguese )
			{
				popupTitle = "Tattoo Studio precisa acessar o armazenamento.";
			}
			else if( Application.systemLanguage == SystemLanguage.Spanish )
			{
				popupTitle = "Estudio de tatuajes tiene que acceder al almacenamiento.";
			}
			else
			{
				popupTitle = "Tattoo Studio needs to access storage.";
			}
		}

		return popupTitle; 	
	}

	string GetBodyText(string popup)
	{
		string popupBody = string.Empty;

		// The Location body explains the request through ad networks, which matches the
		// ad-permission event that ShowPermission logs for this kind.
		if(popup == PermissionPopups.Location.ToString())
		{
			if( Application.systemLanguage == SystemLanguage.French )
			{
				popupBody = "Ce jeu utilise les réseaux publicitaires qui nécessitent votre autorisation.\nNous en avons besoin pour vous servir ce jeu génial gratuitement. Merci!";
			}
			else if( Application.systemLanguage == SystemLanguage.German )
			{
				popupBody = "Dieses Spiel verwendet Ad-Netzwerke, die Ihre Erlaubnis benötigen.\nWir brauchen es Sie dieses tolle Spiel kostenlos zu dienen. Vielen Dank!";
			}
			else if( Application.systemLanguage == SystemLanguage.Italian )
			{
				popupBody = "Questo gioco utilizza reti pubblicitarie che richiedono l'autorizzazione.\nNe abbiamo bisogno per servire voi questo gioco impressionante per libero. Grazie!";
			}
			else if( Application.systemLanguage == SystemLanguage.Portuguese )
			{
				popupBody = "Este jogo utiliza as redes de anúncios que exigem a sua permissão.\nPrecisamos dele para servi-lo neste jogo incrível de graça. Obrigado!";
			}
			else if( Application.systemLanguage == SystemLanguage.Spanish )
			{
				popupBody = "Este juego utiliza las redes de anuncios que requieren su permiso.\nLa necesitamos para que sirva este impresionante juego de forma gratuita. ¡Gracias!";
			}
			else
			{
				popupBody = "This game uses ad networks that require your permission.\nWe need it to serve you this awesome game for free. Thanks!";
			}
		}
		else if(popup == PermissionPopups.Storage.ToString())
		{
			if( Application.systemLanguage == SystemLanguage.French )
			{
				popupBody = "Ce jeu nécessite l'autorisation d'accéder au stockage de votre appareil afin de sauver le tatouage impressionnant que vous avez créé.";
			}
			else if( Application.systemLanguage == SystemLanguage.German )
			{
				popupBody = "Dieses Spiel benötigt die Erlaubnis, Ihre Gerätespeicher zugreifen, um die atemberaubenden Tattoos zu speichern, die Sie erstellt haben.";
			}
			else if( Application.systemLanguage == SystemLanguage.Italian )
			{
				popupBody = "Questo gioco richiede il permesso di accedere al dispositivo di storage al fine di salvare i tatuaggi impressionante che hai creato.";
			}
			else if( Application.systemLanguage == SystemLanguage.Portuguese )
			{
				popupBody = "Este jogo precisa de permissão para acessar o dispositivo de armazenamento, a fim de salvar as tatuagens impressionante que você criou.";
			}
			else if( Application.systemLanguage == SystemLanguage.Spanish )
			{
				popupBody = "Este juego tiene permiso para acceder a su dispositivo de almacenamiento con el fin de salvar a los tatuajes impresionantes que haya creado.";
			}
			else
			{
				popupBody = "This game needs permission to access your device storage in order to save the awesome tattoos that you have created.";
			}
		}

		return popupBody;
	}

	/// <summary>
	/// The label depends only on the system language, not on the popup kind.
	/// </summary>
	string GetButtonText()
	{
		string popupButton = string.Empty;
		// Portuguese and Spanish both give "Continuar", and an unlisted language gets "Continue".
		if( Application.systemLanguage == SystemLanguage.French )
		{
			popupButton = "Continuer";
		}
		else if( Application.systemLanguage == SystemLanguage.German )
		{
			popupButton = "Fortsetzen";
		}
		else if( Application.systemLanguage == SystemLanguage.Italian )
		{
			popupButton = "Proseguire";
		}
		else if( Application.systemLanguage == SystemLanguage.Portuguese )
		{
			popupButton = "Continuar";
		}
		else if( Application.systemLanguage == SystemLanguage.Spanish )
		{
			popupButton = "Continuar";
		}
		else
		{
			popupButton = "Continue";
		}
	
		return popupButton;
	}

	public void ShowPermission()
	{
		// Index 0 is coarse location and index 1 is external storage write, and each branch below
		// wraps one of them in a one-element array.
		string[] permissions = new string[] { "android.permission.ACCESS_COARSE_LOCATION", "android.permission.WRITE_EXTERNAL_STORAGE" };
		// Comparing names gives the same result as comparing the enum values of these two members.
		if(popupName.ToString() == PermissionPopups.Location.ToString())
		{
			// Only the Location request logs an analytics event.
			GAHelper.LogEvent("Ad Permission - Continue", "Popup tapped");
			// Both requests use request code 575757, so a result handler cannot tell them apart by
			// that code alone.
			EtceteraAndroid.requestPermissions(new string[]{permissions[0]}, 575757);
		}
		else if(popupName.ToString() == PermissionPopups.Storage.ToString())
		{
			EtceteraAndroid.requestPermissions(new string[]{permissions[1]}, 575757);
		}
		// The menu flag is cleared and the popup destroyed in every case, even when popupName
		// matches neither branch and no request is made.
		MainMenu.IspermissioinPopUpActive = false;
		Destroy(this.gameObject);

	}
}
