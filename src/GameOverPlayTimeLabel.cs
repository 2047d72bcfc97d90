/*
 * Shows the seconds since the level loaded, captured once in Show, so the figure stays fixed while
 * the screen is open.
 */
using UnityEngine;

public class GameOverPlayTimeLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	private float time;
	
	public override void Show()
	{
		base.Show();
		
		time = Time.timeSinceLevelLoad;
	}
	
	public override void Draw()
	{
		GUI.Label(Position, time.ToString("#0.0") + " s", Style);
	}
}
