    /*
     * Draws two toggles that behave like radio buttons for GameInfo's control type. A toggle
     * writes only on an off-to-on change, so clicking the already selected option cannot clear it.
     */
    using UnityEngine;

    public class OptionsControlsToggle : MenuControl
    {
        public GUIStyle TiltStyle;
        public Rect TiltPosition;

        public GUIStyle TouchStyle;
        public Rect TouchPosition;

        public override void Draw()
        {
            bool isTilted = GameInfo.Instance.ControlType == PlayerControlType.Tilt;
            bool isTouch = GameInfo.Instance.ControlType == PlayerControlType.Touch;

            bool toggledTilt = GUI.Toggle(TiltPosition, isTilted, string.Empty, TiltStyle);
            if (!isTilted && toggledTilt)
            {
                GameInfo.Instance.ControlType = PlayerControlType.Tilt;
            }

            // Uses isTouch from before the tilt toggle, so Touch stays drawn checked for the rest
            // of this frame.
            bool toggledTouch = GUI.Toggle(TouchPosition, isTouch, string.Empty, TouchStyle);
            if (!isTouch && toggledTouch)
            {
                GameInfo.Instance.ControlType = PlayerControlType.Touch;
            }
        }
    }
