/*
 * Moves the marker transforms to the positions stored for the chosen body part. PlacePoints fills
 * every entry of points, and PlaceRubPoints fills rubPoints from the same per-body tables. Arms on
 * male customers are shifted left along local x.
 */
using UnityEngine;

public class SanitationPoints : MonoBehaviour {

	/// <summary>
	/// Each position table must have at least as many entries as points. Any size set in the
	/// inspector replaces these defaults.
	/// </summary>
	public Transform[] points = new Transform [10];
	public Vector3[] backPoints = new Vector3[10];
	public Vector3[] legPoints = new Vector3[10];
	public Vector3[] lowerBackPoints = new Vector3[10];
	public Vector3[] armPoints = new Vector3[10];
	public Transform[] rubPoints = new Transform[4];

	public void PlacePoints(BodyPartCategories body)
	{
		// Categories without a case leave every point where it was.
		switch(body)
		{
			case BodyPartCategories.Arm:
				for(int i=0; i<points.Length; i++)
				{
					points[i].localPosition = armPoints[i];
					if(GameplayConstants.currentBody.GetCustomerGender() == Gender.Male)
					{
						// Male arm points sit 2.4 units lower in local x. A stored x of 1.0
						// becomes -1.4.
						points[i].localPosition = new Vector3(points[i].localPosition.x - 2.4f, points[i].localPosition.y, points[i].localPosition.z);
					}
				}
			break;
			case BodyPartCategories.Back:
				for(int i=0; i<points.Length; i++)
				{
					points[i].localPosition = backPoints[i];
				}
			break;
			case BodyPartCategories.Leg:
				for(int i=0; i<points.Length; i++)
				{
					points[i].localPosition = legPoints[i];
				}
			break;
			case BodyPartCategories.LowerBack:
				for(int i=0; i<points.Length; i++)
				{
					points[i].localPosition = lowerBackPoints[i];
				}
			break;
		}
	}

	/// <summary>
	/// Rub points take only the first rubPoints.Length entries of each table, which is four by
	/// default.
	/// </summary>
	public void PlaceRubPoints(BodyPartCategories body)
	{
		switch(body)
		{
			case BodyPartCategories.Arm:
				for(int i=0; i<rubPoints.Length; i++)
				{
					rubPoints[i].localPosition = armPoints[i];
					if(GameplayConstants.currentBody.GetCustomerGender() == Gender.Male)
					{
						rubPoints[i].localPosition = new Vector3(rubPoints[i].localPosition.x - 2.4f, rubPoints[i].localPosition.y, rubPoints[i].localPosition.z);
					}
				}
			break;
			case BodyPartCategories.Back:
				for(int i=0; i<rubPoints.Length; i++)
				{
					rubPoints[i].localPosition = backPoints[i];
				}
			break;
			case BodyPartCategories.Leg:
				for(int i=0; i<rubPoints.Length; i++)
				{
					rubPoints[i].localPosition = legPoints[i];
				}
			break;
			case BodyPartCategories.LowerBack:
				for(int i=0; i<rubPoints.Length; i++)
				{
					rubPoints[i].localPosition = lowerBackPoints[i];
				}
			break;
		}
	}
}
