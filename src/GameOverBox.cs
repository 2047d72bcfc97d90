/*
 * Draws an empty styled box at Position, tinted by multiplying the current GUI colour by Color.
 */
using UnityEngine;

public class GameOverBox : MenuControl
{
	public Color Color;
	public GUIStyle Style;
	public Rect Position;

    public override void Draw()
	{
		Color previousColor = GUI.color;
		GUI.color *= Color;
		GUI.Box(Position, string.Empty, Style);
		// Restores the colour so controls drawn afterwards are not tinted.
		GUI.color = previousColor;
	}
}
