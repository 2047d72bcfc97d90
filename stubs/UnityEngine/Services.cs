// Stand-in for Unity's static services: Time, Input, Application, PlayerPrefs, Debug, Screen,
// SceneManager and UnityEngine.UI.Text. Their state lives here; Player drives it frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { A, D, Space, Escape, LeftArrow, RightArrow }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Always Android here, unlike Unity, which reports the platform it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return Player.Editor; } }
		public static bool isWebPlayer { get { return false; } }
		/// <summary>
		/// Setting it changes no frame timing here, unlike Unity.
		/// </summary>
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get { return Player.Current; } }
		public static void LoadLevel(int index) { Player.Pending = index; }
		public static void LoadLevel(string name) { LoadLevel(Player.IndexOf(name)); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Player.PendingAsync = new AsyncOperation { scene = Player.IndexOf(name) };
			return Player.PendingAsync;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		/// <summary>
		/// Writes only when a prefs file was given, otherwise nothing persists, unlike Unity, which
		/// writes to the platform's storage.
		/// </summary>
		public static void Save()
		{
			if (Player.PrefsFile != null)
				File.WriteAllLines(Player.PrefsFile, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}

		internal static void Load(string file)
		{
			if (File.Exists(file))
				foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
					values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : (object)p[2];
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Player.Log.Add(Convert.ToString(message)); }
		public static void LogError(object message) { Player.Log.Add("ERROR " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1280 by 720 here, unlike Unity, which reports the real screen or window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() { return new Scene { name = Player.Scenes[Player.Current].name, buildIndex = Player.Current }; }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
