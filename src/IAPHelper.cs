using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class IAPHelper : MonoBehaviour
{
	public static bool isProductListfetched = false;
	public static bool isRestoring;

	void Start()
	{
	#if UNITY_ANDROID
		GoogleIAB.init ("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		QueryProducts ();
		#endif
	}
	
	private void QueryProducts()
	{
	#if UNITY_ANDROID
		string[] skus = new string[]{
			GameConstants.IAP_UnlockAllTattoosAndRemoveAds
		};

		IAP.requestProductData(skus, skus, productList =>
			{
				Utils.logObject(productList);
				if(productList != null)
				{
					Debug.Log("Products List Count: " + productList.Count);
					isProductListfetched = true;
					if(productList.Count > 0)
						GameConstants.IAP_Price = productList[0].price;
				}
				else
				{
					Debug.Log("Product List Null!");
					isProductListfetched = false;
				}
			});
	#endif
	}
	
	public static void BuyProduct(string productID,GameObject goToNotify = null)
	{
		#if UNITY_ANDROID
		IAP.purchaseNonconsumableProduct(productID,(didSucceed,error) =>
			{
				Debug.Log("Purchasing: " + productID);
				if(didSucceed)
				{
					GAHelper.LogEvent("Buy Unlock All","Purchase successful");
					ProcessPurchase(productID);
				}
				else if (error != string.Empty || string.IsNullOrEmpty(error))
				{
					Debug.Log("Purchase Error: " + error);
				}
			});
		#endif
	}

	public static void CheckForRestorePurchase()
	{
		#if UNITY_ANDROID
		if(IAP.androidPurchasedItems != null && IAP.androidPurchasedItems.Count != 0 && IAP.androidPurchasedItems[0].purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
		{
			ProcessPurchase(GameConstants.IAP_UnlockAllTattoosAndRemoveAds);
		}
		#endif
	}

	public static void PurchaseSuceess()
	{
	}
	
	private static void ProcessPurchase(string productID)
	{
		if(productID == GameConstants.IAP_UnlockAllTattoosAndRemoveAds)
		{
			//this unlocks the noAds and unlock all tatts
			if(AdMaker.isNoAdsPurchased == false)
			{
				GAHelper.LogRichEvent("Buy Unlock All");
				AdMaker.AdsPurchaseProcess();
				
				//Unlockall Tattoos
				TattooLockManager.UnlockAllTattoosAtPurchase();
				MainMenu.RefreshMap();
			}
		}
	}
}
