using UnityEngine;

/// <summary>
/// Holds the scene's bodies, one BodyPart for each body part. SetBody shows the customer's body, hides
/// the others, gives it the customer's skin tone and makes it GameplayConstants.currentBody.
/// </summary>
public class BodyManager : MonoBehaviour
{
	/// <summary>
	/// Each body is found by its own category, so the order here does not matter.
	/// </summary>
	public BodyPart[] bodyParts = new BodyPart[4];

	/// <summary>
	/// Skin tone per Ethnicity, in the enum's order: White, Black, Asian, Latino.
	/// </summary>
	public Color32[] skinTones = new Color32[] {
		new Color32 (255, 224, 196, 255),
		new Color32 (141, 85, 36, 255),
		new Color32 (241, 194, 125, 255),
		new Color32 (198, 134, 66, 255)
	};

	/// <summary>
	/// Gender does not change the body shown; it is read from the customer where it matters (the
	/// placement offsets and the transform data file names).
	/// </summary>
	public void SetBody (BodyPartCategories bodyCat, Ethnicity ethnic, CustomerGender gender)
	{
		foreach (BodyPart part in bodyParts)
		{
			bool isCustomers = part.GetBodyPartCategory () == bodyCat;
			part.gameObject.SetActive (isCustomers);
			if (isCustomers)
			{
				part.GetComponent<Renderer> ().material.color = skinTones [(int)ethnic];
				GameplayConstants.currentBody = part;
			}
		}
	}
}
