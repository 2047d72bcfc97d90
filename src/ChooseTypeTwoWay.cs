/*
 * Records two-way as the game type on GameInfo, then opens the "Choose Time" menu.
 */
using UnityEngine;

public class ChooseTypeTwoWay : MenuButton
{	
	public override void OnClick()
	{
		GameInfo.Instance.GameType = GameType.TwoWay;
		
		Menu.Activate("Choose Time");
	}
}
