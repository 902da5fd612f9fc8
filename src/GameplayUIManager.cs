/*
 * Runs the tattoo coloring screen from load to the final save and share screen. Awake picks the
 * color control for the game mode and works out the customer index. Start then calls
 * StartColoring, which restores saved progress or places a fresh tattoo, and sets up the palette.
 * During coloring it switches palette panels, hints, pen or touch mode and handles the back key.
 * DoneColoring scores or saves the tattoo and shows the final screen, where screenshots can be
 * saved to the gallery or shared. Most shared state lives in GameplayConstants static fields that
 * are read and written here and by GameplayManager.
 */
using BitBenderGames;
using Prime31;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class GameplayUIManager : MonoBehaviour
{
    //==================================INSPECTOR VARIBLES==================================

    public GameObject[] gameplaySubScreens;
    /// <summary>
    /// Indexed by palette ID minus one in GetPanel. The first child of each panel must carry both a
    /// ColorSelections and an Image component.
    /// </summary>
    public GameObject[] colorPanels = new GameObject[13];
    /// <summary>
    /// Shown only once a tattoo is placed. Update rescales it while the camera is pinching.
    /// </summary>
    public GameObject penObject;
    public GameObject btnDoneColoring;
    public GameObject btnHints;
    public GameObject colorPalette;
    public GameObject gameplayObject;
    public Renderer tattooPlane;
    public Renderer bodyPlane;
    public LoadVisualCue cueLoader;
    public GameplayManager gameManager;

    public Image colorPaletteBG;
    public Image colorPaletteDownIndicator;
    public Image visualCueImgHint;

    //==================================PRIVATE VARIBLES==================================
    bool isColorPaletteUp = false;

    public GameObject hintsPopup;
    public GameObject hintsPopupVisual;
    public Image paletteSelectionSprite;
    public Image colorSelectionSprite;

    public Text totalStarCount;
    
    /// <summary>
    /// Set after a successful gallery save, and overwritten by TattooShareSequence before every
    /// share.
    /// </summary>
    string tattooSharingPath = string.Empty;
    public ColorSelections colorSelector;
    
    //gameplay screens
    public GameObject[] gameplayUIScreens;
    public GameObject saveImageScreen;
    public GameObject shareImageScreenFreeplay;
    
    public DisplayColorSwatches swatches;
    /// <summary>
    /// Records the current phase: Gameplay, Sanitize or FinalImageAndSave. It is only ever assigned
    /// in this class.
    /// </summary>
    GameplaySubScreensEnum gameplayScreens;

    /// <summary>
    /// Lets the back key close an open hint popup instead of pausing the game.
    /// </summary>
    bool isHintsOpen;

    /// <summary>
    /// Zero-based index into GameplayConstants.allCustomers, set in Awake from the one-based
    /// customer ID.
    /// </summary>
    int customerIndex;
    public SpriteRenderer penTank;

    //popup messages
    public GameObject saveImagePopup;
    public GameObject NotSavedImagePopup;


    public GameObject photoEffectObject;
    public GameObject colorsTitle;
    public GameObject sparkles;
    public  Animator SanitizerCloth;

    /// <summary>
    /// Counts ShowHints calls for this level. DoneColoring reports the count in customer mode.
    /// </summary>
    int hintCount;

    public PauseScreen pauseMenu;

    public Image iconTouch;
    public Image iconPen;
    public FillMechanism fillMech;

    /// <summary>
    /// Static flag, so other classes can see that the final image screen is up without holding a
    /// reference. Reset in Awake and set in ShowSaveImageScreen.
    /// </summary>
    public static bool isSaveImageActive;

    public GameObject penTut;
    public GameObject touchTut;
    public GameObject penGlow;
    public GameObject touchGlow;

    public GameObject memoryHintsButton;
    public GameObject commonHintsButton;
    public Image memoryHintButtonImage;

    bool isFreeplayImageSaveToShareDirect = false;
    public GameObject colorButtons;
    public GameObject colorSlider;
    //==================================STATIC VARIABLES==================================

    public static GameplayUIManager _GameplayUIManager;

    /// <summary>
    /// Runs before Start, so customerIndex is ready when StartColoring reads it.
    /// </summary>
    private void Awake()
    {
        if (this != null) { _GameplayUIManager = this; }
        // Customer mode uses fixed color buttons and free play uses the slider. Any other mode
        // leaves both objects as they are in the scene.
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            colorButtons.SetActive(true);
            colorSlider.SetActive(false);
        }
        else if (GameplayConstants.currentGameMode == GameModes.FreePlay)
        {
            colorButtons.SetActive(false);
            colorSlider.SetActive(true);
        }
        isFreeplayImageSaveToShareDirect = false;
        tattooSharingPath = string.Empty;
        hintCount = 0;
        isSaveImageActive = false;

        // The customer ID is one-based: ID 3 gives index 2. An ID of 0 would give -1 and throw on
        // the lookup below.
        customerIndex = GameplayConstants.currentCustomerID - 1;
                
        // A null palette list and an empty one both hide the colors title.
        if(GameplayConstants.allCustomers[customerIndex].colorPaletteID_To_Use != null && GameplayConstants.allCustomers[customerIndex].colorPaletteID_To_Use.Count > 0)
        {
            colorsTitle.SetActive(true);
        }
        else
        {
            colorsTitle.SetActive(false);
        }
        isColorPaletteUp = false;
        // Clears isHintsOpen and hides both hint popups, so nothing opens already shown.
        HideHints();
    }

   

    /// <summary>
    /// Subscribe and unsubscribe in pairs so the handler never outlives an enabled component.
    /// </summary>
    void OnEnable()
    {
        MoPubManager.onAdLoadedEvent += _AdLoadEvent;
    }
    void OnDisable()
    {
        MoPubManager.onAdLoadedEvent -= _AdLoadEvent;
    }

    /// <summary>
    /// Hides any banner that finishes loading while the gameplay object is active in the hierarchy.
    /// The height argument is ignored.
    /// </summary>
    public void _AdLoadEvent(float height)
    {
        if (gameplayObject.activeInHierarchy)
        {
            AdMaker.ToggleBanner(false);
        }
    }
    // Use this for initialization
    void Start()
    {
        // Runs first so the tattoo is placed and the palette set up before the color mode and hint
        // buttons are applied.
        StartColoring();
        totalStarCount.text = string.Format("{0:000}", GameplayConstants.totalStars);
        sparkles.SetActive (false);
        SanitizerCloth.gameObject.SetActive (false);
        // Reapplies the stored pen or touch mode. This also logs a control-toggle event on every
        // scene start.
        setColorMode(GameplayConstants.isPenModeSelected);        
        ToggleMemoryHintsButton(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID - 1].bIsDescriptionVisual);
        if(GameplayConstants.currentGameMode == GameModes.FreePlay)
        {
            string eventName = GameplayConstants.currentTattoo.GetTattooCategory() + " Start - "+ GameplayConstants.currentTattoo.subCategoryID;
            GAHelper.LogEvent(eventName, "User sees Start Screen of " + GameplayConstants.currentTattoo.GetTattooCategory() + " Tattoo " + GameplayConstants.currentTattoo.subCategoryID);
           
        }
        // Enables camera pan and zoom for coloring. DoneColoring turns it off again.
        Camera.main.GetComponent<MobileTouchCamera>().enabled = true;
    }

    /// <summary>
    /// At most one of the two hint buttons is visible. A memory level shows the visual-cue button,
    /// other customer levels show the common one, and free play shows neither.
    /// </summary>
    private void ToggleMemoryHintsButton(bool isMemoryLevel)
    {
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            if (isMemoryLevel)
            {
                cueLoader.LoadCue(memoryHintButtonImage);
                memoryHintsButton.SetActive(true);
                commonHintsButton.SetActive(false);
            }
            else
            {
                memoryHintsButton.SetActive(false);
                commonHintsButton.SetActive(true);
            }
        }
        else
        {
            memoryHintsButton.SetActive(false);
            commonHintsButton.SetActive(false);
        }
    }
    //==================================PUBLIC METHODS==================================
    /// <summary>
    /// Called on start to start coloring
    /// </summary>
    public void StartColoring()
    {
        // Clears the flood-fill data before any tattoo is placed, so fill state from an earlier
        // session does not carry over.
        gameplayScreens = GameplaySubScreensEnum.Gameplay;
        penTank.color = GameplayConstants.currentColor;
        FloodFiller.ResetData();
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            btnHints.SetActive(true);
            if (GameplayConstants.allCustomers[customerIndex].bIsDescriptionVisual)
            {
                cueLoader.LoadCue(visualCueImgHint);
            }
            // Customer progress is keyed by customer ID. Free play progress is keyed by category
            // and subcategory.
            if (TattooSaveStateManager.DataExists(GameplayConstants.currentCustomerID))
            {
                
                Texture2D tattooTextureSaved = new Texture2D(1, 1);
                Tattoo savedTattoo = TattooSaveStateManager.LoadData(GameplayConstants.currentCustomerID, gameManager.saveDataManager);
                // The tattoo is rebuilt from the saved image and category, with 0 as the third
                // argument. The saved transform and subcategory are then copied across.
                GameplayConstants.currentTattoo = new Tattoo(savedTattoo.GetImage(), savedTattoo.GetTattooCategory(), 0);
                GameplayConstants.currentTattoo.SetTattooTransform(savedTattoo.GetTattooTransform());
                GameplayConstants.currentTattoo.subCategoryID = savedTattoo.subCategoryID;
                GameplayConstants.isTattooPlaced = true;
                GameplayConstants.isGamePaused = false;

                // Merges the colors already used with the saved colors. For duplicate keys, First
                // keeps the entry from currentColorsUsed because Concat lists it first. For
                // example, current {A: x} and saved {A: y, B: z} give {A: x, B: z}.
                GameplayConstants.currentColorsUsed = (from d in GameplayConstants.currentColorsUsed.Concat(GameplayConstants.SavedUsedColors)
                                                       group d by d.Key into grp
                                                       select new
                                                       {
                                                           Key = grp.Key,
                                                           Value = grp.First().Value
                                                       }).ToDictionary(x => x.Key, x => x.Value);

                gameManager.PlaceTattooWithTransforms(GameplayConstants.currentTattoo.GetImage(), GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID, GameplayConstants.currentTattoo.GetTattooTransform());
            }
            else
            {
                // A fresh level clears the flood-fill color map, places the tattoo with its
                // current transform and saves at once, so progress exists from the start.
                FloodFiller.colorAndIndexDict.Clear();
                GameplayConstants.isGamePaused = false;
                gameManager.PlaceTattooWithTransforms(GameplayConstants.currentTattoo.GetImage(), GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID, GameplayConstants.currentTattoo.GetTattooTransform());
                SaveGameState();
            }
            bodyPlane.gameObject.SetActive(true);
        }
        else
        {
            btnHints.SetActive(false);
            if (TattooSaveStateManager.DataExists(GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID))
            {
                Texture2D tattooTextureSaved = new Texture2D(1, 1);
                Tattoo savedTattoo = TattooSaveStateManager.LoadData(GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID);
                GameplayConstants.currentTattoo = new Tattoo(savedTattoo.GetImage(), savedTattoo.GetTattooCategory(), 0);
                // The free play body comes from the allCustomers entry at currentFreeplayBodyID,
                // used directly with no minus one.
                gameManager.bodyManage.SetBody(GameplayConstants.allCustomers[GameplayConstants.currentFreeplayBodyID].bodCat, GameplayConstants.allCustomers[GameplayConstants.currentFreeplayBodyID].ethnic, GameplayConstants.allCustomers[GameplayConstants.currentFreeplayBodyID].gender);
                GameplayConstants.currentTattoo.SetTattooTransform(savedTattoo.GetTattooTransform());
                GameplayConstants.currentTattoo.subCategoryID = savedTattoo.subCategoryID;                
                gameManager.PlaceTattooWithTransforms(GameplayConstants.currentTattoo.GetImage(), GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID, GameplayConstants.currentTattoo.GetTattooTransform());

            }
            else
            {
                gameManager.PlaceTattooWithTransforms(GameplayConstants.currentTattoo.GetImage(), GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID, GameplayConstants.currentTattoo.GetTattooTransform());
                SaveGameState();
            }
            bodyPlane.gameObject.SetActive(true);
            GameplayConstants.isTattooPlaced = true;
            GameplayConstants.isGamePaused = false;
            
        }

        // In customer mode isTattooPlaced is set only on the restore path above, so the pen shows
        // only if it was already true or data was restored.
        penObject.SetActive(GameplayConstants.isTattooPlaced);

        btnDoneColoring.SetActive(true);
        colorPalette.SetActive(true);

        // Every panel is hidden first. GetPanel(1) then shows the first panel, raises the palette
        // and selects its first swatch.
        foreach (GameObject go in colorPanels)
        {
            go.SetActive(false);
        }
        colorInkImage(GameplayConstants.currentColor);
        GetPanel(1);
        // Overwrites whatever color the first swatch set with a fixed default for the mode. Only
        // free play repaints the pen tank here; in customer mode the tank keeps the color
        // ShowColorSelection gave it.
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            GameplayConstants.currentColor = new Color32(156, 39, 176, 255);
        }
        else if (GameplayConstants.currentGameMode == GameModes.FreePlay)
        {
            GameplayConstants.currentColor = new Color(1f, 0f, 0f, 1f);
            penTank.color = GameplayConstants.currentColor;
        }
        // GetPanel hides this marker before reshowing it. This line makes sure it ends up visible.
        colorSelectionSprite.gameObject.SetActive(true);
        ToggleSubScreens(GameplaySubScreensEnum.Gameplay);

    }


