using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tells which categories a tattoo design counts as when it is scored: the design's own category.
/// </summary>
public class TattooQualifyingCategoriesReader : MonoBehaviour
{
	public void TattooQualifyingCategories (TattooCategories ctgry, int tattooID, out List<TattooCategories> qualifyingCategories)
	{
		qualifyingCategories = new List<TattooCategories> ();
		qualifyingCategories.Add (ctgry);
	}
}
