/*
 * Leaderboard choice button for one-on-one games; its OnClick override takes no action.
 */
using UnityEngine;

public class ChooseLeaderboardOneOnOneButton : MenuButton
{	
	public override void OnClick()
	{
	}
}
