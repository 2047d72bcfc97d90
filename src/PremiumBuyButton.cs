	/*
	 * Runs a premium purchase consent dialog through the MobivatePaymentNative plugin. OnClick
	 * picks a path from the payment type, flow and terms-screen count, initialises the payment and
	 * shows the first terms text with plugin-supplied captions; other combinations go back to
	 * Main. While an alert handler is set, Draw shows the alert instead of the button and passes
	 * the clicked caption to the handler, which sends the matching action to the plugin, may chain
	 * the next screen, and on confirm opens Premium Wait.
	 */
	using cydarel.Plugins.MobivatePayment;
	using UnityEngine;

	public class PremiumBuyButton : MenuButton
	{
		public GUIStyle AlertStyle;
		public Rect AlertPosition;
		
		private string alertText;
		private string[] alertButtons;
		private System.Action<string> alertHandler;
		
		public override void Draw()
		{
			// A null handler means no alert is open, so the ordinary button is drawn.
			if (alertHandler == null)
			{
				base.Draw();
				return;
			}
			
			GUI.Label(AlertPosition, alertText, AlertStyle);
			for (int i = 0; i < alertButtons.Length; i++)
			{
				// Buttons form a row 20 units below the alert box, each the main button's size
				// with a 20-unit gap; with Position.width 200, button 1 starts at AlertPosition.x
				// + 220.
				Rect position = new Rect(AlertPosition.x + i * (Position.width + 20), AlertPosition.y + AlertPosition.height + 20, Position.width, Position.height);
				if (GUI.Button(position, alertButtons[i], Style))
				{
					// The handler is cleared before it runs so that a ShowAlert call inside it
					// opens the next alert without being wiped afterwards.
					System.Action<string> handler = alertHandler;
					alertHandler = null;
					handler(alertButtons[i]);
				}
			}
		}
		
		/// <summary>
		/// Setting alertHandler is what switches Draw into alert mode; the buttons are the captions
		/// later handed back to the handler.
		/// </summary>
		private void ShowAlert(string text, System.Action<string> handler, params string[] buttons)
		{
			alertText = text;
			alertHandler = handler;
			alertButtons = buttons;
		}
		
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
				ShowAlert(first, OnDouble2FirstAlertClicked, accept, decline);
			}
			else if (type == PaymentType.PREMIUM && flow == PaymentFlow.DOUBLEMO && screenCount == 1)
			{
				MobivatePaymentNative.InitPayment();
				
				string first = MobivatePaymentNative.GetTermsAndConditions(1);
				string accept = MobivatePaymentNative.GetButtonText("accept");
				string decline = MobivatePaymentNative.GetButtonText("decline");
				ShowAlert(first, OnDouble1AlertClicked, accept, decline);
			}
			else if (type == PaymentType.PREMIUM && flow == PaymentFlow.SINGLEMO)
			{
				MobivatePaymentNative.InitPayment();
				
				// The single-step flow shows terms screen 2 directly, with confirm in place of
				// accept.
				string first = MobivatePaymentNative.GetTermsAndConditions(2);
				string confirm = MobivatePaymentNative.GetButtonText("confirm");
				string decline = MobivatePaymentNative.GetButtonText("decline");
				ShowAlert(first, OnSingleAlertClicked, confirm, decline);
			}
			else
			{
				// Any other type, flow or screen count, including a free type, skips the dialog
				// and returns to Main.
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
			// Any caption other than the accept text, compared ignoring case, counts as decline.
			if (text.Equals(accept, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.ACCEPT_TERMS);

				string second = MobivatePaymentNative.GetTermsAndConditions(2);
				string confirm = MobivatePaymentNative.GetButtonText("confirm");
				string decline = MobivatePaymentNative.GetButtonText("decline");
				ShowAlert(second, OnDouble2SecondAlertClicked, confirm, decline);
			}
			else
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.DECLINE_TERMS);
			}
		}
		
		private void OnDouble2SecondAlertClicked(string text)
		{
			string confirm = MobivatePaymentNative.GetButtonText("confirm");
			// Only the confirm caption acts here; any other caption just closes the alert.
			if (text.Equals(confirm, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.CONFIRM_TERMS);
				Menu.Activate("Premium Wait");
			}
		}
		
		/// <summary>
		/// Handles one terms screen in two steps: accept re-shows the same screen with confirm and
		/// decline captions and this same handler, whose confirm branch then finishes.
		/// </summary>
		private void OnDouble1AlertClicked(string text)
		{			
			string accept = MobivatePaymentNative.GetButtonText("accept");
			string confirm = MobivatePaymentNative.GetButtonText("confirm");
			if (text.Equals(accept, System.StringComparison.InvariantCultureIgnoreCase))
			{
				MobivatePaymentNative.SendPaymentAction(PaymentAction.ACCEPT_TERMS);
				
				string first = MobivatePaymentNative.GetTermsAndConditions(1);
				string decline = MobivatePaymentNative.GetButtonText("decline");
				ShowAlert(first, OnDouble1AlertClicked, confirm, decline);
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
