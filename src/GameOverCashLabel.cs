/*
 * Shows the player's cash, as formatted by StoreManager.CashString, at Position.
 */
using UnityEngine;

public class GameOverCashLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
		GUI.Label(Position, StoreManager.Instance.CashString, Style);
	}
}
