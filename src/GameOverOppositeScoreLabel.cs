/*
 * Label control whose Draw override renders nothing, so it stays invisible.
 */
using UnityEngine;

public class GameOverOppositeScoreLabel : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	
	public override void Draw()
	{
	}
}
