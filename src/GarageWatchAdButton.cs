/// <summary>
/// When clicked, asks the ad manager to show its ad of type "offerwall".
/// </summary>
public class GarageWatchAdButton : MenuButton
{
	public override void OnClick()
	{
		AdManager.Instance.ShowAdByType("offerwall");
	}
}
