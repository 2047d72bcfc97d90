/*
 * Shows GameManager.InfrontOfOpponent in seconds with one decimal, replaced by "N/A" whenever the
 * game type is not one-on-one.
 */
using UnityEngine;

public class GameOverOpponentLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
		string text = GameManager.Instance.InfrontOfOpponent.ToString("#0.0") + " s";
		
		if (GameInfo.Instance.GameType != GameType.OneOnOne)
		{
			text = "N/A";
		}
		
		GUI.Label(Position, text, Style);
	}
}
