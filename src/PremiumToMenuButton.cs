    /*
     * Show stores premium status (paid, or a free type) in MobivateManager and activates Main at
     * once for free users and for premium users who are paid or WAIT_ON_DOI; base.Show still runs.
     * Clicking also activates Main.
     */
    using cydarel.Plugins.MobivatePayment;

    public class PremiumToMenuButton : MenuButton
    {
		public override void Show()
		{			
			PaymentStatus status = MobivatePaymentNative.GetPaymentStatus();
			PaymentType type = MobivatePaymentNative.GetPaymentType();
			
			MobivateManager.Instance.Premium = (status == PaymentStatus.PAID || type == PaymentType.FREE);
			
            //Free-version directly go to start
            if (type == PaymentType.FREE || (type == PaymentType.PREMIUM && (status == PaymentStatus.PAID || status == PaymentStatus.WAIT_ON_DOI)))
            {
                Menu.Activate("Main");
            }

            base.Show();
		}
		
        public override void OnClick()
        {
            Menu.Activate("Main");
        }
    }
