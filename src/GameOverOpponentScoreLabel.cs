/*
 * Shows InfrontOfOpponent times OpponentFactor with no decimals, e.g. 2.4 × 100 shows "240"; any
 * game type other than one-on-one shows "N/A" instead.
 */
using UnityEngine;

public class GameOverOpponentScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
		string text = (GameManager.Instance.InfrontOfOpponent * GameManager.Instance.OpponentFactor).ToString("#0");
		
		if (GameInfo.Instance.GameType != GameType.OneOnOne)
		{
			text = "N/A";
		}
		
		GUI.Label(Position, text, Style);
	}
}
