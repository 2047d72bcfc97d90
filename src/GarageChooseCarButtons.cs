/*
 * Draws left and right buttons that cycle the garage's current car and move the camera to it with
 * a whoosh sound; clicks are ignored while a menu is loading.
 */
using UnityEngine;

public class GarageChooseCarButtons : MenuControl
{
	public GUIStyle LeftButtonStyle;
	public Rect LeftButtonPosition;
	public string LeftButtonText;
	
	public GUIStyle RightButtonStyle;
	public Rect RightButtonPosition;
	public string RightButtonText;
	
	public override void Draw()
	{
		if (GUI.Button(LeftButtonPosition, LeftButtonText, LeftButtonStyle) && !Menu.Loading)
		{
			SoundManager.Instance.PlayWoosh();
			
			Garage.Instance.SwitchLeft();
			
			// CurrentCarIndex is read after the switch, so the camera targets the newly selected
			// car.
			MenuCamera.Instance.SwitchToGarage(Garage.Instance.CurrentCarIndex);
		}
		
		if (GUI.Button(RightButtonPosition, RightButtonText, RightButtonStyle) && !Menu.Loading)
		{
			SoundManager.Instance.PlayWoosh();
			
			Garage.Instance.SwitchRight();
			
			MenuCamera.Instance.SwitchToGarage(Garage.Instance.CurrentCarIndex);
		}
	}
}
