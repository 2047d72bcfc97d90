/*
 * Leaderboard choice button for two-way games; its OnClick override takes no action.
 */
using UnityEngine;

public class ChooseLeaderboardTwoWayButton : MenuButton
{	
	public override void OnClick()
	{
	}
}
