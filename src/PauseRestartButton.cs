    /// <summary>
    /// Button that calls GameManager.Instance.Restart when clicked.
    /// </summary>
    public class PauseRestartButton : MenuButton
    {
        public override void OnClick()
        {
            GameManager.Instance.Restart();
        }
    }
