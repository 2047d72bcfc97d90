/*
 * Restart button that spends one of the player car's uses; it is drawn with DisabledStyle when no
 * uses remain and uses are not infinite.
 */
using UnityEngine;

public class GameOverRestartButton : MenuControl
{
	public GUIStyle Style;
	public GUIStyle DisabledStyle;
	public Rect Position;

	public string Text;
	
	public override void Draw()
	{
		OnDraw();
	}
	
	public virtual void OnDraw()
	{
        bool canRestart = Car.PlayerInstance.CurrentUses > 0 || Car.PlayerInstance.InfiniteUses;

		GUIStyle style = canRestart ? Style : DisabledStyle;
		
		// GUI.Button runs first, so the button always renders; a click is then ignored while a
		// menu is loading or when no use is available.
		if (GUI.Button(Position, Text, style) && !Menu.Loading && canRestart)
		{
			// Counts restarts in PlayerPrefs under "times_played" and saves them immediately.
			int timesPlayed = PlayerPrefs.GetInt("times_played", 0);
			timesPlayed++;
			PlayerPrefs.SetInt("times_played", timesPlayed);
			PlayerPrefs.Save();

            SoundManager.Instance.PlayClick();

            Car.PlayerInstance.CurrentUses--;
			// Stamps the moment a use was spent, in UTC.
			Car.PlayerInstance.LastRepairStart = System.DateTime.UtcNow;
			
			GameManager.Instance.Restart();
		}
	}
}
