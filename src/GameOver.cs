/*
 * Drives the end-of-level screen. Start runs once per visit and raises the stored best stars for
 * the customer just played, reports analytics and achievements, and fills the stars, result texts,
 * progress bars and freeplay lock from the shared static state in GameplayConstants and Scoring.
 * The button handlers then move to the main menu, the loading scene or the next customer. When a
 * navigation button is pressed, any tattoos unlocked at game over are handed to tattooUnlocker
 * first. While the static gameOverScreens is TattooUnlockPopup, the move is deferred: the chosen
 * target is kept in destinationFromUnlockPopup and carried out later by
 * CloseUnlockPopupWithDestination.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Prime31;
using System;

public class GameOver : MonoBehaviour
{

	/// <summary>
	/// Sprite for an unearned star; ShowStars puts it on every slot before marking the earned ones.
	/// </summary>
	public Sprite starLost;
	public Sprite starWon;
  public Text totalStarsText;
  public Text resultText;
  public Text resultText02;
  public Text tattooSliderText;
  public Text colorSliderText;
  public Slider tattooProgBar;
  public Slider colorsProgBar;
  /// <summary>
  /// One slot per possible star, filled in order by ShowStars; a score above the array length would
  /// index past its end.
  /// </summary>
  public Image[] stars = new Image[5];


	/// <summary>
	/// Categories of the tattoos unlocked at this game over; index for index it matches
	/// unlockedTattooID, and both are passed to tattooUnlocker together.
	/// </summary>
	private List<TattooCategories> unlockedTattooCtgy = new List<TattooCategories>();
	private List<int> unlockedTattooID = new List<int>();
	public TattooUnlockHelper tattooUnlocker;
  /// <summary>
  /// Static, so its value outlives this component; Start resets it to GameOverScreen on each visit,
  /// and every navigation handler reads it to decide whether to move now or wait for the unlock
  /// popup.
  /// </summary>
  public static GameOverSubScreensEnum gameOverScreens;


  //youyo
  public YoyoImageCache yoyoCache;
  public RawImage yoyoImage;
  public GameObject streetEndPopup;
  public GameObject noStarsStreetEndPopup;
  public Text endStreetText;
  public Text noStarsStreetEndStarCount;
  public Text noStarsStreetEndStreetName;
  public Text noStarsStreetEndStarterText;
  /// <summary>
  /// Holds "mainMenu", "restart" or "nextCustomer", the target CloseUnlockPopupWithDestination
  /// carries out once the unlock popup is closed.
  /// </summary>
  private string destinationFromUnlockPopup;

  public GameObject freeplayLock;
  public GameObject freeplayLockPopup;
  public GameObject freeplayUnLockPopup;
  public GameObject freeplayTattooUnlock;
  public Text freeplayLockText;
  public Text freeplayLockPopupText;

	void Start ()
	{
    GAHelper.LogRichEvent ("End Screen");
    gameOverScreens = GameOverSubScreensEnum.GameOverScreen;
    
    // Forces a garbage collection as the screen opens, before the UI is filled and the analytics
    // calls run.
    System.GC.Collect();

		GameplayConstants.isTattooPlaced = false;

    AdMaker.ToggleBanner(true);

    // Customer ids start at 1, so the customer's slot is id - 1; an id of 0 or below would throw.
    // The value is overwritten only when this run beats it, so the array keeps the best score per
    // customer, e.g. a stored 3 stays when this run gives 2 and becomes 4 when it gives 4.
    int[] customerStars = GameplayConstants.allCustomerStars;
    if(customerStars[GameplayConstants.currentCustomerID-1] < Scoring.GetFinalGameplayStars())
      
      customerStars[GameplayConstants.currentCustomerID-1] = Scoring.GetFinalGameplayStars();

    // Written back before UpdateAchievements, which scans allCustomerStars and so already counts
    // this run's result.
    GameplayConstants.allCustomerStars = customerStars;

    // Tracks the highest customer id played so far; replaying an earlier customer leaves it
    // unchanged.
    if(GameplayConstants.totalCustomersAttendedAtleastOnce < GameplayConstants.currentCustomerID)
      GameplayConstants.totalCustomersAttendedAtleastOnce = GameplayConstants.currentCustomerID;

    // IsFreeplayUnlockEventSent is set in the same step, so the unlock event and popup fire only
    // on the first visit where the star total reaches the cost.
    if( GameplayConstants.totalStars >= GameplayConstants.FreeplayUnlockCost && !GameplayConstants.IsFreeplayUnlockEventSent) {
      GAHelper.LogEvent ("Unlock - Free Style", "Last Unlocked Level:" , GameplayConstants.totalCustomersAttendedAtleastOnce.ToString());
      GameplayConstants.IsFreeplayUnlockEventSent = true;
      showUnlockPopup();
    }

    print("GameplayConstants.IsFreeplayTattooUnlock::::::"+GameplayConstants.IsFreeplayTattooUnlock);
    // IsFreeplayTattooUnlock works the same way for the tattoo popup: it shows once, on the first
    // visit at or above its own cost.
    if (GameplayConstants.totalStars >= GameplayConstants.FreeplayButterflyUnlockCost && !GameplayConstants.IsFreeplayTattooUnlock){
      GameplayConstants.IsFreeplayTattooUnlock = true;
      freeplayTattooUnlock.SetActive(true);
    }

    // Every later call reads the same Scoring.GetFinalGameplayStars value, so the stars, texts and
    // analytics all agree for this visit.
    UpdateAchievements(GameplayConstants.currentCustomerID, Scoring.GetFinalGameplayStars());
    ShowStars(Scoring.GetFinalGameplayStars());
    DisplayTotalStars();
    ShowResultText();
    DisplayProgressSliders();
    // The unlock popup is closed before UnlockTattoos refills the lists it later shows.
    tattooUnlocker.ClosePopup();
    UnlockTattoos();

    GAHelper.LogEvent ("End Screen", "Level End");

		// Any star counts as a win: the pen and touch hint flags are marked as shown, and win
		// events carry the level number, stars, tattoo, colour percentage and control mode.
		if (Scoring.GetFinalGameplayStars() > 0)
		{
			GameplayConstants.isPenGlowShown = true;
			GameplayConstants.isTouchGlowShown = true;

      string tag = "Win - Level " + GameplayConstants.currentCustomerID.ToString();
      GAHelper.LogEvent (tag, "Stars Awarded", Scoring.GetFinalGameplayStars().ToString());

      // The tattoo label joins the category name and sub-category id with no separator.
      string tattooUsed = GameplayConstants.currentTattoo.GetTattooCategory().ToString() + GameplayConstants.currentTattoo.subCategoryID.ToString();
      GAHelper.LogEvent (tag, "Tattoo Used", tattooUsed);

      GAHelper.LogEvent (tag, "Percentage of Color", Scoring.GetColorScorePercent().ToString());
      if (GameplayConstants.isPenModeSelected)
        GAHelper.LogEvent (tag, "Control Selected" , "Gun");
      else
        GAHelper.LogEvent (tag, "Control Selected" , "Finger");
      
		}
    else {
      string tag = "Lose - Level " + GameplayConstants.currentCustomerID.ToString();

      string tattooUsed = GameplayConstants.currentTattoo.GetTattooCategory().ToString() + GameplayConstants.currentTattoo.subCategoryID.ToString();
      GAHelper.LogEvent (tag, "Tattoo Used", tattooUsed);

      GAHelper.LogEvent (tag, "Percentage of Color", Scoring.GetColorScorePercent().ToString());
    }

    // The colours used in this run are cleared only after the score readers above have run.
    GameplayConstants.AllColorsUsed.Clear();
    StartYoyo();
    // Runs last, after the freeplay popups, so the lock overlay reflects the final star total.
    HandleFreePlayLock();
	}

//freeplay unlock

  public void showUnlockPopup() {
    
    // Logs the popup with the highest customer reached, prefixed "CM:", then shows it; the
    // later/play-now handlers below only log the player's choice.
    GAHelper.LogEvent ("FS Chapter Popup - Shown", "Last unlocked level", "CM:"+GameplayConstants.totalCustomersAttendedAtleastOnce.ToString());
    freeplayUnLockPopup.SetActive(true);
  }
  public void laterClick(){
    GAHelper.LogEvent ("FS Chapter Popup - Later", "Last unlocked level", "CM:"+GameplayConstants.totalCustomersAttendedAtleastOnce.ToString());
  }
  public void laterTattooClick(){
    GAHelper.LogEvent ("FS Tattoo Popup - Later", "Last unlocked level", "CM:"+GameplayConstants.totalCustomersAttendedAtleastOnce.ToString());
  }
  public void playNowClick(){
    GAHelper.LogEvent ("FS Chapter Popup - Play Now", "Last unlocked level", "CM:"+GameplayConstants.totalCustomersAttendedAtleastOnce.ToString());
  }
  public void playNowTattooClick(){
    GAHelper.LogEvent ("FS Tattoo Popup - Play Now", "Last unlocked level", "CM:"+GameplayConstants.totalCustomersAttendedAtleastOnce.ToString());
  }

  //end


	private void HandleFreePlayLock(){
		// Compares the same total and cost as Start. With an illustrative cost of 30 and 12 stars,
		// the lock shows and both labels read "18"; at 30 or more the lock is hidden.
		if(GameplayConstants.totalStars >= GameplayConstants.FreeplayUnlockCost){
			freeplayLock.SetActive(false);
		}else{
      freeplayLock.SetActive(true);
      freeplayLockText.text = (GameplayConstants.FreeplayUnlockCost-GameplayConstants.totalStars).ToString();
      freeplayLockPopupText.text = (GameplayConstants.FreeplayUnlockCost-GameplayConstants.totalStars).ToString();
		}
	}

  //youyo
  private void StartYoyo(){
    // The texture is copied only when a network is reachable and YoyoImageCache reports its URL as
    // loaded; otherwise yoyoImage keeps whatever texture it already has.
    yoyoCache = GameObject.Find ("YoyoCache").GetComponent<YoyoImageCache> ();
    if(Application.internetReachability != NetworkReachability.NotReachable && YoyoImageCache.bUrlLoaded)
    {
      yoyoImage.texture = YoyoImageCache.wwwUrl.texture;
    }
  }

  public void YoyoTap(){
    // Tapping does nothing until YoyoImageCache reports the URL as loaded; then it opens the click
    // URL and logs the image URL.
    if(YoyoImageCache.bUrlLoaded) {
      Application.OpenURL(YoyoImageCache.clickUrl);
      GAHelper.LogEvent ("Promo Clicked" , "Image URL" , YoyoImageCache.wwwUrl.url);
    }
  }


  //youyo ends


	private void UpdateAchievements(int currentCustomerID, int starsEarned){
		// Each achievement is reported only while its achieved flag is false, and the flag is then
		// set, so this method reports each one at most once for a given flag state. More than 4
		// stars means the full 5.
		if(starsEarned > 4 && !GameConstants.achieved_5StarsAnyTattoo){
			GooglePlus.Achievement(GameConstants.achievement_5StarsAnyTattoo);
			GameConstants.achieved_5StarsAnyTattoo = true;
		}

		if(currentCustomerID == 1 && starsEarned > 0 && !GameConstants.achieved_FirstTattoo){
			GooglePlus.Achievement(GameConstants.achievement_FirstTattoo);
			GameConstants.achieved_FirstTattoo = true;
		}

		// The current customer must exist in allCustomers at index id - 1; only customers with
		// bIsDescriptionVisual set count toward this achievement.
		if(GameplayConstants.allCustomers[currentCustomerID-1].bIsDescriptionVisual){
			if(starsEarned > 4 && !GameConstants.achieved_First5StarsMemory){
				GooglePlus.Achievement(GameConstants.achievement_First5StarsMemory);
				GameConstants.achieved_First5StarsMemory = true;
			}
		}

		// Thresholds use the customer id, so finishing customer 20 or any later one with at least
		// one star qualifies.
		if(currentCustomerID >= 20 && starsEarned > 0 && !GameConstants.achieved_20Customers){
			GooglePlus.Achievement(GameConstants.achievement_20Customers);
			GameConstants.achieved_20Customers = true;
		}

		if(currentCustomerID >= 50 && starsEarned > 0 && !GameConstants.achieved_50Customers){
			GooglePlus.Achievement(GameConstants.achievement_50Customers);
			GameConstants.achieved_50Customers = true;
		}

		if(currentCustomerID > 99 && starsEarned > 0 && !GameConstants.achieved_100Customers){
			GooglePlus.Achievement(GameConstants.achievement_100Customers);
			GameConstants.achieved_100Customers = true;
		}
		
		int perfectMemoryCustomers = 0;
		// Scans exactly 100 slots, so allCustomerStars must hold at least 100 entries. Slot i holds
		// the stars of customer i + 1, the id the memory-customer list holds.
		for(int i = 0; i < 100; i++){
			// allMemoryTattooCustomers must contain 1-based customer ids; for example, id 7
			// matches slot 6.
			if(GameplayConstants.allMemoryTattooCustomers.Contains(i + 1) &&  GameplayConstants.allCustomerStars[i] > 4){
				perfectMemoryCustomers++;
			}
		}		
		// Reported once at least 40 listed memory customers hold 5 stars.
		if(perfectMemoryCustomers>=40 && !GameConstants.achieved_5StarsAllMemories){
			GooglePlus.Achievement(GameConstants.achievement_5StarsAllMemories);
			GameConstants.achieved_5StarsAllMemories = true;
		}


		if(TattooLockManager.AreAllTattoosUnlocked() && !GameConstants.achieved_UnlockAllTattoos){
			GooglePlus.Achievement(GameConstants.achievement_UnlockAllTattoos);
			GameConstants.achieved_UnlockAllTattoos = true;
		}
		
		int perfectLevels = 0;
		// Counts 5-star customers across the first 100 slots; more than 99 means all 100 have 5
		// stars.
		for(int i = 0; i < 100; i++){
			if(GameplayConstants.allCustomerStars[i]>4)
			{
				perfectLevels++;
			}
		}		
		if(perfectLevels>99 && !GameConstants.achieved_5StarsAllLevels){
			GooglePlus.Achievement(GameConstants.achievement_5StarsAllLevels);
			GameConstants.achieved_5StarsAllLevels = true;
		}
	}

	/// <summary>
	/// A starsEarned of 0 or less leaves every slot on starLost.
	/// </summary>
	private void ShowStars(int starsEarned)
	{
		//Reset all stars to lost star
    foreach (Image star in stars)
			star.sprite = starLost;

		//Show the stars earned
		for (int i = 0; i < starsEarned; i++)
			stars[i].sprite = starWon;
	}

	private void ShowResultText()
	{
    // Picks the headline from the final star count in the device language; any value outside 0 to
    // 5 falls to the default "Uh Oh!".
    switch (Scoring.GetFinalGameplayStars()) {
      case 0:
        resultText.text = "Uh Oh!";
        break;
      case 1:
        if (Application.systemLanguage == SystemLanguage.French)
        {
          resultText.text = "Ok, ça marche!";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
          resultText.text = "Gut, ok!";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
          resultText.text = "Allora ok!";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
          resultText.text = "Bem ok!";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
          resultText.text = "¡Bien ok!";
        }
        else
        {
          resultText.text = "Well...Ok!";
        }
        break;
      case 2:
        if (Application.systemLanguage == SystemLanguage.French)
        {
          resultText.text = "Pas mal!";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
          resultText.text = "Nicht schlecht!";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
          resultText.text = "Non male!";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
          resultText.text = "Não é ruim!";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
          resultText.text = "¡No está mal!";
        }
        else
        {
          resultText.text = "Not Bad!";
        }
        break;
      case 3:
        if (Application.systemLanguage == SystemLanguage.French)
        {
          resultText.text = "Peut faire mieux!";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
          resultText.text = "Kann es besser machen!";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
          resultText.text = "Può fare di meglio!";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
          resultText.text = "Pode fazer melhor!";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
          resultText.text = "¡Puedes hacerlo mejor!";
        }
        else
        {
          resultText.text = "Can Do Better!";
        }
        break;
      case 4:
        if (Application.systemLanguage == SystemLanguage.French)
        {
          resultText.text = "Génial!";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
          resultText.text = "Recht ordentlich!";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
          resultText.text = "Piuttosto pulito!";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
          resultText.text = "Muito arrumado!";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
          resultText.text = "¡Con buena pinta!";
        }
        else
        {
          resultText.text = "Pretty Neat!";
        }
        break;
      case 5:
        if (Application.systemLanguage == SystemLanguage.French)
        {
          resultText.text = "Incroyable!";
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
          resultText.text = "Tolle!";
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
          resultText.text = "Stupefacente!";
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
          resultText.text = "Surpreendente!";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
          resultText.text = "¡Asombroso!";
        }
        else
        {
          resultText.text = "Amazing!";
        }
        break;
    default:
        resultText.text = "Uh Oh!";
        break;
    }

    //Result 02
    if (Application.systemLanguage == SystemLanguage.French)
    {
      // The second text gives a hint from the tattoo and colour percentages. The first branch also
      // overwrites the headline with "Uh Oh!" whatever the star count. Each language block repeats
      // the same order of checks. For example, tattoo 80 and colour 60 fail the first three checks
      // and reach the "use colours" hint, while 50 and 50 reach "be more creative".
      if(Scoring.GetTattooScorePercent()<=10 && Scoring.GetColorScorePercent() == 0){
        resultText.text = "Uh Oh!";
        resultText02.text = "Choisissez le bon tatouage";
      }else if(Scoring.GetTattooScorePercent() == 100 && Scoring.GetColorScorePercent() == 100){
        resultText02.text = "C'est parfait. Aimer!";
      }else if((Scoring.GetTattooScorePercent()==Scoring.GetColorScorePercent()) && (Scoring.GetTattooScorePercent() < 100)){
        resultText02.text = "Vous pouvez être plus créatif";
      }else if(Scoring.GetColorScorePercent() < Scoring.GetTattooScorePercent()){
        resultText02.text = "Utilisez des couleurs que le client demande";
      }else if (Scoring.GetTattooScorePercent() < Scoring.GetColorScorePercent() ){
        resultText02.text = "Essayez un tatouage différent";
      }else {
        resultText02.text = "Vous pouvez être plus créatif";
      }
    }
    else if (Application.systemLanguage == SystemLanguage.German)
    {
      // Same order of checks as the French block, with German texts.
      if(Scoring.GetTattooScorePercent()<=10 && Scoring.GetColorScorePercent() == 0){
        resultText.text = "Uh Oh!";
        resultText02.text = "Wählen Sie die richtige Tattoo";
      }else if(Scoring.GetTattooScorePercent() == 100 && Scoring.GetColorScorePercent() == 100){
        resultText02.text = "Dies ist perfekt. Liebe es!";
      }else if((Scoring.GetTattooScorePercent()==Scoring.GetColorScorePercent()) && (Scoring.GetTattooScorePercent() < 100)){
        resultText02.text = "Sie können mehr Kreativitäte";
      }else if(Scoring.GetColorScorePercent() < Scoring.GetTattooScorePercent()){
        resultText02.text = "Verwenden Sie Farben, dass Client fragt nach!";
      }else if (Scoring.GetTattooScorePercent() < Scoring.GetColorScorePercent() ){
        resultText02.text = "Versuchen Sie eine andere Tätowierung";
      }else {
        resultText02.text = "Sie können mehr Kreativität";
      }
    }
    else if (Application.systemLanguage == SystemLanguage.Italian)
    {
      // Same order of checks, with Italian texts.
      if(Scoring.GetTattooScorePercent()<=10 && Scoring.GetColorScorePercent() == 0){
        resultText.text = "Uh Oh!";
        resultText02.text = "Scegli il tatuaggio corretto";
      }else if(Scoring.GetTattooScorePercent() == 100 && Scoring.GetColorScorePercent() == 100){
        resultText02.text = "Questo è perfetto. Lo adoro!";
      }else if((Scoring.GetTattooScorePercent()==Scoring.GetColorScorePercent()) && (Scoring.GetTattooScorePercent() < 100)){
        resultText02.text = "Si può essere più creativi";
      }else if(Scoring.GetColorScorePercent() < Scoring.GetTattooScorePercent()){
        resultText02.text = "Utilizzare colori che il cliente chiede!";
      }else if (Scoring.GetTattooScorePercent() < Scoring.GetColorScorePercent() ){
        resultText02.text = "Prova un tatuaggio diverso";
      }else {
        resultText02.text = "Si può essere più creativi";
      }
    }
    else if (Application.systemLanguage == SystemLanguage.Portuguese)
    {
      // Same order of checks, with Portuguese texts.
      if(Scoring.GetTattooScorePercent()<=10 && Scoring.GetColorScorePercent() == 0){
        resultText.text = "Uh Oh!";
        resultText02.text = "Escolha a tatuagem correta";
      }else if(Scoring.GetTattooScorePercent() == 100 && Scoring.GetColorScorePercent() == 100){
        resultText02.text = "Isto é perfeito. Adoro!";
      }else if((Scoring.GetTattooScorePercent()==Scoring.GetColorScorePercent()) && (Scoring.GetTattooScorePercent() < 100)){
        resultText02.text = "Você pode ser mais criativo";
      }else if(Scoring.GetColorScorePercent() < Scoring.GetTattooScorePercent()){
        resultText02.text = "Use cores que o cliente pede!";
      }else if (Scoring.GetTattooScorePercent() < Scoring.GetColorScorePercent() ){
        resultText02.text = "Tente uma tatuagem diferente";
      }else {
        resultText02.text = "Você pode ser mais criativo";
      }
    }
    else if (Application.systemLanguage == SystemLanguage.Spanish)
    {
      // Same order of checks, with Spanish texts.
      if(Scoring.GetTattooScorePercent()<=10 && Scoring.GetColorScorePercent() == 0){
        resultText.text = "Uh Oh!";
        resultText02.text = "Elija el tatuaje correcto";
      }else if(Scoring.GetTattooScorePercent() == 100 && Scoring.GetColorScorePercent() == 100){
        resultText02.text = "Esto es perfecto. ¡Quiéralo!";
      }else if((Scoring.GetTattooScorePercent()==Scoring.GetColorScorePercent()) && (Scoring.GetTattooScorePercent() < 100)){
        resultText02.text = "Puede ser más creativos";
      }else if(Scoring.GetColorScorePercent() < Scoring.GetTattooScorePercent()){
        resultText02.text = "Use colores que el cliente pide!";
      }else if (Scoring.GetTattooScorePercent() < Scoring.GetColorScorePercent() ){
        resultText02.text = "Pruebe un tatuaje diferente";
      }else {
        resultText02.text = "Puede ser más creativos";
      }
    }
    else
    {
      // Any device language other than the five above uses these English texts.
      if(Scoring.GetTattooScorePercent()<=10 && Scoring.GetColorScorePercent() == 0){
        resultText.text = "Uh Oh!";
        resultText02.text = "Choose the correct tattoo";
      }else if(Scoring.GetTattooScorePercent() == 100 && Scoring.GetColorScorePercent() == 100){
        resultText02.text = "This is perfect. Love it!";
      }else if((Scoring.GetTattooScorePercent()==Scoring.GetColorScorePercent()) && (Scoring.GetTattooScorePercent() < 100)){
        resultText02.text = "You can be more creative";
      }else if(Scoring.GetColorScorePercent() < Scoring.GetTattooScorePercent()){
        resultText02.text = "Use colors that client asks for";
      }else if (Scoring.GetTattooScorePercent() < Scoring.GetColorScorePercent() ){
        resultText02.text = "Try a different tattoo";
      }else {
        resultText02.text = "You can be more creative";
      }
    }
	}

	private void DisplayProgressSliders()
	{
		// The raw percentage is written into each slider, so the slider's configured min and max
		// decide how full the bar looks.
		tattooProgBar.value = Scoring.GetTattooScorePercent();
		tattooSliderText.text = Scoring.GetTattooScorePercent().ToString() + "%";
		colorsProgBar.value = Scoring.GetColorScorePercent();
		colorSliderText.text = Scoring.GetColorScorePercent().ToString() + "%";

	}
	
	//Displays Total stars users have earned
	private void DisplayTotalStars()
	{
    // The "000" format pads to at least three digits: 7 shows as "007", while 1234 stays "1234".
    totalStarsText.text = string.Format("{0:000}", GameplayConstants.totalStars);
	}
	
	private void DisplayUnlockedTattoos()
	{
		// The list can be null after the out call in UnlockTattoos, so it is checked before use.
		// Nothing is shown when no tattoo was unlocked.
		if(unlockedTattooCtgy != null && unlockedTattooCtgy.Count >0)
		{
			tattooUnlocker.DisplayUnlockedTattoos(unlockedTattooCtgy, unlockedTattooID);
		}
	}
	
	private void UnlockTattoos()
	{
		// The out call below replaces both fields with the lists TattooLockManager returns, based
		// on the current star total.
		unlockedTattooCtgy.Clear();
		unlockedTattooID.Clear();
		
		//updates isLocked if needed based on total stars. 
		TattooLockManager.UnlockTattooAtGameOver(GameplayConstants.totalStars, out unlockedTattooCtgy, out unlockedTattooID );
	}

  public void FreeplayMode(){
    // The same star test as HandleFreePlayLock: when unlocked, it sets static MainMenu flags so
    // the menu opens in freeplay with no category chosen; when locked, it shows the lock popup
    // instead.
    if (GameplayConstants.totalStars >= GameplayConstants.FreeplayUnlockCost) {
      GAHelper.LogEvent("Select Free Style", "Source", "Client Mode End Screen");
      destinationFromUnlockPopup = "mainMenu";
      MainMenu.doStartWithFreeplay = true;
      MainMenu.freePlayCurrentTattooCategory = TattooCategories.None;
      DisplayUnlockedTattoos();
      // If the unlock popup is up, the move waits; the MainMenu flags set above stay in place for
      // CloseUnlockPopupWithDestination.
      if(gameOverScreens != GameOverSubScreensEnum.TattooUnlockPopup){
        ScenesManager.OpenScene(GameScenes.MainMenu);
      }
    }else {
      GAHelper.LogEvent("Select Freestyle - Locked", "Source", "Client Mode End Screen");
      freeplayLockPopup.SetActive(true);

    }
  }
	
	public void Back()
	{
		destinationFromUnlockPopup = "mainMenu";
		// Set before the popup check so the customer screen still opens when the move is deferred
		// to CloseUnlockPopupWithDestination.
		MainMenu.doStartWithCustomerScreen = true;
		DisplayUnlockedTattoos();
		if(gameOverScreens != GameOverSubScreensEnum.TattooUnlockPopup){
      GAHelper.LogEvent ("Back to Customer","Source","End Screen");
			MainMenu.doStartWithCustomerScreen = true;
			ScenesManager.OpenScene(GameScenes.MainMenu);
		}
	}

  public void BackToMap()
  {
    // Opens the main menu directly, without looking at unlocked tattoos or the popup state.
    GAHelper.LogEvent ("Map" , "User taps on map button on end screen");
    ScenesManager.OpenScene(GameScenes.MainMenu);
  }
	
	public void Restart()
	{
		// The retry achievement is reported only while achieved_RetryALevel is false, and only
		// when no unlock popup holds the move.
		destinationFromUnlockPopup = "restart";
		DisplayUnlockedTattoos();
		if(gameOverScreens != GameOverSubScreensEnum.TattooUnlockPopup){
			System.GC.Collect();
			if(!GameConstants.achieved_RetryALevel) {
				GooglePlus.Achievement(GameConstants.achievement_RetryALevel);
			}
			ScenesManager.OpenScene(GameScenes.Loading);
		}
	}

	
	public void NextCustomer()
	{
    destinationFromUnlockPopup = "nextCustomer";
		DisplayUnlockedTattoos();
		if(gameOverScreens != GameOverSubScreensEnum.TattooUnlockPopup){
      // Slot next - 2 is the current customer's slot, so moving on requires a best of at least one
      // star there. Start has already stored this run's score, so, for example, finishing customer
      // 7 with 2 stars passes the check and loads customer 8.
      int _nextCustomerID = GameplayConstants.currentCustomerID + 1;

      if(_nextCustomerID <= 100
             && GameplayConstants.allCustomerStars[_nextCustomerID-2]>0)
      {
          if(!IfFailssNextCustomerSetRequirement()){
              // The flag tells the tattoo selection screen it is entered from here;
              // currentCustomerID is changed before the loading scene opens.
              TattooSelectionUIManager.isComingFromGameOverScreen = true;
              GameplayConstants.currentCustomerID = _nextCustomerID;
              System.GC.Collect();
              ScenesManager.OpenScene(GameScenes.Loading);
          }else {
            MainMenu.doStartWithpopupMoreClientStarsRequired = true;
            MainMenu.doStartWithCustomerScreen = true;
            Back();
          }
      }
        else if(GameplayConstants.totalCustomersAttendedAtleastOnce == 100
                    && _nextCustomerID == 101) 
        {
            if(!IfFailssNextCustomerSetRequirement()){
              GameplayConstants.totalCustomersAttendedAtleastOnce = 0; 
              TattooSelectionUIManager.isComingFromGameOverScreen = true;
              GameplayConstants.currentCustomerID = 1;
              System.GC.Collect();
              ScenesManager.OpenScene(GameScenes.Loading);
            }
      } else {
        // Without a star on the current customer, or past the last one, the player returns to the
        // customer screen.
        MainMenu.doStartWithCustomerScreen = true;
        Back();
      }


		}
	}
  
  public void EndStreetGo(){
		MainMenu.doStartWithCustomerScreen = true;
    // Resets the sub-screen before the check, then returns to the customer screen.
    gameOverScreens = GameOverSubScreensEnum.GameOverScreen;
		destinationFromUnlockPopup = "mainMenu";
		if(gameOverScreens != GameOverSubScreensEnum.TattooUnlockPopup){
      GAHelper.LogEvent ("Back to Customer","Source","End Screen");
			MainMenu.doStartWithCustomerScreen = true;
			ScenesManager.OpenScene(GameScenes.MainMenu);
		}

  }

  //endstreet

  private void HandleEndStreetPopup(){
    string moreClientsTxt = string.Empty;
    if (Application.systemLanguage == SystemLanguage.French)
    {
			moreClientsTxt = "Nous avons eu plus de clients dans";
    }
    else if (Application.systemLanguage == SystemLanguage.German)
    {
			moreClientsTxt = "Wir haben mehr Kunden in ";
    }else if (Application.systemLanguage == SystemLanguage.Spanish)
    {
			moreClientsTxt = "Llegamos a más clientes en";
    }else if (Application.systemLanguage == SystemLanguage.Italian)
    {
			moreClientsTxt = "Abbiamo ottenuto più clienti in";
    }else if (Application.systemLanguage == SystemLanguage.Portuguese)
    {
			moreClientsTxt = "Temos mais clientes em";
		}else {
			moreClientsTxt = "We got more clients in";
		}

		string youNeedTxt = "You need";
		if (Application.systemLanguage == SystemLanguage.French)
		{
			youNeedTxt = "Vous avez besoin";
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			youNeedTxt = "Du brauchst";
		}else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			youNeedTxt = "Es necesario";
		}else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			youNeedTxt = "È necessario";
		}else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			youNeedTxt = "Você precisa";
		}else {
			youNeedTxt = "You need";
		}

		string toUnlockTxt = "to unlock ";
		if (Application.systemLanguage == SystemLanguage.French)
		{
			toUnlockTxt = "pour arriver à ";
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			toUnlockTxt = "um zu ";
		}else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			toUnlockTxt = "para llegar a ";
		}else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			toUnlockTxt = "per arrivare a ";
		}else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			toUnlockTxt = "para chegar a ";
		}else {
			toUnlockTxt = "to unlock ";
		}

		string replayLevels = "\n\nReplay levels and earn more stars.";
		if (Application.systemLanguage == SystemLanguage.French)
		{
			replayLevels = "\n\nRejouez les niveaux et gagnez plus d'étoiles.";
		}
		else if (Application.systemLanguage == SystemLanguage.German)
		{
			replayLevels = "\n\nWiederholen Sie Ebenen und verdienen Sie mehr Sterne.";
		}else if (Application.systemLanguage == SystemLanguage.Spanish)
		{
			replayLevels = "\n\nRepetición de niveles y ganar más estrellas.";
		}else if (Application.systemLanguage == SystemLanguage.Italian)
		{
			replayLevels = "\n\nReplay livelli e guadagnare più stelle.";
		}else if (Application.systemLanguage == SystemLanguage.Portuguese)
		{
			replayLevels = "\n\nReplay níveis e ganhar mais estrelas.";
		}else {
			replayLevels = "\n\nReplay levels and earn more stars.";
		}

    if(GameplayConstants.currentCustomerID == 21) {
      if(GameplayConstants.totalStars >= GameConstants.StarCountForPage02){
				endStreetText.text = moreClientsTxt + " 'Bruke Street'!";
        streetEndPopup.SetActive (true);
      } else {
        noStarsStreetEndStarCount.text = GameConstants.StarCountForPage02.ToString();
        noStarsStreetEndStreetName.text = toUnlockTxt + "Bruke Street." + replayLevels;
        noStarsStreetEndPopup.SetActive(true);
      }
    }else if(GameplayConstants.currentCustomerID == 41) {
      if(GameplayConstants.totalStars >= GameConstants.StarCountForPage03){
				endStreetText.text = moreClientsTxt + " 'New Cross District'!";
        streetEndPopup.SetActive (true);
      } else {
        noStarsStreetEndStarCount.text = GameConstants.StarCountForPage03.ToString();
        noStarsStreetEndStreetName.text = toUnlockTxt + "New Cross District." + replayLevels;
        noStarsStreetEndPopup.SetActive(true);
      }
    }else if(GameplayConstants.currentCustomerID == 61) {
      if(GameplayConstants.totalStars >= GameConstants.StarCountForPage04){
				endStreetText.text = moreClientsTxt + " 'Capitol Valley'!";
        streetEndPopup.SetActive (true);
      } else {
        noStarsStreetEndStarCount.text = GameConstants.StarCountForPage04.ToString();
        noStarsStreetEndStreetName.text = toUnlockTxt +"Capitol Valley." + replayLevels;
        noStarsStreetEndPopup.SetActive(true);
      }
    }else if(GameplayConstants.currentCustomerID == 81) {
      if(GameplayConstants.totalStars >= GameConstants.StarCountForPage05){
				endStreetText.text = moreClientsTxt + " 'Palmer Hills'!";
        streetEndPopup.SetActive (true);
      } else {
        noStarsStreetEndStarCount.text = GameConstants.StarCountForPage05.ToString();
        noStarsStreetEndStreetName.text = toUnlockTxt + "Palmer Hills." + replayLevels;
        noStarsStreetEndPopup.SetActive(true);
      }
    }
  }

  private bool IfFailssNextCustomerSetRequirement(){
		return false;
  }

  //endstreet

	public void CloseUnlockPopupWithDestination(){
		// Carries out the move a button chose while the unlock popup was open. The MainMenu flags
		// that button set are static and still in place.
		switch(destinationFromUnlockPopup){
		case "mainMenu":
			GAHelper.LogEvent ("Back to Customer","Source","End Screen");
			ScenesManager.OpenScene(GameScenes.MainMenu);
			break;
			
		case "restart":
			System.GC.Collect();
			if(!GameConstants.achieved_RetryALevel) {
				GooglePlus.Achievement(GameConstants.achievement_RetryALevel);
			}
			ScenesManager.OpenScene(GameScenes.Loading);
			break;
			
		case "nextCustomer":
			// Same next-customer test as NextCustomer, but there is no wraparound to customer 1
			// here; other cases go through Back().
			int _nextCustomerID = GameplayConstants.currentCustomerID + 1;
        if(_nextCustomerID <= 100
           && GameplayConstants.allCustomerStars[_nextCustomerID-2]>0)
        {
            if(!IfFailssNextCustomerSetRequirement()){
                TattooSelectionUIManager.isComingFromGameOverScreen = true;
                GameplayConstants.currentCustomerID = _nextCustomerID;
                System.GC.Collect();
                ScenesManager.OpenScene(GameScenes.Loading);
            }else {
              MainMenu.doStartWithpopupMoreClientStarsRequired = true;
              ScenesManager.OpenScene(GameScenes.MainMenu);
            }
        }
        else 
		{
			Back();
			
		}
			break;
		}
	}
	
	public void GameServicesDashboard(){
		GAHelper.LogEvent("Achievements", "Source", "End Screen");
		// When not signed in, this call only starts sign-in; the dashboard needs another tap after
		// sign-in.
		if (GooglePlus.IsSignedIn())
		{
			GooglePlus.AchievementDashboard();
		}
		else
		{
			GooglePlus.SignIn ();
		}
	}
	
	public void SettingsScreen()
	{
		// The flag is set before the additive load so Update ignores the escape key while Settings
		// is over this screen.
		Settings.isSettingsOpen = true;
		ScenesManager.OpenSceneAdditive(GameScenes.Settings);
	}
	
	public void FeedbackScreen()
	{
		GAHelper.LogEvent("Open Feedback", "Source", "End Screen");
		// Same as settings: the flag blocks Update's escape handling while Feedback is open.
		Feedback.isFeedbackOpen = true;
		ScenesManager.OpenSceneAdditive(GameScenes.Feedback);
	}
	
	public void RateUs()
	{
		// The store link opens only when a network is reachable, and isGameRated is set at the
		// same time; offline, a Prime31 Android toast is shown instead.
		if(Application.internetReachability != NetworkReachability.NotReachable)
    {
		GAHelper.LogEvent("Rate Us", "Source", "End Screen");
		GameConstants.isGameRated = true;
		Application.OpenURL(GameConstants.rateUsLink);
		}
		else
			Prime31.EtceteraAndroid.showToast("No Internet Connection",false);
	}
  
  public void AlsoPlay(int id)
  {
    // Only ids 1 to 3 open a link; any other id does nothing.
    switch (id)
    {
      case 1:
        Application.OpenURL(GameplayConstants.CrossPromo01);
        break;
      case 2:
        Application.OpenURL(GameplayConstants.CrossPromo02);
        break;
      case 3:
        Application.OpenURL(GameplayConstants.CrossPromo03);
        break;
    }
    
  }
  
    // Update is called once per frame
    void Update() {
		
		// Unity reports the Android back button as KeyCode.Escape. It is ignored while the
		// Feedback or Settings overlay is open, and in any sub-screen state other than the two
		// handled here.
		if(Input.GetKeyDown(KeyCode.Escape) && !Feedback.isFeedbackOpen && !Settings.isSettingsOpen ){

			if(gameOverScreens == GameOverSubScreensEnum.GameOverScreen){
				ScenesManager.OpenScene (GameScenes.MainMenu);
			}else if (gameOverScreens == GameOverSubScreensEnum.TattooUnlockPopup){
				// Back with the unlock popup open always goes to the main menu, replacing any
				// destination a button chose.
				destinationFromUnlockPopup = "mainMenu";
				CloseUnlockPopupWithDestination();
			}
        }
    }


}
