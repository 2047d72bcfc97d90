	using cydarel.Plugins.MobivatePayment;

	public class PremiumBuyButton : MenuButton
	{
		public override void OnClick()
		{
			PaymentType type = MobivatePaymentNative.GetPaymentType();
			PaymentFlow flow = MobivatePaymentNative.GetPaymentFlow();
			int screenCount = MobivatePaymentNative.GetTermsAndConditionsScreenCount();
			
			if (type == PaymentType.PREMIUM && flow == PaymentFlow.DOUBLEMO && screenCount == 2)
			{
				MobivatePaymentNative.InitPayment();
				
				string first = MobivatePaymentNative.GetTermsAndConditions(1);
				string accept = MobivatePaymentNative.GetButtonText("accept");
				string decline = MobivatePaymentNative.GetButtonText("decline");
			}
			else if (type == PaymentType.PREMIUM && flow == PaymentFlow.DOUBLEMO && screenCount == 1)
			{
				MobivatePaymentNative.InitPayment();
				
				string first = MobivatePaymentNative.GetTermsAndConditions(1);
				string accept = MobivatePaymentNative.GetButtonText("accept");
				string decline = MobivatePaymentNative.GetButtonText("decline");
			}
			else if (type == PaymentType.PREMIUM && flow == PaymentFlow.SINGLEMO)
			{
				MobivatePaymentNative.InitPayment();
				
				string first = MobivatePaymentNative.GetTermsAndConditions(2);
				string confirm = MobivatePaymentNative.GetButtonText("confirm");
				string decline = MobivatePaymentNative.GetButtonText("decline");
			}
			else
			{
				Menu.Activate("Main");
			}
		}
		
		private void OnAlertCancelled()
		{
			MobivatePaymentNative.SendPaymentAction(PaymentAction.DECLINE_TERMS);
		}
		
		private void OnDouble2FirstAlertClicked(string text)
		{
			string accept = MobivatePaymentNative.GetButtonText("accept");
			if (text.Equals(accept, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.ACCEPT_TERMS);

				string second = MobivatePaymentNative.GetTermsAndConditions(2);
				string confirm = MobivatePaymentNative.GetButtonText("confirm");
				string decline = MobivatePaymentNative.GetButtonText("decline");
			}
			else
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.DECLINE_TERMS);
			}
		}
		
		private void OnDouble2SecondAlertClicked(string text)
		{
			string confirm = MobivatePaymentNative.GetButtonText("confirm");
			if (text.Equals(confirm, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.CONFIRM_TERMS);
				Menu.Activate("Premium Wait");
			}
		}
		
		private void OnDouble1AlertClicked(string text)
		{			
			string accept = MobivatePaymentNative.GetButtonText("accept");
			string confirm = MobivatePaymentNative.GetButtonText("confirm");
			if (text.Equals(accept, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.ACCEPT_TERMS);
				
				string first = MobivatePaymentNative.GetTermsAndConditions(1);
				string decline = MobivatePaymentNative.GetButtonText("decline");
			}
			else if (text.Equals(confirm, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.CONFIRM_TERMS);
				Menu.Activate("Premium Wait");
			}
			else
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.DECLINE_TERMS);
			}
		}
		
		private void OnSingleAlertClicked(string text)
		{
			string confirm = MobivatePaymentNative.GetButtonText("confirm");
			if (text.Equals(confirm, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.CONFIRM_TERMS);
				Menu.Activate("Premium Wait");
			}
			else
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.DECLINE_TERMS);
			}
		}
	}
