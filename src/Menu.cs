/*
 * Runs one scene's menu: each child of its object is a screen, and only one is active at a time.
 * Activate switches screens and calls Show on the new screen's controls, and OnGUI draws every
 * enabled MenuControl under the active screen through a matrix that scales the fixed 1280 by 720
 * layout.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
	public static Menu Instance;

	[HideInInspector]
	public GameObject ActiveMenuScreen;

	[HideInInspector]
	public bool Loading;

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
		foreach (Transform screen in transform)
		{
			screen.gameObject.SetActive(false);
		}

		// The order of the children thus decides the opening screen: Ingame in the game scene and
		// Premium in the menu scene.
		Activate(transform.GetChild(0).name);
	}

	public void Activate(string screenName)
	{
		if (ActiveMenuScreen)
		{
			ActiveMenuScreen.SetActive(false);
		}

		// The name has to match a child; if it does not, FindChild gives null and reading
		// .gameObject throws.
		ActiveMenuScreen = transform.FindChild(screenName).gameObject;
		ActiveMenuScreen.SetActive(true);

		foreach (MenuControl control in ActiveMenuScreen.GetComponentsInChildren<MenuControl>())
		{
			if (control.enabled)
			{
				control.Show();
			}
		}
	}

	private void OnGUI()
	{
		SetCenterMatrix();

		if (!ActiveMenuScreen)
		{
			return;
		}

		foreach (MenuControl control in ActiveMenuScreen.GetComponentsInChildren<MenuControl>())
		{
			if (control.enabled)
			{
				control.Draw();
			}
		}
	}

	// Fits the 1280 x 720 layout to the screen, centred.
	public static void SetCenterMatrix()
	{
		// A 1600 by 1200 screen gives scale min(1.25, 1.67) = 1.25 and offset (0, 150), which
		// leaves bars above and below the layout.
		float scale = Mathf.Min(Screen.width / 1280f, Screen.height / 720f);
		Vector3 offset = new Vector3((Screen.width - 1280f * scale) / 2f, (Screen.height - 720f * scale) / 2f, 0);
		GUI.matrix = Matrix4x4.TRS(offset, Quaternion.identity, new Vector3(scale, scale, 1));
	}
}
