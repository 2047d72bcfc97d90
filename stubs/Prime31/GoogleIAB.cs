// Stand-in for Prime31's Google in-app billing plugin. It is a store that answers unpaid: billing is
// supported, the inventory holds no purchases, and every purchase fails. The manager's events are
// public static fields, so a test can raise a purchase itself.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased }
		public string productId;
		public GooglePurchaseState purchaseState;
	}

	public class GoogleSkuInfo
	{
		public string productId;
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<GooglePurchase> consumePurchaseSucceededEvent;
	}

	public static class GoogleIAB
	{
		public static void init(string publicKey)
		{
			Debug.Log("GoogleIAB: init");
			GoogleIABManager.billingSupportedEvent?.Invoke();
		}

		public static void queryInventory(string[] skus)
		{
			Debug.Log("GoogleIAB: queryInventory " + string.Join(",", skus));
			GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		}

		public static void purchaseProduct(string sku)
		{
			Debug.Log("GoogleIAB: purchaseProduct " + sku);
			GoogleIABManager.purchaseFailedEvent?.Invoke("Billing unavailable", 3);
		}

		public static void consumeProduct(string sku) { Debug.Log("GoogleIAB: consumeProduct " + sku); }
	}
}
