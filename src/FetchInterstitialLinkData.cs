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
                int valueConverter = GameConstants.interstitialTimer;

                if (jsonData["interstitial_timer"] != null)
                {
                    // The value is cast to string before parsing, so a numeric JSON value and a
                    // quoted value are handled the same way.
                    bool getVal = int.TryParse((string)jsonData["interstitial_timer"], out valueConverter);
                    if (getVal)
                        GameConstants.interstitialTimer = valueConverter;
                }

                int valueConverterFreq = GameConstants.interstitialFreq;

                if (jsonData["interstitial_freq"] != null)
                {
                    bool getVal = int.TryParse((string)jsonData["interstitial_freq"], out valueConverterFreq);
                    if (getVal)
                        GameConstants.interstitialFreq = valueConverterFreq;
                }

                /* INCREMENTAL COSTS */

                float ContinuousColorControl = GameplayConstants.extraColorsPunishValue;

                // The server sends a dotted decimal such as "1.5", read the same on every device.
                bool TextToFloat1 = float.TryParse((string)infoData["extraColorsPunishValue"], NumberStyles.Float, CultureInfo.InvariantCulture, out ContinuousColorControl);

                if (TextToFloat1)
                    GameplayConstants.extraColorsPunishValue = ContinuousColorControl;

                // Star thresholds for pages 02 to 13 all follow one pattern: a key that is missing
                // or not numeric leaves the existing threshold untouched.
                int IncrementStarControl1 = GameConstants.StarCountForPage02;

                bool TextToInt2 = int.TryParse((string)infoData["StarCountForPage02"], out IncrementStarControl1);

                if (TextToInt2)
                    GameConstants.StarCountForPage02 = IncrementStarControl1;

                int IncrementStarControl2 = GameConstants.StarCountForPage03;

                bool TextToInt3 = int.TryParse((string)infoData["StarCountForPage03"], out IncrementStarControl2);

                if (TextToInt3)
                    GameConstants.StarCountForPage03 = IncrementStarControl2;

                int IncrementStarControl3 = GameConstants.StarCountForPage04;

                bool TextToInt4 = int.TryParse((string)infoData["StarCountForPage04"], out IncrementStarControl3);

                if (TextToInt4)
                    GameConstants.StarCountForPage04 = IncrementStarControl3;

                int IncrementStarControl4 = GameConstants.StarCountForPage05;

                bool TextToInt5 = int.TryParse((string)infoData["StarCountForPage05"], out IncrementStarControl4);

                if (TextToInt5)
                    GameConstants.StarCountForPage05 = IncrementStarControl4;

                int IncrementStarControl5 = GameConstants.StarCountForPage06;

                bool TextToInt6 = int.TryParse((string)infoData["StarCountForPage06"], out IncrementStarControl5);

                if (TextToInt6)
                    GameConstants.StarCountForPage06 = IncrementStarControl5;

                int IncrementStarControl6 = GameConstants.StarCountForPage07;

                bool TextToInt7 = int.TryParse((string)infoData["StarCountForPage07"], out IncrementStarControl6);

                if (TextToInt7)
                    GameConstants.StarCountForPage07 = IncrementStarControl6;

                int IncrementStarControl7 = GameConstants.StarCountForPage08;

                bool TextToInt8 = int.TryParse((string)infoData["StarCountForPage08"], out IncrementStarControl7);

                if (TextToInt8)
                    GameConstants.StarCountForPage08 = IncrementStarControl7;

                int IncrementStarControl8 = GameConstants.StarCountForPage09;

                bool TextToInt9 = int.TryParse((string)infoData["StarCountForPage09"], out IncrementStarControl8);

                if (TextToInt9)
                    GameConstants.StarCountForPage09 = IncrementStarControl8;

                int IncrementStarControl9 = GameConstants.StarCountForPage10;

                bool TextToInt10 = int.TryParse((string)infoData["StarCountForPage10"], out IncrementStarControl9);

                if (TextToInt10)
                    GameConstants.StarCountForPage10 = IncrementStarControl9;

                int IncrementStarControl10 = GameConstants.StarCountForPage11;

                bool TextToInt11 = int.TryParse((string)infoData["StarCountForPage11"], out IncrementStarControl10);

                if (TextToInt11)
                    GameConstants.StarCountForPage11 = IncrementStarControl10;

                int IncrementStarControl11 = GameConstants.StarCountForPage12;

                bool TextToInt12 = int.TryParse((string)infoData["StarCountForPage12"], out IncrementStarControl11);

                if (TextToInt12)
                    GameConstants.StarCountForPage12 = IncrementStarControl11;

                int IncrementStarControl12 = GameConstants.StarCountForPage13;

                bool TextToInt13 = int.TryParse((string)infoData["StarCountForPage13"], out IncrementStarControl12);

                if (TextToInt13)
                    GameConstants.StarCountForPage13 = IncrementStarControl12;

                /* FREE PLAY COSTS */
                int TattooCostReal1 = GameplayConstants.FreeplayAnimalUnlockCost;
                int TattooCostReal2 = GameplayConstants.FreeplayBirdUnlockCost;
                int TattooCostReal3 = GameplayConstants.FreeplayButterflyUnlockCost;
                int TattooCostReal4 = GameplayConstants.FreeplayFantasyUnlockCost;
                int TattooCostReal5 = GameplayConstants.FreeplayFlowerUnlockCost;
                int TattooCostReal6 = GameplayConstants.FreeplayGeometryUnlockCost;
                int TattooCostReal7 = GameplayConstants.FreeplayHeartUnlockCost;
                int TattooCostReal8 = GameplayConstants.FreeplayMarineUnlockCost;
                int TattooCostReal9 = GameplayConstants.FreeplaySkullUnlockCost;
                int TattooCostReal10 = GameplayConstants.FreeplayTribalUnlockCost;
                int TattooCostReal11 = GameplayConstants.FreeplayUnlockCost;

                bool TextToInt14 = int.TryParse((string)infoData["FPUnlockAnimal"], out TattooCostReal1);

                if (TextToInt14)
                    GameplayConstants.FreeplayAnimalUnlockCost = TattooCostReal1;

                bool TextToInt15 = int.TryParse((string)infoData["FPUnlockBird"], out TattooCostReal2);

                if (TextToInt15)
                    GameplayConstants.FreeplayBirdUnlockCost = TattooCostReal2;

                bool TextToInt16 = int.TryParse((string)infoData["FPUnlockButterfly"], out TattooCostReal3);

                if (TextToInt16)
                    GameplayConstants.FreeplayButterflyUnlockCost = TattooCostReal3;

                bool TextToInt17 = int.TryParse((string)infoData["FPUnlockFantasy"], out TattooCostReal4);

                if (TextToInt17)
                    GameplayConstants.FreeplayFantasyUnlockCost = TattooCostReal4;

                bool TextToInt18 = int.TryParse((string)infoData["FPUnlockFlower"], out TattooCostReal5);

                if (TextToInt18)
                    GameplayConstants.FreeplayFlowerUnlockCost = TattooCostReal5;

                bool TextToInt19 = int.TryParse((string)infoData["FPUnlockGeometry"], out TattooCostReal6);

                if (TextToInt19)
                    GameplayConstants.FreeplayGeometryUnlockCost = TattooCostReal6;

                bool TextToInt20 = int.TryParse((string)infoData["FPUnlockHeart"], out TattooCostReal7);

                if (TextToInt20)
                    GameplayConstants.FreeplayHeartUnlockCost = TattooCostReal7;

                bool TextToInt21 = int.TryParse((string)infoData["FPUnlockMarine"], out TattooCostReal8);

                if (TextToInt21)
                    GameplayConstants.FreeplayMarineUnlockCost = TattooCostReal8;

                bool TextToInt22 = int.TryParse((string)infoData["FPUnlockSkull"], out TattooCostReal9);

                if (TextToInt22)
                    GameplayConstants.FreeplaySkullUnlockCost = TattooCostReal9;

                bool TextToInt23 = int.TryParse((string)infoData["FPUnlockTribal"], out TattooCostReal10);

                if (TextToInt23)
                    GameplayConstants.FreeplayTribalUnlockCost = TattooCostReal10;

                bool TextToInt24 = int.TryParse((string)infoData["FPUnlockValue"], out TattooCostReal11);

                if (TextToInt24)
                    GameplayConstants.FreeplayUnlockCost = TattooCostReal11;

                Debug.Log("TattooCosts Init");

                // The rating-incentive switch changes only when the key parses. Exactly 1 turns it
                // on, and any other integer turns it off.
                int pushInt0 = 1;
				if( int.TryParse((string)infoData["IncentivizedRating"], out pushInt0) )
				{
					GameConstants.bIncentivizedRatingActive = (pushInt0==1);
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
