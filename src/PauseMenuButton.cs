    /// <summary>
    /// Button that calls GameManager.Instance.Quit when clicked.
    /// </summary>
    public class PauseMenuButton : MenuButton
    {
        public override void OnClick()
        {
            GameManager.Instance.Quit();
        }
    }
