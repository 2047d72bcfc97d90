/*
 * Gives a car two audio sources: a one-shot effects source for crash sounds requested by Car, and
 * a looping engine source on a new child object. Engine pitch and volume map forward z speed
 * against the car's base MaximumSpeed onto their min-max ranges. Start sets them once, then Update
 * eases toward them. Both sources go silent when sound is off, there is no GameManager, or the
 * game is paused or over.
 */
using UnityEngine;

public class CarAudio : MonoBehaviour {

	public AudioClip Engine;

	[Header("Effects")]

	public float EffectsVolume;

	[Header("Engine")]

	public float EngineReactionTime;

	public bool EngineOn = false;

	public float EngineVolume;

	public float EngineMinPitch;

	public float EngineMaxPitch;

	public float EngineMinVolume;

	public float EngineMaxVolume;

	private float enginePitch = 0;

	private float engineVolume = 0;

	private AudioSource EffectsSource;

	private AudioSource EngineSource;

	/// <summary>
	/// Only the base MaximumSpeed is read, so upgrades do not change where the engine reaches full
	/// pitch.
	/// </summary>
	private Car car;

	

	// Use this for initialization

	void Start () {

		car = GetComponent<Car>();

		EffectsSource = gameObject.AddComponent<AudioSource>();

		EffectsSource.playOnAwake = false;

		EffectsSource.loop = false;

		EffectsSource.rolloffMode = AudioRolloffMode.Linear;

		EffectsSource.volume = EffectsVolume;

		GameObject engine = new GameObject("Engine");

		engine.transform.parent = transform;

		EngineSource = engine.AddComponent<AudioSource>();

		EngineSource.playOnAwake = false;

		EngineSource.loop = true;

		EngineSource.rolloffMode = AudioRolloffMode.Linear;

		// The engine clip is assigned and played only if EngineOn is set at Start.
		if (EngineOn) {

			EngineSource.clip = Engine;

			EngineSource.pitch = Mathf.Lerp(EngineMinPitch, EngineMaxPitch, Mathf.Clamp01(GetComponent<Rigidbody>().velocity.z / car.MaximumSpeed));

			EngineSource.volume = Mathf.Lerp(EngineMinVolume, EngineMaxVolume, Mathf.Clamp01(GetComponent<Rigidbody>().velocity.z / car.MaximumSpeed)) * EngineVolume;

			EngineSource.Play();

		}

	}

	

	void Update () {

		if (SoundManager.Instance.On && GameManager.Instance != null && !GameManager.Instance.Paused && !GameManager.Instance.GameOver) {

			EffectsSource.volume = EffectsVolume;

			// A pitch range of 0.8 to 1.6 at half MaximumSpeed targets 1.2; backward travel clamps
			// to the minimum.
			float enginePitchTarget = Mathf.Lerp(EngineMinPitch, EngineMaxPitch, Mathf.Clamp01(GetComponent<Rigidbody>().velocity.z / car.MaximumSpeed));

			EngineSource.pitch = Mathf.Lerp(EngineSource.pitch, enginePitchTarget, EngineReactionTime * Time.deltaTime);

			float engineVolumeTarget = Mathf.Lerp(EngineMinVolume, EngineMaxVolume, Mathf.Clamp01(GetComponent<Rigidbody>().velocity.z / car.MaximumSpeed)) * EngineVolume;

			EngineSource.volume = Mathf.Lerp(EngineSource.volume, engineVolumeTarget, EngineReactionTime * Time.deltaTime);

		} else {

			EngineSource.volume = 0;

			EffectsSource.volume = 0;

		}

	}

	

	/// <summary>
	/// Plays a crash clip taken from SoundManager over any effect already playing.
	/// </summary>
	public void PlayCrash() {
		EffectsSource.PlayOneShot(SoundManager.Instance.GetCrash());

	}

	

}
