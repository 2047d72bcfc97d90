/*
 * Drives the menu scenes through Player as a user would, clicking by visible text and sometimes by
 * screen position. It checks what is drawn, the loaded scene index, stored prefs, cash and log
 * lines. ToPremium and the base ToMain give two start points: a later start without the offer pop
 * and a first start past it. One test saves prefs to a file, resets the engine and reloads them to
 * show that settings survive a restart.
 */
using System.IO;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>The menu of a later start, where the offer pop stays away.</summary>
	static void ToPremium()
	{
		// A nonzero count makes the start look like a later one.
		PlayerPrefs.SetInt("popCheckCount", 1);
		Player.Load(0);
		Player.Wait(5);
	}

	[Fact]
	public void TheSplashCountsTheRunShowsTheInterstitialAndLoadsTheMenu()
	{
		Player.Load(0);
		Player.Frames(2);
		Assert.True(Shows("Loading: 90%"));
		Assert.Contains(Player.Drawn, c => c.Kind == "texture");
		// The splash counts each run, so a fresh start stores 1.
		Assert.Equal(1, PlayerPrefs.GetInt("runs"));
		// The interstitial video must not appear by 3.4 seconds but must appear by 3.6, while
		// scene 0 is still current; the menu, scene 1, follows a second later.
		Player.Wait(3.4f);
		Assert.False(Logged("HZVideoAd show"));
		Player.Wait(0.2f);
		Assert.True(Logged("HZVideoAd show"));
		Assert.Equal(0, Player.Current);
		Player.Wait(1);
		Assert.Equal(1, Player.Current);
	}

	[Fact]
	public void PremiumStaysUnpaidThroughTheTermsAndTheWait()
	{
		ToPremium();
		// Passing Screen as the message dumps what is drawn if the assertion fails.
		Assert.True(Shows("CONTINUE"), Screen);
		Click("BUY");
		Assert.True(Shows("Terms and conditions, screen 1 of 2"), Screen);
		Click("accept");
		Assert.True(Shows("Terms and conditions, screen 2 of 2"), Screen);
		Click("confirm");
		Assert.True(Shows("WAITING FOR THE PAYMENT..."), Screen);

		// Losing focus keeps the waiting screen; after focus returns, the wait ends back at PLAY
		// with premium still unpaid.
		Player.Focus(false);
		Player.Wait(1);
		Assert.True(Shows("WAITING FOR THE PAYMENT..."));
		Player.Focus(true);
		Player.Wait(7);
		Assert.True(Shows("PLAY"), Screen);
		Assert.False(MobivateManager.Instance.Premium);
		Assert.True(Logged("sendPaymentAction CONFIRM_TERMS"));
	}

	[Fact]
	public void DeclineClosesTheTermsAndContinueGoesToMain()
	{
		ToPremium();
		Click("BUY");
		Click("decline");
		Assert.True(Shows("BUY"));
		Assert.True(Logged("sendPaymentAction DECLINE_TERMS"));
		Click("CONTINUE");
		Assert.True(Shows("PLAY"));
	}

	[Fact]
	public void TheOfferPopOfTheFirstStartPaysForItsVideo()
	{
		Player.Load(0);
		Player.Wait(5);
		// The pop is clicked by position; no purchase may start from it.
		Player.Click(900, 290);
		Player.Frames(2);
		Assert.False(Logged("purchaseProduct"));
		Click("WATCH A VIDEO, GET $1,000");
		// The video adds 1000 to the starting 1000.
		Assert.Equal(2000, StoreManager.Instance.Cash);
		Assert.True(Shows("PLAY"));
		Assert.True(Logged("offerwall_popup_completed"));
	}

	[Fact]
	public void TheGarageSwitchesCarsShowsTheirCostAndKeepsALockedCarUnselected()
	{
		ToMain();
		Click("PLAY");
		Transform camera = GameObject.Find("Main Camera").transform;
		Player.Wait(1.5f);
		// The camera must centre on the first car to one decimal place.
		Assert.Equal(Garage.Instance.Cars[0].transform.position.x, camera.position.x, 1);
		Assert.True(Shows("$1000"));
		Assert.False(Shows("PREMIUM"));

		Click(">");
		Player.Wait(1.5f);
		Assert.True(Shows("$5000"));
		Assert.Equal(Garage.Instance.Cars[1].transform.position.x, camera.position.x, 1);
		Click(">");
		Assert.True(Shows("PREMIUM"));
		// The third car is premium, so showing it leaves the selected car at 0.
		Assert.Equal(0, GameInfo.Instance.SelectedCarIndex);
		Click(">");
		// With three cars, ">" from index 2 wraps to 0 and "<" from 0 wraps back to 2.
		Assert.Equal(0, Garage.Instance.CurrentCarIndex);
		Click("<");
		Assert.Equal(2, Garage.Instance.CurrentCarIndex);

		Click("FREE CASH");
		Assert.True(Shows("OK, DONE"));
		Click("BACK");
		Assert.True(Shows("OPTIONS"));
	}

	[Fact]
	public void TheChosenTypeAndTimeStartTheGameWithTheSelectedUnlockedCar()
	{
		ToMain();
		Click("PLAY");
		Click(">");
		Click("RACE");
		Click("ONE ON ONE");
		Click("NIGHT");
		Player.Frames(2);
		Assert.Equal(2, Player.Current);
		Assert.Equal(GameType.OneOnOne, GameInfo.Instance.GameType);
		Assert.Equal(TimeOfDay.Night, GameInfo.Instance.TimeOfDay);
		// The car shown after ">" is not selected, so the race starts with car 0.
		Assert.Equal(0, Car.PlayerInstance.Index);
	}

	[Fact]
	public void OptionsAndCashAreSavedForANewStart()
	{
		// A temporary prefs file lets the saved state outlive the Reset below.
		string file = Path.GetTempFileName();
		Player.LoadPrefs(file);
		ToMain();
		Click("OPTIONS");
		Click("SOUND");
		Click("MUSIC");
		Player.Click(570, 390);
		Player.Frames(2);
		StoreManager.Instance.AddFunds(500);

		// Reset clears the engine, so the scenes are set again before the same prefs file is
		// reloaded.
		Player.Reset();
		Player.Scenes = Scenes.All;
		Player.LoadPrefs(file);
		File.Delete(file);
		ToPremium();
		Click("CONTINUE");
		Click("OPTIONS");
		// The toggles changed before the restart must read back in this order.
		Assert.Equal(new[] { false, false, true, false }, Player.Drawn.Where(c => c.Kind == "toggle").Select(c => c.On));
		// 1000 starting cash plus the 500 added before the restart.
		Assert.Equal(1500, StoreManager.Instance.Cash);
		Assert.True(SoundManager.Instance.Source.mute);
	}

	[Fact]
	public void BuyingEndsUnpaidAndTheStoreVideoPays()
	{
		ToMain();
		Click("PLAY");
		Click("STORE");
		Click("CASH PACK $10,000");
		Assert.True(Shows("PURCHASE FAILED"));
		// After the failed purchase the store stays loading and falls back to a video ad; cash
		// stays at 1000.
		Assert.True(Menu.Instance.Loading);
		Assert.True(Logged("HZVideoAd show"));
		// The declined purchase must be reported exactly once.
		Assert.Single(Player.Log, l => l == "Kochava: Menu_Billing unavailable_purchase_declined NOT SUBSCRIBED");
		Assert.DoesNotContain(Player.Log, l => l.StartsWith("ERROR"));
		Assert.True(Logged("Facebook: fb_mobile_purchase"));
		Assert.Equal(1000, StoreManager.Instance.Cash);

		Player.Wait(2);
		Click("WATCH VIDEO FOR $5,000");
		// The store video pays 5000, giving 6000.
		Assert.Equal(6000, StoreManager.Instance.Cash);
		Assert.True(Shows("Added funds: + $5000"));
		Player.Wait(2);
		Click("BACK");
		Assert.True(Shows("RACE"));
	}

	[Fact]
	public void EscapeShowsExitAndReturns()
	{
		ToMain();
		Click("OPTIONS");
		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		// The first Escape only shows the exit prompt; the second returns to the options screen.
		Assert.True(Shows("PRESS BACK AGAIN TO RETURN"));
		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		Assert.True(Shows("SOUND"));
	}

	[Fact]
	public void TheInventoryClearsNoAdsAndARaisedPurchasePays()
	{
		PlayerPrefs.SetInt("NoAdsAnymore", 1);
		ToMain();
		// The inventory check at start removes the stored no-ads flag.
		Assert.False(PlayerPrefs.HasKey("NoAdsAnymore"));
		Assert.False(AdManager.Instance.noAds);

		Click("PLAY");
		Click("STORE");
		Click("CASH PACK $10,000");
		// Raising the success event directly stands for a completed purchase: it restores the flag
		// and adds 10000 to the 1000, giving 11000.
		GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = "cash_small", purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		Assert.True(PlayerPrefs.HasKey("NoAdsAnymore"));
		Assert.Equal(11000, StoreManager.Instance.Cash);
		Assert.True(Logged("Kochava: Menu_cash_small_purchase_completed SUBSCRIBED"));
		Assert.True(Logged("Mapstreet: install postback"));
	}
}
