using System.Collections.Generic;
using UnityEngine;

public class Tattoo {

	private TattooCategories tattooCategory;
	public TattooTransforms tattooTransform;
	private Texture tattooImage;
	private Texture tattooAlpha;
	public string imageName;
	public int subCategoryID;
	private Renderer customerTattoo;
	private TextAsset tattooText;
	public List<TattooCategories> qualifyingTattooCategories;

	/// <summary>
	/// A plain object made with new, so a null check on it sees the tattoo. The texture path uses
	/// the raw id, so id 0 loads suffix "00" while subCategoryID becomes 1.
	/// </summary>
	public Tattoo(TattooCategories ctgry, int id = 0)
	{
		customerTattoo = TattooManager.tattooPlaneStatic;
		qualifyingTattooCategories = new List<TattooCategories>();
		SetTattooCategory (ctgry);
		if (id < 1)
			subCategoryID = 1;
		else
			subCategoryID = id;
		string paddedID = string.Format("{0:00}", id);
		string path = "Tattoos/"+ctgry+"/"+ctgry+paddedID;
		SetImage(Resources.Load(path) as Texture); 
	}

	public Tattoo(Texture tattooTexture, TattooCategories ctgry, int id = 0)
	{
		customerTattoo = TattooManager.tattooPlaneStatic;
		qualifyingTattooCategories = new List<TattooCategories>();
		SetTattooCategory (ctgry);
		if (id < 1)
			subCategoryID = 1;
		else
			subCategoryID = id;
		
		SetImage(tattooTexture); 
	}

	public TattooCategories GetTattooCategory()	//Will return the TattooCategory of the current Tattoo Instance
	{
		return tattooCategory;
	}

	public void SetTattooCategory(TattooCategories category)	//Will Change the TattooCategory of the current Tattoo Instance
	{
		tattooCategory = category;
	}

	public TattooTransforms GetTattooTransform()	//Will return the TattooTransform of the current Tattoo Instance
	{
		return tattooTransform;

	}

	/// <summary>
	/// Offset, scale and rotation go to the shared tattoo plane's material, and "_RotationDegrees"
	/// must exist in its shader.
	/// </summary>
	public void SetTattooTransform(TattooTransforms t)
	{
       	tattooTransform = t;
       	if (customerTattoo != null)
			{
            	customerTattoo.GetComponent<Renderer>().material.mainTextureOffset = tattooTransform.normalizedPosition;
				customerTattoo.transform.GetComponent<Renderer>().material.mainTextureScale = tattooTransform.scale;
				customerTattoo.transform.GetComponent<Renderer>().material.SetFloat("_RotationDegrees", tattooTransform.rotation);
       	}
	}

   	public Texture GetImage()
	{
		return tattooImage;
    }

    /// <summary>
    /// Every Tattoo writes to the same static plane, so the most recently set image is the one
    /// shown.
    /// </summary>
    public void SetImage(Texture img)
    {
        tattooImage = img;
        if (customerTattoo != null) 
        {
            customerTattoo.material.mainTexture = tattooImage;
        }
    }

    public void RemoveTattoo()
    {
        if (customerTattoo != null) 
        {
            customerTattoo.material.mainTexture = null;
        }
    }
}
