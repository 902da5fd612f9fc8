using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tells which categories a tattoo design counts as when it is scored. A design always counts as its
/// own category; the data file DynamicData/TattooQualifyingCategories, when there is one, names the
/// other categories a design also fits, one design a line, for example "Skull03:Butterfly,Fantasy".
/// </summary>
public class TattooQualifyingCategoriesReader : MonoBehaviour
{
	public void TattooQualifyingCategories (TattooCategories ctgry, int tattooID, out List<TattooCategories> qualifyingCategories)
	{
		qualifyingCategories = new List<TattooCategories> ();
		qualifyingCategories.Add (ctgry);

		TextAsset file = Resources.Load ("DynamicData/TattooQualifyingCategories") as TextAsset;
		if (file == null)
			return;

		// The design is named as its texture is, category then two-digit id, e.g. "Skull03".
		string design = ctgry.ToString () + string.Format ("{0:00}", tattooID);
		foreach (string line in file.text.Split ('\n'))
		{
			string[] parts = line.Trim ().Split (':');
			if (parts.Length != 2 || parts [0].Trim () != design)
				continue;
			foreach (string name in parts [1].Split (','))
			{
				string ctgryName = name.Trim ();
				if (!Enum.IsDefined (typeof(TattooCategories), ctgryName))
					continue;
				TattooCategories other = (TattooCategories)Enum.Parse (typeof(TattooCategories), ctgryName);
				if (!qualifyingCategories.Contains (other))
					qualifyingCategories.Add (other);
			}
		}
	}
}
