/*
 * Fills the customer-selection screen. Start writes the star total and the page-two requirement
 * into headers, then gives every slot its name and its locked or unlocked styling. Slots are
 * locked by index against GameplayConstants.totalCustomersAttendedAtleastOnce. The overload that
 * takes a streetID swaps face sprites between customerLockedSprites and
 * faceLoader.allCustomerSprites instead. The two ShowStars methods set starOnImage on the stars of
 * attended customers, and neither is called from Start.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShowCustomerStars:MonoBehaviour
{
	public CustomerStar[] customers=new CustomerStar[100];
	
	public Text headerStarCount;
	
	public Text requiredStarCountforNextPage;
	public List<Sprite> customerLockedSprites=new List<Sprite>();
	/// <summary>
	/// Assigning customerFaces[i] needs the list to already hold that many entries, not just
	/// capacity, so they have to be supplied in the Inspector.
	/// </summary>
	public List<Image> customerFaces=new List<Image>(100);
	public DynamicCustomerFaceLoader faceLoader;
	public Sprite lockedCustomerParentSprite,unlockedCustomerParentSprite,starOnImage;

	void Start()
	{
		// The "000" format pads to three digits, so 7 stars shows as 007.
		headerStarCount.text=string.Format("{0:000}", GameplayConstants.totalStars);
		requiredStarCountforNextPage.text=GameConstants.StarCountForPage02.ToString();
		ShowCustomerNames();
		ShowCustomerLocks();
	}

	public void ShowCustomerLocks()
	{
		for (int i = 0; i < customers.Length; i++) 
		{
			// Uses > rather than >=, so the slot whose index equals the attended count still
			// unlocks. For example, with 3 attended, slots 0 to 3 are unlocked and 4 onward are
			// locked.
			if(i>GameplayConstants.totalCustomersAttendedAtleastOnce)
			{
				// The face Image is the first child of the name label's parent, so the prefab must
				// keep the face at child index 0.
				customerFaces[i]=customers[i].CustomerName.transform.parent.GetChild(0).GetComponent<Image>();
				customerFaces[i].color=new Color(1f,1f,1f,0.75f);
				customers[i].CustomerParents.sprite=lockedCustomerParentSprite;
				customers[i].CustomerParents.rectTransform.localScale=new Vector3(0.45f,0.45f,0.45f);
				// The Animator is turned off for locked slots and back on for unlocked ones, so
				// only unlocked slots animate.
				customers[i].CustomerParents.transform.gameObject.GetComponent<Animator>().enabled=false;

				customers[i].CustomerName.color=new Color(0.5f,0.5f,0.5f,1f);
			}
			else
			{
				customerFaces[i]=customers[i].CustomerName.transform.parent.GetChild(0).GetComponent<Image>();
				customerFaces[i].color=new Color(1f,1f,1f,1f);
				customers[i].CustomerParents.sprite=unlockedCustomerParentSprite;
				customers[i].CustomerParents.rectTransform.localScale=new Vector3(0.6f,0.6f,0.6f);
				customers[i].CustomerParents.transform.gameObject.GetComponent<Animator>().enabled=true;

				customers[i].CustomerName.color=new Color32(60,60,60,255);
			}
		}
	}

	public void ShowCustomerLocks(int streetID)
	{
		int endBarrier=0;
		int customerOffset=0;

		endBarrier=GameplayConstants.totalCustomersAttendedAtleastOnce;
		// Loops to allCustomers.Length rather than customers.Length, so customers, customerFaces
		// and customerLockedSprites each need at least that many entries.
		for (int i = customerOffset; i < GameplayConstants.allCustomers.Length; i++) 
		{
			if(i>endBarrier)
			{
				customerFaces[i]=customers[i].CustomerName.transform.parent.GetChild(0).GetComponent<Image>();
				customerFaces[i].sprite=customerLockedSprites[i];

				customerFaces[i].rectTransform.localScale=new Vector3(1.45f,1.45f,1.45f);
				customers[i].CustomerName.color=new Color(0.5f,0.5f,0.5f,1f);
			}
			else
			{
				customerFaces[i]=customers[i].CustomerName.transform.parent.GetChild(0).GetComponent<Image>();
				// Unlocked slots show the face at the same index in the loader's sprite list,
				// drawn smaller than the locked art.
				customerFaces[i].sprite=faceLoader.allCustomerSprites[i];
				customerFaces[i].rectTransform.localScale=new Vector3(0.85f,0.85f,0.85f);
				customers[i].CustomerName.color=new Color32(60,60,60,255);
			}
		}
	}

	void ShowCustomerNames()
	{
		for (int i = 0; i < customers.Length; i++) 
		{
			string newCustomerName=GameplayConstants.allCustomers[i].customerName;
			// Every space becomes a line break, so a two-word name shows on two lines.
			newCustomerName=newCustomerName.Replace(' ','\n');
			customers[i].CustomerName.text=newCustomerName;
		}
	}

	void ShowStars()
	{
		// Only customers below the attended count get stars. The inner loop lights
		// allCustomerStars[i] images, so that value must stay within the slot's star image count.
		for (int i = 0; i < GameplayConstants.totalCustomersAttendedAtleastOnce; i++) 
		{
			for (int j = 0; j < GameplayConstants.allCustomerStars[i]; j++) 
			{
				customers[i].customerStars[j].sprite=starOnImage;
			}
		}
	}

	void ShowStars(int streetID)
	{
		int endBarrier=0;

		// A streetID from 1 to 5 picks that street's attended count. Any other value leaves
		// endBarrier at 0, so no stars are set.
		if(streetID==1)
		{
			endBarrier=GameplayConstants.totalCustomersAttendedOnceStreet01;
		}
		else if(streetID==2)
		{
			endBarrier=GameplayConstants.totalCustomersAttendedOnceStreet02;
		}

		if(streetID==3)
		{
			endBarrier=GameplayConstants.totalCustomersAttendedOnceStreet03;
		}

		if(streetID==4)
		{
			endBarrier=GameplayConstants.totalCustomersAttendedOnceStreet04;
		}
		if(streetID==5)
		{
			endBarrier=GameplayConstants.totalCustomersAttendedOnceStreet05;
		}

		for (int i = 0; i < endBarrier; i++) 
		{
			for (int j = 0; j < GameplayConstants.allCustomerStars[i]; j++) 
			{
				customers[i].customerStars[j].sprite=starOnImage;
			}
		}
	}
}
