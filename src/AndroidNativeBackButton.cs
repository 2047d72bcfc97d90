	/*
	 * Escape, which Unity reports for the Android back button, toggles an exit state. ShowExit
	 * saves the active screen's name, then pauses the game in scene index 2 or opens the Exit
	 * screen elsewhere; the next press unpauses or returns to the saved screen.
	 */
	using UnityEngine;

	public class AndroidNativeBackButton : MonoBehaviour
	{
		public static AndroidNativeBackButton Instance;

		[HideInInspector]
		public string backMenu = "Main";


		bool ExitActive;

		void Awake()
		{
			Instance = this;
		}

		void Start()
		{
			ExitActive = false;
		}

		public void GoBack()
		{
			ExitActive = false;
			Menu.Instance.Activate(backMenu);
		}

		public void ShowExit()
		{
			backMenu = Menu.Instance.ActiveMenuScreen.name;
			ExitActive = true;
			if (Application.loadedLevel == 2)
			{
				GameManager.Instance.Pause ();
			} else {
				Menu.Instance.Activate ("Exit");
			}
		}

		void LateUpdate()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (ExitActive)
				{
					if (Application.loadedLevel == 2)
					{
						GameManager.Instance.Unpause ();
					} else {
						GoBack();
					}
				}
				else
				{
					ShowExit();
				}
			}
		}
	}
