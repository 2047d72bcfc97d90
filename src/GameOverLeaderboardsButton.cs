/*
 * Leaderboard button that is drawn only while a ScoreManager exists and the static Score is
 * positive.
 */
using UnityEngine;

public class GameOverLeaderboardsButton : MenuButton
{
	
	public static int Score = 0;

    public override void Draw()
	{
		if (ScoreManager.Instance && Score > 0)
		{
			OnDraw();
		}
	}
	
	public override void OnClick()
	{
		if (Score <= 0)
		{
			return;
		}

    }

    public void submitScore() {
        
        // Zeroing Score hides the button on the next draw.
        Score = 0;
    }
}
