	/// <summary>
	/// Back button that, unless Menu.Loading is set, opens Game Over, Main, Garage or Levels by
	/// flag priority; the Levels path also clears fromlevels.
	/// </summary>
	public class StoreBackButton : MenuButton
	{
		public bool isGameOver;
		public bool fromlevels;
		public bool fromPop;

		public override void OnClick()
		{
			if (Menu.Loading)
				return;

			if (isGameOver)
				Menu.Activate("Game Over");
			else if (fromPop)
				Menu.Activate("Main");
			else if (fromlevels == false)
				Menu.Activate("Garage");
			else{
				fromlevels = false;
				Menu.Activate("Levels");
			}
				
		}
	}
