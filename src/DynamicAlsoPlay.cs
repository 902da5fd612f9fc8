/*
 * Fills three cross-promotion slots, each a set of RawImages with a click URL and a campaign name.
 * They come from a server response, or, when Start finds no connection, from default sprites and
 * URLs set in the inspector. FetchPromoData_alsoplay downloads the promo list and then each image
 * in turn. The promoClick methods later log the click and open the stored URL. The static
 * bDataLoad becomes true only after a fetch that leaves slot one's first image with a texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using Prime31;
using UnityEngine.UI;

public class DynamicAlsoPlay : MonoBehaviour 
{
	public RawImage[] alsoPlay01;
	public RawImage[] alsoPlay02;
	public RawImage[] alsoPlay03;

	public string alsoPlayLink01;
	public string alsoPlayLink02;
	public string alsoPlayLink03;

	public string clickURL01;
	public string clickURL02;
	public string clickURL03;

	public string promo01;
	public string promo02;
	public string promo03;

	WWW imgLink01;
	WWW imgLink02;
	WWW imgLink03;
    public static bool bDataLoad;

    public GameObject LblALsoPlay;
    
    public Sprite defaultImage01;
    public Sprite defaultImage02;
    public Sprite defaultImage03;
    public string defaultURL01;
    public string defaultURL02;
    public string defaultURL03;

	// Use this for initialization
	void Start () 
	{
        // The label stays hidden until there is content: offline it is shown at once with the
        // defaults, online only after a fetch fills slot one.
        LblALsoPlay.SetActive(false);
        bDataLoad = false;

		if (Application.internetReachability != NetworkReachability.NotReachable) 
        {
			StartCoroutine(FetchPromoData_alsoplay());
		} 
        else 
        { 
            LblALsoPlay.SetActive(true);
            foreach(RawImage r in alsoPlay01)
                r.texture = defaultImage01.texture;
            foreach (RawImage r in alsoPlay02)
                r.texture = defaultImage02.texture;
            foreach (RawImage r in alsoPlay03)
                r.texture = defaultImage03.texture;

            clickURL01 = defaultURL01;
            clickURL02 = defaultURL02;
            clickURL03 = defaultURL03;
        }
	}

    public IEnumerator FetchPromoData_alsoplay(){
        //The promoted games are fetched from the server.
        WWW req = new WWW (GameConstants.interstitialLink);
        yield return req;
        if (req.error == null) {
            // The response is read as result.more_games with keys one, two and three, each
            // carrying image_url, click_url and campaign.
            Hashtable reqData = (Hashtable)MiniJSONModified.jsonDecode(req.text);
            Hashtable result = reqData["result"] as Hashtable;
            Hashtable promo = result["more_games"] as Hashtable;

            Hashtable promoNo_1 = promo["one"] as Hashtable;
            imgLink01 = new WWW(promoNo_1["image_url"].ToString());
            // Images download one after another. A failed image leaves that slot's RawImages
            // unchanged, yet its click URL and campaign are still taken from the response.
            yield return imgLink01;
            if (imgLink01.error == null && imgLink01.texture != null)
            {
                foreach(RawImage r in alsoPlay01)
                    r.texture = imgLink01.texture;
            }
            clickURL01 = promoNo_1["click_url"].ToString();
            promo01 = promoNo_1["campaign"].ToString();

            Hashtable promoNo_2 = promo["two"] as Hashtable;
            imgLink02 = new WWW(promoNo_2["image_url"].ToString());
            yield return imgLink02;
            if (imgLink02.error == null && imgLink02.texture != null)
            {
                foreach (RawImage r in alsoPlay02)
                    r.texture = imgLink02.texture;
            }
            clickURL02 = promoNo_2["click_url"].ToString();
            promo02 = promoNo_2["campaign"].ToString();

            Hashtable promoNo_3 = promo["three"] as Hashtable;
            imgLink03 = new WWW(promoNo_3["image_url"].ToString());
            yield return imgLink03;
            if (imgLink03.error == null && imgLink03.texture != null)
            {
                foreach (RawImage r in alsoPlay03)
                    r.texture = imgLink03.texture;
            }
            clickURL03 = promoNo_3["click_url"].ToString();
            promo03 = promoNo_3["campaign"].ToString();

            // Only the first RawImage of slot one is checked, so slots two and three may lack
            // images while the label still shows.
            if (alsoPlay01[0].texture != null)
            {
                bDataLoad = true;
                LblALsoPlay.SetActive(true);
            }
        }
        else{
            // When the list request fails, no defaults are applied: textures and click URLs keep
            // their current values and the label stays hidden.
            Debug.Log("Error! Error!");
        }
        Debug.Log ("Campaign03: " + promo03);
    }

    public void promoClick1()
    {
        // Clicks act only with a connection. When Start ran offline, imgLink01 is still null, so
        // only the campaign event is logged before the default URL opens.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross Promotion-1", "Campaign Name", promo01, 1);
            if (imgLink01 != null)
            {
                GAHelper.LogEvent("Cross Promotion-1", "Image URL", imgLink01.url, 1);
            }
            if (clickURL01 != null)
            {
                Application.OpenURL(clickURL01);
            }
        }
        else
        {
            //To show Toastmessage
            EtceteraAndroid.showToast("No Internet Connection", false);
        }

    }
    /// <summary>
    /// Same flow as promoClick1 for slot two; promoClick3 repeats it for slot three.
    /// </summary>
    public void promoClick2()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross Promotion-2", "Campaign Name", promo02, 1);
            if (imgLink02 != null)
            {
                GAHelper.LogEvent("Cross Promotion-2", "Image URL", imgLink02.url, 1);
            }
            if (clickURL02 != null)
            {
                Application.OpenURL(clickURL02);
            }           
        }
        else
        {
            EtceteraAndroid.showToast("No Internet Connection", false);
        }
    }
    public void promoClick3()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            GAHelper.LogEvent("Cross Promotion-3", "Campaign Name", promo03, 1);
            if (imgLink03 != null)
            {
                GAHelper.LogEvent("Cross Promotion-3", "Image URL", imgLink03.url, 1);
            }
            if (clickURL03 != null)
            {
                Application.OpenURL(clickURL03);
            }            
        }
        else
        {
            EtceteraAndroid.showToast("No Internet Connection", false);
        }
    }
}
