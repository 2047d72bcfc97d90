/*
 * Wraps a native Java payment object behind static methods. InitializeLibrary creates that object
 * from the current Unity activity and keeps it in lib, and each public call logs and then forwards
 * to a matching Android helper. The helpers call the Java object by method name and turn its
 * string answers into the enums declared here. While lib is null they return fixed fallbacks
 * (false, UNKNOWN, UNPAID, -1 or an empty string) instead of touching Java, so InitializeLibrary
 * has to run first for any real answer.
 */
using System;
using UnityEngine;

namespace cydarel.Plugins.MobivatePayment {
	public enum PaymentAction {
		ACCEPT_TERMS,
		CONFIRM_TERMS,
		DECLINE_TERMS
	};

	public enum PaymentFlow {
		SINGLEMO,
		DOUBLEMO,
		UNKNOWN
	};

	public enum PaymentStatus {
		PAID,
		UNPAID,
		WAIT_ON_DOI
	};

	public enum PaymentType {
		FREE,
		PREMIUM,
		FREEMIUM,
		UNKNOWN
	};

	public static class MobivatePaymentNative {
		#region Android Methods
		/// <summary>
		/// Shared handle to the Java payment object, null until initializeLibraryAndroid runs;
		/// every Android helper checks it before calling into Java.
		/// </summary>
		private static AndroidJavaObject lib;

		private static void initializeLibraryAndroid() {
			Debug.Log ("Mobivate: initializeLibraryAndroid");
			// Reads UnityPlayer's static currentActivity so the Java object can be given the
			// running Android activity.
			AndroidJavaClass up_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject mActivity = up_class.GetStatic<AndroidJavaObject>("currentActivity");
			// lib is assigned before initializeLibrary is called on it, so Initialized already
			// reports true even if that Java call throws.
			lib = new AndroidJavaObject ("com.mobivate.unity.MobivateUnityPayment");
			lib.Call ("initializeLibrary", new object[]{mActivity});
		}

		private static bool initPaymentAndroid() {
			Debug.Log ("Mobivate: initPaymentAndroid");
			if (lib != null) {
				// Returns the Java method's boolean as is; false is also the answer when there is
				// no library.
				return lib.Call<bool> ("initPayment");
			}
			return false;
		}

		private static bool initPaymentAndroid(string paymentEvent) {
			Debug.Log ("Mobivate: initPaymentAndroid(" + paymentEvent + ")");
			if (lib != null) {
				// Same as the parameterless overload, but passes the event name as the Java
				// method's single string argument.
				return lib.Call<bool> ("initPayment", new object[]{paymentEvent});
			}
			return false;
		}

		private static PaymentType getPaymentTypeAndroid() {
			Debug.Log ("Mobivate: getPaymentTypeAndroid");
			if (lib != null) {
				string result = lib.Call<string> ("getPaymentType");
				// Parsing ignores case, so "premium" maps to PREMIUM; text naming no member, or
				// null, makes Enum.Parse throw instead of yielding UNKNOWN.
				return (PaymentType) Enum.Parse(typeof(PaymentType), result, true);
			}
			return PaymentType.UNKNOWN;
		}

		private static PaymentFlow getPaymentFlowAndroid() {
			Debug.Log ("Mobivate: getPaymentFlowAndroid");
			if (lib != null) {
				string result = lib.Call<string> ("getPaymentFlow");
				// Unlike the type and status helpers, this parse is case-sensitive: "DOUBLEMO"
				// parses but "doublemo" throws ArgumentException.
				return (PaymentFlow) Enum.Parse(typeof(PaymentFlow), result);
			}
			return PaymentFlow.UNKNOWN;
		}

		private static int getTermsAndConditionsScreenCountAndroid() {
			Debug.Log ("Mobivate: getTermsAndConditionsScreenCountAndroid");
			if (lib != null) {
				int result = 0;
				string termsAndConditionsScreenCount = lib.Call<string> ("getTermsAndConditionsScreenCount");
				// The count arrives as text. TryParse turns "2" into 2, while non-numeric text or
				// null falls through to -1, the same value returned without a library, so any
				// negative result means no usable count.
				if (Int32.TryParse (termsAndConditionsScreenCount, out result)) {
					return result;
				}
			}
			return -1;
		}

		private static string getTermsAndConditionsAndroid(int screen) {
			Debug.Log ("Mobivate: getTermsAndConditionsAndroid");
			if (lib != null) {
				// The screen index is passed through unchanged as the Java method's int argument.
				return lib.Call<string> ("getTermsAndConditions", new object[]{screen});
			}
			// An empty string rather than null when lib is missing, here and in the short-terms
			// and button-text helpers, so callers get displayable text either way.
			return String.Empty;
		}

