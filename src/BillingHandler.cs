/*
 * Handles in-app billing and passes results to AdManager and StoreManager. Start subscribes to the
 * static GoogleIABManager events and initialises billing, and a supported-billing event leads to
 * an inventory query. An inventory with no purchased items clears the stored no-ads flag.
 * BuySkuByIndex records the SKU in flight, so a matching success can turn ads off, report the
 * purchase, consume it and hide the banner; a failure may trigger one video ad. OnDestroy removes
 * the same handlers, so the static events stop reaching a destroyed instance.
 */
using System.Collections;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BillingHandler : MonoBehaviour
{
    [Header("Billing Variables")]
    public string billingPublicKey;
    public string[] skus;
    public bool isBillingSupported;
    public string purchasedSku;
    int purchasedSkuIndex;
    public int sceneIndex;


    /// <summary>
    /// Guards the failure handler so one failed purchase requests one billing video; AdManager's
    /// ShowBillingAd and ShowAd set it back to false.
    /// </summary>
    public bool shownAd;

    private void Start()
    {
        GoogleIABManager.billingSupportedEvent += GoogleIABManager_billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += GoogleIABManager_billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += GoogleIABManager_queryInventorySucceededEvent;
        GoogleIABManager.purchaseFailedEvent += GoogleIABManager_purchaseFailedEvent;
        GoogleIABManager.purchaseSucceededEvent += GoogleIABManager_purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += GoogleIABManager_consumePurchaseSucceededEvent;

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        GoogleIAB.init(billingPublicKey);

    }

    private void OnDestroy()
    {
        GoogleIABManager.billingSupportedEvent -= GoogleIABManager_billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= GoogleIABManager_billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= GoogleIABManager_queryInventorySucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= GoogleIABManager_purchaseFailedEvent;
        GoogleIABManager.purchaseSucceededEvent -= GoogleIABManager_purchaseSucceededEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= GoogleIABManager_consumePurchaseSucceededEvent;
    }

    private void GoogleIABManager_consumePurchaseSucceededEvent(GooglePurchase obj)
    {

    }

    private void GoogleIABManager_purchaseSucceededEvent(GooglePurchase obj)
    {
        // Only the SKU requested through BuySkuByIndex is acted on; success events for other
        // products are ignored.
        if (obj.productId == purchasedSku)
        {
            PlayerPrefs.SetInt("NoAdsAnymore", 1);

            // mapstreet attribution code
            Debug.Log("Attribute install to mapstreet!");
            AttributionMapstreet attributeMap = new AttributionMapstreet();
            attributeMap.trackInstallPostback();




            AdManager.Instance._firebaseAnalytics().LogPurchase(purchasedSku);
            StoreManager.Instance.BillingHandler_PurchaseSucceeded(purchasedSkuIndex, purchasedSku);
            // Consuming after granting lets the same SKU be bought again.
            ConsumeSkuProduct();
            if (AdManager.Instance)
            {
                AdManager.Instance.HideBanner();
            }
        }
    }

    private void GoogleIABManager_purchaseFailedEvent(string arg1, int arg2)
    {

        // purchase has been cancelled, show video ad
        if (AdManager.Instance)
        {
            // The video plays only while ads are enabled; the decline is logged and StoreManager
            // is notified in every case.
            if (AdManager.Instance.noAds == false)
            {
                if (shownAd == false)
                {
                    shownAd = true;
                    AdManager.Instance.ShowBillingAd();
                }
            }
        }

        AdManager.Instance._firebaseAnalytics().LogPurchaseDeclined(arg1);
        StoreManager.Instance.BillingHandler_PurchaseFailed();
    }

    private void GoogleIABManager_queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        int count = 0;
        // Only items in Purchased state count, so an empty list or only non-purchased items gives
        // 0 and turns ads back on.
        foreach (var item in purchases)
        {
            if (item.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
            {
                count++;
            }
        }

        if (count == 0)
        {
            PlayerPrefs.DeleteKey("NoAdsAnymore");
            AdManager.Instance.noAds = false;
        }

    }

    private void GoogleIABManager_billingNotSupportedEvent(string obj)
    {
        isBillingSupported = false;
    }

    private void GoogleIABManager_billingSupportedEvent()
    {
        isBillingSupported = true;
        StartCoroutine(QuerySkusDelayed());
    }

    IEnumerator QuerySkusDelayed()
    {
        // The flag is checked again after the short wait, so a not-supported event arriving in
        // between cancels the query.
        yield return new WaitForSeconds(0.1f);
        if (isBillingSupported)
        {
            QuerySkus();
        }
    }

    void QuerySkus()
    {
        GoogleIAB.queryInventory(skus);
    }


    private void Update()
    {

    }

    public void BuySkuByIndex(int skuIndex)
    {
        // An out-of-range index throws before anything is recorded. The index and SKU are stored
        // after the request so the success handler can match the result.
        GoogleIAB.purchaseProduct(skus[skuIndex]);
        purchasedSkuIndex = skuIndex;
        purchasedSku = skus[skuIndex];
    }

    public void ConsumeSkuProduct()
    {
        if (purchasedSku != string.Empty)
        {
            GoogleIAB.consumeProduct(purchasedSku);
        }
    }


    public void BackToLastRoom()
    {

    }

    public void SetBackToMenu(GameObject g)
    {
    }
    public void SetBackToRoom(string room)
    {
    }

}
