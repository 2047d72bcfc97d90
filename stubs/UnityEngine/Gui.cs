// Stand-in for Unity's immediate-mode GUI: every call is recorded for the frame with its kind, text,
// rectangle on screen (through GUI.matrix) and toggle state, and a queued click or held mouse from
// Player goes to the first button or toggle drawn under it.
namespace UnityEngine
{
	public class GUIStyle { }

	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static void Label(Rect position, string text, GUIStyle style = null) { Player.Draw("label", position, text); }
		public static void Box(Rect position, string text, GUIStyle style = null) { Player.Draw("box", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Player.Draw("texture", position, image.name); }
		public static bool Button(Rect position, string text, GUIStyle style = null) { return Player.Draw("button", position, text).Clicked(); }
		public static bool RepeatButton(Rect position, string text, GUIStyle style = null)
		{
			Player.Control control = Player.Draw("repeatbutton", position, text);
			return control.Clicked() || control.Held();
		}
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style = null)
		{
			Player.Control control = Player.Draw("toggle", position, text);
			control.On = value;
			return control.Clicked() ? !value : value;
		}
	}
}
