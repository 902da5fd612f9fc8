/*
 * Puts the cached promo banner on the yoyo head and opens the promo's click link, using the static
 * fields YoyoImageCache fills.
 */
using UnityEngine;
using Prime31;
using UnityEngine.UI;


public class YoyoHeadImage : MonoBehaviour {

	public GameObject yoyoParent;
	public RawImage yoyoImage;				//image to be placed on yoyo head
	public RectTransform parentTransform;
	void Start()						
	{
		if (YoyoImageCache.bUrlLoaded && YoyoImageCache.wwwUrl != null) {				
			yoyoImage.texture = YoyoImageCache.wwwUrl.texture;
			yoyoParent.SetActive(true);
			yoyoImage.GetComponent<Animation>().Play();
		} else {
			// Without a loaded banner the parent still shows, but with no texture swap or
			// animation.
			yoyoParent.SetActive(true);
		}
	}

	public void OpenURL()
	{
		GAHelper.LogEvent("Promo Clicked", "App Promoted", YoyoImageCache.campaign, 1);
		string clickURL = YoyoImageCache.clickUrl;
		// The event is logged even when offline and the link is not opened.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Application.OpenURL(clickURL);
		}
		else
		{
			EtceteraAndroid.showToast("No Internet Connection", false);
		}
	}
}
