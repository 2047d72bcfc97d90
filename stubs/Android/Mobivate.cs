// Stand-in for the Java side of Mobivate's carrier billing, reached through AndroidJavaObject: the
// Unity activity and the payment library. It answers as text, as the Java library does, for a premium
// app with the two-screen DOUBLEMO flow. It is a billing stand-in: the payment status is always UNPAID.
using UnityEngine;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static Activity currentActivity = new Activity();
	}

	public class Activity
	{
		public void runOnUiThread(AndroidJavaRunnable runnable) { runnable(); }
	}
}

namespace com.mobivate.unity
{
	public class MobivateUnityPayment
	{
		public void initializeLibrary(object activity) { Debug.Log("MobivateUnityPayment: initializeLibrary"); }
		public bool initPayment() { return true; }
		public bool initPayment(string paymentEvent) { return true; }
		public string getPaymentType() { return "PREMIUM"; }
		public string getPaymentFlow() { return "DOUBLEMO"; }
		public string getTermsAndConditionsScreenCount() { return "2"; }
		public string getTermsAndConditions(int screen) { return "Terms and conditions, screen " + screen + " of 2"; }
		public string getTermsAndConditionsShort(string item) { return "Terms for " + item; }
		public string getButtonText(string buttonType) { return buttonType; }
		public void trackEvent(string e, string p) { Debug.Log("MobivateUnityPayment: trackEvent " + e + " " + p); }
		public void sendPaymentAction(string action) { Debug.Log("MobivateUnityPayment: sendPaymentAction " + action); }
		public string getPaymentStatus() { return "UNPAID"; }
	}
}
