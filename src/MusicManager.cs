/*
 * Plays one looping music track from a single object kept across scenes, and starts it on the
 * first load when the saved setting is on. Setting On saves the choice and starts or stops
 * playback at once.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
	public static MusicManager Instance;

	public AudioClip Track;

	private AudioSource source;

	public bool On
	{
		// A missing key counts as on, and so does any stored value above 0.
		get { return PlayerPrefs.GetInt(PlayerPrefsKeys.Music, 1) > 0; }
		set
		{
			PlayerPrefs.SetInt(PlayerPrefsKeys.Music, value ? 1 : 0);
			PlayerPrefs.Save();

			if (value)
			{
				source.Play();
			}
			else
			{
				source.Stop();
			}
		}
	}

	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			source = gameObject.AddComponent<AudioSource>();
			source.clip = Track;
			source.loop = true;

			if (On)
			{
				source.Play();
			}
		}
		else
		{
			Destroy(this);
		}
	}
}
