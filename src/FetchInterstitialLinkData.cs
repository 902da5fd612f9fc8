using UnityEngine;
using System.Collections;
using SimpleJSON;
using System.Globalization;

/// <summary>
/// Pulls remote tuning values, then always opens the intro screen, whether the request succeeds or
/// fails.
/// </summary>
public class FetchInterstitialLinkData : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(FetchIntersData());
    }

    IEnumerator FetchIntersData()
    {
        // Waits on a GET to GameConstants.interstitialLink. Anything that runs after the yield
        // happens once the response or the error has arrived.
        var req = new WWW(GameConstants.interstitialLink);
        yield return req;

        // A null error is treated as success. Whenever "result" is missing, only the intro screen
        // is opened.
        if (req.error == null)
        {
            string ourJson = req.text;
            //To parse the received response, SimpleJSON is used as follows
            JSONNode rawJson = JSON.Parse(ourJson);

            JSONNode jsonData = rawJson["result"];
            if (jsonData != null)
            {
                /* CONTROLS FOR INTERSTITIAL*/
                JSONNode infoData = jsonData["extras"];

                // TryParse sets its out argument to 0 when it fails, so the seeded default is only
                // a starting value. The real fallback is that the constant is written only when
                // parsing succeeds.
                int interstitialTimer = GameConstants.interstitialTimer;

                if (jsonData["interstitial_timer"] != null)
                {
                    // The value is cast to string before parsing, so a numeric JSON value and a
                    // quoted value are handled the same way.
                    bool getVal = int.TryParse((string)jsonData["interstitial_timer"], out interstitialTimer);
                    if (getVal)
                        GameConstants.interstitialTimer = interstitialTimer;
                }

                int interstitialFreq = GameConstants.interstitialFreq;

                if (jsonData["interstitial_freq"] != null)
                {
                    bool getVal = int.TryParse((string)jsonData["interstitial_freq"], out interstitialFreq);
                    if (getVal)
                        GameConstants.interstitialFreq = interstitialFreq;
                }

                /* INCREMENTAL COSTS */

                float extraColorsPunishValue = GameplayConstants.extraColorsPunishValue;

                // The server sends a dotted decimal such as "1.5", read the same on every device.
                bool TextToFloat1 = float.TryParse((string)infoData["extraColorsPunishValue"], NumberStyles.Float, CultureInfo.InvariantCulture, out extraColorsPunishValue);

                if (TextToFloat1)
                    GameplayConstants.extraColorsPunishValue = extraColorsPunishValue;

                // Star thresholds for pages 02 to 13 all follow one pattern: a key that is missing
                // or not numeric leaves the existing threshold untouched.
                int starCountForPage02 = GameConstants.StarCountForPage02;

                bool TextToInt2 = int.TryParse((string)infoData["StarCountForPage02"], out starCountForPage02);

                if (TextToInt2)
                    GameConstants.StarCountForPage02 = starCountForPage02;

                int starCountForPage03 = GameConstants.StarCountForPage03;

                bool TextToInt3 = int.TryParse((string)infoData["StarCountForPage03"], out starCountForPage03);

                if (TextToInt3)
                    GameConstants.StarCountForPage03 = starCountForPage03;

                int starCountForPage04 = GameConstants.StarCountForPage04;

                bool TextToInt4 = int.TryParse((string)infoData["StarCountForPage04"], out starCountForPage04);

                if (TextToInt4)
                    GameConstants.StarCountForPage04 = starCountForPage04;

                int starCountForPage05 = GameConstants.StarCountForPage05;

                bool TextToInt5 = int.TryParse((string)infoData["StarCountForPage05"], out starCountForPage05);

                if (TextToInt5)
                    GameConstants.StarCountForPage05 = starCountForPage05;

                int starCountForPage06 = GameConstants.StarCountForPage06;

                bool TextToInt6 = int.TryParse((string)infoData["StarCountForPage06"], out starCountForPage06);

                if (TextToInt6)
                    GameConstants.StarCountForPage06 = starCountForPage06;

                int starCountForPage07 = GameConstants.StarCountForPage07;

                bool TextToInt7 = int.TryParse((string)infoData["StarCountForPage07"], out starCountForPage07);

                if (TextToInt7)
                    GameConstants.StarCountForPage07 = starCountForPage07;

                int starCountForPage08 = GameConstants.StarCountForPage08;

                bool TextToInt8 = int.TryParse((string)infoData["StarCountForPage08"], out starCountForPage08);

                if (TextToInt8)
                    GameConstants.StarCountForPage08 = starCountForPage08;

                int starCountForPage09 = GameConstants.StarCountForPage09;

                bool TextToInt9 = int.TryParse((string)infoData["StarCountForPage09"], out starCountForPage09);

                if (TextToInt9)
                    GameConstants.StarCountForPage09 = starCountForPage09;

                int starCountForPage10 = GameConstants.StarCountForPage10;

                bool TextToInt10 = int.TryParse((string)infoData["StarCountForPage10"], out starCountForPage10);

                if (TextToInt10)
                    GameConstants.StarCountForPage10 = starCountForPage10;

                int starCountForPage11 = GameConstants.StarCountForPage11;

                bool TextToInt11 = int.TryParse((string)infoData["StarCountForPage11"], out starCountForPage11);

                if (TextToInt11)
                    GameConstants.StarCountForPage11 = starCountForPage11;

                int starCountForPage12 = GameConstants.StarCountForPage12;

                bool TextToInt12 = int.TryParse((string)infoData["StarCountForPage12"], out starCountForPage12);

                if (TextToInt12)
                    GameConstants.StarCountForPage12 = starCountForPage12;

                int starCountForPage13 = GameConstants.StarCountForPage13;

                bool TextToInt13 = int.TryParse((string)infoData["StarCountForPage13"], out starCountForPage13);

                if (TextToInt13)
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

                bool TextToInt14 = int.TryParse((string)infoData["FPUnlockAnimal"], out animalUnlockCost);

                if (TextToInt14)
                    GameplayConstants.FreeplayAnimalUnlockCost = animalUnlockCost;

                bool TextToInt15 = int.TryParse((string)infoData["FPUnlockBird"], out birdUnlockCost);

                if (TextToInt15)
                    GameplayConstants.FreeplayBirdUnlockCost = birdUnlockCost;

                bool TextToInt16 = int.TryParse((string)infoData["FPUnlockButterfly"], out butterflyUnlockCost);

                if (TextToInt16)
                    GameplayConstants.FreeplayButterflyUnlockCost = butterflyUnlockCost;

                bool TextToInt17 = int.TryParse((string)infoData["FPUnlockFantasy"], out fantasyUnlockCost);

                if (TextToInt17)
                    GameplayConstants.FreeplayFantasyUnlockCost = fantasyUnlockCost;

                bool TextToInt18 = int.TryParse((string)infoData["FPUnlockFlower"], out flowerUnlockCost);

                if (TextToInt18)
                    GameplayConstants.FreeplayFlowerUnlockCost = flowerUnlockCost;

                bool TextToInt19 = int.TryParse((string)infoData["FPUnlockGeometry"], out geometryUnlockCost);

                if (TextToInt19)
                    GameplayConstants.FreeplayGeometryUnlockCost = geometryUnlockCost;

                bool TextToInt20 = int.TryParse((string)infoData["FPUnlockHeart"], out heartUnlockCost);

                if (TextToInt20)
                    GameplayConstants.FreeplayHeartUnlockCost = heartUnlockCost;

                bool TextToInt21 = int.TryParse((string)infoData["FPUnlockMarine"], out marineUnlockCost);

                if (TextToInt21)
                    GameplayConstants.FreeplayMarineUnlockCost = marineUnlockCost;

                bool TextToInt22 = int.TryParse((string)infoData["FPUnlockSkull"], out skullUnlockCost);

                if (TextToInt22)
                    GameplayConstants.FreeplaySkullUnlockCost = skullUnlockCost;

                bool TextToInt23 = int.TryParse((string)infoData["FPUnlockTribal"], out tribalUnlockCost);

                if (TextToInt23)
                    GameplayConstants.FreeplayTribalUnlockCost = tribalUnlockCost;

                bool TextToInt24 = int.TryParse((string)infoData["FPUnlockValue"], out freeplayUnlockCost);

                if (TextToInt24)
                    GameplayConstants.FreeplayUnlockCost = freeplayUnlockCost;

                Debug.Log("TattooCosts Init");

                // The rating-incentive switch changes only when the key parses. Exactly 1 turns it
                // on, and any other integer turns it off.
                int incentivizedRating = 1;
				if( int.TryParse((string)infoData["IncentivizedRating"], out incentivizedRating) )
				{
					GameConstants.bIncentivizedRatingActive = (incentivizedRating==1);
					Debug.Log("Incentive Rating Active: " + GameConstants.bIncentivizedRatingActive);
				}

                // Scene loading is requested before InitValues runs, so InitValues runs in this
                // same frame, ahead of the intro screen being shown.
                ScenesManager.OpenScene(GameScenes.Intro);
            }
            else
                ScenesManager.OpenScene(GameScenes.Intro);
        }
        else
        {
            Debug.Log("Req Error: " + req.error);
            ScenesManager.OpenScene(GameScenes.Intro);
        }

        // InitValues runs after both the success path and the error path, but only once the
        // request has finished.
        TattooUnlockCostsDynamic.InitValues();
    }
}
