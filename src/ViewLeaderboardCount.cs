    /*
     * Holds title and count styles, positions and text height, but its Draw is empty, so nothing
     * is rendered.
     */
    using UnityEngine;

    public class ViewLeaderboardCount : MenuControl
    {
        public GUIStyle TitleStyle;
        public Rect TitlePosition;
        public string Title;

        public GUIStyle CountStyle;
        public Rect CountPosition;
        public float CountTextHeight;

        public override void Draw()
        {
        }
    }
