/*
 * Builds the first scene: a splash that loads Menu after a 4-second delay, the Managers object
 * with store, game info, sound, music and payment components, and the ads object.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void BuildSplash()
	{
		GameObject splash = Make("Splash");
		splash.AddComponent<SplashLogo>().Logo = new Texture2D(500, 211);
		SplashLoading loading = splash.AddComponent<SplashLoading>();
		loading.Delay = 4;
		loading.Rect = Row(440, 620, 400, 50);
		loading.SceneToLoad = "Menu";
		splash.AddComponent<StartUp>();

		GameObject managers = Make("Managers");
		// GameInfo calls DontDestroyOnLoad on this object, so every component on Managers lasts
		// across loads.
		StoreManager store = managers.AddComponent<StoreManager>();
		store.StartingCash = 1000;
		store.FundsOnShare = 5000;
		store.PurchasingMessage = "PURCHASING...";
		store.PurchaseCompleteMessage = "PURCHASE COMPLETE";
		store.PurchaseFailedMessage = "PURCHASE FAILED";
		store.BillingNotSupportedMessage = "BILLING NOT SUPPORTED";
		store.RewardedCompleteMessage = "Added funds: + $5000";
		// The amounts match the three cash pack names, followed by 0 and 0 for the next two items.
		store.ItemFunds = new List<int> { 10000, 50000, 150000, 0, 0 };
		managers.AddComponent<GameInfo>();
		SoundManager sound = managers.AddComponent<SoundManager>();
		sound.Click = Clip("Click");
		sound.Coin = Clip("Coin");
		sound.Woosh = Clip("Woosh");
		sound.DoorClose = Clip("Door Close");
		sound.Crashes = new[] { Clip("Crash 1"), Clip("Crash 2") };
		managers.AddComponent<MusicManager>().Track = Clip("Music");
		managers.AddComponent<MobivateManager>();

		BuildAds();
	}
}
