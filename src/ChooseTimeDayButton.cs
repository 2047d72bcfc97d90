/*
 * Stores daytime as the chosen time of day on GameInfo, then asks MenuLoading to load.
 */
using UnityEngine;

public class ChooseTimeDayButton : MenuButton
{	
	public override void OnClick()
	{
		GameInfo.Instance.TimeOfDay = TimeOfDay.Day;
		
		MenuLoading.Instance.Load(string.Empty);
	}
}
