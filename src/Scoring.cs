/*
 * Turns a finished tattoo into a 0–5 star rating for the current customer. A CalculateStars
 * overload picks the per-tattoo base table. Its GetScore then adds a colour part and a category
 * part, each worth up to 2.5, and maps the sum onto star bands. One path compares whole palettes
 * and the other compares palette-shade pairs. Stars and both percentages are static, so each call
 * overwrites the last result for the getters. Start must run first to load the penalty and
 * shade-similarity data.
 */
using System.Collections.Generic;
using UnityEngine;

public class Scoring : MonoBehaviour {

	int colorScoreNegate = 10;
	int colorScoreAdd = 10;

	static int finalGameplayStars=0;
	static int tattooScorePercent;
	static int colorScorePercent;
	float punishValueForMoreColors = 0;
	/// <summary>
	/// Maps a count to points. Index 1 gives 5, and any index n of 2 or more gives (n-1)*10. Scores
	/// are ratios of two entries, and counts above 21 fall outside the table.
	/// </summary>
	static float[]divisionBaseArray = new float[]{0, 5, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200};
	float [] colorPaletteScoringBaseArray;
	public TattooQualifyingCategoriesReader tattooQualifier;
	/// <summary>
	/// Indexed by tattoo id minus one, with one table for each number of palettes used.
	/// </summary>
	float [] colorPaletteScoringBaseFor2RequiredPalletes = new float[]{3f,1f,8f,4f, 2f,5f,10f,9f,7f,6f};
	float [] colorPaletteScoringBaseFor3RequiredPalletes = new float[]{6f,20f,16f,8f, 4f,10f,20f,18f,14f,12f};
	float [] colorPaletteScoringBaseFor4RequiredPalletes = new float[]{16f,30f,26f,18f, 14f,20f,30f,28f,24f,22f};
	float [] colorPaletteScoringBaseFor5RequiredPalletes = new float[]{26f,40f,36f,28f, 24f,30f,40f,38f,34f,32f};
	float [] colorPaletteScoringBaseFor6RequiredPalletes = new float[]{29f,50f,44f,32f, 26f,35f,50f,47f,41f,38f};
	float [] colorPaletteScoringBaseFor7RequiredPalletes = new float[]{39f,60f,54f,42f, 36f,45f,60f,57f,51f,48f};
	float [] colorPaletteScoringBaseFor8RequiredPalletes = new float[]{48f,70f,63f,51f, 45f,54f,70f,66f,60f,57f};

	void Start()
	{
		// Penalty taken off when extra colours are used, and the data that
		// ColorShadesData.isSimilar compares against.
		punishValueForMoreColors = GameplayConstants.extraColorsPunishValue;
		ColorShadesData.Init ();
	}

