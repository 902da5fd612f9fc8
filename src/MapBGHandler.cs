/*
 * Picks the map background sprite from per-street customer counts whenever GreyOutLockedAreas is
 * called. Awake caches the Image that gets the sprite, so the call has to come after Awake has
 * run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MapBGHandler:MonoBehaviour
{
	public Sprite[] Backgrounds;
	private Image bgImageObject;

	void Awake()
	{
		bgImageObject=GetComponent<Image>();
	}

	void Start()
	{

	}

	public void GreyOutLockedAreas()
	{
		if(AdMaker.isNoAdsPurchased==false)
		{
			// These are separate ifs on different counters, so the last matching range wins. For
			// example, Street01 at 10 and Street02 at 25 ends on Backgrounds[1]. If nothing
			// matches, the current sprite is left as it is.
			if(GameplayConstants.totalCustomersAttendedOnceStreet01<=20)
			{
				bgImageObject.sprite=Backgrounds[0];
			}
			if(GameplayConstants.totalCustomersAttendedOnceStreet02>=20 && GameplayConstants.totalCustomersAttendedOnceStreet02<=40)
			{
				bgImageObject.sprite=Backgrounds[1];
			}
			if(GameplayConstants.totalCustomersAttendedOnceStreet03>=40 && GameplayConstants.totalCustomersAttendedOnceStreet03<=60)
			{
				bgImageObject.sprite=Backgrounds[2];
			}
			if(GameplayConstants.totalCustomersAttendedOnceStreet04>=60 && GameplayConstants.totalCustomersAttendedOnceStreet04<=80)
			{
				bgImageObject.sprite=Backgrounds[3];
			}
			if(GameplayConstants.totalCustomersAttendedOnceStreet05>=80 && GameplayConstants.totalCustomersAttendedOnceStreet05<=100)
			{
				bgImageObject.sprite=Backgrounds[4];
			}
		}
		else
		{
			// With no-ads purchased, the counts are not read and the last background is always
			// shown.
			bgImageObject.sprite=Backgrounds[4];
		}
	}
}