		private static string getTermsAndConditionsShortAndroid(string item) {
			Debug.Log ("Mobivate: getTermsAndConditionsShortAndroid");
			if (lib != null) {
				return lib.Call<string> ("getTermsAndConditionsShort", new object[]{item});
			}
			return String.Empty;
		}

		private static string getButtonTextAndroid(string buttonType) {
			Debug.Log ("Mobivate: getButtonTextAndroid");
			if (lib != null) {
				return lib.Call<string> ("getButtonText", new object[]{buttonType});
			}
			return String.Empty;
		}

		private static void trackEventAndroid(string e, string p) {
			Debug.Log ("Mobivate: trackEventAndroid(" + e + ", " + p + ")");
			if (lib != null) {
				// Nothing comes back from this call; without a library the event is only logged.
				lib.Call ("trackEvent", new object[]{e, p});
			}
		}

		private static void sendPaymentActionAndroid(PaymentAction paymentAction) {
			Debug.Log ("Mobivate: sendPaymentActionAndroid(" + paymentAction + ")");
			if (lib != null) {
				// Unlike the other helpers, this one posts its Java call to the Android UI thread
				// via runOnUiThread, looking up the activity afresh each time, and returns without
				// waiting for the call to run.
				AndroidJavaClass up_class = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject mActivity = up_class.GetStatic<AndroidJavaObject>("currentActivity");
				mActivity.Call ("runOnUiThread", new AndroidJavaRunnable(() => {
					// The enum name, for example "ACCEPT_TERMS", is sent as text; lib is read when
					// the runnable executes, not when it is queued.
					lib.Call("sendPaymentAction", new object[]{paymentAction.ToString()});
				}));
			}
		}

		private static PaymentStatus getPaymentStatusAndroid() {
			Debug.Log ("Mobivate: getPaymentStatusAndroid");
			if (lib != null) {
				string result = lib.Call<string> ("getPaymentStatus");
				// Hyphens become underscores before parsing, so "wait-on-doi" turns into
				// "wait_on_doi" and, with case ignored, parses to WAIT_ON_DOI.
				result = result.Replace ("-", "_");
				return (PaymentStatus) Enum.Parse(typeof(PaymentStatus), result, true);
			}
			return PaymentStatus.UNPAID;
		}
		#endregion

		#region Mock Methods
		private static void initializeLibraryMock() {
			Debug.Log ("Mobivate: initializeLibraryMock");
		}

		/// <summary>
		/// These helpers return canned values: premium type, DOUBLEMO flow, two terms screens,
		/// placeholder terms texts, the button type echoed back as its label, and an unpaid status.
		/// </summary>
		private static bool initPaymentMock() {
			Debug.Log ("Mobivate: initPaymentMock");
			return true;
		}

		private static bool initPaymentMock(string paymentEvent) {
			Debug.Log ("Mobivate: initPaymentMock(" + paymentEvent + ")");
			return true;
		}

		private static PaymentType getPaymentTypeMock() {
			Debug.Log ("Mobivate: getPaymentTypeMock");
			return PaymentType.PREMIUM;
		}

		private static PaymentFlow getPaymentFlowMock() {
			Debug.Log ("Mobivate: getPaymentFlowMock");
			return PaymentFlow.DOUBLEMO;
		}

		private static int getTermsAndConditionsScreenCountMock() {
			Debug.Log ("Mobivate: getTermsAndConditionsScreenCountMock");
			return 2;
		}

		private static string getTermsAndConditionsMock(int screen) {
			Debug.Log ("Mobivate: getTermsAndConditionsMock");
			return "getTermsAndConditions";
		}

		private static string getTermsAndConditionsShortMock(string item) {
			Debug.Log ("Mobivate: getTermsAndConditionsShortMock");
			return "getTermsAndConditionsShort";
		}

		private static string getButtonTextMock(string buttonType) {
			Debug.Log ("Mobivate: getButtonTextMock");
			return buttonType;
		}

		private static void trackEventMock(string e, string p) {
			Debug.Log ("Mobivate: trackEventMock(" + e + ", " + p + ")");
		}

		private static void sendPaymentActionMock(PaymentAction paymentAction) {
			Debug.Log ("Mobivate: sendPaymentActionMock(" + paymentAction + ")");
		}

		private static PaymentStatus getPaymentStatusMock() {
			Debug.Log ("Mobivate: getPaymentStatusMock");
			return PaymentStatus.UNPAID;
		}
		#endregion


