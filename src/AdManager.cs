/*
 * Drives ads, the menu offer popup and rewarded-ad payouts for whichever scene is loaded, and
 * Instance finds the one AdManager in the scene lazily. Start reads the stored no-ads flag,
 * chooses scene-specific behaviour by build index, prefetches ad formats and registers SDK
 * listeners. The rewarded listener then sends a completed video either to store funds or to
 * ContinueGame, depending on the scene. Ad rotation, offer frequency and interstitial frequency
 * are each counted in PlayerPrefs, so they survive restarts. The startedPop and playerContinues
 * flags, set by the public show methods, tell that shared listener what the reward was for.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;
using Facebook.Unity;

public class AdManager : MonoBehaviour
{
    private static AdManager _Instance;

    public static AdManager Instance
    {
        get
        {
            // Unity's null check also treats a destroyed object as null, so the scene is searched
            // again after a reload; the result is null if no AdManager exists.
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<AdManager>();
            }

            return _Instance;
        }
    }

    int gameSessions;
    public BillingHandler bh;
    fAnalyticsManager fba;

    public bool noAds;
    public bool firstPlay;
    public GameObject billingButton;
    public GameObject billingViewStart;
    public GameObject billingViewOK;
    public GameObject billingViewNOK;
    public bool addedRewardFunds;
    public bool playerContinues;
    GameOverWatchAdButton gob;
    GarageWatchAdButton gwb;
    public bool startedPop;
    public string heyzapKey = string.Empty;
    public bool useAppodeal = true;

    private void Start()
    {
        HeyzapAds.Start(heyzapKey, HeyzapAds.FLAG_NO_OPTIONS);
        noAds = false;
        // Only the key's presence matters; its stored value is never read.
        if (PlayerPrefs.HasKey("NoAdsAnymore"))
        {
            noAds = true;
        }
        // This must be assigned before SetupListeners runs, because the click and reward handlers
        // reach it through _firebaseAnalytics(), which just returns this field.
        fba = gameObject.GetComponent<fAnalyticsManager>();

        // Build index 0 plays a video 3.5 s after load unless ads were bought, and index 2 and up
        // prepare the banner. Index 1 is the only scene where CanShowOffer can return true.
        if (SceneManager.GetActiveScene().buildIndex == 0 && noAds == false)
        {
            StartCoroutine(ShowAdDelayed());
        }
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {

        }
        if (SceneManager.GetActiveScene().buildIndex >= 2)
        {
            if (noAds == false)
            {
                InitBanner();
            }
        }
        InitAdsOfferwall();

        SetupListeners();

        if (CanShowOffer())
        {
            
           StartCoroutine(ActivatePop());
        }

    }

    /// <summary>
    /// Opens the OfferPop menu a tenth of a second after Start, not during it.
    /// </summary>
    IEnumerator ActivatePop()
    {
        Debug.Log("CanShowOffer() == true, showing offer...");
        yield return new WaitForSeconds(0.1f);
        Menu.Instance.Activate("OfferPop");
    }

    bool CanShowOffer()
    {
        // This is game, just return false
        if (SceneManager.GetActiveScene().buildIndex != 1) {
            return false;
        }

        // Already completed the offer, prevent it from showing again
        if (PlayerPrefs.HasKey("popCompleted")) {
            return false;
        }

        // The counter advances on every check that gets this far, even when ads are off. Stored 0
        // shows the offer and stores 1; 1 stores 2 without showing; 2 shows and stores 3. So the
        // offer appears on the 1st, 3rd, 5th… visit until popCompleted is set.
        int popCheckCount = 0;
        if (PlayerPrefs.HasKey("popCheckCount")) {
            popCheckCount = PlayerPrefs.GetInt("popCheckCount");
        }
        Debug.Log("Current pop count num = " + popCheckCount);
        

        int newCount = 0;
        newCount = popCheckCount + 1;
        PlayerPrefs.SetInt("popCheckCount", newCount);

        if (popCheckCount == 0 || popCheckCount % 2 == 0) {
            if (AdManager.Instance.noAds == false) {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Video and rewarded ads are always prefetched. The offer wall is fetched only when the stored
    /// rotation value is 0, that is, when the next DisplayFlowAd call will show it.
    /// </summary>
    void InitAdsOfferwall()
    {
        HZVideoAd.Fetch();
        HZIncentivizedAd.Fetch();
        int ffa = GetFlowAd();
        if (ffa == 0)
        {
            HZOfferWallAd.Fetch();
        }
    }

    /// <summary>
    /// Both ShowBillingAd and ShowAd clear BillingHandler.shownAd right after requesting the video.
    /// The handler is looked up on demand through _billingHandler().
    /// </summary>
    public void ShowBillingAd()
    {
        HZVideoAd.Show();
        _billingHandler().shownAd = false;

    }

    public void ShowAd()
    {
        HZVideoAd.Show();
        _billingHandler().shownAd = false;
    }

    IEnumerator ShowAdDelayed()
    {
        HZVideoAd.Fetch();
        yield return new WaitForSeconds(3.5f);
        // The scene name is checked after the wait, so a scene change during the 3.5 s is taken
        // into account.
        if (SceneManager.GetActiveScene().name != "test_custom")
        {
            HZVideoAd.Show();
        }
    }

    public BillingHandler _billingHandler()
    {
        // Unity's bool conversion is false for a missing or destroyed handler, which triggers a
        // fresh lookup that may still return null.
        if (bh)
        {
            return bh;
        }
        bh = FindObjectOfType<BillingHandler>();
        return bh;
    }

    public fAnalyticsManager _firebaseAnalytics()
    {
        return fba;
    }

    public void showNonSkippableFromUI()
    {
        // Same delayed video as scene 0 uses at start, but without checking noAds.
        StartCoroutine(ShowAdDelayed());
    }



    public void ShowRewardedVideo()
    {
        HZIncentivizedAd.Show();
    }

    public void ShowRewardedVideoPop() {
        // This makes the rewarded completion handler pay the offer-popup reward when in build
        // index 1.
        startedPop = true;
        HZIncentivizedAd.Show();
    }

    public void ShowRewardedContinueVideo()
    {
        playerContinues = true;
        HZIncentivizedAd.Show();
    }

    /// <summary>
    /// All three billing views are hidden first. Passing one of them with state true leaves only
    /// that view visible; state false leaves none visible.
    /// </summary>
    public void ToggleBillingMenu(GameObject g, bool state)
    {
        billingViewStart.SetActive(false);
        billingViewOK.SetActive(false);
        billingViewNOK.SetActive(false);
        g.SetActive(state);
    }

    public void InitBanner()
    {
        // Ends with the banner hidden; ShowBanner reveals it later with the same null options.
        HZBannerAd.ShowWithOptions(null);
        HZBannerAd.Hide();
    }


    public void ShowBanner()
    {

        HZBannerAd.ShowWithOptions(null);
    }


    public void HideBanner()
    {
        HZBannerAd.Hide();
    }

    /// <summary>
    /// Counts calls in the stored GameSessions key and shows a tagged video on each multiple of
    /// step. With step 3, the 3rd, 6th and 9th calls show an ad, counting across launches. A step
    /// of zero makes the modulo throw, and noAds is not checked here.
    /// </summary>
    public void ShowInterstitialAtStep(int step)
    {
        if (PlayerPrefs.HasKey("GameSessions"))
        {
            gameSessions = PlayerPrefs.GetInt("GameSessions");
        }
        else
        {
            gameSessions = 0;
        }
        gameSessions += 1;
        PlayerPrefs.SetInt("GameSessions", gameSessions);
        if (gameSessions > 0)
        {
            if (gameSessions % step == 0)
            {
                HZVideoAd.ShowWithOptions(new HZShowOptions()
                {
                    Tag = "game_end_ad"
                });
            }
        }
    }

    /// <summary>
    /// Tags must match exactly, and an unknown tag shows nothing. The offer wall is opened so that
    /// it closes after the first click.
    /// </summary>
    public void ShowAdByType(string typeTag) {
        if (typeTag == "interstitial") {
            HZInterstitialAd.Show();
        }
        if (typeTag == "video")
        {
            HZVideoAd.Show();
        }
        if (typeTag == "rewardedVideo")
        {
            HZIncentivizedAd.Show();
        }
        if (typeTag == "offerwall")
        {
            HZOfferWallAd.ShowWithOptions(new HZOfferWallShowOptions()
            {
                ShouldCloseAfterFirstClick = true
            });
        }
    }

    public void FetchAdByType(string typeTag)
    {
        if (typeTag == "interstitial")
        {
            HZInterstitialAd.Fetch();
        }
        if (typeTag == "video")
        {
            HZVideoAd.Fetch();
        }
        if (typeTag == "rewardedVideo")
        {
            HZIncentivizedAd.Fetch();
        }
        if (typeTag == "offerwall")
        {
            HZOfferWallAd.Fetch();
        }
    }




    /// <summary>
    /// Registers one display listener per ad format. Each logs the state and reports clicks to
    /// analytics under a format label, and every other state is ignored. The offer wall also gets
    /// listeners for currency payouts and errors.
    /// </summary>
    void SetupListeners()
    {
        HZInterstitialAd.AdDisplayListener listener1 = delegate (string adState, string adTag)
        {
            Debug.Log(adState);
            if (adState.Equals("show"))
            {
            }
            if (adState.Equals("hide"))
            {
            }
            if (adState.Equals("click"))
            {
                _firebaseAnalytics().LogCustomClickEvent("interstitial");
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
        };
        HZInterstitialAd.SetDisplayListener(listener1);

        HZVideoAd.AdDisplayListener listener2 = delegate (string adState, string adTag)
        {
            Debug.Log(adState);
            if (adState.Equals("show"))
            {
            }
            if (adState.Equals("hide"))
            {
            }
            if (adState.Equals("click"))
            {
                _firebaseAnalytics().LogCustomClickEvent("video");
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
        };
        HZVideoAd.SetDisplayListener(listener2);

        HZIncentivizedAd.AdDisplayListener listener3 = delegate (string adState, string adTag)
        {
            Debug.Log(adState);
            if (adState.Equals("show"))
            {
            }
            if (adState.Equals("hide"))
            {
            }
            if (adState.Equals("click"))
            {
                _firebaseAnalytics().LogCustomClickEvent("rewarded");
            }
            if (adState.Equals("failed"))
            {
            }
            if (adState.Equals("available"))
            {
            }
            if (adState.Equals("fetch_failed"))
            {
            }
            if (adState.Equals("audio_starting"))
            {
            }
            if (adState.Equals("audio_finished"))
            {
            }
            // In build index 1, a popup-started video pays 1000 funds, logs offer completion,
            // returns to Main and clears startedPop; any other rewarded video there goes to
            // StoreManager. In every other scene, completion revives the player through
            // ContinueGame.
            if (adState.Equals("incentivized_result_complete"))
            {
                Debug.Log("incentivized_result_complete");
                if (SceneManager.GetActiveScene().buildIndex == 1) {
                    if (startedPop)
                    {
                        _firebaseAnalytics().LogOfferWallCompleteEvent();
                        StoreManager.Instance.AddFunds(1000);
                        Menu.Instance.Activate("Main");
                        startedPop = false;
                    }
                    else
                    {
                        StoreManager.Instance.BillingHandlerRewardedVideoSucceeded();
                    }
                }
                else {
                    playerContinues = true;
                    ContinueGame();
                }
               
                
              
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener3);

        HZOfferWallAd.AdDisplayListener listener4 = delegate (string adState, string adTag)
        {
            if (adState.Equals("show"))
            {

            }
            if (adState.Equals("hide"))
            {

            }
            if (adState.Equals("click"))
            {
                _firebaseAnalytics().LogCustomClickEvent("offerwall");
            }
            if (adState.Equals("failed"))
            {

            }
            if (adState.Equals("available"))
            {

            }
            if (adState.Equals("fetch_failed"))
            {

            }
            if (adState.Equals("audio_starting"))
            {

            }
            if (adState.Equals("audio_finished"))
            {

            }
        };
        HZOfferWallAd.SetDisplayListener(listener4);

        HZOfferWallAd.VirtualCurrencyResponseListener listener5 = delegate (VirtualCurrencyResponse response)
        {
            
            // The offer-wall currency delta is credited at most once, because nothing in this
            // class clears addedRewardFunds. The cast to int drops any fraction. The garage button
            // lookup is cached and expects one to exist.
            if (!addedRewardFunds)
            {
                StoreManager.Instance.AddFunds((int)response.DeltaOfCurrency);
                addedRewardFunds = true;
                if (gwb == null) {
                    gwb = FindObjectOfType<GarageWatchAdButton>();
                }
                gwb.Text = "OK, DONE";
            }
        };
        HZOfferWallAd.SetVirtualCurrencyResponseListener(listener5);

        HZOfferWallAd.VirtualCurrencyErrorListener listener6 = delegate (string errorMessage) {
            // A currency error returns to the Main menu without crediting anything.
            Menu.Instance.Activate("Main");
        };
        HZOfferWallAd.SetVirtualCurrencyErrorListener(listener6);
    }

    /// <summary>
    /// Cycles offer wall, then video, then interstitial. The stored value names the ad to show now,
    /// and the next value is written back first, wrapping 2 to 0. Example: stored 1 writes 2 and
    /// shows a video.
    /// </summary>
    public void DisplayFlowAd() {

        int flowAd = 0;
        if (PlayerPrefs.HasKey("AdFlowCounttt"))
        {
            flowAd = PlayerPrefs.GetInt("AdFlowCounttt");
        }
        else
        {
            flowAd = 0;
        }

        int newVal = flowAd + 1;
        if (newVal > 2) {
            newVal = 0;
        }
        PlayerPrefs.SetInt("AdFlowCounttt", newVal);

        Debug.Log("Showing ad; flow num = " + flowAd);


        if (flowAd == 0) {
            ShowAdByType("offerwall");
        }

        if (flowAd == 1)
        {
            ShowAdByType("video");
        }

        if (flowAd == 2)
        {
            ShowAdByType("interstitial");
        }
    }

    /// <summary>
    /// Reads the rotation counter without advancing it, giving the ad the next DisplayFlowAd call
    /// will show; returns 0 when nothing is stored.
    /// </summary>
    public int GetFlowAd()
    {

        int flowAd = 0;
        if (PlayerPrefs.HasKey("AdFlowCounttt"))
        {
            flowAd = PlayerPrefs.GetInt("AdFlowCounttt");
        }
        else
        {
            flowAd = 0;
        }


        return flowAd;
    }

    public void ContinueGame()
    {
        // Revives the player in place. It turns off the game-over watch-ad button and its
        // MenuText, restores physics and collisions, and re-enables active child renderers. It
        // then clears the score, refills durability, clears game-over and pause, restores time
        // scale 1 and switches to the Ingame menu.
        if (playerContinues)
        {
            if (gob == null)
            {
                gob = FindObjectOfType<GameOverWatchAdButton>();
            }

            gob.enabled = false;
            if (gob.GetComponent<MenuText>())
            {
                gob.GetComponent<MenuText>().enabled = false;
            }
            if (Car.PlayerInstance.GetComponent<Rigidbody>())
            {
                Car.PlayerInstance.GetComponent<Rigidbody>().isKinematic = false;
                Car.PlayerInstance.GetComponent<Rigidbody>().detectCollisions = true;
            }

            var carModels = Car.PlayerInstance.GetComponentsInChildren<Renderer>();
            foreach (var item in carModels)
            {
                item.enabled = true;
            }

            GameManager.Instance.ClearScore();
            Car.PlayerInstance.Durability = Car.PlayerInstance.MaxDurability;
            GameManager.Instance.GameOver = false;
            GameManager.Instance.Paused = false;
            Time.timeScale = 1f;
            Menu.Instance.Activate("Ingame");

        }
    }


    private void Update()
    {

    }

}
