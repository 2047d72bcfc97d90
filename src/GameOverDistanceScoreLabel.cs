/*
 * Shows Distance times DistanceFactor from GameManager, rounded to a whole number with no
 * decimals.
 */
using UnityEngine;

public class GameOverDistanceScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, Mathf.RoundToInt(GameManager.Instance.Distance * GameManager.Instance.DistanceFactor).ToString("#0"), Style);
	}
}
