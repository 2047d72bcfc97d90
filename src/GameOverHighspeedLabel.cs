/*
 * Shows GameManager.Highspeed with one decimal place and an "s" suffix.
 */
using UnityEngine;

public class GameOverHighspeedLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, GameManager.Instance.Highspeed.ToString("#0.0") + " s", Style);
	}
}
