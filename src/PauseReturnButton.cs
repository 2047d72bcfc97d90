    /// <summary>
    /// Button that resumes play by calling GameManager.Instance.Unpause when clicked.
    /// </summary>
    public class PauseReturnButton : MenuButton
    {
        public override void OnClick()
        {
            GameManager.Instance.Unpause();
        }
    }
