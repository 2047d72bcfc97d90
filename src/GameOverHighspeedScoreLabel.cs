/*
 * Shows Highspeed times HighspeedFactor, rounded to a whole number, e.g. 12.5 × 10 shows "125".
 */
using UnityEngine;

public class GameOverHighspeedScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, Mathf.RoundToInt(GameManager.Instance.Highspeed * GameManager.Instance.HighspeedFactor).ToString("#0"), Style);
	}
}
