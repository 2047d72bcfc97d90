/*
 * Leaderboard choice button for one-way games; its OnClick override takes no action.
 */
using UnityEngine;

public class ChooseLeaderboardOneWayButton : MenuButton
{	
	public override void OnClick()
	{
	}
}
