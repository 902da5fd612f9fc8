/*
 * Fetches promo JSON from GameConstants.interstitialLink, loads its banner image, and keeps the
 * image request, campaign and click link in static fields for YoyoHeadImage. The object survives
 * scene loads. Start fetches once. A level load refetches only when online and yoyoCounter has
 * reached interstitialFreq - 1, then resets the counter. bUrlLoaded tells readers when the fields
 * are ready.
 */
using System;
using UnityEngine;
using System.Collections;
using SimpleJSON;

public class YoyoImageCache : MonoBehaviour
{
	private string previousCampaign;
	private string url = GameConstants.interstitialLink;
	public static WWW wwwUrl;
	public static bool bUrlLoaded;

	public static String clickUrl;
	public static String campaign;
	public static int yoyoCounter;

	void Awake()
	{
		GameObject.DontDestroyOnLoad(gameObject);

		bUrlLoaded = false;
	}

	IEnumerator Start() {
		WWW req = new WWW(url);
		yield return req;
		
		if (req.error == null) {
			previousCampaign = campaign;
			
			String jsonString = req.text;
			JSONNode values = JSON.Parse(jsonString);

			JSONNode result = values["result"];
			JSONNode promo = result["ingame_promo"];

			string tempUrl = promo["image_url"].ToString();
			if(tempUrl.Length > 0)
			{
				// The value arrives wrapped in quotes, so the first and last characters are cut;
				// "\"abc\"" becomes abc.
				tempUrl = tempUrl.Substring(1, tempUrl.Length-2);
				wwwUrl = new WWW(tempUrl);
			}
			// Waits for the banner download; an empty image_url leaves the previous request in
			// wwwUrl.
			yield return wwwUrl;

			campaign = promo["campaign"].ToString();
			
			yield return campaign;

			clickUrl = promo["click_url"].ToString();
			if(clickUrl.Length > 0)
			{
				clickUrl = clickUrl.Substring(1, clickUrl.Length-2);
			}
			yield return clickUrl;
			bUrlLoaded = true;
		}
	}

	IEnumerator OnLevelWasLoaded(int level) {
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			if(yoyoCounter >= GameConstants.interstitialFreq - 1)
			{
				WWW req = new WWW(url);
				yield return req;
				
				if (req.error == null) {
					previousCampaign = campaign;
					
					String jsonString = req.text;
					JSONNode values = JSON.Parse(jsonString);
					if(values != null)
					{
						JSONNode result = values["result"];
						JSONNode promo = result["ingame_promo"];
						
						string tempUrl = promo["image_url"].ToString();
						if(tempUrl.Length > 1)
						{
							tempUrl = tempUrl.Substring(1, tempUrl.Length-2);
						}
						// Readers wait for the new banner instead of a half-loaded one.
						bUrlLoaded = false;
						wwwUrl = new WWW(tempUrl);
						yield return wwwUrl;
						
						campaign = promo["campaign"].ToString();
						
						yield return campaign;
						
						clickUrl = promo["click_url"].ToString();
						if(clickUrl.Length > 1)
						{
							clickUrl = clickUrl.Substring(1, clickUrl.Length-2);
						}
						
						yield return clickUrl;
						
						// An image_url of "" is empty after stripping, so the flag stays false.
						bUrlLoaded = tempUrl.Length > 0;
						
						Debug.Log ("ClickURL From LevelLoad: " + clickUrl);
					}
				}
				// Reset even when the request failed.
				yoyoCounter = 0;
			}
		}
	}

	void Update () {
	
	}
}
