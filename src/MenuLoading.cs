/*
 * Starts a scene load from the menu. It blocks button clicks and shows the Loading screen first,
 * and a null or empty name loads GameScene.
 */
using UnityEngine;

public class MenuLoading : MonoBehaviour
{
	public static MenuLoading Instance;

	public string GameScene = "Game";

	private void Awake()
	{
		Instance = this;
	}

	public void Load(string scene)
	{
		Menu.Instance.Loading = true;
		Menu.Instance.Activate("Loading");

		Application.LoadLevel(string.IsNullOrEmpty(scene) ? GameScene : scene);
	}
}
