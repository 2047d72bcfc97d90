/*
 * Back button on the game-type menu; it returns to the "Garage" menu.
 */
using UnityEngine;

public class ChooseTypeBackButton : MenuButton
{
	public override void OnClick()
	{
		Menu.Activate("Garage");
	}
}