	/// <summary>
	/// A customer whose tattooScores are all zero gets the table chosen by palette count: 2 or
	/// fewer uses the 2-palette table, 8 or more the 8-palette one. Otherwise the first ten stored
	/// scores are copied, so tattooScores needs at least ten entries. Customer ids are 1-based.
	/// </summary>
	void AssignBaseScoringArray(int palettesUsed)
	{
		bool isOldTattoo = true;
		for(int i=0; i<GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].tattooScores.Length; i++)
		{
			if(GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].tattooScores[i] != 0)
			{
				isOldTattoo = false;
			}
		}
		if(isOldTattoo)
		{
			if(palettesUsed <= 2)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor2RequiredPalletes;
			}
			else if (palettesUsed == 3)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor3RequiredPalletes;
			}
			else if (palettesUsed == 4)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor4RequiredPalletes;
			}
			else if (palettesUsed == 5)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor5RequiredPalletes;
			}
			else if (palettesUsed == 6)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor6RequiredPalletes;
			}
			else if (palettesUsed == 7)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor7RequiredPalletes;
			}
			else if (palettesUsed >= 8)
			{
				colorPaletteScoringBaseArray = colorPaletteScoringBaseFor8RequiredPalletes;
			}
		}
		else
		{
			colorPaletteScoringBaseArray = new float[10];
			for(int i=0; i<colorPaletteScoringBaseArray.Length; i++)
			{
				colorPaletteScoringBaseArray[i] = GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1].tattooScores[i];
			}
		}
	}

	public void CalculateStars(TattooCategories ctgry, int tattooIDUsed, List<int> palettesUsed, Dictionary<int, List<string>> colorsUsed)
	{
		AssignBaseScoringArray(palettesUsed.Count);
		float score = GetScore(ctgry, tattooIDUsed, palettesUsed, colorsUsed);
		// Score bands: below 0.31 gives 0 stars, below 2.1 gives 1, below 3 gives 2, below 4 gives
		// 3, below 4.8 gives 4, and anything else gives 5. A score of 2.5 gives 2 stars and 5.0
		// gives 5.
		if(score>=0 && score<0.31f)
		{
			finalGameplayStars = 0;
		}
		else if(score>=0.31f && score<2.1f)
		{
			finalGameplayStars = 1;
		}
		else if(score>=2.1f && score<3f)
		{
			finalGameplayStars = 2;
		}
		else if(score>=3f && score<4)
		{
			finalGameplayStars = 3;
		}
		else if(score>=4 && score<4.8f)
		{
			finalGameplayStars = 4;
		}
		else
		{
			finalGameplayStars = 5;
		}
	}

	public void CalculateStars(TattooCategories ctgry, int tattooIDUsed, Dictionary<int, List<string>> colorsUsed)
	{
		// Counts the palette keys in the used colours, not the single shades, to pick the base
		// table.
		AssignBaseScoringArray(colorsUsed.Keys.Count);
		float score = GetScore(ctgry, tattooIDUsed, colorsUsed);
		if(score>=0 && score<0.31f)
		{
			finalGameplayStars = 0;
		}
		else if(score>=0.31f && score<2.1f)
		{
			finalGameplayStars = 1;
		}
		else if(score>=2.1f && score<3f)
		{
			finalGameplayStars = 2;
		}
		else if(score>=3f && score<4)
		{
			finalGameplayStars = 3;
		}
		else if(score>=4 && score<4.8f)
		{
			finalGameplayStars = 4;
		}
		else
		{
			finalGameplayStars = 5;
		}
	}

	/// <summary>
	/// Reports the result of the most recent CalculateStars call on any instance.
	/// </summary>
	public static int GetFinalGameplayStars()
	{
		return finalGameplayStars;
	}

	public static void SetDefaultFinalStars(int stars)
	{
		finalGameplayStars = stars;
	}

	public static int GetTattooScorePercent()
	{
		return tattooScorePercent;
	}

	public static int GetColorScorePercent()
	{
		return colorScorePercent;
	}

	private float GetScore(TattooCategories ctgryUsed, int tattooIDUsed, List<int> palettesUsed, Dictionary<int, List<string>> colorsUsed)
	{
		List<TattooCategories> qualifyingCategories = new List<TattooCategories> ();
		tattooQualifier.TattooQualifyingCategories(ctgryUsed, tattooIDUsed, out qualifyingCategories);

		CustomerDataClass selectedCustomer = GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1];

		float finalScore = 0;
		int paletteUsedCount = palettesUsed.Count;
		float baseValue = 0;
		int colorsToUseCount = 0;
		if(selectedCustomer.colorPaletteID_To_Use != null && selectedCustomer.colorPaletteID_To_Use.Count != 0)
		{
			colorsToUseCount = selectedCustomer.colorPaletteID_To_Use.Count;
			// The base table holds 10 entries, so any count of 9 or more uses index 9, worth 80.
			// Three required palettes give divisionBaseArray[3] = 20.
			if(colorsToUseCount < colorPaletteScoringBaseArray.Length-1)
			{
				baseValue = divisionBaseArray[colorsToUseCount];
			}
			else
			{
				baseValue = divisionBaseArray[colorPaletteScoringBaseArray.Length-1];
			}
		}//there are some colors to use
		else //freeplay freestyle
		{
			colorsToUseCount = 0;
			if(paletteUsedCount < colorPaletteScoringBaseArray.Length-1)
			{
				baseValue = divisionBaseArray[paletteUsedCount];
			}
			else
			{
				baseValue = divisionBaseArray[colorPaletteScoringBaseArray.Length-1];
			}
		}
		// A category that neither matches nor qualifies scores exactly 0.31, which is always one
		// star.
		if(ctgryUsed != selectedCustomer.ctgry && !qualifyingCategories.Contains(selectedCustomer.ctgry))
		{
			tattooScorePercent = 10;
			colorScorePercent = 0;
			finalScore = 0.31f;//+0.30 for not using the tattoo in a qualifying category
		}
		else
		{
			int countBoxesForSelectedPalettes=0;
			float calculatedColorScore = 0;
			// Sorts in place, so the customer's list stays reordered after scoring.
			palettesUsed.Sort ();
			selectedCustomer.colorPaletteID_To_Use.Sort ();

			//.........for colors..........//
			if(selectedCustomer.colorPaletteID_To_Use != null && selectedCustomer.colorPaletteID_To_Use.Count != 0)
			{
				for(int i = 0; i < palettesUsed.Count ; i++)
				{
					if(selectedCustomer.colorPaletteID_To_Use.Contains(palettesUsed[i]))
					{
						countBoxesForSelectedPalettes++;
					}
					else
					{
						for(int j = 1; j <= 10; j++ )
						{
							if( colorsUsed.ContainsKey(j) && selectedCustomer.shadeID_To_Use.ContainsKey(j) && colorsUsed.Values == selectedCustomer.shadeID_To_Use.Values )
							{
								countBoxesForSelectedPalettes++;
							}
						}
					}
				}//reading each of the palettes that the player has used
				// A match count above the required count is capped. With 3 required and 2 matched,
				// the points are divisionBaseArray[2] = 10 out of 20.
				countBoxesForSelectedPalettes = Mathf.Clamp(countBoxesForSelectedPalettes, 0, colorsToUseCount);

				if(countBoxesForSelectedPalettes < 1)
				{
					calculatedColorScore = 0;
				}
				else
				{
					calculatedColorScore = divisionBaseArray[countBoxesForSelectedPalettes];
				}
			}
			else if(baseValue > 0)//if there are no requirement
			{
				calculatedColorScore = baseValue;
			}
			else
			{
				// With nothing required and nothing used, a divisor of 1 keeps the colour part at
				// 0.
				calculatedColorScore = 0;
				baseValue = 1;
			}

			// The ratio is clamped to 0–1 and stored as a percentage, then scaled to at most 2.5.
			// A ratio of 10/20 gives 50% and 1.25.
			calculatedColorScore /= baseValue;
			calculatedColorScore = Mathf.Clamp(calculatedColorScore, 0, 1);
			colorScorePercent = (int)(calculatedColorScore*100);
			calculatedColorScore *= 2.5f;
			//.........for colors..........//

			//.........for tattoos..........//
			float calculatedTattooScore = 0;
			if(ctgryUsed != selectedCustomer.ctgry && qualifyingCategories.Contains(selectedCustomer.ctgry))
			{
				// A qualifying category gets half credit: 0.5 of the base, shown as 50% and worth
				// 1.25.
				calculatedTattooScore = baseValue * 0.5f;
				calculatedTattooScore /= baseValue;
				tattooScorePercent = (int)(calculatedTattooScore*100);
				calculatedTattooScore *= 2.5f;
			}
			else if(ctgryUsed == selectedCustomer.ctgry)
			{
				if(selectedCustomer.colorPaletteID_To_Use != null && selectedCustomer.colorPaletteID_To_Use.Count != 0)
				{
					calculatedTattooScore = colorPaletteScoringBaseArray[tattooIDUsed-1];
					calculatedTattooScore /= baseValue;
					tattooScorePercent = 100;
					// An exact category match always ends at 2.5 and 100%, whatever the table
					// value was.
					calculatedTattooScore = 2.5f;
				}
				else
				{
					tattooScorePercent = 100;
					calculatedTattooScore = 2.5f;
				}
			}
			//.........for tattoos..........//
			finalScore = calculatedColorScore + calculatedTattooScore;
			// Using more palettes than required costs the penalty, but only when the customer
			// requires some palettes.
			if(paletteUsedCount > colorsToUseCount && colorsToUseCount != 0)
			{
				finalScore -=  punishValueForMoreColors;
			}
		}
		return finalScore;
	}

	/// <summary>
	/// Matches colours as "palette-shade" strings for palettes 1 to 10 against the customer's
	/// required shades. Used and required lists are sorted in place.
	/// </summary>
	float GetScore(TattooCategories ctgryUsed, int tattooIDUsed, Dictionary<int, List<string>> colorsUsed)
	{
		List<TattooCategories> qualifyingCategories = new List<TattooCategories> ();
		tattooQualifier.TattooQualifyingCategories(ctgryUsed, tattooIDUsed, out qualifyingCategories);
		CustomerDataClass selectedCustomer = GameplayConstants.allCustomers[GameplayConstants.currentCustomerID-1];

		int paletteUsedCount = colorsUsed.Count;

		int colorsToUseCount = selectedCustomer.colorPaletteID_To_Use.Count;

		List<string> colorsUsedInFormattedForm = new List<string> ();
		List<string> colorsToUseInFormattedForm = new List<string>();

		selectedCustomer.colorPaletteID_To_Use.Sort ();

		for(int i=1; i<11; i++)
		{
			if(selectedCustomer.shadeID_To_Use.ContainsKey(i))
			{
				selectedCustomer.shadeID_To_Use[i].Sort();
				for(int j=0; j<selectedCustomer.shadeID_To_Use[i].Count; j++)
				{
					colorsToUseInFormattedForm.Add (i.ToString() +"-"+selectedCustomer.shadeID_To_Use[i][j]);
				}
			}
		}//reading colors to use in formatted form

		for(int i=1; i<11; i++)
		{
			if(colorsUsed.ContainsKey(i))
			{
				colorsUsed[i].Sort();
				for(int j=0; j<colorsUsed[i].Count; j++)
				{
					colorsUsedInFormattedForm.Add (i.ToString() +"-"+colorsUsed[i][j]);
				}
			}
		}//reading used colors in formatted form

		// Total required shades sets the divisor. Four shades give divisionBaseArray[4] = 30.
		int sumOfColorsToUse=0;
		for(int i=1; i<=10; i++)
		{
			if(selectedCustomer.shadeID_To_Use.ContainsKey(i))
			{
				sumOfColorsToUse+=selectedCustomer.shadeID_To_Use[i].Count;
			}
		}

		float totalPossiblePoints = divisionBaseArray[sumOfColorsToUse];

		//tattoo match; a qualifying category goes on to the credit below
		if(ctgryUsed != selectedCustomer.ctgry && !qualifyingCategories.Contains(selectedCustomer.ctgry))
		{
			tattooScorePercent = 10;
			colorScorePercent = 0;
			return 0.31f;
		}
			
		int noOfColorsFound = 0;
		// An exact string match counts once. Otherwise each similar required shade adds one, so a
		// single used shade can count several times.
		for(int i=0; i<colorsUsedInFormattedForm.Count; i++)//reading which colors were used by the player for this tattoo
		{
			if(colorsToUseInFormattedForm.Contains (colorsUsedInFormattedForm[i]))
			{
				noOfColorsFound++;
			}
			else//if normal color match doesnt give positive results 
			{
				for(int j=0; j<colorsToUseInFormattedForm.Count; j++)
				{
					if(ColorShadesData.isSimilar(colorsUsedInFormattedForm[i], colorsToUseInFormattedForm[j]))
					{
						noOfColorsFound++;
					}
				}//run through all the colors in color to use list
			}
		}//run through colors selected by the player


		// Capped at the required total. With 3 of 4 found the ratio is 20/30, which gives 66%, a
		// colour part of about 1.67 and 4 stars once the 2.5 category part is added.
		if(noOfColorsFound > sumOfColorsToUse)
		{
			noOfColorsFound = sumOfColorsToUse;
		}

		float calculatedColorScore = divisionBaseArray[noOfColorsFound];

		// When no shades are required, the colour part scores 0 instead of dividing 0 by 0.
		if(totalPossiblePoints > 0)
			calculatedColorScore /= totalPossiblePoints;

		colorScorePercent = (int)(calculatedColorScore*100);
		calculatedColorScore *= 2.5f;


		//scorring for tattoo category shall be happening here
		float calculatedTattooScore = 0;

		// In this path a qualifying category gets the full 2.5 tattoo credit, not half.
		if(ctgryUsed != selectedCustomer.ctgry && qualifyingCategories.Contains(selectedCustomer.ctgry))
		{
			calculatedTattooScore = 0;
			calculatedTattooScore /= totalPossiblePoints;
			tattooScorePercent = 100;
			calculatedTattooScore = 2.5f;
		}	//tattoo Qualifies
		else if(ctgryUsed == selectedCustomer.ctgry)
		{
			calculatedTattooScore = colorPaletteScoringBaseArray[tattooIDUsed-1];
			calculatedTattooScore /= totalPossiblePoints;
			tattooScorePercent = 100;
			calculatedTattooScore = 2.5f;
		}	//if tattoo Matchs
		// Both category branches set 2.5, so this sum is the colour part plus 2.5.
		if(calculatedTattooScore != 0)
		{
			float finalScore = calculatedColorScore+calculatedTattooScore;
			// The count of used palettes is compared with the number of required shade entries to
			// decide the penalty.
			if(paletteUsedCount > colorsToUseInFormattedForm.Count || noOfColorsFound > sumOfColorsToUse)
			{
				finalScore -=  punishValueForMoreColors;
			}
			return finalScore;
		}
		// Not reached: a differing category either returned early or qualified for the credit.
		tattooScorePercent = 100;
		colorScorePercent = 0;
		return 0.31f;
	}
}
