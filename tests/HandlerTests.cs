/*
 * Plays the game's scenes through the shared Player harness and checks the effects of messages
 * sent to the "MobivatePayment" and "Ads" objects. Each test reaches a start point, either the
 * test scene or ToMain's Main screen, then sends messages. It judges the result by console texts,
 * log lines, PlayerPrefs keys and store cash. Count supplies occurrence numbers where Logged only
 * gives presence, so several tests compare counts taken before and after a call.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HandlerTests : Play
{
	/// <summary>
	/// A bare component that implements IGenericProperty, so the extension methods have a real
	/// interface implementation to find and a class type to refuse.
	/// </summary>
	class Property : MonoBehaviour, IGenericProperty
	{
		public string propertyName
		{
			get { return "speed"; }
		}
	}

	/// <summary>
	/// Counts the log lines that contain the text rather than only testing presence, for assertions
	/// that need an exact number of occurrences.
	/// </summary>
	static int Count(string line)
	{
		return Player.Log.Count(l => l.Contains(line));
	}

	[Fact]
	public void TheTestSceneStartsHeyzapAndWritesThePaymentAnswersToItsConsole()
	{
		// Scene 3 is the test scene; two frames let its start-up code run before the log is
		// checked.
		Player.Load(3);
		Player.Frames(2);
		Assert.True(Logged("Heyzap: Start(test-publisher-key)"));
		Assert.True(Logged("Heyzap: ShowMediationTestSuite"));

		Player.Send("MobivatePayment", "InitializeLibrary");
		Player.Send("MobivatePayment", "GetTermsAndConditions", 1);
		// Texts holds only the latest answer, since each single-element comparison passes after a
		// new message.
		Assert.Equal(new[] { "Terms and conditions, screen 1 of 2" }, Player.Texts());
		// The one argument carries both values split on the semicolon, giving "cat" and "act".
		Player.Send("MobivatePayment", "TrackEvent", "cat;act");
		Assert.Equal(new[] { "TrackEvent(cat, act)" }, Player.Texts());
		Assert.True(Logged("MobivateUnityPayment: trackEvent cat act"));
		Player.Send("MobivatePayment", "SendPaymentActionConfirm");
		Assert.True(Logged("MobivateUnityPayment: sendPaymentAction CONFIRM_TERMS"));
		Player.Send("MobivatePayment", "GetPaymentStatus");
		Assert.Equal(new[] { "UNPAID" }, Player.Texts());
	}

	[Fact]
	public void TheAdHandlersShowAndFetchEachType()
	{
		ToMain();
		Click("PLAY");
		foreach (string type in new[] { "interstitial", "video", "rewardedVideo" })
		{
			Player.Send("Ads", "FetchAdByType", type);
			Player.Send("Ads", "ShowAdByType", type);
		}
		Assert.Equal(1, Count("HZInterstitialAd available"));
		Assert.Equal(1, Count("HZInterstitialAd show"));
		Assert.Equal(1, Count("HZIncentivizedAd show"));
		// Starting cash is 1000, so 6000 means the rewarded video added 5000.
		Assert.Equal(6000, StoreManager.Instance.Cash);

		Player.Send("Ads", "ShowBanner");
		Player.Send("Ads", "HideBanner");
		Assert.True(Logged("Heyzap: banner shown"));
		Assert.True(Logged("Heyzap: banner hidden"));

		// Earlier steps can already have logged video shows, so the check is relative to this
		// count.
		int videos = Count("HZVideoAd show");
		Player.Send("Ads", "showNonSkippableFromUI");
		Player.Wait(3.6f);
		Assert.Equal(videos + 1, Count("HZVideoAd show"));
	}

	[Fact]
	public void TheFlowAdTurnsThroughOfferWallVideoAndInterstitial()
	{
		ToMain();
		Click("PLAY");
		// The flow turns through three ad types, so the fourth call wraps back to the offer wall.
		foreach (string ad in new[] { "HZOfferWallAd show", "HZVideoAd show", "HZInterstitialAd show", "HZOfferWallAd show" })
		{
			int before = Count(ad);
			Player.Send("Ads", "DisplayFlowAd");
			Assert.Equal(before + 1, Count(ad));
		}
		// After four calls the stored counter is 4 mod 3, which is 1.
		Assert.Equal(1, PlayerPrefs.GetInt("AdFlowCounttt"));
		Player.Frame();
		Assert.True(Shows("OK, DONE"));
	}

	[Fact]
	public void TheGameEndAdAndTheUsageEventComeOnEveryStepthCall()
	{
		ToMain();
		for (int i = 1; i <= 6; i++)
		{
			Player.Send("Ads", "ShowInterstitialAtStep", 3);
			// Integer division makes the expected count 0 for calls 1 and 2, 1 for calls 3 to 5
			// and 2 for call 6, so one ad comes per third call.
			Assert.Equal(i / 3, Count("HZVideoAd show (game_end_ad)"));
		}

		// Clearing the stored session count makes the five calls start from nothing.
		PlayerPrefs.DeleteKey("GameSessions");
		for (int i = 1; i <= 5; i++)
			Player.Send("Ads", "LogUsage", 5);
		Assert.Equal(1, Count("Kochava: opened_5_min COMPLETED"));
	}

	[Fact]
	public void CoinProgressSendsTheBandItFallsIn()
	{
		ToMain();
		Player.Send("Ads", "LogCoinProgress", 149);
		// Below 150 no band is reported.
		Assert.False(Logged("gen_"));
		// Each value maps to the highest band at or below it, for example 299 to gen_200 and 999
		// to gen_500.
		foreach (var band in new[] { (150, "gen_150"), (299, "gen_200"), (999, "gen_500"), (100000, "gen_1000") })
		{
			Player.Send("Ads", "LogCoinProgress", band.Item1);
			Assert.Equal("Kochava: " + band.Item2 + " COMPLETED", Player.Log.Last(l => l.StartsWith("Kochava")));
		}
		// Four values give four band events, so each call sends exactly one.
		Assert.Equal(4, Count("Kochava: gen_"));
		Assert.True(Logged("Facebook: fb_mobile_achievement_unlocked 1 fb_content_id=gen_1000"));
	}

	[Fact]
	public void ABillingButtonBuysItsSkuAndTheLevelEventIsReported()
	{
		ToMain();
		// Index 1 buys the medium cash SKU; the purchase fails in the harness, and the store
		// message shows that.
		Player.Send("Ads", "BuySkuByIndex", 1);
		Assert.True(Logged("GoogleIAB: purchaseProduct cash_medium"));
		Assert.Equal("PURCHASE FAILED", StoreManager.Instance.Message);

		Player.Send("Ads", "LogLevelComplete", "3");
		Assert.True(Logged("Kochava: Menu_3_level_completed COMPLETED"));
		Assert.True(Logged("Facebook: fb_mobile_rate 1 fb_content_id=3_level_completed"));
	}

	[Fact]
	public void UnityExtensionsFindComponentsByInterfaceAndRefuseOtherTypes()
	{
		GameObject holder = new GameObject("Holder");
		Property property = holder.AddComponent<Property>();
		Assert.Same(property, holder.transform.GetInterface<IGenericProperty>());
		Assert.Equal(new[] { property }, holder.transform.GetInterfaces<IGenericProperty>());

		// A class type is refused: the single lookup gives null, the plural one an empty result,
		// and each logs one warning, so the count is 2.
		Assert.Null(holder.transform.GetInterface<Property>());
		Assert.Empty(holder.transform.GetInterfaces<Property>());
		Assert.Equal(2, Count("Property: is not an actual interface!"));
	}
}
