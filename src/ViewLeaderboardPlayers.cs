    /*
     * Holds title and player styles, positions and text height, but its Draw is empty, so nothing
     * is rendered.
     */
    using UnityEngine;

    public class ViewLeaderboardPlayers : MenuControl
    {
        public GUIStyle TitleStyle;
        public Rect TitlePosition;
        public string Title;

        public GUIStyle PlayerStyle;
        public Rect PlayerPosition;
        public float PlayerTextHeight;

        public override void Draw()
        {
        }
    }
