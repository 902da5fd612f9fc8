using UnityEngine;

/// <summary>
/// One body the tattoo goes on (arm, back, leg or lower back). BodyManager shows the customer's one
/// and makes it GameplayConstants.currentBody.
/// </summary>
public class BodyPart : MonoBehaviour
{
	public BodyPartCategories bodyPartCategory;

	public BodyPartCategories GetBodyPartCategory ()
	{
		return bodyPartCategory;
	}
}
