	/*
	 * Draws a music on/off toggle bound to MusicManager; on a change it plays a click, then stores
	 * the new state.
	 */
	using UnityEngine;

	public class OptionsMusicToggle : MenuControl
	{
		public GUIStyle Style;
		public Rect Position;
		public string Text;

		public override void Draw()
		{
			bool on = GUI.Toggle(Position, MusicManager.Instance.On, Text, Style);
			if (MusicManager.Instance.On != on)
			{
				SoundManager.Instance.PlayClick();
				MusicManager.Instance.On = on;
			}
		}
	}
