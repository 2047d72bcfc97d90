/*
 * Reports gameplay and monetization events to Kochava and, for most of them, to Facebook App
 * Events as well. Start registers the Kochava attribution callback and caches the active scene
 * name that prefixes many Kochava event names. Facebook is initialized only in build scene 0, so
 * later Facebook calls assume the game started there. Other game code calls the public Log
 * methods. For Facebook, GetLogParams wraps each event's name into content id, description and
 * success fields.
 */
using Facebook.Unity;
using Kochava;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class fAnalyticsManager : MonoBehaviour
{

    void Start()
    {
        Tracker.SetAttributionHandler(kAttributionHandler);
        // If a Log method runs before Start, sceneName is still null, and the concatenated event
        // names then begin with the underscore.
        sceneName = SceneManager.GetActiveScene().name;

        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            StartCoroutine(InitFacebookDelayed());
        }
    }

    IEnumerator InitFacebookDelayed()
    {
        // FB.Init waits half a second after the first scene starts.
        yield return new WaitForSeconds(0.5f);
        FB.Init();
    }

    public void LogWatchedVideoEventToFirebase()
    {
        // Reports only to Kochava, as an AdView event with a fixed name.
        Tracker.SendEvent(new Kochava.Event(Kochava.EventType.AdView) { name = "Video ad - billing NOK" });
    }


    public void kAttributionHandler(string attributionData)
    {
        Debug.Log("Attribution data: " + attributionData);
    }

    /// <summary>
    /// Increments a session counter that is persisted in PlayerPrefs and starts at 0 when absent.
    /// The event fires when the count is a multiple of step; with step 5 it fires on calls 5, 10,
    /// 15 and so on. A step of 0 throws DivideByZeroException at the modulo.
    /// </summary>
    public void LogUsage(int step)
    {

        int sessions = 0;
        if (PlayerPrefs.HasKey("GameSessions"))
        {
            sessions = PlayerPrefs.GetInt("GameSessions");
        }
        else
        {
            sessions = 0;
        }

        sessions = sessions + 1;

        PlayerPrefs.SetInt("GameSessions", sessions);

        if (sessions > 0 && (sessions % step == 0))
        {
            Tracker.SendEvent("opened_5_min", "COMPLETED");
        }

    }

    public void LogRating()
    {
        Tracker.SendEvent("mainmenu_rate_game_clicked", "CLICKED");
    }

    public void LogLevelComplete(string level)
    {
        // For scene "Game" and level "3", Kochava gets "Game_3_level_completed". Facebook gets the
        // unprefixed "3_level_completed" under fb_mobile_rate with value 1.
        Tracker.SendEvent(sceneName + "_" + level + "_level_completed", "COMPLETED");
        FB.LogAppEvent(
        "fb_mobile_rate",
        1.0f,
        GetLogParams(level + "_level_completed", level + "_level_completed", "COMPLETED")
        );
    }

    public void LogPurchase(string item)
    {
        Tracker.SendEvent(sceneName + "_" + item + "_purchase_completed", "SUBSCRIBED");
       
        FB.LogAppEvent(
       "fb_mobile_purchase",
       1.0f,
       GetLogParams(item + "_purchase_completed", item + "_purchase_completed", "SUBSCRIBED")
       );
        
    }

    public void LogPurchaseDeclined(string item)
    {
        // Uses the same Facebook event name as a completed purchase; only the success field "NOT
        // SUBSCRIBED" and the id tell them apart.
        Tracker.SendEvent(sceneName + "_" + item + "_purchase_declined", "NOT SUBSCRIBED");
        
        FB.LogAppEvent(
       "fb_mobile_purchase",
       1.0f,
       GetLogParams(item + "_purchase_declined", item + "_purchase_declined", "NOT SUBSCRIBED")
       );
        
    }

    public void LogCustomClickEvent(string eventName) 
    {
        Tracker.SendEvent(sceneName + "_" + eventName + "_clicked", "CLICKED");
        

        FB.LogAppEvent(
        "fb_mobile_content_view",
        1.0f,
        GetLogParams(eventName + "_clicked", eventName + "_clicked", "CLICKED")
      
        );
        
    }

    public void LogOfferWallCompleteEvent() 
    {
        // Uses a fixed name with no scene prefix, unlike the click and purchase events.
        Tracker.SendEvent("offerwall_popup_completed", "COMPLETED");

        FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
        GetLogParams("offerwall_popup_completed", "offerwall_popup_completed", "COMPLETED")
        );
        
    }

    /// <summary>
    /// The bands do not overlap, so a call sends at most one milestone; 250 sends gen_200, and
    /// anything under 150 sends nothing. Every call in a band sends that band's event again,
    /// because nothing records that it was already sent.
    /// </summary>
    public void LogCoinProgress(int currentTotalCoins) 
    {
        if (currentTotalCoins > 149 && currentTotalCoins < 200)
        {
            Tracker.SendEvent("gen_150", "COMPLETED");
            
            FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
        GetLogParams("gen_150", "gen_150", "COMPLETED")
        );
        }

        if (currentTotalCoins > 199 && currentTotalCoins < 300)
        {
            Tracker.SendEvent("gen_200", "COMPLETED");

            FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
        GetLogParams("gen_200", "gen_200", "COMPLETED")
        );
        }

        if (currentTotalCoins > 299 && currentTotalCoins < 400)
        {
            Tracker.SendEvent("gen_300", "COMPLETED");
           
            FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
        GetLogParams("gen_300", "gen_300", "COMPLETED")
        );
        }

        if (currentTotalCoins > 399 && currentTotalCoins < 500)
        {
            Tracker.SendEvent("gen_400", "COMPLETED");
            
            FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
       GetLogParams("gen_400", "gen_400", "COMPLETED")
        );
        }

        if (currentTotalCoins > 499 && currentTotalCoins < 1000)
        {
            Tracker.SendEvent("gen_500", "COMPLETED");

            FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
        GetLogParams("gen_500", "gen_500", "COMPLETED")
        );
        }

        // The top band has no upper bound.
        if (currentTotalCoins > 999)
        {
            Tracker.SendEvent("gen_1000", "COMPLETED");
            
            FB.LogAppEvent(
        "fb_mobile_achievement_unlocked",
        1.0f,
        GetLogParams("gen_1000", "gen_1000", "COMPLETED")
        );
        }
    }

    /// <summary>
    /// Maps the three strings to Facebook's standard content id, description and success parameter
    /// keys.
    /// </summary>
    public Dictionary<string, object> GetLogParams(string cId, string cDsc, string sCss) 
    {
        return new Dictionary<string, object>(){

            {"fb_content_id", cId},
            {"fb_description", cDsc},
            {"fb_success", sCss}
        };
    }

    string sceneName;

    const int kMaxLogSize = 16382;
    string logText = string.Empty;

}