/// <summary>
/// Returns a fixed 2D offset based on the body part, the tattoo category and, for arms only, the
/// customer's gender. For example, Arm with Flower for a female customer gives (-1.5, -0.84).
/// Gender is read through currentCustomerID in every mode.
/// </summary>
Vector2 GetPosition()
{
    int customerIndex = GameplayConstants.currentCustomerID - 1;
    BodyPartCategories bodyCategory = GameplayConstants.currentBody.GetBodyPartCategory();
    Vector2 position = new Vector2();
    switch (bodyCategory)
    {
        case BodyPartCategories.Arm:
            if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Animal)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-1.93f, -0.97f);
                }
                else
                {
                    position = new Vector2(-1.68f, -0.97f);
                }
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Bird)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-2f, -1f);
                }
                else
                {
                    position = new Vector2(-1.75f, -1f);
                }
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Butterfly)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-2f, -1f);
                }
                else
                {
                    position = new Vector2(-1.75f, -1f);
                }
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Fantasy)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-1.93f, -0.97f);
                }
                else
                {
                    position = new Vector2(-1.68f, -0.97f);
                }                        
            }
            else if(GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Flower)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position =new Vector2(-1.75f,-0.84f);
                }
                else
                {
                    position = new Vector2(-1.5f,-0.84f);
                }  
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Geometry)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-2f, -1f);
                }
                else
                {
                    position = new Vector2(-1.75f, -1f);
                }
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Heart)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-2f, -1f);
                }
                else
                {
                    position = new Vector2(-1.75f, -1f);
                }
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.MarineLife)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-2f, -1f);
                }
                else
                {
                    position = new Vector2(-1.75f, -1f);
                }
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Skull)
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-2f, -1f);
                }
                else
                {
                    position = new Vector2(-1.75f, -1f);
                }
            }
            else
            {
                if (GameplayConstants.allCustomers[customerIndex].gender == CustomerGender.Male)
                {
                    position = new Vector2(-1.93f, -0.97f);
                }
                else
                {
                    position = new Vector2(-1.68f, -0.97f);
                }
            }
            break;
        // Back and LowerBack use the same offset whatever the tattoo category.
        case BodyPartCategories.Back:
            position = new Vector2(-1f, -0.5f);
            break;
        // Leg offsets depend only on the tattoo category, not on gender.
        case BodyPartCategories.Leg:
            if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Animal)
            {
                position = new Vector2(-1.75f, -0.6f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Bird)
            {
                position = new Vector2(-1.75f, -0.6f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Butterfly)
            {
                position = new Vector2(-1.75f, -0.6f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Fantasy)
            {
                position = new Vector2(-2f, -1f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Flower)
            {
                position = new Vector2(-1.75f, -0.6f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Geometry)
            {
                position = new Vector2(-2f, -1f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Heart)
            {
                position = new Vector2(-2f, -1f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.MarineLife)
            {
                position = new Vector2(-2f, -1f);
            }
            else if (GameplayConstants.currentTattoo.GetTattooCategory() == TattooCategories.Skull)
            {
                position = new Vector2(-1.75f, -0.6f);
            }
            else
            {
                position = new Vector2(-1.75f, -0.6f);
            }
            break;
        case BodyPartCategories.LowerBack:
            position = new Vector2(-1f, -0.5f);
            break;
        // Any other body part gets (-2, -1).
        default:
            position = new Vector2(-2f, -1f);
            break;
    }
    return position;
}

/// <summary>
/// Tints the active icon fully opaque and the inactive one translucent white. The first time each
/// mode is chosen, it shows that mode's tutorial, glow and icon animation, then sets the static
/// shown flag so this happens once.
/// </summary>
void setColorMode(bool isPen)
{
    if (isPen)
    {
        GAHelper.LogEvent("Control - Gun", "Tap on Control Toggle");
        iconTouch.color = new Color32(255, 255, 255, 134);
        iconPen.color = new Color32(7, 247, 247, 255);
       
        if (!GameplayConstants.isPenTutShown)
        {
            penTut.SetActive(true);
            penGlow.SetActive(true);
            iconPen.GetComponent<Animation>().Play();
            GameplayConstants.isPenTutShown = true;
        }

        // While the pen glow flag is still false, picking pen lights the pen glow and hides the
        // touch glow. This method never sets that flag.
        if (!GameplayConstants.isPenGlowShown && isPen)
        {
            penGlow.SetActive(true);
            touchGlow.SetActive(false);
        }
              
    }
    else
    {
        GAHelper.LogEvent("Control - Finger", "Tap on Control Toggle");
        iconTouch.color = new Color32(232, 127, 2, 255);
        iconPen.color = new Color32(255, 255, 255, 134);
        if (!GameplayConstants.isTouchTutShown)
        {
            touchTut.SetActive(true);
            touchGlow.SetActive(true);
            iconTouch.GetComponent<Animation>().Play();
            GameplayConstants.isTouchTutShown = true;
        }

        if (!GameplayConstants.isTouchGlowShown && !isPen)
        {
            touchGlow.SetActive(true);
            penGlow.SetActive(false);
        }
    }
    // Stores the choice, so ToggleColorMode can flip it and Update can read it.
    fillMech.TogglePen(isPen);
    GameplayConstants.isPenModeSelected = isPen;
}

/// <summary>
/// Flips the stored mode. TogglePen gets the new value twice: once here and once inside
/// setColorMode. For example, with pen selected both calls pass false and the flag ends false.
/// </summary>
public void ToggleColorMode()
{
    fillMech.TogglePen(!GameplayConstants.isPenModeSelected);
    setColorMode(!GameplayConstants.isPenModeSelected);
}

    /// <summary>
    /// Called when user is done coloring
    /// </summary>
    public void DoneColoring()
    {
        btnHints.SetActive(false);
        gameplayScreens = GameplaySubScreensEnum.Sanitize;
        penObject.SetActive(false);
        btnDoneColoring.SetActive(false);
        colorPalette.SetActive(false);
        HideHints();
        // Resets zoom to 5. Free play below then overrides it with 4.8.
        Camera.main.orthographicSize = 5f;
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            // Customer mode logs the hint count, scores the level and deletes saved progress, so a
            // later visit starts fresh.
            var screenName = "Color - Level " + GameplayConstants.currentCustomerID;
            GAHelper.LogEvent(screenName, "Count of Reminder", hintCount.ToString());
            gameManager.CalculateScores();
            TattooSaveStateManager.DeleteData(GameplayConstants.currentCustomerID, gameManager.saveDataManager);
        }
        else
        {
            gameManager.StartYoyo();
            var screenName = GameplayConstants.currentTattoo.GetTattooCategory() + " Finish - "+ GameplayConstants.currentTattoo.subCategoryID;
            GAHelper.LogEvent(screenName, "User finishes " + GameplayConstants.currentTattoo.GetTattooCategory() + " Tattoo " + GameplayConstants.currentTattoo.subCategoryID);
            Camera.main.orthographicSize = 4.8f;
            // For back and lower back bodies the tattoo plane is moved to y = 0.18. Other bodies
            // keep their position.
            if (GameplayConstants.allCustomers[GameplayConstants.currentFreeplayBodyID].bodCat == BodyPartCategories.Back || GameplayConstants.allCustomers[GameplayConstants.currentFreeplayBodyID].bodCat == BodyPartCategories.LowerBack)
            {
                tattooPlane.transform.localPosition = new Vector3(tattooPlane.transform.localPosition.x, 0.18f, tattooPlane.transform.localPosition.z);
            }
            else
            {
                tattooPlane.transform.localPosition = new Vector3(tattooPlane.transform.localPosition.x, tattooPlane.transform.localPosition.y, tattooPlane.transform.localPosition.z);
            }
            // Saves here, before ShowSaveImageScreen turns on the final screen, because
            // SaveGameState skips writing once that screen is active.
            SaveGameState();
        }
        // Locks the camera so the final image stays framed as set above.
        Camera.main.GetComponent<MobileTouchCamera>().enabled = false;
        ShowSaveImageScreen();
    }
    /// <summary>
    /// Called when user wants to start revert back to coloring mode
    /// </summary>
    void RevertToColoring()
    {
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            btnHints.SetActive(true);
        }
        btnDoneColoring.SetActive(true);
        gameplayScreens = GameplaySubScreensEnum.Gameplay;
        penObject.SetActive(true);
        colorPalette.SetActive(true);
        Camera.main.orthographicSize = 5f;
        foreach (GameObject go in gameplayUIScreens)
        {
            go.SetActive(false);
        }
        saveImageScreen.SetActive(false);
        shareImageScreenFreeplay.SetActive(false);
        gameplayUIScreens[0].SetActive(true);
        gameplayUIScreens[1].SetActive(true);

    }

    /// <summary>
    /// Activated different subscreens of Gameplay
    /// </summary>
    /// <param name="subscreen"></param>
    void ToggleSubScreens(GameplaySubScreensEnum subscreen)
    {

        // Casts the enum value to an int and uses it as the index, so the array order must match
        // the enum order. Exactly one sub-screen stays active.
        foreach (GameObject item in gameplaySubScreens)
        {
            item.SetActive(false);
        }

        gameplaySubScreens[(int)subscreen].SetActive(true);

    }
    /// <summary>
    /// Called when customer is satisfied
    /// </summary>
    public void GameOver()
    {

        StartCoroutine(CallGameOver());
    }
    /// <summary>
    /// Yields once on a zero-second wait, so the scene opens when the coroutine resumes rather than
    /// inside the caller.
    /// </summary>
    IEnumerator CallGameOver()
    {

        yield return new WaitForSeconds(0);
        ScenesManager.OpenScene(GameScenes.GameOver);

    }
    void DisplayDialogues(Text txtBox, string txt)
    {
        txtBox.text = txt;


    }

    //Loads all panels acc to ID
    public void GetPanel(int panelID)
    {
        foreach (GameObject go in colorPanels)
        {
            go.SetActive(false);
        }
        colorPanels[panelID - 1].SetActive(true);
        GameplayConstants.currentPalette = panelID;
        BringColorPaletteUp(true);
        colorSelectionSprite.gameObject.SetActive(false);

        Transform firstSwatch = colorPanels[panelID - 1].transform.GetChild(0);
        colorSelector = firstSwatch.GetComponent<ColorSelections>();
        // Calls GetColor with "A" on the first swatch's ColorSelections, then moves the selection
        // marker onto that swatch.
        colorSelector.GetColor("A");

        ShowColorSelection(firstSwatch.GetComponent<Image>());

    }
    /// <summary>
    /// Show Selection Sprite
    /// </summary>
    /// <param name="selectedSprite"></param>
    public void ShowPaletteSelection(Image selectedSprite)
    {
        paletteSelectionSprite.gameObject.SetActive(true);
        // Places the marker 8 units above the chosen palette button and copies the button's color.
        paletteSelectionSprite.rectTransform.anchoredPosition = new Vector2(selectedSprite.rectTransform.anchoredPosition.x, selectedSprite.rectTransform.anchoredPosition.y + 8f);
        paletteSelectionSprite.color = selectedSprite.color;
    }
    /// <summary>
    /// Show slection on sprites
    /// </summary>
    /// <param name="selectedColor"></param>
    public void ShowColorSelection(Image selectedColor)
    {
        colorSelectionSprite.gameObject.SetActive(true);
        // Reparents the marker to the swatch and zeroes its anchored position, so it sits at the
        // swatch's anchor. The pen tank takes currentColor, so that value must already be set.
        colorSelectionSprite.rectTransform.SetParent(selectedColor.rectTransform.transform);

        colorSelectionSprite.rectTransform.anchoredPosition = new Vector2();
        penTank.color = GameplayConstants.currentColor;


    }
    /// <summary>
    /// Set the color of ink image
    /// </summary>
    /// <param name="c"></param>
    public static void colorInkImage(Color c)
    {
    }

    /// <summary>
    /// Triggers the color palette to come up
    /// </summary>
    /// <param name="bringUp"></param>
    public void BringColorPaletteUp(bool bringUp)
    {
        // Raised sits at y -163 and lowered at y -214. Lowering also hides every panel and the
        // palette marker.
        isColorPaletteUp = bringUp;
        if (bringUp)
        {
            colorPaletteDownIndicator.gameObject.SetActive(true);
            colorPaletteBG.rectTransform.anchoredPosition = new Vector2(0f, -163f);

        }
        else
        {
            foreach (GameObject go in colorPanels)
            {
                go.SetActive(false);
            }

            colorPaletteDownIndicator.gameObject.SetActive(false);
            colorPaletteBG.rectTransform.anchoredPosition = new Vector2(0f, -214f);

            paletteSelectionSprite.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Toggles color palette and current color on ink button
    /// </summary>
    public void PressInk()
    {
        // When lowered, the palette reopens the last panel stored by GetPanel, not the first one.
        if (!isColorPaletteUp)
        {
            GetPanel(GameplayConstants.currentPalette);
        }
        else
        {
            BringColorPaletteUp(false);
        }

    }
    /// <summary>
    /// Shows and hides hints
    /// </summary>
    public void ShowHints(Text hintTextBox)
    {
        // Counts every opening. Visual-cue levels show the image popup. Other levels show the text
        // popup, filled with the customer's color description.
        hintCount++;
        isHintsOpen = true;
        int customerIndex = GameplayConstants.currentCustomerID - 1;
       
        if (GameplayConstants.allCustomers[customerIndex].bIsDescriptionVisual)
        {
            hintsPopupVisual.SetActive(true);
        }
        else
        {
            hintsPopup.SetActive(true);
            hintTextBox.text = GameplayConstants.allCustomers[GameplayConstants.currentCustomerID - 1].colorDescriptionText;
        }
        swatches.DisplaySwatches();
    }
    /// <summary>
    /// After this runs, SaveGameState stops writing because the final screen is active. A banner is
    /// shown only in free play, and an interstitial is requested in both modes.
    /// </summary>
    public void ShowSaveImageScreen()
    {
        StartCoroutine(SanitizerClothAnimation(GameplayConstants.currentBody.GetBodyPartCategory()));   
        isSaveImageActive = true;
        sparkles.SetActive (true);
        gameplayScreens = GameplaySubScreensEnum.FinalImageAndSave;
        foreach (GameObject go in gameplayUIScreens)
        {
            go.SetActive(false);
        }
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            saveImageScreen.SetActive(true);
        }
        else
        {
            GAHelper.LogRichEvent("End Screen");
            shareImageScreenFreeplay.SetActive(true);

            AdMaker.ToggleBanner(true);
        }
        AdMaker.ShowInterstitial();
    }
    /// <summary>
    /// Sets the animator's BodyType to 1 for arm, 2 for leg, 3 for back and 4 for lower back. Any
    /// other body part leaves it unchanged. After 1.9 seconds it resets to 0 and hides the cloth.
    /// </summary>
    IEnumerator SanitizerClothAnimation(BodyPartCategories bodyType)
    {
        SanitizerCloth.gameObject.SetActive (true);
        if (bodyType == BodyPartCategories.Arm)
        {
            SanitizerCloth.SetInteger("BodyType", 1);
        }
        else if (bodyType == BodyPartCategories.Back)
        {
            SanitizerCloth.SetInteger("BodyType", 3);
        }
        else if (bodyType == BodyPartCategories.Leg)
        {
            SanitizerCloth.SetInteger("BodyType", 2);
        }
        else if (bodyType == BodyPartCategories.LowerBack)
        {
            SanitizerCloth.SetInteger("BodyType", 4);
        }
        yield return new WaitForSeconds(1.9f);
        SanitizerCloth.SetInteger("BodyType", 0);
        SanitizerCloth.gameObject.SetActive (false);
    }
 
    /// <summary>
    /// Save final renderd image
    /// </summary>
   
    public void SaveImage()
    {
        // With storage permission granted, the counter goes up before capture so each save gets a
        // new file name. The final screens and the yoyo image are hidden so they stay out of the
        // screenshot.
        string[] permissions = {"android.permission.WRITE_EXTERNAL_STORAGE"};
        if (EtceteraAndroid.checkSelfPermission(permissions[0]))
        {
            GameplayConstants.saveImageCounter++;
            saveImageScreen.SetActive(false);
            shareImageScreenFreeplay.SetActive(false);
            gameManager.yoyoImage.gameObject.SetActive(false);
            StartCoroutine(ImageCaptureAndSave());

        }

        else if(!EtceteraAndroid.checkSelfPermission(permissions[0]) && !GameConstants.askStoragePermission && !EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
        {
            GameConstants.askStoragePermission = true;
            PermissionsPopupScript.popupName = PermissionPopups.Storage;
            // The popup prefab is loaded from Resources, parented to the object named Canvas, and
            // shown at 0.6 scale just below the center.
            GameObject perPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
            perPopup.transform.SetParent(GameObject.Find("Canvas").transform);
            perPopup.transform.localPosition = new Vector3(0, -30f, 0);
            perPopup.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            perPopup.SetActive(true);
        }
        else if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && GameConstants.askStoragePermission && EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
        {
            PermissionsPopupScript.popupName = PermissionPopups.Storage;
            GameObject perPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
            perPopup.transform.SetParent(GameObject.Find("Canvas").transform);
            perPopup.transform.localPosition = new Vector3(0, -30f, 0);
            perPopup.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            perPopup.SetActive(true);
        }
        else if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && !GameConstants.askStoragePermission && EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
        {
            PermissionsPopupScript.popupName = PermissionPopups.Storage;
            GameObject perPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
            perPopup.transform.SetParent(GameObject.Find("Canvas").transform);
            perPopup.transform.localPosition = new Vector3(0, -30f, 0);
            perPopup.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            perPopup.SetActive(true);
        }
        else if (!EtceteraAndroid.checkSelfPermission(permissions[0]) && GameConstants.askStoragePermission && !EtceteraAndroid.shouldShowRequestPermissionRationale(permissions[0]))
        {
            PermissionsPopupScript.popupName = PermissionPopups.Storage;
            GameObject perPopup = Instantiate(Resources.Load("PermissionPopup")) as GameObject;
            perPopup.transform.SetParent(GameObject.Find("Canvas").transform);
            perPopup.transform.localPosition = new Vector3(0, -30f, 0);
            perPopup.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            perPopup.SetActive(true);
        }

    }
    /// <summary>
    /// Counter 3 gives "Tattoo_3.png". A capture given only a file name is written under
    /// persistentDataPath on device, which is where the gallery save below reads it from.
    /// </summary>
    IEnumerator ImageCaptureAndSave()
    {
         
        string imgName = "Tattoo_" + GameplayConstants.saveImageCounter + ".png";
        Application.CaptureScreenshot(imgName);
        // The waits give the capture time to finish before the flash effect shows and before the
        // file is read.
        yield return new WaitForSeconds(0.5f);
        photoEffectObject.SetActive(true);
        yield return new WaitForSeconds(1.1f);

        bool savedToGallery = EtceteraAndroid.saveImageToGallery(Application.persistentDataPath + "/" + imgName, "Tattoo_" + GameplayConstants.saveImageCounter);
        // The sharing path is remembered only when the gallery save succeeds.
        if (savedToGallery)
        {
            tattooSharingPath = Application.persistentDataPath + "/" + imgName;
        }
        yield return new WaitForSeconds(0.5f);
        (savedToGallery ? saveImagePopup : NotSavedImagePopup).SetActive(true);
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            saveImageScreen.SetActive(true);
        }
        else
        {
            shareImageScreenFreeplay.SetActive(true);
        }
        photoEffectObject.SetActive(false);
        GAHelper.LogEvent("Save Tattoo", "Tap on save");
       

    }

    /// <summary>
    /// Close image save popup
    /// </summary>
    public void CloseImageSavePopup()
    {
        gameManager.yoyoImage.gameObject.SetActive(true);
        saveImagePopup.SetActive(false);
    }

    /// <summary>
    /// Close Not saved image popup
    /// </summary>
    public void CloseNotImageSavedPopUp()
    {

        gameManager.yoyoImage.gameObject.SetActive(true);
        NotSavedImagePopup.SetActive(false);

    }

    /// <summary>
    /// Share tattoo for mobile
    /// </summary>
    public void ShareTatoo()
    {
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            GAHelper.LogEvent("Share Tattoo", "Source", "Client Mode");
        }
        else
        {
            GAHelper.LogEvent("Share Tattoo", "Source", "Free Style Mode");
        }
        StartCoroutine(TattooShareSequence());
    }
    /// <summary>
    /// Returns true as soon as the capture is requested, without waiting for the file.
    /// </summary>
    bool TakeScreenShot(string path)
    {
        Application.CaptureScreenshot(path);        
        return true;
    }
    /// <summary>
    /// Uses a fixed file name, so each share replaces the last capture. UI is hidden for 0.2
    /// seconds while the capture is taken, then restored. The yoyo image comes back only in free
    /// play.
    /// </summary>
    IEnumerator TattooShareSequence()
    {
        string imgName = "SharingTattoo.png";
        tattooSharingPath = Application.persistentDataPath + "/" + imgName;
        saveImageScreen.SetActive(false);
        shareImageScreenFreeplay.SetActive(false);
        gameManager.yoyoImage.gameObject.SetActive(false);
        Application.CaptureScreenshot(imgName);
        yield return new WaitForSeconds(0.2f);
        if (GameplayConstants.currentGameMode == GameModes.FreePlay)
        {
            shareImageScreenFreeplay.SetActive(true);
            gameManager.yoyoImage.gameObject.SetActive(true);
        }
        else
        {
            saveImageScreen.SetActive(true);
        }
        // A short extra wait before the native share intent opens with the captured path.
        yield return new WaitForSeconds(0.05f);
        EtceteraAndroid.shareImageWithNativeShareIntent(tattooSharingPath, "Share your awesome tattoo!");

    }

    /// <summary>
    /// Hide hint popup
    /// </summary>
    public void HideHints()
    {
        isHintsOpen = false;
        hintsPopup.SetActive(false);
        hintsPopupVisual.SetActive(false);
       
    }
    /// <summary>
    /// Writes only while neither final screen is active. This stops saves after the tattoo is
    /// finished, including from the back key.
    /// </summary>
    public void SaveGameState()
    {
        if (!saveImageScreen.activeSelf && !shareImageScreenFreeplay.activeSelf)
        {
            if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
            {
                TattooSaveStateManager.SaveState(tattooPlane, gameManager.saveDataManager);
            }
            else
            {
                TattooSaveStateManager.SaveState(tattooPlane, gameManager.saveDataManager, GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID, GameplayConstants.currentFreeplayBodyID);
            }
        }
    }
    /// <summary>
    /// Saves, then shows a toast in the system language. Any language not listed gets the English
    /// text.
    /// </summary>
    public void SaveGameButton()
    {
        SaveGameState();
        if (Application.systemLanguage == SystemLanguage.French)
        {
            EtceteraAndroid.showToast("Votre progrès a été enregistré!");
        }
        else if (Application.systemLanguage == SystemLanguage.German)
        {
            EtceteraAndroid.showToast("Ihre Fortschritte wurden gespeichert!");
        }
        else if (Application.systemLanguage == SystemLanguage.Italian)
        {
            EtceteraAndroid.showToast("Il vostro progresso è stato salvato!");
        }
        else if (Application.systemLanguage == SystemLanguage.Portuguese)
        {
            EtceteraAndroid.showToast("Seu progresso foi salvo!");
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            EtceteraAndroid.showToast("Su progreso se ha grabado!");
        }
        else
        {
            EtceteraAndroid.showToast("Your Progress Has Been Saved");
        }
    }
    /// <summary>
    /// Sends the end analytics to the client or freestyle handler of TattooSaveStateManager,
    /// depending on the mode.
    /// </summary>
    public void FreeStyle_or_ClientGA()
    {
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            TattooSaveStateManager.clientGA();
        }
        else
        {
            TattooSaveStateManager.FreestyleGA(GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID);
        }
    }
    /// <summary>
    /// Checks that data exists before deleting. It uses the same keys as StartColoring: customer
    /// ID, or category and subcategory.
    /// </summary>
    public void DeleteData()
    {
        if (GameplayConstants.currentGameMode == GameModes.CustomerMode)
        {
            if (TattooSaveStateManager.DataExists(GameplayConstants.currentCustomerID))
            {
                TattooSaveStateManager.DeleteData(GameplayConstants.currentCustomerID, gameManager.saveDataManager);
            }
        }
        else
        {
            if (TattooSaveStateManager.DataExists(GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID))
            {
                TattooSaveStateManager.DeleteData(GameplayConstants.currentTattoo.GetTattooCategory(), GameplayConstants.currentTattoo.subCategoryID, gameManager.saveDataManager);
            }
        }
    }
    /// <summary>
    /// Sets a static flag for MainMenu to read before its scene opens.
    /// </summary>
    public void FreeplayColorAnotherTattoo()
    {
        MainMenu.doStartWithFreeplay = true;
        ScenesManager.OpenScene(GameScenes.MainMenu);
    }

    public void FreeplayAttendCustomers()
    {
        GAHelper.LogEvent("Select Attend Clients", "Source", "Free Style End Screen");
        MainMenu.doStartWithCustomerScreen = true;
        MainMenu.StartSingleMode = true;
        ScenesManager.OpenScene(GameScenes.MainMenu);
    }
    /// <summary>
    /// The back key works only while coloring. When unpaused, it closes open hints first; otherwise
    /// it pauses and saves. When already paused, it calls Pause again.
    /// </summary>
    void Update()
    {
        //Pause button in coloring state only
        if (Input.GetKeyDown(KeyCode.Escape) && !saveImageScreen.activeSelf && !shareImageScreenFreeplay.activeSelf)
        {
            
            if (!GameplayConstants.isGamePaused)
            {
                if (isHintsOpen)
                {
                    HideHints();
                }
                else
                {
                    pauseMenu.Pause();
                    SaveGameState();
                }
            }
            else
            {
                pauseMenu.Pause();
            }
        }
        if (MobileTouchCamera.IsPinching)
        {
            // Shrinks the pen with zoom: scale = clamp((size - 1) / 4, 0.5, 1). Size 5 gives 1,
            // size 4 gives 0.75, and size 3 or less gives 0.5.
            float scale = Mathf.Clamp((Camera.main.orthographicSize - 1) / 4f, 0.5f, 1f);
            penObject.transform.localScale = new Vector3(scale, scale, scale);
        }
       
       // Any click dismisses whichever tutorial is showing, pen first. That mode's glow is hidden
       // only if its glow flag is set and the other mode is now selected.
       if (Input.GetMouseButtonDown(0))
       {
           if (penTut.activeSelf)
           {
               penTut.SetActive(false);
               if (GameplayConstants.isPenGlowShown && !GameplayConstants.isPenModeSelected)
               {
                   penGlow.SetActive(false);
               }
           }
           else if (touchTut.activeSelf)
           {
               touchTut.SetActive(false);
               if (GameplayConstants.isTouchGlowShown && GameplayConstants.isPenModeSelected)
               {
                   touchGlow.SetActive(false);
               }
           }
           else
           {
               return;
           }
       }
    }
}
