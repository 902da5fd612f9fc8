/*
 * Forwards UI button calls to AdMaker's interstitial and rewarded-video request and show methods,
 * and creates a banner on Start. Each frame it copies AdMaker's loaded and received flags into two
 * status labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdTest:MonoBehaviour
{
	public Text IntersStatusText,RewardStatusText;

	public void RequestInterstitial()
	{
		AdMaker.RequestInterstitial();
	}

	public void ShowInterstitial()
	{
		AdMaker.ShowInterstitial();
	}

	public void RequestReward()
	{
		AdMaker.RequestRewardedVideo();
	}

	public void ShowReward()
	{
		AdMaker.ShowRewardedVideo();
	}

	void Start()
	{
		AdMaker.CreateBanner();
	}

	void Update()
	{
		if(AdMaker.isInterstitialLoaded)
		{
			IntersStatusText.text="Interstitial Loaded";
		}
		else
		{
			IntersStatusText.text=string.Empty;
		}

		if(AdMaker.isRewardVideoLoaded)
		{
			RewardStatusText.text="Reward Loaded";
		}
		else
		{
			RewardStatusText.text=string.Empty;
		}

		// This check runs last, so while the reward flag is set it overwrites whatever the loaded
		// check just wrote to the same label.
		if(AdMaker.isRewardRecieved)
		{
			RewardStatusText.text="Reward Recieved";
		}
	}
}
