/*
 * Draws a fixed text label at its position in every GUI pass.
 */
using UnityEngine;

public class MenuText : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	public string Text;

	public override void Draw()
	{
		GUI.Label(Position, Text, Style);
	}
}
