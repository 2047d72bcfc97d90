/*
 * Shows Overtakes times OvertakesFactor with no decimals, e.g. 7 × 50 shows "350".
 */
using UnityEngine;

public class GameOverOvertakeScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, (GameManager.Instance.Overtakes * GameManager.Instance.OvertakesFactor).ToString("#0"), Style);
	}
}
