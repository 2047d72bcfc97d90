/*
 * Button that asks AdManager for a rewarded continue video, but only while AdManager's
 * playerContinues flag is false; drawing is left to MenuButton.
 */
using UnityEngine;

public class GameOverWatchAdButton : MenuButton
{
	public string AppID;
	public bool TestMode;
	public string Zone;
	
	public int Cash;
	
	private void Start()
	{
	}

    public override void Draw()
    {
        base.Draw();
    }

    public override void OnClick()
    {

        if (AdManager.Instance.playerContinues == false)
        {
            AdManager.Instance.ShowRewardedContinueVideo();
        }

    }
}
