/*
 * Back button on the time-of-day menu; it returns to the "Choose Type" menu.
 */
using UnityEngine;

public class ChooseTimeBackButton : MenuButton
{
	public override void OnClick()
	{
		Menu.Activate("Choose Type");
	}
}
