/*
 * Shows GameManager.Score formatted with no decimal places at Position.
 */
using UnityEngine;

public class GameOverTotalScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, GameManager.Instance.Score.ToString("#0"), Style);
	}
}
