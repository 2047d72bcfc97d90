/*
 * Shows Score times ScoreFactor rounded to whole dollars, e.g. 1000 × 0.25 shows "$250".
 */
using UnityEngine;

public class GameOverTotalCashLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, "$" + Mathf.RoundToInt(GameManager.Instance.Score * GameManager.Instance.ScoreFactor).ToString("#0"), Style);
	}
}
