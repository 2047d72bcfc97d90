/*
 * Shows GameManager's total score formatted with no decimal places.
 */
using UnityEngine;

public class GameOverScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        string text = GameManager.Instance.Score.ToString("#0");
		
		GUI.Label(Position, text, Style);
	}
}
