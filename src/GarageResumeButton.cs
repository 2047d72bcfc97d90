/// <summary>
/// Loads the default game scene, since an empty name makes MenuLoading fall back to GameScene.
/// </summary>
public class GarageResumeButton : MenuButton
{
	public override void OnClick()
	{
		MenuLoading.Instance.Load(string.Empty);
	}
}
