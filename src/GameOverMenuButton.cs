/*
 * Game-over button that leaves the run through GameManager.Quit.
 */
using UnityEngine;

public class GameOverMenuButton : MenuButton
{	
	public override void OnClick()
	{
		GameManager.Instance.Quit();
	}
}
