/*
 * Turns two held-down arrow buttons into a steering value in each GUI pass.
 */
using UnityEngine;

public class Steering : MenuControl
{
	public static Steering Instance;

	public GUIStyle LeftStyle;
	public Rect LeftPosition;
	public string LeftText;

	public GUIStyle RightStyle;
	public Rect RightPosition;
	public string RightText;

	[HideInInspector]
	public float Value;

	private void Awake()
	{
		Instance = this;
	}

	public override void Draw()
	{
		bool left = GUI.RepeatButton(LeftPosition, LeftText, LeftStyle);
		bool right = GUI.RepeatButton(RightPosition, RightText, RightStyle);

		// Neither or both held give 0, left alone gives -1 and right alone gives 1.
		Value = left == right ? 0 : left ? -1 : 1;
	}
}
