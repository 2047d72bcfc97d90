    /// <summary>
    /// Button that opens the Choose Leaderboard screen when clicked.
    /// </summary>
    public class ViewLeaderboardBack : MenuButton
    {
        public override void OnClick()
        {
            Menu.Activate("Choose Leaderboard");
        }
    }
