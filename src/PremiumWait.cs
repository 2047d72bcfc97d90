	/*
	 * Polls the plugin's payment status after Show, up to Retries times, CheckTime seconds apart,
	 * storing it in MobivateManager.Premium; once paid or out of retries, it activates Main.
	 */
	using cydarel.Plugins.MobivatePayment;
	using System.Collections;
	using UnityEngine;
	
	public class PremiumWait : MenuControl
	{
		public float CheckTime;
		public int Retries;
		public string PremiumText;
		public string TimeoutText;
		private bool inFocus;
		
		public override void Draw()
		{
		}
		
		public override void Show()
		{
			base.Show();
			
			// Stopping earlier coroutines keeps a re-shown screen from running two polls at once.
			StopAllCoroutines();
			StartCoroutine(Wait());
		}
		
		private IEnumerator Wait()
		{
			// With Retries of 0 or less the loop is skipped and Main opens immediately.
			for(int i=0; i < Retries; i++)
			{
				MobivateManager.Instance.Premium = (MobivatePaymentNative.GetPaymentStatus() == PaymentStatus.PAID);
				if (MobivateManager.Instance.Premium)	//paid
				{
					Menu.Activate("Main");
					yield break;
				}
				
				//pause while lose focus
				while (!inFocus)
				    yield return new WaitForEndOfFrame();
				
				yield return new WaitForSeconds(CheckTime);
			}
			Menu.Activate("Main");
		}
		
		private void OnApplicationFocus(bool focusStatus) 
		{
			inFocus = focusStatus;
		}
	}
