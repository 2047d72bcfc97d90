/*
 * Shows Planes times PlaneFactor with no decimal places, e.g. 3 × 200 shows "600".
 */
using UnityEngine;

public class GameOverPlaneScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        string text = (GameManager.Instance.Planes * GameManager.Instance.PlaneFactor).ToString("#0");
		
        GUI.Label(Position, text, Style);
	}
}
