/*
 * A FIRE control: in each GUI pass Pressed is true while the button is held and false otherwise,
 * and it can be read through Instance.
 */
using UnityEngine;

public class Shoot : MenuControl
{
	public static Shoot Instance;

	public GUIStyle Style;
	public Rect Position;
	public string Text;

	[HideInInspector]
	public bool Pressed;

	private void Awake()
	{
		Instance = this;
	}

	public override void Draw()
	{
		Pressed = GUI.RepeatButton(Position, Text, Style);
	}
}
