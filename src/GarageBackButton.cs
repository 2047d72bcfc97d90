/*
 * Leaves the garage: plays the door sound, opens "Main", moves the camera back to the menu, and
 * disables any sibling "Resume" button.
 */
using UnityEngine;

public class GarageBackButton : MenuButton
{
	public override void OnClick()
	{
		SoundManager.Instance.PlayDoorClose();
		
		Menu.Activate("Main");
		
		MenuCamera.Instance.SwitchToMenu();
		
		Transform resumeButton = transform.parent.FindChild("Resume");
		
		// FindChild yields null when no such child exists.
		if (resumeButton)
		{
			resumeButton.GetComponent<GarageResumeButton>().enabled = false;
		}
	}
}
