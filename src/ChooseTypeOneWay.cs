/*
 * Records one-way as the game type on GameInfo, then opens the "Choose Time" menu.
 */
using UnityEngine;

public class ChooseTypeOneWay : MenuButton
{	
	public override void OnClick()
	{
		GameInfo.Instance.GameType = GameType.OneWay;
		
		Menu.Activate("Choose Time");
	}
}
