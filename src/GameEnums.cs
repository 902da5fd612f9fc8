using UnityEngine;

/// <summary>
/// The game's shared enums. Several are cast to int and used as array indices, so their order must
/// match the inspector arrays they index (see MainMenu.ToggleSubScreens and
/// GameplayUIManager.ToggleSubScreens).
/// </summary>
public enum TattooCategories { None, Animal, Bird, Butterfly, Fantasy, Flower, Geometry, Heart, MarineLife, Skull, Tribal }

// Index 1 (GameMode) is the map every other sub-screen is shown on top of.
public enum MainMenuSubScreensEnum { Story, GameMode, FreePlayCategories, FreePlayAnimals, FreePlayBirds, FreePlayButterfly, FreePlayFantasy, FreePlayFlower, FreePlayGeometry, FreePlayHearts, FreePlayMarine, FreePlaySkulls, FreePlayTribal }

public enum GameplaySubScreensEnum { Gameplay, Sanitize, FinalImageAndSave }

public enum GameOverSubScreensEnum { GameOverScreen, TattooUnlockPopup }

public enum TattooSelectionSubScreensEnum { Selection, Shop }

// CustomerMode is the default, since the first tutorial runs before any mode is chosen.
public enum GameModes { CustomerMode, FreePlay }

public enum GameSounds { GameOverSound, GameplaySound01, GameplaySound02, MenuSound }

// Scene names are the member names.
public enum GameScenes { Intro, MainMenu, Loading, TattooSelection, Gameplay, GameOver, Settings, Tutorial, Feedback }

public enum BodyPartCategories { Arm, Back, Leg, LowerBack }

public enum Ethnicity { White, Black, Asian, Latino }

public enum CustomerGender { Male, Female }

/// <summary>
/// Placement of a tattoo on the body plane.
/// </summary>
public struct TattooTransforms
{
	public Vector2 scale;
	public float rotation;
	public Vector2 normalizedPosition;
}
