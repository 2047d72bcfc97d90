	/*
	 * Draws a sound on/off toggle bound to SoundManager; the new state is stored before the click
	 * plays.
	 */
	using UnityEngine;

	public class OptionsSoundToggle : MenuControl
	{
		public GUIStyle Style;
		public Rect Position;
		public string Text;

		public override void Draw()
		{
			bool on = GUI.Toggle(Position, SoundManager.Instance.On, Text, Style);
			if (SoundManager.Instance.On != on)
			{
				SoundManager.Instance.On = on;
				SoundManager.Instance.PlayClick();
			}
		}
	}
