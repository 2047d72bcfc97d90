// Stand-in for Unity's look and sound, in plain form: renderers, materials and particle systems keep
// their values, audio sources log what they play, and art is a blank placeholder.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Bounds localBounds;
		/// <summary>
		/// World bounds here are the local box moved by position alone, with no rotation or scale,
		/// while Unity's Renderer.bounds accounts for the transform's rotation and scale.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position + localBounds.center, localBounds.size); } }
		internal override void Cloned() { material = new Material { color = material.color }; }
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystem : Component
	{
		public float emissionRate { get; set; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { name = "Texture2D " + width + "x" + height; }
	}

	public class AudioClip : Object
	{
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name };
		}
	}

	public enum AudioRolloffMode { Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public void Play()
		{
			Debug.Log("sound: " + gameObject.name + " plays " + (clip != null ? clip.name : "nothing") + (loop ? " (loop)" : ""));
		}

		public void Stop() { Debug.Log("sound: " + gameObject.name + " stops"); }

		public void PlayOneShot(AudioClip oneShot)
		{
			if (oneShot == null)
				Debug.LogError("PlayOneShot was called with a null AudioClip.");
			else if (!mute && volume > 0)
				Debug.Log("sound: " + gameObject.name + " plays " + oneShot.name);
		}
	}
}
