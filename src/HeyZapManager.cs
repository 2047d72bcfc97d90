/*
 * Starts the Heyzap ad SDK with the publisher key set in the inspector and immediately opens its
 * mediation test suite.
 */
using UnityEngine;
using Heyzap;

public class HeyZapManager : MonoBehaviour
{
    //DEFINE THIS AND THIS ONLY!
    public string appKey = "YOUR_HEYZAP_PUBLISHER_ID";

    /// <summary>
    /// Writes a log line only when a network reports the "logging_impression" callback.
    /// </summary>
    private HeyzapAds.NetworkCallbackListener networkCallbackListner = new HeyzapAds.NetworkCallbackListener((network, callback) =>
    {
        if (callback.Equals("logging_impression"))
        {
            Debug.Log("The " + network + " logged impression...");
        }
    });

    static HeyzapAds.NetworkCallbackListener client;

    void Start()
    {
        //Initialize Heyzap
        HeyzapAds.Start(appKey, HeyzapAds.FLAG_NO_OPTIONS);

        HeyzapAds.ShowMediationTestSuite();
    }

    
}
