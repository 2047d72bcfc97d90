/*
 * Shows GameManager's plane count, formatted with no decimal places, at Position.
 */
using UnityEngine;

public class GameOverPlaneLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        string text = GameManager.Instance.Planes.ToString("#0");
		
        GUI.Label(Position, text, Style);
	}
}
