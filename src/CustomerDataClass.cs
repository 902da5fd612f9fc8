using UnityEngine;
using System.Collections.Generic;

public class CustomerDataClass : MonoBehaviour {
	public int bestTattooID = 1;


    /// <summary>
    /// Defaults apply until a customer's data overrides them in the Inspector.
    /// </summary>
    public Ethnicity ethnic = Ethnicity.White;
    public CustomerGender gender = CustomerGender.Male;

    public string tattooDesciptionText = "I want a tattoo!"; 
    //For Visual Tutorial, Instead Of Reading the description, they will need to match with the customer display
	public bool bIsDescriptionVisual;

    public string customerName = string.Empty;
    public string customerProfession = string.Empty;
    
    //Tattoo Placing Related
	public TattooCategories ctgry;
    /// <summary>
    /// Ten score values; how they are indexed is decided by the code that reads them.
    /// </summary>
    public int[] tattooScores = {40,35,30,25,20,40,35,30,25,20};
	public BodyPartCategories bodCat;
	public TattooTransforms tatTransform;

    //Color Palette Related Variables
    public List<int> colorPaletteID_To_Use = new List<int>();
    /// <summary>
    /// Keyed by int; each key maps to a list of shade strings.
    /// </summary>
    public Dictionary<int, List<string>> shadeID_To_Use = new Dictionary<int, List<string>>();

    // Color Palette Correct Human Readable Description
    public string colorDescriptionText = "I want it Red!";
	


}
