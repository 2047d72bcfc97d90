	/*
	 * Draws one store entry as an icon, a text label and a button, each clickable. A click shows a
	 * rewarded video or buys the billing SKU at ItemIndex, logs an analytics click event for
	 * video, trial or premium items, and plays a coin sound. Nothing is drawn while Menu.Loading
	 * is set.
	 */
	using UnityEngine;
	
	public class StoreItem : MenuControl
	{
		public GUIStyle IconStyle;
		public Rect IconPosition;
		
		public GUIStyle TextStyle;
		public Rect TextPosition;
		public string Text;
		
		public GUIStyle ButtonStyle;
		public Rect ButtonPosition;
		
		public bool isWatchVideo;
		public bool isPop;

		public bool isTrial;
		public bool isPremium;
		
		[Tooltip("See the store manager product identifier index number.")]
		public int ItemIndex;

		
		public override void Draw()
		{
			if (Menu.Loading)
				return;
			
			GUI.Label(IconPosition, string.Empty, IconStyle);
			GUI.Label(TextPosition, Text, TextStyle);
			
			// The icon and text areas repeat the labels as buttons; for isPop items they show the
			// pop video and return, skipping the coin sound and the rest of this frame's drawing.
			if (GUI.Button(IconPosition, string.Empty, IconStyle))
			{
				if (isPop){
					AdManager.Instance.ShowRewardedVideoPop();
					return;
				} else if (isWatchVideo) {
					AdManager.Instance.ShowRewardedVideo();
					AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_watchvideo");
				} else {
					// The trial and premium flags only add analytics events; what is bought
					// depends solely on ItemIndex.
					AdManager.Instance._billingHandler().BuySkuByIndex (ItemIndex);
					if(isTrial){
						AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_freetrial");
					}
					if(isPremium){
						AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_premium");
					}
				}
					SoundManager.Instance.PlayCoin();
			}
			
			if (GUI.Button(TextPosition, Text, TextStyle))
			{
				if (isPop){
					AdManager.Instance.ShowRewardedVideoPop();
					return;
				} else if (isWatchVideo) {
					AdManager.Instance.ShowRewardedVideo();
					AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_watchvideo");
				} else {
					AdManager.Instance._billingHandler().BuySkuByIndex (ItemIndex);
					if(isTrial){
						AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_freetrial");
					}
					if(isPremium){
						AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_premium");
					}
				}
					SoundManager.Instance.PlayCoin();
			}
			
			// This button ignores isPop and follows only isWatchVideo, so a pop item without that
			// flag takes the purchase path here.
			if (GUI.Button(ButtonPosition, string.Empty, ButtonStyle))
			{
				if (isWatchVideo) {
					AdManager.Instance.ShowRewardedVideo();
					AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_watchvideo");
				} else {
					AdManager.Instance._billingHandler().BuySkuByIndex (ItemIndex);
					if(isTrial){
						AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_freetrial");
					}
					if(isPremium){
						AdManager.Instance._firebaseAnalytics().LogCustomClickEvent("shop_premium");
					}
				}
				SoundManager.Instance.PlayCoin();
			}
		}
	}
