/*
 * Shows the overtake count recorded by GameManager, formatted with no decimals.
 */
using UnityEngine;

public class GameOverOvertakeLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
        GUI.Label(Position, GameManager.Instance.Overtakes.ToString("#0"), Style);
	}
}
