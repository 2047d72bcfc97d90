	/*
	 * Shows StoreManager's message only while Menu.Loading is set.
	 */
	using UnityEngine;
	
	public class StoreLoadingLabel : MenuControl
	{
		public GUIStyle Style;
		public Rect Position;
		
		public override void Draw()
		{
			if (!Menu.Loading)
				return;
				
			GUI.Label(Position, StoreManager.Instance.Message, Style);
		}
	}
