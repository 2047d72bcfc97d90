	using UnityEngine;
	using UnityEngine.UI;

	namespace cydarel.Plugins.MobivatePayment
	{
	public class MobivatePayment : MonoBehaviour
	{
		public Text Console;
		
		//--------------------------------------------------------------------
		// Init library
		//--------------------------------------------------------------------
		public void InitializeLibrary ()
		{
			MobivatePaymentNative.InitializeLibrary();
		}

		//--------------------------------------------------------------------
		// Init payment
		//--------------------------------------------------------------------
		public void InitPayment()
		{
			Console.text = MobivatePaymentNative.InitPayment().ToString();
		}

		//--------------------------------------------------------------------
		// Get the type of payment (FREE / PREMIUM)
		//--------------------------------------------------------------------
		public void GetPaymentType()
		{
			Console.text = MobivatePaymentNative.GetPaymentType().ToString();
		}

		//--------------------------------------------------------------------
		// Get the payment flow (DOUBLEMO / SINGLEMO)
		//--------------------------------------------------------------------
		public void GetPaymentFlow()
		{
			Console.text = MobivatePaymentNative.GetPaymentFlow().ToString();
		}

		//--------------------------------------------------------------------
		// Get the number of screens for Terms and Conditions
		//--------------------------------------------------------------------
		public void GetTermsAndConditionsScreenCount()
		{
			Console.text = MobivatePaymentNative.GetTermsAndConditionsScreenCount().ToString();
		}

		//--------------------------------------------------------------------
		// Get documents for payment as String (HTML, use a WebView)
		//--------------------------------------------------------------------
		public void GetTermsAndConditions(int screen)
		{
			Console.text = MobivatePaymentNative.GetTermsAndConditions(screen);
		}

		//--------------------------------------------------------------------
		// Get the info text of the store which will contain the following information: 
		// 		. the service name
		//		. instructions to buy it
		//		. price
		//		. ...
		//--------------------------------------------------------------------
		public void GetTermsAndConditionsShort(string item)
		{
			Console.text = MobivatePaymentNative.GetTermsAndConditionsShort(item);
		}
		
		//--------------------------------------------------------------------
		// Get the proper translation for the buttons in the native UI
		//--------------------------------------------------------------------
		public void GetButtonText(string buttonType)
		{
			Console.text = MobivatePaymentNative.GetButtonText(buttonType);
		}
		
		public void TrackEvent(string c)
		{				
			string category = c.Split(';')[0];
			string action = c.Split(';')[1];
			
			MobivatePaymentNative.TrackEvent(category, action);
			Console.text = "TrackEvent("+ category +", "+ action +")"; 
		}

		//--------------------------------------------------------------------
		// Align buttons with payment result (callback from native UI)
		//--------------------------------------------------------------------
		public void SendPaymentActionAccept()
		{
			MobivatePaymentNative.SendPaymentAction(PaymentAction.ACCEPT_TERMS);
			Console.text = "SendPaymentAction("+ PaymentAction.ACCEPT_TERMS +")"; 
		}

		public void SendPaymentActionConfirm()
		{
			MobivatePaymentNative.SendPaymentAction(PaymentAction.CONFIRM_TERMS);
			Console.text = "SendPaymentAction("+ PaymentAction.CONFIRM_TERMS +")"; 
		}

		//--------------------------------------------------------------------
		// Get the payment status (WAIT_ON_DOI, PENDING, PAID)
		// Do not forget: register the application as observer on pause/resume 
		// to check the status as soon as possible
		//--------------------------------------------------------------------
		public void GetPaymentStatus()
		{
			Console.text = MobivatePaymentNative.GetPaymentStatus().ToString();
		}
	}
	}
