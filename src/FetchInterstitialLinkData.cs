/*
 * Fetches remote settings once at startup and overwrites interstitial, star-threshold, cost and
 * rating values in GameConstants and GameplayConstants with any that parse, then opens the intro
 * scene. Start launches the FetchIntersData coroutine, which waits for the web request and reads
 * the "result" object and its "extras" child. Each value is written only when its parse succeeds,
 * so a missing or malformed key keeps the value already in place. On every branch, including a
 * failed request, the intro scene is requested and TattooUnlockCostsDynamic.InitValues is called
 * afterwards, so that call follows whatever server values were written.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Globalization;

public class FetchInterstitialLinkData : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // StartCoroutine runs the fetch only up to its first yield, so Start returns before any
        // constant is updated; the rest resumes on a later frame once the request completes.
        StartCoroutine(FetchIntersData());
    }

    IEnumerator FetchIntersData()
    {
        // Building the WWW object sends the request, so GameConstants.interstitialLink must
        // already hold the address when this component starts.
        var req = new WWW(GameConstants.interstitialLink);
        // Yielding the WWW suspends the coroutine until the download finishes or fails; error and
        // text are read only after that.
        yield return req;

        // A null error is treated as success. Whenever "result" is missing, only the intro screen
        // is opened.
        if (req.error == null)
        {
            //To parse the received response, SimpleJSON is used as follows
            JSONNode rawJson = JSON.Parse(req.text);

            // The interstitial keys sit directly in "result", while the star thresholds, costs and
            // rating flag are read from its "extras" child.
            JSONNode jsonData = rawJson["result"];
            if (jsonData != null)
            {
                /* CONTROLS FOR INTERSTITIAL*/
                JSONNode infoData = jsonData["extras"];

                // TryParse overwrites this local, with 0 on failure, so the constant changes only
                // inside the success branch; a value such as "abc" leaves the current timer in
                // place.
                int interstitialTimer = GameConstants.interstitialTimer;

                if (jsonData["interstitial_timer"] != null)
                {
                    // Example: "30" sets the timer to 30, while "30.5" or an empty string fails to
                    // parse and changes nothing.
                    if (int.TryParse((string)jsonData["interstitial_timer"], out interstitialTimer))
                        GameConstants.interstitialTimer = interstitialTimer;
                }

                int interstitialFreq = GameConstants.interstitialFreq;

                if (jsonData["interstitial_freq"] != null)
                {
                    // No range check is made, so 0 or a negative frequency from the server is
                    // stored as sent.
                    if (int.TryParse((string)jsonData["interstitial_freq"], out interstitialFreq))
                        GameConstants.interstitialFreq = interstitialFreq;
                }

                /* INCREMENTAL COSTS */

                float extraColorsPunishValue = GameplayConstants.extraColorsPunishValue;

                // The server sends a dotted decimal such as "1.5", read the same on every device.
                if (float.TryParse((string)infoData["extraColorsPunishValue"], NumberStyles.Float, CultureInfo.InvariantCulture, out extraColorsPunishValue))
                    GameplayConstants.extraColorsPunishValue = extraColorsPunishValue;

                // The twelve thresholds for pages 02 to 13 use JSON keys that match their constant
                // names. They have no presence check, so a missing key just fails TryParse and
                // keeps the old threshold.
                int starCountForPage02 = GameConstants.StarCountForPage02;

                if (int.TryParse((string)infoData["StarCountForPage02"], out starCountForPage02))
                    GameConstants.StarCountForPage02 = starCountForPage02;

                int starCountForPage03 = GameConstants.StarCountForPage03;

                if (int.TryParse((string)infoData["StarCountForPage03"], out starCountForPage03))
                    GameConstants.StarCountForPage03 = starCountForPage03;

                int starCountForPage04 = GameConstants.StarCountForPage04;

                if (int.TryParse((string)infoData["StarCountForPage04"], out starCountForPage04))
                    GameConstants.StarCountForPage04 = starCountForPage04;

                int starCountForPage05 = GameConstants.StarCountForPage05;

                if (int.TryParse((string)infoData["StarCountForPage05"], out starCountForPage05))
                    GameConstants.StarCountForPage05 = starCountForPage05;

                int starCountForPage06 = GameConstants.StarCountForPage06;

                if (int.TryParse((string)infoData["StarCountForPage06"], out starCountForPage06))
                    GameConstants.StarCountForPage06 = starCountForPage06;

                int starCountForPage07 = GameConstants.StarCountForPage07;

                if (int.TryParse((string)infoData["StarCountForPage07"], out starCountForPage07))
                    GameConstants.StarCountForPage07 = starCountForPage07;

                int starCountForPage08 = GameConstants.StarCountForPage08;

                if (int.TryParse((string)infoData["StarCountForPage08"], out starCountForPage08))
                    GameConstants.StarCountForPage08 = starCountForPage08;

                int starCountForPage09 = GameConstants.StarCountForPage09;

                if (int.TryParse((string)infoData["StarCountForPage09"], out starCountForPage09))
                    GameConstants.StarCountForPage09 = starCountForPage09;

                int starCountForPage10 = GameConstants.StarCountForPage10;

                if (int.TryParse((string)infoData["StarCountForPage10"], out starCountForPage10))
                    GameConstants.StarCountForPage10 = starCountForPage10;

                int starCountForPage11 = GameConstants.StarCountForPage11;

                if (int.TryParse((string)infoData["StarCountForPage11"], out starCountForPage11))
                    GameConstants.StarCountForPage11 = starCountForPage11;

                int starCountForPage12 = GameConstants.StarCountForPage12;

                if (int.TryParse((string)infoData["StarCountForPage12"], out starCountForPage12))
                    GameConstants.StarCountForPage12 = starCountForPage12;

                int starCountForPage13 = GameConstants.StarCountForPage13;

                if (int.TryParse((string)infoData["StarCountForPage13"], out starCountForPage13))
                    GameConstants.StarCountForPage13 = starCountForPage13;

                /* FREE PLAY COSTS */
                int animalUnlockCost = GameplayConstants.FreeplayAnimalUnlockCost;
                int birdUnlockCost = GameplayConstants.FreeplayBirdUnlockCost;
                int butterflyUnlockCost = GameplayConstants.FreeplayButterflyUnlockCost;
                int fantasyUnlockCost = GameplayConstants.FreeplayFantasyUnlockCost;
                int flowerUnlockCost = GameplayConstants.FreeplayFlowerUnlockCost;
                int geometryUnlockCost = GameplayConstants.FreeplayGeometryUnlockCost;
                int heartUnlockCost = GameplayConstants.FreeplayHeartUnlockCost;
                int marineUnlockCost = GameplayConstants.FreeplayMarineUnlockCost;
                int skullUnlockCost = GameplayConstants.FreeplaySkullUnlockCost;
                int tribalUnlockCost = GameplayConstants.FreeplayTribalUnlockCost;
                int freeplayUnlockCost = GameplayConstants.FreeplayUnlockCost;

                // JSON keys use the FPUnlock prefix rather than the constant names, and each of
                // the eleven costs is written only when its own parse succeeds.
                if (int.TryParse((string)infoData["FPUnlockAnimal"], out animalUnlockCost))
                    GameplayConstants.FreeplayAnimalUnlockCost = animalUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockBird"], out birdUnlockCost))
                    GameplayConstants.FreeplayBirdUnlockCost = birdUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockButterfly"], out butterflyUnlockCost))
                    GameplayConstants.FreeplayButterflyUnlockCost = butterflyUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockFantasy"], out fantasyUnlockCost))
                    GameplayConstants.FreeplayFantasyUnlockCost = fantasyUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockFlower"], out flowerUnlockCost))
                    GameplayConstants.FreeplayFlowerUnlockCost = flowerUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockGeometry"], out geometryUnlockCost))
                    GameplayConstants.FreeplayGeometryUnlockCost = geometryUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockHeart"], out heartUnlockCost))
                    GameplayConstants.FreeplayHeartUnlockCost = heartUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockMarine"], out marineUnlockCost))
                    GameplayConstants.FreeplayMarineUnlockCost = marineUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockSkull"], out skullUnlockCost))
                    GameplayConstants.FreeplaySkullUnlockCost = skullUnlockCost;

                if (int.TryParse((string)infoData["FPUnlockTribal"], out tribalUnlockCost))
                    GameplayConstants.FreeplayTribalUnlockCost = tribalUnlockCost;

                // FPUnlockValue is the one key without a category name; it feeds
                // FreeplayUnlockCost.
                if (int.TryParse((string)infoData["FPUnlockValue"], out freeplayUnlockCost))
                    GameplayConstants.FreeplayUnlockCost = freeplayUnlockCost;

                // Logged once the cost keys have been processed, whether or not any of them
                // parsed.
                Debug.Log("TattooCosts Init");

                int incentivizedRating = 1;
				// After a successful parse, only exactly 1 turns the flag on, and values such as
				// 0, 2 or -1 turn it off. A missing or unparseable key keeps the current flag, and
				// nothing is logged.
				if( int.TryParse((string)infoData["IncentivizedRating"], out incentivizedRating) )
				{
					GameConstants.bIncentivizedRatingActive = (incentivizedRating==1);
					Debug.Log("Incentive Rating Active: " + GameConstants.bIncentivizedRatingActive);
				}

                ScenesManager.OpenScene(GameScenes.Intro);
            }
            else
                ScenesManager.OpenScene(GameScenes.Intro);
        }
        else
        {
            // No constant is touched on a failed request, so the game continues with the values
            // already in place.
            Debug.Log("Req Error: " + req.error);
            ScenesManager.OpenScene(GameScenes.Intro);
        }

        // Runs after the whole if/else, so InitValues is reached on the success, missing-"result"
        // and failed-request paths alike, after any server values were written.
        TattooUnlockCostsDynamic.InitValues();
    }
}
