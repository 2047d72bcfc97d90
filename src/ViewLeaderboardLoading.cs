    /*
     * Holds a style, position and text, but its Draw draws nothing.
     */
    using UnityEngine;

    public class ViewLeaderboardLoading : MenuControl
    {
        public GUIStyle Style;
        public Rect Position;
        public string Text;

        public override void Draw()
        {
        }
    }
