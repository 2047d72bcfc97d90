/*
 * Holds settings shared across scenes on one object that the first instance keeps alive between
 * loads. ControlType and SelectedCarIndex are read from and saved to PlayerPrefs on every access,
 * while GameType, TimeOfDay and ShowGarage live only in fields.
 */
using UnityEngine;

public class GameInfo : MonoBehaviour
{
	public static GameInfo Instance;

	public GameType GameType;
	public TimeOfDay TimeOfDay;

	[HideInInspector]
	public bool ShowGarage;

	public PlayerControlType ControlType
	{
		// With no stored key this returns Touch, and SelectedCarIndex returns 0.
		get { return (PlayerControlType)PlayerPrefs.GetInt(PlayerPrefsKeys.ControlType, (int)PlayerControlType.Touch); }
		set
		{
			PlayerPrefs.SetInt(PlayerPrefsKeys.ControlType, (int)value);
			PlayerPrefs.Save();
		}
	}

	public int SelectedCarIndex
	{
		get { return PlayerPrefs.GetInt(PlayerPrefsKeys.GarageSelectedCar, 0); }
		set
		{
			PlayerPrefs.SetInt(PlayerPrefsKeys.GarageSelectedCar, value);
			PlayerPrefs.Save();
		}
	}

	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(this);
		}
	}
}