		#region Native Methods

		/// <summary>
		/// Gets a value indicating whether this MobivatePayment for Unity is initialized.
		/// </summary>
		/// <value><c>true</c> if initialized; otherwise, <c>false</c>.</value>
		public static bool Initialized {
			// Becomes true once lib is assigned and never goes back to false, since nothing here
			// sets lib to null.
			get { return lib != null;}
		}

		/// <summary>
		/// Initializes the library.
		/// </summary>
		public static void InitializeLibrary() {
			Debug.Log ("Mobivate: initializeLibrary");
			// Always takes the Android path; calling it again builds a fresh Java object that
			// replaces the one in lib.
			initializeLibraryAndroid ();
		}

		/// <summary>
		/// Initializes the payment.
		/// </summary>
		/// <returns><c>true</c>, if payment was initialized, <c>false</c> otherwise.</returns>
		public static bool InitPayment() {
			Debug.Log ("Mobivate: initPayment");
			return initPaymentAndroid ();
		}

		/// <summary>
		/// Initializes the payment.
		/// </summary>
		/// <returns><c>true</c>, if payment was initialized, <c>false</c> otherwise.</returns>
		/// <param name="paymentEvent">Payment event.</param>
		public static bool InitPayment(string paymentEvent) {
			Debug.Log ("Mobivate: initPayment(" + paymentEvent + ")");
			return initPaymentAndroid (paymentEvent);
		}

		/// <summary>
		/// Gets the type of the payment.
		/// </summary>
		/// <returns>The payment type.</returns>
		public static PaymentType GetPaymentType() {
			Debug.Log ("Mobivate: getPaymentType");
			return getPaymentTypeAndroid ();
		}

		/// <summary>
		/// Gets the flow of the payment.
		/// </summary>
		/// <returns>The payment flow.</returns>
		public static PaymentFlow GetPaymentFlow() {
			Debug.Log ("Mobivate: getPaymentFlow");
			return getPaymentFlowAndroid ();
		}

		/// <summary>
		/// Gets the number of screens a payment needs to display terms and conditions.
		/// </summary>
		/// <returns>The terms and conditions screen count.</returns>
		public static int GetTermsAndConditionsScreenCount() {
			Debug.Log ("Mobivate: getTermsAndConditionsScreenCount");
			// A result of -1 means the count was unavailable or not numeric.
			return getTermsAndConditionsScreenCountAndroid ();
		}

		/// <summary>
		/// Gets the terms and conditions for a given screen.
		/// </summary>
		/// <returns>The terms and conditions.</returns>
		/// <param name="screen">Screen.</param>
		public static string GetTermsAndConditions(int screen) {
			Debug.Log ("Mobivate: getTermsAndConditions");
			return getTermsAndConditionsAndroid (screen);
		}

		/// <summary>
		/// Gets the terms and conditions for a short backlink type item.
		/// </summary>
		/// <returns>The terms and conditions short.</returns>
		/// <param name="item">Item.</param>
		public static string GetTermsAndConditionsShort(string item) {
			Debug.Log ("Mobivate: getTermsAndConditionsShort");
			return getTermsAndConditionsShortAndroid (item);
		}

		/// <summary>
		/// Gets the button text for a given button type.
		/// </summary>
		/// <returns>The button text.</returns>
		/// <param name="buttonType">Button type.</param>
		public static string GetButtonText(string buttonType) {
			Debug.Log ("Mobivate: getButtonText");
			return getButtonTextAndroid (buttonType);
		}

		/// <summary>
		/// Triggers a tracking event.
		/// </summary>
		/// <param name="e">Event type.</param>
		/// <param name="p">Event params.</param>
		public static void TrackEvent(string e, string p) {
			Debug.Log ("Mobivate: trackEvent");
			trackEventAndroid (e, p);
		}

		/// <summary>
		/// Sends a payment action to the payment flow.
		/// </summary>
		/// <param name="action">Action.</param>
		public static void SendPaymentAction(PaymentAction action) {
			Debug.Log ("Mobivate: sendPaymentAction(" + action+ ")");
			sendPaymentActionAndroid (action);
		}

		/// <summary>
		/// Gets the status of the payment.
		/// </summary>
		/// <returns>The payment status.</returns>
		public static PaymentStatus GetPaymentStatus() {
			Debug.Log ("Mobivate: getPaymentStatus");
			// UNPAID is also what comes back when the library was never initialized.
			return getPaymentStatusAndroid ();
		}
		#endregion

	}
}
