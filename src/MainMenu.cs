/*
 * Drives the main menu scene: static flags read once in Start send the player to the story, game
 * mode, free play or a single customer. The code switches sub-screens by turning off an inspector
 * array and turning entries back on by their MainMenuSubScreensEnum value. Career play gates five
 * map streets and their customers on total stars, customers attended and a no-ads purchase, all
 * read from the static GameplayConstants and GameConstants stores, and shows first-visit and
 * locked-street popups. Free play picks a category and a tattoo, then resumes or discards saved
 * state before opening the Loading or Gameplay scene. Update treats the Escape (Android back) key
 * as a layered close-or-go-back action and consumes two one-shot static flags that refresh
 * customer locks and the map.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

/// <summary>
/// Awake, OnEnable, Start and Update are Unity callbacks. The public void methods take no argument
/// or one int or bool, which are signatures Unity UI button events can call.
/// </summary>
public class MainMenu : MonoBehaviour
{
	public GameObject storyScreen;
	public  Button btnPrevCustomers;
	public Button btnMoreClientStars;
	public Button btnBack;
	/// <summary>
	/// Sub-screen roots indexed by MainMenuSubScreensEnum values. ToggleSubScreens casts the enum
	/// to int to index this array and always turns entry 1 back on, so the array order has to
	/// follow the enum order.
	/// </summary>
	public GameObject[] mainMenuSubScreens;
	public GameObject customerCard;
	public GameObject rateUsCard;
	public DynamicCustomerFaceLoader faceLoader;
	/// <summary>
	/// Static, so the last shown sub-screen outlives a reload of this scene. Before any switch it
	/// holds the enum's first member. Several back-key and close checks match on the text of its
	/// enum name, for example whether it contains "Street" or "FreePlay".
	/// </summary>
	public static MainMenuSubScreensEnum currentMainMenuScreen = default(MainMenuSubScreensEnum);

	/// <summary>
	/// Update's back-key handling reads these flags to choose which overlay to close first. The
	/// matching close methods reset them to false.
	/// </summary>
	private bool isCustomerCardOn = false;
	private bool isRateUsCardOn = false;
	private bool isPurchaseCardOn = false;
	private bool isAccessPopupOn = false;

	public Text moreClientsStarsRequired;
	public GameObject btnUnlockedCustomers;
	public GameObject popupMoreClientStarsRequired;
	public GameObject popupCompleteCustomers;
	public Text popupMoreStarsText;

	/// <summary>
	/// One-shot requests. Start reads, acts on and resets each of them, except
	/// bTriggerCustomerLocks, which Update consumes. A request therefore applies to a single load
	/// of the scene. StartSingleMode is only reset when doStartWithCustomerScreen also holds.
	/// </summary>
	public static bool doStartWithpopupMoreClientStarsRequired = false;
	public static bool doStartWithRateUsCard = false;
	public static bool bTriggerCustomerLocks = false;
	public static bool doStartWithFreeplay = false;
	public static bool doStartWithCustomerScreen = false;
	public static bool StartSingleMode = false;


	public ShowCustomerStars customerStarsManager;

	//Free Style Items
	public GameObject PanelCareer, PanelFreePlay;
	/// <summary>
	/// Static, so the chosen category survives a trip to another scene and back. When
	/// doStartWithFreeplay is set, Start reopens this category's page. None means only the category
	/// list is shown.
	/// </summary>
	public static TattooCategories freePlayCurrentTattooCategory = TattooCategories.None;
	public FreeplayThumbLoader freeThumbLoader;
	public GameObject freeplayContinuePopup;
	public CustomerSaveData saveDataManager;
	/// <summary>
	/// Tattoo ID kept between FreePlayChooseTattoo and the continue popup's answer in
	/// ContinueFreeplay.
	/// </summary>
	private int freeplayCurrentChosenTattoo = 0;

	public Sprite GooglePlay;
	public Sprite GameCenter;
	public Button ServicesButton;
	public GameObject Pagination;


	/// <summary>
	/// Indices 0 to 4 stand for streets 1 to 5. LockStreets and HighlightStreets index all five
	/// slots of streetButtons and streetLocks, and slots 1 to 4 of streetRequiredStarCounts.
	/// </summary>
	public Button[] streetButtons;
	public GameObject[] streetLocks;
	public Sprite unlockedStreetBubble;
	public Sprite lockedStreetBubble;
	public Text[] streetRequiredStarCounts;

	/// <summary>
	/// The map's touch camera. ToggleSubScreens turns it off for every sub-screen except GameMode,
	/// and the access popup also turns it off. CloseStreetLockPopup, CloseStreetAccessPopup and a
	/// RefreshMap request turn it back on.
	/// </summary>
	public BitBenderGames.MobileTouchCamera touchControl;

	public Text streetLockPopupStarRequirement;
	public Text streetLockPopupHeader;
	public Text streetLockPopupSubject;
	public Text lockedPurchaseScreenText01;
	public Text lockedPurchaseScreenText02;
	/// <summary>
	/// Localized greeting and description texts for streets 1 to 5. LocalizeStreets fills them and
	/// HandleFirstAccessPopup shows them. They hold empty strings until LocalizeStreets has run.
	/// </summary>
	string street1Header = string.Empty;
	string street2Header = string.Empty;
	string street3Header = string.Empty;
	string street4Header = string.Empty;
	string street5Header = string.Empty;
	string street1Subject = string.Empty;
	string street2Subject = string.Empty;
	string street3Subject = string.Empty;
	string street4Subject = string.Empty;
	string street5Subject = string.Empty;

	public GameObject streetLockPopup;
	public GameObject customerLockPopup;
	public Image streetLockPopupImage;
	public Sprite[] streetLockPopupSprites;
    
    public GameObject streetAccessPopup;
    public Text streetAccessText;
    public Text streetNameText;

	public MapBGHandler mapHandler;

	public GameObject freeplayLock;
	public GameObject freeplayLockPopup;
	public Text freeplayLockStarCount;
	public Text freeplayPopupStarCount;

	public FreeplayLockManager freeplayLockMan;

    /// <summary>
    /// Set to true whenever AskLocationPermission creates the permission popup. While it is true,
    /// Update's back key does not leave for the Intro scene.
    /// </summary>
    public static bool IspermissioinPopUpActive = false;

	/// <summary>
	/// Awake runs before Start, so the free play lock badge is correct from the first frame. The
	/// location prompt is a one-shot request: clearing
	/// GameplayConstants.isShowingLocationPermission consumes it.
	/// </summary>
	void Awake()
	{
		DisplayFreeplayLock();
		if(GameplayConstants.isShowingLocationPermission)
		{
			AskLocationPermission();
			GameplayConstants.isShowingLocationPermission = false;
		}
	}

	void OnEnable()
	{
		// The null check lets the menu work in layouts without a services button. The sprite is
		// set again on every enable.
		if(ServicesButton!=null)
			ServicesButton.GetComponent<Image>().sprite = GooglePlay;
	}

	/// <summary>
	/// Shows the lock badge with the stars still missing. For example, a cost of 30 with 12 stars
	/// shows 18. Once stars reach the cost, the badge is hidden and IsFreeplayUnlockEventSent is
	/// set on every call, not only the first.
	/// </summary>
	void DisplayFreeplayLock()
	{
		if(GameplayConstants.totalStars<GameplayConstants.FreeplayUnlockCost)
		{
			freeplayLock.SetActive(true);
			freeplayLockStarCount.text = (GameplayConstants.FreeplayUnlockCost - GameplayConstants.totalStars).ToString();
		}
		else
		{
			freeplayLock.SetActive(false);
			GameplayConstants.IsFreeplayUnlockEventSent = true;
		}
	}

	/// <summary>
	/// Chooses the street greetings, the street descriptions and the two locked-purchase labels by
	/// the device's system language. English and any unlisted language get the same English texts.
	/// Street names stay the same in every language; only the surrounding words change.
	/// </summary>
	void LocalizeStreets()
	{
		switch (Application.systemLanguage) {
		case SystemLanguage.English:

			street1Header = "Welcome to\nGreenbay Suburb";
			street2Header = "Welcome to\nBruke Street";
			street3Header = "Welcome to\nNew Cross District";
			street4Header = "Welcome to\nCapitol Valley";
			street5Header = "Welcome to\nPalmer Hills";

			street1Subject = "Make a great first impression!\nThis is a quiet neighborhood for folks who appreciate peace and simple ways of life.";
			street2Subject = "Get people to notice your work!\nThis is one of the buzziest hangout areas. It's full of college kids and young experimenters.";
			street3Subject = "Time to get popular!\nThis area is bustling with city slickers who are trying to make it big in life.";
			street4Subject = "So far, so good!\nNow we're in the city's power zone with professionals who want perfection in everything.";
			street5Subject = "You're in demand!\nThis is where the rich and the famous reside and they expect nothing but the best.";

			// The two labels are written straight into the UI Text components, while the street
			// texts are only stored for later.
			lockedPurchaseScreenText01.text = "You need";
			lockedPurchaseScreenText02.text = "to unlock this area!\nor";

			break;

		case SystemLanguage.French:

			street1Header = "Bienvenue à\nGreenbay Suburb";
			street2Header = "Bienvenue à\nBruke Street";
			street3Header = "Bienvenue à\nNew Cross District";
			street4Header = "Bienvenue à\nCapitol Valley";
			street5Header = "Bienvenue à\nPalmer Hills";

			street1Subject = "Faire une bonne première impression!\nCeci est un quartier calme pour les gens qui apprécient la paix et des moyens simples de la vie.";
			street2Subject = "Amener les gens à remarquer votre travail!\nCeci est l'une des zones de repaire buzziest. Il est plein de jeunes collégiens et jeunes expérimentateurs.";
			street3Subject = "Temps pour obtenir populaire!\nCette zone est très animée avec les citadins qui tentent de le rendre grand dans la vie.";
			street4Subject = "Jusqu'ici tout va bien!\nMaintenant, nous sommes dans la zone d'alimentation de la ville avec des professionnels qui veulent la perfection dans tout.";
			street5Subject = "Vous êtes à la demande!\nCeci est où les riches et le célèbre résident et ils attendent rien mais le meilleur.";

			lockedPurchaseScreenText01.text = "Vous avez besoin";
			lockedPurchaseScreenText02.text = "pour débloquer ce domaine!\nor";
			break;
		case SystemLanguage.German:

			street1Header = "Willkommen bei\nGreenbay Suburb";
			street2Header = "Willkommen bei\nBruke Street";
			street3Header = "Willkommen bei\nNew Cross District";
			street4Header = "Willkommen bei\nCapitol Valley";
			street5Header = "Willkommen bei\nPalmer Hills";

			street1Subject = "Machen Sie einen guten ersten Eindruck!\nDies ist eine ruhige Gegend für Leute, die Ruhe und einfache Möglichkeiten des Lebens zu schätzen wissen.";
			street2Subject = "Holen Sie Menschen Ihre Arbeit zu bemerken!\nDies ist einer der buzziest Hangout Bereiche. Es ist voll von College-Kids und jungen Experimentatoren.";
			street3Subject = "Zeit, sich beliebt!\nDieser Bereich ist voll mit Stadtmenschen, die versuchen, es groß im Leben zu machen.";
			street4Subject = "So weit, ist es gut!\nJetzt sind wir in der Powerzone der Stadt mit Profis, die Vollkommenheit in allem wollen.";
			street5Subject = "Sie sind gefragt!\nDies ist, wo die Reichen und die berühmte wohnen, und sie erwarten nur das Beste.";

			lockedPurchaseScreenText01.text = "Sie brauchen";
			lockedPurchaseScreenText02.text = "diesen Bereich zu entsperren!\nor";
			break;
		case SystemLanguage.Italian:

			street1Header = "Benvenuti a\nGreenbay Suburb";
			street2Header = "Benvenuti a\nBruke Street";
			street3Header = "Benvenuti a\nNew Cross District";
			street4Header = "Benvenuti a\nCapitol Valley";
			street5Header = "Benvenuti a\nPalmer Hills";

			street1Subject = "Fare una buona prima impressione!\nQuesto è un quartiere tranquillo per le persone che apprezzano la pace e modi semplici di vita.";
			street2Subject = "Convincere la gente a notare il vostro lavoro!\nQuesta è una delle aree di ritrovo buzziest. E 'pieno di ragazzi del college e giovani sperimentatori.";
			street3Subject = "Tempo per ottenere popolare!\nQuesta zona è piena di elegantoni di città che stanno cercando di renderlo grande nella vita.";
			street4Subject = "Fin qui tutto bene!\nOra siamo nella zona di alimentazione della città, con i professionisti che vogliono perfezione in tutto.";
			street5Subject = "Sei in domanda!\nQuesto è dove il ricco ed il famoso risiedono e si aspettano solo il meglio.";

			lockedPurchaseScreenText01.text = "È necessario";
			lockedPurchaseScreenText02.text = "per sbloccare questa zona!\nor";
			break;
		case SystemLanguage.Portuguese:

			street1Header = "Bem-vindo ao\nGreenbay Suburb";
			street2Header = "Bem-vindo ao\nBruke Street";
			street3Header = "Bem-vindo ao\nNew Cross District";
			street4Header = "Bem-vindo ao\nCapitol Valley";
			street5Header = "Bem-vindo ao\nPalmer Hills";

			street1Subject = "Faça uma grande primeira impressão!\nEste é um bairro tranquilo para pessoas que apreciam paz e formas simples de vida.";
			street2Subject = "Levar as pessoas a perceber o seu trabalho!\nEsta é uma das áreas de ponto de encontro buzziest. É cheio de miúdos da faculdade e experimentadores jovens.";
			street3Subject = "Tempo para obter popular!\nEsta área está repleta de cafagestes da cidade que estão tentando fazê-lo grande na vida.";
			street4Subject = "Por enquanto, tudo bem!\nAgora estamos na zona de alimentação da cidade, com os profissionais que querem perfeição em tudo.";
			street5Subject = "Você está na demanda!\nEste é o lugar onde os ricos e os famosos residem e esperam nada, mas o melhor.";

			lockedPurchaseScreenText01.text = "Você precisa";
			lockedPurchaseScreenText02.text = "para desbloquear esta área!\nor";
			break;
		case SystemLanguage.Spanish:

			street1Header = "Bienvenido a\nGreenbay Suburb";
			street2Header = "Bienvenido a\nBruke Street";
			street3Header = "Bienvenido a\nNew Cross District";
			street4Header = "Bienvenido a\nCapitol Valley";
			street5Header = "Bienvenido a\nPalmer Hills";

			street1Subject = "Hacer una gran primera impresión!\nEsta es una zona tranquila para las personas que aprecian la paz y las formas simples de la vida.";
			street2Subject = "Hacer que la gente darse cuenta de su trabajo!\nEsta es una de las zonas hangout buzziest. Está lleno de un colegio de niños y jóvenes experimentadores.";
			street3Subject = "Es hora de ponerse popular!\nEsta zona está llena de vecinos en la ciudad que están tratando de hacer algo grande en la vida.";
			street4Subject = "¡Hasta aquí todo bien!\nAhora estamos en la zona de alimentación de la ciudad con los profesionales que desean la perfección en todo.";
			street5Subject = "Usted está en la demanda!\nAquí es donde los ricos y los famosos residen y esperan sólo lo mejor.";

			lockedPurchaseScreenText01.text = "Es necesario";
			lockedPurchaseScreenText02.text = "para desbloquear esta área!\nor";
			break;
		default:

			street1Header = "Welcome to\nGreenbay Suburb";
			street2Header = "Welcome to\nBruke Street";
			street3Header = "Welcome to\nNew Cross District";
			street4Header = "Welcome to\nCapitol Valley";
			street5Header = "Welcome to\nPalmer Hills";

			street1Subject = "Make a great first impression!\nThis is a quiet neighborhood for folks who appreciate peace and simple ways of life.";
			street2Subject = "Get people to notice your work!\nThis is one of the buzziest hangout areas. It's full of college kids and young experimenters.";
			street3Subject = "Time to get popular!\nThis area is bustling with city slickers who are trying to make it big in life.";
			street4Subject = "So far, so good!\nNow we're in the city's power zone with professionals who want perfection in everything.";
			street5Subject = "You're in demand!\nThis is where the rich and the famous reside and they expect nothing but the best.";

			lockedPurchaseScreenText01.text = "You need";
			lockedPurchaseScreenText02.text = "to unlock this area!\nor";
			break;
		}
	}

	/// <summary>
	/// At most one start screen is chosen, and an unseen story takes priority over every start
	/// flag. Pending popup requests are handled before that choice.
	/// </summary>
	void Start ()
	{
		Resolution [] res = Screen.resolutions;
		foreach(Resolution i in res)
		{
		}

		if(doStartWithpopupMoreClientStarsRequired)
		{
			StartWithStarsRequiredPopup();
			doStartWithpopupMoreClientStarsRequired = false;
		}
		if(doStartWithRateUsCard)
		{
			StartWithRateUsCard();
			doStartWithRateUsCard = false;

		}
	
		// The banner is created here and hidden again at the end of Start. SettingsScreen is the
		// one place here that shows it.
		AdMaker.CreateBanner();
		if (!GameConstants.isStorySeen)
		{
			storyScreen.SetActive(true);
			currentMainMenuScreen = MainMenuSubScreensEnum.Story;
		}
		else
			if (doStartWithFreeplay)
			{
				doStartWithFreeplay = false;
				// Both branches enter free play. With a remembered category, that category's
				// thumbnail page is then opened on top of the category list.
				if (freePlayCurrentTattooCategory == TattooCategories.None)
				{
					FreePlayMode();
				}
				else
				{
					FreePlayMode();
					FreePlayChooseCategory((int)freePlayCurrentTattooCategory);
				}
			}
			else
				if (doStartWithCustomerScreen)
				{
					doStartWithCustomerScreen = false;
					// Opens the next unattended customer. For example, with 7 customers attended
					// this is customer 8, which always passes Customer's customerID <= attended +
					// 1 check. Without StartSingleMode, this path only clears
					// doStartWithCustomerScreen and switches no sub-screen.
					if (StartSingleMode)
					{
					Customer(GameplayConstants.totalCustomersAttendedAtleastOnce + 1);
						StartSingleMode = false;
					}
				}
				else
				{
					ChooseGameMode();
				}

			// These lines run after every branch above, including the story path, whatever the
			// indentation suggests. They clear the placed-tattoo flag, start menu music, hide the
			// banner, check for restorable purchases and set time scale back to 1 so menu
			// animations and timers run at normal speed.
			GameplayConstants.isTattooPlaced = false;
			SoundManager.PlaySound(GameSounds.MenuSound);
			AdMaker.ToggleBanner(false);
			IAPHelper.CheckForRestorePurchase();
			Time.timeScale = 1.0f;
	}

	/// <summary>
	/// Leaves the story screen. The story flag is set first, so a later load of the scene skips the
	/// story. The game mode screen then opens, and the first tutorial loads additively if it has
	/// not been seen.
	/// </summary>
	public void ForwardStory()
	{
		GameConstants.isStorySeen = true;
		storyScreen.SetActive(false);
		ChooseGameMode();
		ShowTutorial();
	}

	/// <summary>
	/// Shows the permission popup prefab whenever coarse location is not granted, for all four
	/// combinations of the rationale and askLocationPermission values. Only the never-asked,
	/// no-rationale combination also stores askLocationPermission = true. If the permission is
	/// already granted, nothing is shown.
	/// </summary>
	void AskLocationPermission()
	{
		string[] permissions = {
			"android.permission.ACCESS_COARSE_LOCATION"
		};

		Debug.Log("Location Rationale: " + EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]));
		// The event is logged on every call, including calls that end without a popup.
		GAHelper.LogEvent("Ad Permission - Popup", "Ad Permission Popup Shown");
		if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && !GameConstants.askLocationPermission && !EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
		{

			GameConstants.askLocationPermission = true;
		
			// The static popupName is set before Instantiate, so it already holds Location when
			// the new popup's scripts first run.
			PermissionsPopupScript.popupName = PermissionPopups.Location;
			// The prefab is loaded from Resources, parented under the object named Canvas_Static,
			// centred, and scaled to 0.7. The other three branches build the popup the same way.
			GameObject PermissionPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
			PermissionPopup.transform.parent = GameObject.Find("Canvas_Static").transform;
			PermissionPopup.transform.localPosition = new Vector3(0, 0, 0);
			PermissionPopup.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			PermissionPopup.SetActive(true);
			IspermissioinPopUpActive = true;
		
		}
		else if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && GameConstants.askLocationPermission && EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
		{

			PermissionsPopupScript.popupName = PermissionPopups.Location;
			GameObject PermissionPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
			PermissionPopup.transform.parent = GameObject.Find("Canvas_Static").transform;
			PermissionPopup.transform.localPosition = new Vector3(0, 0, 0);
			PermissionPopup.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			PermissionPopup.SetActive(true);
			IspermissioinPopUpActive = true;

		}
		else if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && !GameConstants.askLocationPermission && EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
		{

			PermissionsPopupScript.popupName = PermissionPopups.Location;
			GameObject PermissionPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
			PermissionPopup.transform.parent = GameObject.Find("Canvas_Static").transform;
			PermissionPopup.transform.localPosition = new Vector3(0, 0, 0);
			PermissionPopup.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			PermissionPopup.SetActive(true);

			IspermissioinPopUpActive = true;
		}
		else if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && GameConstants.askLocationPermission && !EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
		{

			PermissionsPopupScript.popupName = PermissionPopups.Location;
			GameObject PermissionPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
			PermissionPopup.transform.parent = GameObject.Find("Canvas_Static").transform;
			PermissionPopup.transform.localPosition = new Vector3(0, 0, 0);
			PermissionPopup.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
			PermissionPopup.SetActive(true);

			IspermissioinPopUpActive = true;

		}

	}

	public void ChooseGameMode()
	{
		ToggleSubScreens(MainMenuSubScreensEnum.GameMode);
	}
	
	/// <summary>
	/// Gate for free play. With enough stars it sets FreePlay mode and shows the categories, and
	/// loads the tutorial additively on top if the first free play tutorial is unseen. Otherwise it
	/// shows the lock popup with the star shortfall, computed the same way as in
	/// DisplayFreeplayLock.
	/// </summary>
	public void FreePlayMode()
	{
		if (GameplayConstants.totalStars >= GameplayConstants.FreeplayUnlockCost)
		{
			if(!GameConstants.isFirstFreeplayTutorialSeen)
			{
				ScenesManager.OpenSceneAdditive(GameScenes.Tutorial);
			}
			GAHelper.LogEvent("Select Free Style", "Source", "Mode Select Screen", 1);
			GameplayConstants.currentGameMode = GameModes.FreePlay;
			ToggleSubScreens(MainMenuSubScreensEnum.FreePlayCategories);
		}
		else
		{
			GAHelper.LogEvent("Select Freestyle - Locked", "Source", "Mode Select Screen", 1);
			freeplayPopupStarCount.text = (GameplayConstants.FreeplayUnlockCost - GameplayConstants.totalStars).ToString();
			freeplayLockPopup.SetActive(true);
		}
	}

	/// <summary>
	/// Sets each street's bubble and lock, and syncs each street's stored customer count. Street 1
	/// is always unlocked. Streets 2 to 5 are locked only while stars are below that page's star
	/// requirement and no-ads is not purchased. Even then they open once attended customers reach
	/// 21, 41, 61 or 81. When a street opens, its totalCustomersAttendedOnceStreetNN is raised to
	/// the overall attended count and ShowCustomerLocks gets the street number.
	/// </summary>
	void LockStreets()
	{
		Debug.Log("Street 2 Customer Count Lock Streets On Top: " + GameplayConstants.totalCustomersAttendedOnceStreet02);
		streetButtons[0].image.sprite = unlockedStreetBubble;
		streetLocks[0].SetActive(false);
		if (!AdMaker.isNoAdsPurchased)
		{
			// Without no-ads, street 1's count is synced only once 21 or more customers are
			// attended and its stored count is zero or behind the total.
			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 21)
				if (GameplayConstants.totalCustomersAttendedOnceStreet01 == 0 || GameplayConstants.totalCustomersAttendedOnceStreet01 < GameplayConstants.totalCustomersAttendedAtleastOnce)
				{
					GameplayConstants.totalCustomersAttendedOnceStreet01 = GameplayConstants.totalCustomersAttendedAtleastOnce;
					customerStarsManager.ShowCustomerLocks(1);
				}
		}
		else
		{
			streetButtons[0].image.sprite = unlockedStreetBubble;
			streetLocks[0].SetActive(false);

			// With no-ads, the sync runs when 21 or more customers are attended or nothing has
			// been stored yet.
			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 21 || GameplayConstants.totalCustomersAttendedOnceStreet01==0)
			{
				GameplayConstants.totalCustomersAttendedOnceStreet01 = GameplayConstants.totalCustomersAttendedAtleastOnce;
				customerStarsManager.ShowCustomerLocks(1);
			}
		}

		// Example: stars below StarCountForPage02, no no-ads, 15 customers attended. The else
		// branch shows the locked bubble and the star requirement. At 25 attended the street
		// opens, and a stored count of 0, or any count below 25, becomes 25.
		if (GameplayConstants.totalStars < GameConstants.StarCountForPage02 && !AdMaker.isNoAdsPurchased)
		{
			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 21)
			{
				if (GameplayConstants.totalCustomersAttendedOnceStreet02 == 0 || GameplayConstants.totalCustomersAttendedOnceStreet02 < GameplayConstants.totalCustomersAttendedAtleastOnce)
				{
					GameplayConstants.totalCustomersAttendedOnceStreet02 = GameplayConstants.totalCustomersAttendedAtleastOnce;
					customerStarsManager.ShowCustomerLocks(2);
				}

				streetButtons[1].image.sprite = unlockedStreetBubble;
				streetLocks[1].SetActive(false);
			}
			else
			{
				streetButtons[1].image.sprite = lockedStreetBubble;
				streetLocks[1].SetActive(true);
				streetRequiredStarCounts[1].text = GameConstants.StarCountForPage02.ToString();
			}
			Debug.Log("Street 2 Customer Count Lock Streets: " + GameplayConstants.totalCustomersAttendedOnceStreet02);
		}
		else
		{
			// Enough stars or no-ads: the street is always unlocked. The count is synced when 21
			// or more customers are attended or nothing has been stored yet, so with 10 attended
			// and nothing stored it becomes 10.
			streetButtons[1].image.sprite = unlockedStreetBubble;
			streetLocks[1].SetActive(false);

			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 21 || GameplayConstants.totalCustomersAttendedOnceStreet02 == 0)
			{
				GameplayConstants.totalCustomersAttendedOnceStreet02 = GameplayConstants.totalCustomersAttendedAtleastOnce;
				customerStarsManager.ShowCustomerLocks(2);
				Debug.Log("Street 2 Customer Count Lock Streets02: " + GameplayConstants.totalCustomersAttendedOnceStreet02);
			}
		}
		// Same pattern for street 3, with a 41-customer threshold and StarCountForPage03.
		if (GameplayConstants.totalStars < GameConstants.StarCountForPage03 && !AdMaker.isNoAdsPurchased)
		{

			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 41)
			{
				if (GameplayConstants.totalCustomersAttendedOnceStreet03 == 0 || GameplayConstants.totalCustomersAttendedOnceStreet03 < GameplayConstants.totalCustomersAttendedAtleastOnce)
				{
					GameplayConstants.totalCustomersAttendedOnceStreet03 = GameplayConstants.totalCustomersAttendedAtleastOnce;
					customerStarsManager.ShowCustomerLocks(3);
				}

				streetButtons[2].image.sprite = unlockedStreetBubble;
				streetLocks[2].SetActive(false);
			}
			else
			{
				streetButtons[2].image.sprite = lockedStreetBubble;
				streetLocks[2].SetActive(true);
				streetRequiredStarCounts[2].text = GameConstants.StarCountForPage03.ToString();
			
			}
		}
		else
		{
			streetButtons[2].image.sprite = unlockedStreetBubble;
			streetLocks[2].SetActive(false);

			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 41 || GameplayConstants.totalCustomersAttendedOnceStreet03 == 0)
			{
				GameplayConstants.totalCustomersAttendedOnceStreet03 = GameplayConstants.totalCustomersAttendedAtleastOnce;
				customerStarsManager.ShowCustomerLocks(3);
			}
		}

		// Same pattern for street 4, with a 61-customer threshold and StarCountForPage04.
		if (GameplayConstants.totalStars < GameConstants.StarCountForPage04 && !AdMaker.isNoAdsPurchased)
		{

			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 61)
			{
				if (GameplayConstants.totalCustomersAttendedOnceStreet04 == 0 || GameplayConstants.totalCustomersAttendedOnceStreet04 < GameplayConstants.totalCustomersAttendedAtleastOnce)
				{
					GameplayConstants.totalCustomersAttendedOnceStreet04 = GameplayConstants.totalCustomersAttendedAtleastOnce;
					customerStarsManager.ShowCustomerLocks(4);
				}

				streetButtons[3].image.sprite = unlockedStreetBubble;
				streetLocks[3].SetActive(false);
			}
			else
			{
				streetButtons[3].image.sprite = lockedStreetBubble;
				streetLocks[3].SetActive(true);
				streetRequiredStarCounts[3].text = GameConstants.StarCountForPage04.ToString();
			}
		}
		else
		{
			streetButtons[3].image.sprite = unlockedStreetBubble;
			streetLocks[3].SetActive(false);

			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 61 || GameplayConstants.totalCustomersAttendedOnceStreet04 == 0)
			{
				GameplayConstants.totalCustomersAttendedOnceStreet04 = GameplayConstants.totalCustomersAttendedAtleastOnce;
				customerStarsManager.ShowCustomerLocks(4);
			}

		}

		// Same pattern for street 5, with an 81-customer threshold and StarCountForPage05.
		if (GameplayConstants.totalStars < GameConstants.StarCountForPage05 && !AdMaker.isNoAdsPurchased)
		{
			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 81)
			{
				if (GameplayConstants.totalCustomersAttendedOnceStreet05 == 0 || GameplayConstants.totalCustomersAttendedOnceStreet05 < GameplayConstants.totalCustomersAttendedAtleastOnce)
				{
					GameplayConstants.totalCustomersAttendedOnceStreet05 = GameplayConstants.totalCustomersAttendedAtleastOnce;
					customerStarsManager.ShowCustomerLocks(5);
				}

				streetButtons[4].image.sprite = unlockedStreetBubble;
				streetLocks[4].SetActive(false);
			}
			else
			{
				streetButtons[4].image.sprite = lockedStreetBubble;
				streetLocks[4].SetActive(true);
				streetRequiredStarCounts[4].text = GameConstants.StarCountForPage05.ToString();
			}
		}
		else
		{
			streetButtons[4].image.sprite = unlockedStreetBubble;
			streetLocks[4].SetActive(false);

			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 81 || GameplayConstants.totalCustomersAttendedOnceStreet05 == 0)
			{
				GameplayConstants.totalCustomersAttendedOnceStreet05 = GameplayConstants.totalCustomersAttendedAtleastOnce;
				customerStarsManager.ShowCustomerLocks(5);
			}
		}
	}
	
	/// <summary>
	/// Shrinks every street button to 0.3 scale, then pulses one button and moves the main camera
	/// to a preset spot, picked by bands of 20 attended customers. From 20 upward, each band picks
	/// its own street if that street's lock is hidden, and the previous street otherwise. 0 to 19
	/// always picks street 1. Counts of 100 or more match no band, so only the scaling applies. The
	/// lock states come from streetLocks, so the result follows whatever LockStreets last set.
	/// </summary>
	void HighlightStreets()
	{
		foreach (Button streetButton in streetButtons)
		{
			streetButton.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		}
		if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 0 && GameplayConstants.totalCustomersAttendedAtleastOnce < 20)
		{
			streetButtons[0].GetComponent<Animation>().playAutomatically = true;
			streetButtons[0].GetComponent<Animation>().Play("StreetButtonHighlight");
			streetButtons[1].GetComponent<Animation>().playAutomatically = false;
			streetButtons[1].GetComponent<Animation>().Stop();
			streetButtons[2].GetComponent<Animation>().playAutomatically = false;
			streetButtons[2].GetComponent<Animation>().Stop();
			streetButtons[3].GetComponent<Animation>().playAutomatically = false;
			streetButtons[3].GetComponent<Animation>().Stop();
			streetButtons[4].GetComponent<Animation>().playAutomatically = false;
			streetButtons[4].GetComponent<Animation>().Stop();
			Camera.main.transform.localPosition = new Vector3(0.03f, -0.61f, -10.0f);
		}
		else
			if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 20 && GameplayConstants.totalCustomersAttendedAtleastOnce < 40)
			{
				if (!streetLocks[1].activeSelf)
				{
					streetButtons[0].GetComponent<Animation>().playAutomatically = false;
					streetButtons[0].GetComponent<Animation>().Stop();
					streetButtons[1].GetComponent<Animation>().playAutomatically = true;
					streetButtons[1].GetComponent<Animation>().Play("StreetButtonHighlight");
					streetButtons[2].GetComponent<Animation>().playAutomatically = false;
					streetButtons[2].GetComponent<Animation>().Stop();
					streetButtons[3].GetComponent<Animation>().playAutomatically = false;
					streetButtons[3].GetComponent<Animation>().Stop();
					streetButtons[4].GetComponent<Animation>().playAutomatically = false;
					streetButtons[4].GetComponent<Animation>().Stop();
					Camera.main.transform.localPosition = new Vector3(1.12f, 1.8f, -10.0f);

				}
				else
				{
					streetButtons[0].GetComponent<Animation>().playAutomatically = true;
					streetButtons[0].GetComponent<Animation>().Play("StreetButtonHighlight");
					streetButtons[1].GetComponent<Animation>().playAutomatically = false;
					streetButtons[1].GetComponent<Animation>().Stop();
					streetButtons[2].GetComponent<Animation>().playAutomatically = false;
					streetButtons[2].GetComponent<Animation>().Stop();
					streetButtons[3].GetComponent<Animation>().playAutomatically = false;
					streetButtons[3].GetComponent<Animation>().Stop();
					streetButtons[4].GetComponent<Animation>().playAutomatically = false;
					streetButtons[4].GetComponent<Animation>().Stop();
					Camera.main.transform.localPosition = new Vector3(0.03f, -0.61f, -10.0f);

				}
			}
			else
				if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 40 && GameplayConstants.totalCustomersAttendedAtleastOnce < 60)
				{
					// Example: 45 attended with street 3's lock showing. This band falls back to
					// street 2, pulses streetButtons[1] and moves the camera to (1.12, 1.8).
					if (!streetLocks[2].activeSelf)
					{
						streetButtons[0].GetComponent<Animation>().playAutomatically = false;
						streetButtons[0].GetComponent<Animation>().Stop();
						streetButtons[1].GetComponent<Animation>().playAutomatically = false;
						streetButtons[1].GetComponent<Animation>().Stop();
						streetButtons[2].GetComponent<Animation>().playAutomatically = true;
						streetButtons[2].GetComponent<Animation>().Play("StreetButtonHighlight");
						streetButtons[3].GetComponent<Animation>().playAutomatically = false;
						streetButtons[3].GetComponent<Animation>().Stop();
						streetButtons[4].GetComponent<Animation>().playAutomatically = false;
						streetButtons[4].GetComponent<Animation>().Stop();
						Camera.main.transform.localPosition = new Vector3(2.65f, 4.75f, -10.0f);

					}
					else
					{
						streetButtons[0].GetComponent<Animation>().playAutomatically = false;
						streetButtons[0].GetComponent<Animation>().Stop();
						streetButtons[1].GetComponent<Animation>().playAutomatically = true;
						streetButtons[1].GetComponent<Animation>().Play("StreetButtonHighlight");
						streetButtons[2].GetComponent<Animation>().playAutomatically = false;
						streetButtons[2].GetComponent<Animation>().Stop();
						streetButtons[3].GetComponent<Animation>().playAutomatically = false;
						streetButtons[3].GetComponent<Animation>().Stop();
						streetButtons[4].GetComponent<Animation>().playAutomatically = false;
						streetButtons[4].GetComponent<Animation>().Stop();
						Camera.main.transform.localPosition = new Vector3(1.12f, 1.8f, -10.0f);

					}
				}
				else
					if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 60 && GameplayConstants.totalCustomersAttendedAtleastOnce < 80)
					{
						if (!streetLocks[3].activeSelf)
						{
							streetButtons[0].GetComponent<Animation>().playAutomatically = false;
							streetButtons[0].GetComponent<Animation>().Stop();
							streetButtons[1].GetComponent<Animation>().playAutomatically = false;
							streetButtons[1].GetComponent<Animation>().Stop();
							streetButtons[2].GetComponent<Animation>().playAutomatically = false;
							streetButtons[2].GetComponent<Animation>().Stop();
							streetButtons[3].GetComponent<Animation>().playAutomatically = true;
							streetButtons[3].GetComponent<Animation>().Play("StreetButtonHighlight");
							streetButtons[4].GetComponent<Animation>().playAutomatically = false;
							streetButtons[4].GetComponent<Animation>().Stop();
							Camera.main.transform.localPosition = new Vector3(-1.0f, 6f, -10.0f);


						}
						else
						{
							streetButtons[0].GetComponent<Animation>().playAutomatically = false;
							streetButtons[0].GetComponent<Animation>().Stop();
							streetButtons[1].GetComponent<Animation>().playAutomatically = false;
							streetButtons[1].GetComponent<Animation>().Stop();
							streetButtons[2].GetComponent<Animation>().playAutomatically = true;
							streetButtons[2].GetComponent<Animation>().Play("StreetButtonHighlight");
							streetButtons[3].GetComponent<Animation>().playAutomatically = false;
							streetButtons[3].GetComponent<Animation>().Stop();
							streetButtons[4].GetComponent<Animation>().playAutomatically = false;
							streetButtons[4].GetComponent<Animation>().Stop();
							Camera.main.transform.localPosition = new Vector3(2.65f, 4.75f, -10.0f);

						}
						
					}
				else
					if (GameplayConstants.totalCustomersAttendedAtleastOnce >= 80 && GameplayConstants.totalCustomersAttendedAtleastOnce < 100)
					{
						if (!streetLocks[4].activeSelf)
						{
							streetButtons[0].GetComponent<Animation>().playAutomatically = false;
							streetButtons[0].GetComponent<Animation>().Stop();
							streetButtons[1].GetComponent<Animation>().playAutomatically = false;
							streetButtons[1].GetComponent<Animation>().Stop();
							streetButtons[2].GetComponent<Animation>().playAutomatically = false;
							streetButtons[2].GetComponent<Animation>().Stop();
							streetButtons[3].GetComponent<Animation>().playAutomatically = false;
							streetButtons[3].GetComponent<Animation>().Stop();
							streetButtons[4].GetComponent<Animation>().playAutomatically = true;
							streetButtons[4].GetComponent<Animation>().Play("StreetButtonHighlight");
							Camera.main.transform.localPosition = new Vector3(3.0f, 6f, -10.0f);

						}
						else
						{
							streetButtons[0].GetComponent<Animation>().playAutomatically = false;
							streetButtons[0].GetComponent<Animation>().Stop();
							streetButtons[1].GetComponent<Animation>().playAutomatically = false;
							streetButtons[1].GetComponent<Animation>().Stop();
							streetButtons[2].GetComponent<Animation>().playAutomatically = false;
							streetButtons[2].GetComponent<Animation>().Stop();
							streetButtons[3].GetComponent<Animation>().playAutomatically = true;
							streetButtons[3].GetComponent<Animation>().Play("StreetButtonHighlight");
							streetButtons[4].GetComponent<Animation>().playAutomatically = false;
							streetButtons[4].GetComponent<Animation>().Stop();
							Camera.main.transform.localPosition = new Vector3(-1.0f, 6f, -10.0f);

						}
					}
	}

	/// <summary>
	/// Closing the locked-street purchase popup gives map touch back. It also clears
	/// isPurchaseCardOn, the flag Update's back key checks before choosing this close.
	/// </summary>
	public void CloseStreetLockPopup()
	{
        touchControl.enabled = true;
		isPurchaseCardOn = false;
		streetLockPopup.SetActive(false);
	}


	/// <summary>
	/// Starts the unlock-all and remove-ads purchase only when a network is reported reachable,
	/// passing this object along with the product ID. Otherwise it shows a short toast. Unity's
	/// reachability value reports the network type, not a working connection.
	/// </summary>
	public void PurchaseAll()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			IAPHelper.BuyProduct(GameConstants.IAP_UnlockAllTattoosAndRemoveAds, gameObject);
			GAHelper.LogRichEvent("Get Unlock All");

		}
		else
		{
			EtceteraAndroid.showToast("No Internet Connection", false);
		}
	}

	/// <summary>
	/// Static, so any code can request a map refresh without holding a MainMenu reference. The next
	/// Update of an active MainMenu consumes the request.
	/// </summary>
	public static void RefreshMap()
	{
		bRefreshMap = true;
	}

	/// <summary>
	/// Shared by every instance and cleared in Update after use.
	/// </summary>
	static bool bRefreshMap = false;

	/// <summary>
	/// Marks the access popup as open for any streetID. Only the first visit to each of streets 1
	/// to 5 actually shows the popup, turns map touch off and saves that street's PageNNAccessed
	/// flag.
	/// </summary>
	void HandleFirstAccessPopup(int streetID)
	{
		isAccessPopupOn = true;
		switch (streetID)
		{
			case 1:
				if (!GameConstants.Page01Accessed)
				{
                    touchControl.enabled = false;
					GameConstants.Page01Accessed = true;
					streetAccessPopup.SetActive(true);
					streetNameText.text = street1Header;
					streetAccessText.text = street1Subject;
				}
                break;
			case 2:
				if (!GameConstants.Page02Accessed)
				{
                    touchControl.enabled = false;
					GameConstants.Page02Accessed = true;
					streetAccessPopup.SetActive(true);
					streetNameText.text = street2Header;
					streetAccessText.text = street2Subject;
				}
                break;
			case 3:
				if (!GameConstants.Page03Accessed)
				{
                    touchControl.enabled = false;
					GameConstants.Page03Accessed = true;
					streetAccessPopup.SetActive(true);
					streetNameText.text = street3Header;
					streetAccessText.text = street3Subject;
				}
                break;
			case 4:
				if (!GameConstants.Page04Accessed)
				{
                    touchControl.enabled = false;
					GameConstants.Page04Accessed = true;
					streetAccessPopup.SetActive(true);
					streetNameText.text = street4Header;
					streetAccessText.text = street4Subject;
				}
                break;
			case 5:
				if (!GameConstants.Page05Accessed)
				{
                    touchControl.enabled = false;
					GameConstants.Page05Accessed = true;
					streetAccessPopup.SetActive(true);
					streetNameText.text = street5Header;
					streetAccessText.text = street5Subject;
				}
                break;
		}
		
	}

	/// <summary>
	/// Map touch comes back only when the current screen's enum name does not contain "Street".
	/// With no customer attended yet, the first tutorial is offered right after the street
	/// greeting.
	/// </summary>
	public void CloseStreetAccessPopup()
	{
        if (!currentMainMenuScreen.ToString().Contains("Street"))
        {
            touchControl.enabled = true;
        }
		if (GameplayConstants.totalCustomersAttendedAtleastOnce < 1)
		{
            
			ShowTutorial();
		}
		isAccessPopupOn = false;
		streetAccessPopup.SetActive(false);
	}

	/// <summary>
	/// Loads the tutorial additively over the menu, but only while isFirstTutorialSeen is false.
	/// The flag is not set here.
	/// </summary>
	void ShowTutorial()
	{
		if (!GameConstants.isFirstTutorialSeen)
		{
			ScenesManager.OpenSceneAdditive(GameScenes.Tutorial);

		}
	}

	/// <summary>
	/// Customers up to one past the attended count are open. Example: with 5 attended, customers 1
	/// to 6 open and customer 7 shows the customer lock popup.
	/// </summary>
	public void Customer(int customerID)
	{
		int attendedCount = 0;

		attendedCount = GameplayConstants.totalCustomersAttendedAtleastOnce;
		if (customerID <= (attendedCount + 1))
		{
			if (TattooSaveStateManager.DataExists(customerID))
			{
				// With saved state, the card is skipped and the level loads directly, after an
				// interstitial ad is requested.
				AdMaker.RequestInterstitial();
				GameplayConstants.currentCustomerID = customerID;
				AcceptCustomer();
			}
			else
			{
				// Without saved state, the face for this ID is loaded and the card is shown.
				// isCustomerCardOn lets the back key close the card instead of leaving the screen.
				GameplayConstants.currentCustomerID = customerID;
				faceLoader.LoadData();
				customerCard.SetActive(true);
				isCustomerCardOn = true;
			}
		}
		else
		{
			customerLockPopup.SetActive(true);
		}
	}

	/// <summary>
	/// Switches to customer mode and opens the Loading scene. A full garbage collection runs first,
	/// while the menu is still loaded.
	/// </summary>
	public void AcceptCustomer()
	{
		GameplayConstants.currentGameMode = GameModes.CustomerMode;
		System.GC.Collect();
		ScenesManager.OpenScene(GameScenes.Loading);
	}

	/// <summary>
	/// The int is cast straight to TattooCategories. For example, the Skull value logs "Select
	/// Skull", opens FreePlaySkulls and loads the skull thumbnails. A value that matches no case
	/// still updates freePlayCurrentTattooCategory, hides Pagination and refreshes locks, but
	/// leaves the sub-screens as they were.
	/// </summary>
	public void FreePlayChooseCategory(int categoryIndex)
	{
		string eventName = "Select " + ((TattooCategories)categoryIndex).ToString();
		GAHelper.LogEvent(eventName, "Tap On Skulls in Free Style");

		Pagination.SetActive(false);
		GameplayConstants.currentGameMode = GameModes.FreePlay;
		TattooCategories category = (TattooCategories)categoryIndex;
		freePlayCurrentTattooCategory = category;
		switch (category)
		{
			case TattooCategories.Animal:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayAnimals);
				freeThumbLoader.LoadAnimalThumbs();
				break;
			case TattooCategories.Bird:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayBirds);
				freeThumbLoader.LoadBirdThumbs();
				break;
			case TattooCategories.Butterfly:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayButterfly);
				freeThumbLoader.LoadButterflyThumbs();
				break;
			case TattooCategories.Fantasy:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayFantasy);
				freeThumbLoader.LoadFantasyThumbs();
				break;
			case TattooCategories.Flower:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayFlower);
				freeThumbLoader.LoadFlowerThumbs();
				break;
			case TattooCategories.Geometry:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayGeometry);
				freeThumbLoader.LoadGeometryThumbs();
				break;
			case TattooCategories.Heart:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayHearts);
				freeThumbLoader.LoadHeartThumbs();
				break;
			case TattooCategories.MarineLife:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayMarine);
				freeThumbLoader.LoadMarineThumbs();
				break;
			case TattooCategories.Skull:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlaySkulls);
				freeThumbLoader.LoadSkullThumbs();
				break;
			case TattooCategories.Tribal:
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayTribal);
				freeThumbLoader.LoadTribalThumbs();
				break;
		}

		// Locks are applied after the thumbnails have been requested for the chosen category.
		freeplayLockMan.ShowFreeplayLocks(freePlayCurrentTattooCategory);
	}

	/// <summary>
	/// A saved design for this category and ID opens the continue popup. Otherwise a new Tattoo
	/// starts with unit scale, no rotation and a zero normalized position, and the Loading scene
	/// opens.
	/// </summary>
	public void FreePlayChooseTattoo(int ID)
	{
		freeplayCurrentChosenTattoo = ID;
		if (TattooSaveStateManager.DataExists(freePlayCurrentTattooCategory, ID))
		{
			freeplayContinuePopup.SetActive(true);

		}
		else
		{
			// TattooTransforms is used as a struct local that is filled field by field, which C#
			// requires before the value can be passed on.
			TattooTransforms origTransform;
			origTransform.scale = new Vector2(1, 1);
			origTransform.rotation = 0;
			origTransform.normalizedPosition = Vector2.zero;
			GameplayConstants.currentTattoo = new Tattoo(freePlayCurrentTattooCategory, ID);
			GameplayConstants.currentTattoo.SetTattooTransform(origTransform);
			ScenesManager.OpenScene(GameScenes.Loading);
		}
	}

	/// <summary>
	/// false deletes the saved design and starts over through the Loading scene. true keeps the
	/// saved design and opens Gameplay directly after requesting an interstitial. In both cases the
	/// tattoo is recreated with the default transform.
	/// </summary>
	public void ContinueFreeplay(bool doContinue)
	{
		if (!doContinue)
		{
			TattooSaveStateManager.DeleteData(freePlayCurrentTattooCategory, freeplayCurrentChosenTattoo, saveDataManager);
		}
		TattooTransforms origTransform;
		origTransform.scale = new Vector2(1, 1);
		origTransform.rotation = 0;
		origTransform.normalizedPosition = Vector2.zero;
		GameplayConstants.currentTattoo = new Tattoo(freePlayCurrentTattooCategory, freeplayCurrentChosenTattoo);
		GameplayConstants.currentTattoo.SetTattooTransform(origTransform);
		if (doContinue)
		{
			AdMaker.RequestInterstitial();
			ScenesManager.OpenScene(GameScenes.Gameplay);
		}
		else
		{
			ScenesManager.OpenScene(GameScenes.Loading);
		}
	}

	public void HideFreeplayContinuePopup()
	{
		freeplayContinuePopup.SetActive(false);
	}

    /// <summary>
    /// Turns off every sub-screen, then turns entry 1 and the requested entry back on and records
    /// the requested screen as current. Map touch is turned off for every screen except GameMode.
    /// </summary>
    void ToggleSubScreens(MainMenuSubScreensEnum subScreen)
	{

		foreach (GameObject g in mainMenuSubScreens)
		{
			g.SetActive(false);
		}
		mainMenuSubScreens[1].SetActive(true);
		mainMenuSubScreens[(int)subScreen].SetActive(true);
		currentMainMenuScreen = subScreen;
        touchControl.enabled = false;
		// Panel rules: the category list shows only the free play panel, any screen whose enum
		// name contains "Street" shows only the career panel, and GameMode hides both. Other
		// screens, such as the per-category free play pages, leave the panels as they were, so the
		// free play panel stays on under them.
		if (subScreen == MainMenuSubScreensEnum.FreePlayCategories)
		{
			PanelCareer.SetActive(false);
			PanelFreePlay.SetActive(true);
		}
        else
        if (subScreen.ToString().Contains("Street"))
        {
			mainMenuSubScreens[1].SetActive(true);

			PanelCareer.SetActive(true);
			PanelFreePlay.SetActive(false);
        }
        else
        if (subScreen == MainMenuSubScreensEnum.GameMode)
		{
            touchControl.enabled = true;
			PanelCareer.SetActive(false);
			PanelFreePlay.SetActive(false);
		}
	}

	public void BackToGameMode()
	{
		ToggleSubScreens(MainMenuSubScreensEnum.GameMode);
	}

	public void PreviousCustomers()
	{
	}

	public void NextCustomers()
	{
	}

	/// <summary>
	/// Picks a popup for the next-page button. Short of stars always shows the more-stars popup.
	/// Enough stars with fewer customers attended than the page holds shows the complete-customers
	/// popup. Enough stars with the page finished shows nothing. Example: 50 needed, 60 stars, a
	/// page of 20 customers, 15 attended: the complete-customers popup is shown.
	/// </summary>
	void ManagePopups(int starsForNextPage, int currentPageCustomerCount)
	{
		int attendedCount = 100;

		// The initial 100 is always overwritten here.
		attendedCount = GameplayConstants.totalCustomersAttendedAtleastOnce;

		if (GameplayConstants.totalStars < starsForNextPage && attendedCount <= currentPageCustomerCount)
		{
			popupMoreClientStarsRequired.SetActive(true);
			GAHelper.LogEvent("Not Enough Stars", "Tapped More Customers");
		}

		else
			if (GameplayConstants.totalStars >= starsForNextPage && attendedCount < currentPageCustomerCount)
			{
				popupCompleteCustomers.SetActive(true);
				GAHelper.LogEvent("Customers Not Attended", "Tapped Next");
			}
			else
				if (GameplayConstants.totalStars < starsForNextPage && attendedCount >= currentPageCustomerCount)
				{
					popupMoreClientStarsRequired.SetActive(true);
					GAHelper.LogEvent("Not Enough Stars", "Tapped More Customers");
				}
	}

	public void ClosePopups()
	{
		popupMoreClientStarsRequired.SetActive(false);
		popupCompleteCustomers.SetActive(false);
	}

	/// <summary>
	/// Swaps the more-stars button for the unlocked-customers button once total stars reach
	/// starsForNextPage. For example, 40 stars against 50 keeps the more-stars button.
	/// </summary>
	void ToggleNextPageButtons(int starsForNextPage)
	{
		if (GameplayConstants.totalStars >= starsForNextPage)
		{
			btnMoreClientStars.gameObject.SetActive(false);
			btnUnlockedCustomers.SetActive(true);
		}
		else
		{
			btnMoreClientStars.gameObject.SetActive(true);
			btnUnlockedCustomers.SetActive(false);
		}
	}

	/// <summary>
	/// Needs a reachable network. If the player is already signed in it opens the achievements
	/// dashboard, otherwise it only starts sign-in, so a second tap is needed to see the dashboard.
	/// Offline, it shows a toast.
	/// </summary>
	public void GameServicesDashboard()
	{
		var networkReachablity = false;
		networkReachablity = Application.internetReachability != NetworkReachability.NotReachable;
		if (networkReachablity)
		{
            AdMaker.ToggleBanner (false);
			GAHelper.LogEvent("Achievements", "Source", "Settings Screen", 1);

			
			if (GooglePlus.IsSignedIn())
			{
				GooglePlus.AchievementDashboard();
			}
			else
			{
				GooglePlus.SignIn();
			}
			
		}
		else
		{
			EtceteraAndroid.showToast("No Internet Connection", false);
		}
	}

	/// <summary>
	/// isSettingsOpen is raised before the additive load. While it is true, Update stops forcing
	/// the banner off and skips both panel branches of the back key.
	/// </summary>
	public void SettingsScreen()
	{
		GAHelper.LogEvent("Open Settings", "Source", "Main Menu Screen", 1);

		Settings.isSettingsOpen = true;
		AdMaker.ToggleBanner(true);
		ScenesManager.OpenSceneAdditive(GameScenes.Settings);
	}

	public void CloseCustomerCard()
	{
		customerCard.SetActive(false);
		isCustomerCardOn = false;
	}

	void StartWithStarsRequiredPopup()
	{
		NextCustomers();
	}

	/// <summary>
	/// Reopens customer 3 through Customer. That loads the level directly if saved state exists and
	/// otherwise shows the customer card, as long as at least 2 customers are attended.
	/// </summary>
	void StartWithRateUsCard()
	{
		Customer(3);
	}

	/// <summary>
	/// Online only. It marks the game as rated, closes the card, refreshes the customer locks,
	/// opens the rating link and then tries customer 3 again through Customer.
	/// </summary>
	public void Customer3RateUs()
	{
		var networkReachablity = false;
		networkReachablity = Application.internetReachability != NetworkReachability.NotReachable;
		if (networkReachablity)
		{
			GAHelper.LogEvent("Rate Us", "Source", "Customer03 Popup", 1);
			GAHelper.LogEvent("Rate To Unlock - Rate", "Tap");
			GameConstants.isGameRated = true;
			Customer3CloseRateUs();
			customerStarsManager.ShowCustomerLocks();
			Application.OpenURL(GameConstants.rateUsLink);
			Customer(3);
		}
		else
		{
			EtceteraAndroid.showToast("No Internet Connection", false);
		}
	}

	/// <summary>
	/// Skipping the rating still moves on to customer 4. With exactly 2 attended, the count is
	/// raised to 3 so that customer 4 passes Customer's check (4 &lt;= 3 + 1). With 1 attended, 4
	/// &gt; 2 and the customer lock popup appears instead. Either way, the fourth face slot gets
	/// the loader's fourth sprite and the locks are redrawn.
	/// </summary>
	public void Customer3NoThanks()
	{
		Customer3CloseRateUs();
		GAHelper.LogEvent("Rate To Unlock - Skip", "Tap");
		if (GameplayConstants.totalCustomersAttendedAtleastOnce == 2)
		{
			GameplayConstants.totalCustomersAttendedAtleastOnce += 1;
			Customer(4);
			customerStarsManager.customerFaces[3].sprite = faceLoader.allCustomerSprites[3];
			customerStarsManager.ShowCustomerLocks();
		}
		else
		{
			Customer(4);
			customerStarsManager.customerFaces[3].sprite = faceLoader.allCustomerSprites[3];
			customerStarsManager.ShowCustomerLocks();
		}
	}

	/// <summary>
	/// Logs a close event on every call, including the calls made from Customer3RateUs and
	/// Customer3NoThanks.
	/// </summary>
	public void Customer3CloseRateUs()
	{
		GAHelper.LogEvent("Rate To Unlock - Close", "Tap");
        rateUsCard.SetActive(false);
		isRateUsCardOn = false;
	}

	/// <summary>
	/// Acts only while no settings, feedback or tutorial overlay is open and the free play panel is
	/// showing. A category page goes back to the category list and hides the buy-all button and the
	/// unlock text's parent. The category list goes back to GameMode.
	/// </summary>
	public void FreeplayBack()
	{
		if (!Settings.isSettingsOpen && !Feedback.isFeedbackOpen && !TutorialPlayer.isTutorialOpen && PanelFreePlay.activeSelf)
		{
			AdMaker.ToggleBanner(false);
			if (currentMainMenuScreen.ToString().Contains("FreePlay") && currentMainMenuScreen != MainMenuSubScreensEnum.FreePlayCategories)
			{
				ToggleSubScreens(MainMenuSubScreensEnum.FreePlayCategories);
				freeplayLockMan.btnBuyAll.SetActive(false);
				freeplayLockMan.freeplayUnlockText.transform.parent.gameObject.SetActive(false);
			}
			else
				if (currentMainMenuScreen == MainMenuSubScreensEnum.FreePlayCategories)
				{
					ToggleSubScreens(MainMenuSubScreensEnum.GameMode);
				}
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Escape is also the Android back key in Unity. The first branch whose conditions hold
		// decides what one key press does.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Career branch. With no card open, the back key returns to GameMode. An open customer
			// card is closed first, and otherwise the rate-us card is closed.
			if (!Settings.isSettingsOpen && !Feedback.isFeedbackOpen && !TutorialPlayer.isTutorialOpen && PanelCareer.activeSelf && !isAccessPopupOn)
			{
				AdMaker.ToggleBanner(false);
				if (!isCustomerCardOn && !isRateUsCardOn)
				{
					System.GC.Collect();
					ToggleSubScreens(MainMenuSubScreensEnum.GameMode);
				}
				else
					if (isCustomerCardOn)
					{
						CloseCustomerCard();
					}
					else
						if (!isRateUsCardOn)
						{
							System.GC.Collect();
							ToggleSubScreens(MainMenuSubScreensEnum.GameMode);
						}
						else
							if (isRateUsCardOn)
							{
								Customer3CloseRateUs();
							}
			}
			else
				if (!Settings.isSettingsOpen && !Feedback.isFeedbackOpen && !TutorialPlayer.isTutorialOpen && PanelFreePlay.activeSelf && !isAccessPopupOn)
				{
					AdMaker.ToggleBanner(false);
					if (freeplayContinuePopup.activeSelf)
					{
						HideFreeplayContinuePopup();
					}
					else if (currentMainMenuScreen.ToString().Contains("FreePlay") && currentMainMenuScreen != MainMenuSubScreensEnum.FreePlayCategories && !isAccessPopupOn)
					{
						ToggleSubScreens(MainMenuSubScreensEnum.FreePlayCategories);
						freeplayLockMan.btnBuyAll.SetActive(false);
						freeplayLockMan.freeplayUnlockText.transform.parent.gameObject.SetActive(false);
					}
					else
						if (currentMainMenuScreen == MainMenuSubScreensEnum.FreePlayCategories)
						{
							ToggleSubScreens(MainMenuSubScreensEnum.GameMode);
						}
				}
				else
				{
                    // Leaves for the Intro scene only when neither panel is active and no
                    // permission, purchase, access, free play lock or customer lock popup is open.
                    // Otherwise it closes the first open popup in that order. With only the
                    // permission popup open, the key does nothing here.
                    if (!PanelCareer.activeSelf && !PanelFreePlay.activeSelf && !IspermissioinPopUpActive && !isPurchaseCardOn && !isAccessPopupOn && !freeplayLockPopup.activeSelf && !customerLockPopup.activeSelf)
                    {
                        ScenesManager.OpenScene(GameScenes.Intro);
                    }
                    else
                    {
                        if (isPurchaseCardOn)
                        {
                             CloseStreetLockPopup();
                        }
                        else
                        if (isAccessPopupOn)
                        {
                            CloseStreetAccessPopup();   
                        }
                        else
                        if (freeplayLockPopup.activeSelf)
                        {
                            freeplayLockPopup.SetActive(false);
                        }
                        else
                        if (customerLockPopup.activeSelf)
                            customerLockPopup.SetActive(false);

                    }
				}
		}
		// Another script can set this static flag, and it is consumed on the next frame.
		if (bTriggerCustomerLocks)
		{
			customerStarsManager.ShowCustomerLocks();
			bTriggerCustomerLocks = false;
		}
		// The banner is forced off on every frame except while settings are open, which is why the
		// banner SettingsScreen shows stays visible.
		if (!Settings.isSettingsOpen)
		{
			AdMaker.ToggleBanner(false);
		}

		// Set through RefreshMap() from outside this scene object. It is consumed on the next
		// frame, which re-enables map touch unless a free play page is open, and redraws freeplay
		// locks when a category page is showing.
		if (bRefreshMap)
		{
            if (!currentMainMenuScreen.ToString().Contains("FreePlay"))
                touchControl.enabled = true;
            bRefreshMap = false;
			if (currentMainMenuScreen.ToString().Contains("FreePlay") && currentMainMenuScreen != MainMenuSubScreensEnum.FreePlayCategories)
			{
				freeplayLockMan.ShowFreeplayLocks(freePlayCurrentTattooCategory);
			}
		}
	}

}
