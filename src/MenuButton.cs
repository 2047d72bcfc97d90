/*
 * A button control that plays the click sound and calls OnClick when pressed. Subclasses override
 * OnClick, and the base version opens the Target screen.
 */
using UnityEngine;

public class MenuButton : MenuControl
{
	public GUIStyle Style;
	public Rect Position;
	public string Text;

	[Tooltip("The screen that the base OnClick activates.")]
	public string Target;

	public override void Draw()
	{
		OnDraw();
	}

	public void OnDraw()
	{
		// GUI.Button is evaluated first, so the button still draws while loading; only the click
		// is ignored.
		if (GUI.Button(Position, Text, Style) && !Menu.Loading)
		{
			SoundManager.Instance.PlayClick();
			OnClick();
		}
	}

	public virtual void OnClick()
	{
		Menu.Activate(Target);
	}
}
