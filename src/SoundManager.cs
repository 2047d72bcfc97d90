/*
 * Plays interface and crash sounds through one AudioSource on an object kept across scenes. The
 * saved Sound setting mutes or unmutes that source, and calls still play while it is muted. Only
 * the first instance creates the source.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	[HideInInspector]
	public AudioSource Source;

	public AudioClip Click;
	public AudioClip Coin;
	public AudioClip Woosh;
	public AudioClip DoorClose;
	public AudioClip[] Crashes;

	public bool On
	{
		get { return PlayerPrefs.GetInt(PlayerPrefsKeys.Sound, 1) > 0; }
		set
		{
			PlayerPrefs.SetInt(PlayerPrefsKeys.Sound, value ? 1 : 0);
			PlayerPrefs.Save();
			Source.mute = !value;
		}
	}

	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
			Source = gameObject.AddComponent<AudioSource>();
			Source.playOnAwake = false;
			Source.mute = !On;
		}
		else
		{
			Destroy(this);
		}
	}

	public void PlayClick()
	{
		Source.PlayOneShot(Click);
	}

	public void PlayCoin()
	{
		Source.PlayOneShot(Coin);
	}

	public void PlayWoosh()
	{
		Source.PlayOneShot(Woosh);
	}

	public void PlayDoorClose()
	{
		Source.PlayOneShot(DoorClose);
	}

	public AudioClip GetCrash()
	{
		// Random.Range with ints excludes the maximum, so with two clips it returns 0 or 1.
		// Crashes needs at least one clip.
		return Crashes[Random.Range(0, Crashes.Length)];
	}
}
