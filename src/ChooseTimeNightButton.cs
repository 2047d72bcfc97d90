/*
 * Stores night as the chosen time of day on GameInfo, then asks MenuLoading to load.
 */
using UnityEngine;

public class ChooseTimeNightButton : MenuButton
{	
	public override void OnClick()
	{
		GameInfo.Instance.TimeOfDay = TimeOfDay.Night;
		
		MenuLoading.Instance.Load(string.Empty);
	}
}
