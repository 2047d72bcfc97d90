// Stand-in for the Heyzap ads SDK. No ad network is reached: a fetch reports "available", and an ad
// that is shown plays out at once, as if watched to the end. The offer wall pays no currency, since
// no offer can be completed on this machine. Every call is logged.
using UnityEngine;

namespace Heyzap
{
	public class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public delegate void NetworkCallbackListener(string network, string callback);

		public static void Start(string publisherId, int flags) { Debug.Log("Heyzap: Start(" + publisherId + ")"); }
		public static void ShowMediationTestSuite() { Debug.Log("Heyzap: ShowMediationTestSuite"); }
	}

	public class HZShowOptions
	{
		public string Tag = "default";
	}

	public class HZOfferWallShowOptions : HZShowOptions
	{
		public bool ShouldCloseAfterFirstClick;
	}

	public class HZBannerShowOptions { }

	public class VirtualCurrencyResponse
	{
		public float DeltaOfCurrency;
	}

	/// <summary>What every ad format shares; each format keeps its own listener.</summary>
	public class HZAd<T>
	{
		public delegate void AdDisplayListener(string adState, string adTag);
		static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

		protected static void Tell(string state, string tag)
		{
			Debug.Log("Heyzap: " + typeof(T).Name + " " + state + " (" + tag + ")");
			listener?.Invoke(state, tag);
		}

		public static void Fetch() { Tell("available", "default"); }
		public static void Show() { ShowWithOptions(new HZShowOptions()); }

		public static void ShowWithOptions(HZShowOptions options)
		{
			Tell("show", options.Tag);
			if (typeof(T) == typeof(HZIncentivizedAd))
				Tell("incentivized_result_complete", options.Tag);
			Tell("hide", options.Tag);
			if (typeof(T) == typeof(HZOfferWallAd))
				HZOfferWallAd.Pay();
		}
	}

	public class HZInterstitialAd : HZAd<HZInterstitialAd> { }

	public class HZVideoAd : HZAd<HZVideoAd> { }

	public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }

	public class HZOfferWallAd : HZAd<HZOfferWallAd>
	{
		public delegate void VirtualCurrencyResponseListener(VirtualCurrencyResponse response);
		public delegate void VirtualCurrencyErrorListener(string errorMessage);
		static VirtualCurrencyResponseListener currencyListener;

		public static void SetVirtualCurrencyResponseListener(VirtualCurrencyResponseListener l) { currencyListener = l; }
		public static void SetVirtualCurrencyErrorListener(VirtualCurrencyErrorListener l) { }

		internal static void Pay()
		{
			Debug.Log("Heyzap: offer wall currency earned: 0");
			currencyListener?.Invoke(new VirtualCurrencyResponse { DeltaOfCurrency = 0 });
		}
	}

	public class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options) { Debug.Log("Heyzap: banner shown"); }
		public static void Hide() { Debug.Log("Heyzap: banner hidden"); }
	}
}
