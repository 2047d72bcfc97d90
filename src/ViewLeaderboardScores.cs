    /*
     * Holds title and score styles, positions and text height, but its Draw is empty, so nothing
     * is rendered.
     */
    using UnityEngine;

    public class ViewLeaderboardScores : MenuControl
    {
        public GUIStyle TitleStyle;
        public Rect TitlePosition;
        public string Title;

        public GUIStyle ScoreStyle;
        public Rect ScorePosition;
        public float ScoreTextHeight;

        public override void Draw()
        {
        }
    }
