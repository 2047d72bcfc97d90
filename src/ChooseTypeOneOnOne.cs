/*
 * Records one-on-one as the game type on GameInfo, then opens the "Choose Time" menu.
 */
using UnityEngine;

public class ChooseTypeOneOnOne : MenuButton
{	
	public override void OnClick()
	{
		GameInfo.Instance.GameType = GameType.OneOnOne;
		
		Menu.Activate("Choose Time");
	}
}
