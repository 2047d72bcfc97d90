/*
 * Holds the player's cash in a singleton that survives scene loads, writing it to PlayerPrefs
 * under "cash" after every change. Purchase, failure and rewarded-video callbacks set Message and
 * mark the menu as loading; a coroutine clears that flag two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoreManager : MonoBehaviour
{	
	public static StoreManager Instance;
	
	public int FundsOnShare = 5000;
	public int StartingCash;
	public int Cash;
	public int AddedCash;
	public bool Clear;
	
	public string Message;
	public string PurchasingMessage;
	public string PurchaseCompleteMessage;
	public string PurchaseFailedMessage;
	public string BillingNotSupportedMessage;
    public string RewardedCompleteMessage = "Added funds: + $100";

    public List<int> ItemFunds;
	
	[Header("Android IAP")]
	public bool AndroidBillingSupported;
	public string AndroidPublicKey;
	public List<string> AndroidItemIdentifiers;
	
	public string CashString
	{
		get { return "$" + Cash.ToString("#0"); }
	}

    private void Awake()
	{
		// The first instance wins; any later copy destroys itself so only one wallet exists.
		if (Instance == null)
		{
			Instance = this;
			
			DontDestroyOnLoad(gameObject);
			
			// Clear wipes every PlayerPrefs key, not just cash, before cash is loaded.
			if (Clear)
			{
				PlayerPrefs.DeleteAll();
			}
            // Falls back to StartingCash when nothing is saved; AddFunds then adds AddedCash and
            // saves.
            Cash = PlayerPrefs.GetInt("cash", StartingCash);
            AddFunds(AddedCash);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	private void Start()
	{
	}
	
	public void AddFunds(int funds)
	{
		Cash += funds;
		
		PlayerPrefs.SetInt("cash", Cash);
		
		PlayerPrefs.Save();
	}
	
	public bool RemoveFunds(int funds)
	{
		// Returns false and leaves Cash unchanged when funds exceed it, e.g. Cash 100, funds 150.
		if (Cash < funds)
		{
			return false;
		}
		
		Cash -= funds;
		
		PlayerPrefs.SetInt("cash", Cash);
		
		PlayerPrefs.Save();
		
		return true;
	}
	
	public void BillingHandler_PurchaseSucceeded(int index, string skuName)
	{
		Menu.Instance.Loading = true;

        // A successful purchase also unlocks levels 2 and 3, then credits ItemFunds at the
        // purchase index.
        PlayerPrefs.SetInt("LevelUnlocked_2", 1);
        PlayerPrefs.SetInt("LevelUnlocked_3", 1);
        AddFunds(ItemFunds[index]);


        Message = PurchaseCompleteMessage;
		
		StartCoroutine(DelayLoading());
	}
	
	public void BillingHandler_PurchaseFailed()
	{
		Menu.Instance.Loading = true;

        Message = PurchaseFailedMessage;
		
		StartCoroutine(DelayLoading());
	}

    public void BillingHandlerRewardedVideoSucceeded()
    {
        Menu.Instance.Loading = true;
        // Credits FundsOnShare, while the message text is a separate field.
        AddFunds(FundsOnShare);
        Message = RewardedCompleteMessage;

        AdManager.Instance._firebaseAnalytics().LogWatchedVideoEventToFirebase();

        StartCoroutine(DelayLoading());
    }

    IEnumerator DelayLoading()
	{
		yield return new WaitForSeconds(2.0f);
		
		Menu.Instance.Loading = false;
	}
}
