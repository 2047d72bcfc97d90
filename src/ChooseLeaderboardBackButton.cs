/*
 * Back button on the leaderboard-choice menu; clicking reopens the "Main" menu.
 */
using UnityEngine;

public class ChooseLeaderboardBackButton : MenuButton
{
	public override void OnClick()
	{
		Menu.Activate("Main");
	}
}
