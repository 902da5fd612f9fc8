/*
 * Builds a data file name from a customer's gender, body part and tattoo category; gender is
 * prefixed only for arm and lower-back parts.
 */
using UnityEngine;

public class FetchTxtDataFileName : MonoBehaviour {

	public static string FetchFileName(CustomerGender gender,BodyPartCategories bodyPart,TattooCategories ctgry){
		return Gender_Body (bodyPart,gender) + ctgry + "_Data";
	}

	static string Gender_Body(BodyPartCategories body,CustomerGender gender){
		string key = string.Empty;
		// For category C, Arm gives G_Arm_C_Data, with G the gender name, and Back gives
		// Back_C_Data; an unlisted part logs an error and yields C_Data.
		switch (body) {
		case BodyPartCategories.Arm:
			key = gender.ToString () + "_Arm_";
			break;
		case BodyPartCategories.Back:
			key = "Back_";
			break;
		case BodyPartCategories.Leg:
			key = "Leg_";
			break;
		case BodyPartCategories.LowerBack:
			key = gender.ToString () + "_LowerBack_";
			break;
		default:
			Debug.LogError ("No Such Body part exists");
			break;
		}
		return key;
	}
}
