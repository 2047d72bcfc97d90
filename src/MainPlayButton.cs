/// <summary>
/// Shows the Garage screen and moves the menu camera to the car the garage currently shows.
/// </summary>
public class MainPlayButton : MenuButton
{
	public override void OnClick()
	{
		Menu.Activate("Garage");
		
		MenuCamera.Instance.SwitchToGarage(Garage.Instance.CurrentCarIndex);
	}
}
