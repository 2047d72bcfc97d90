// Stand-in for the part of the Unity player that no Unity API names: it holds the scene list, loads
// scenes, runs frames (lifecycle messages, coroutines, physics, GUI, destroys), queues input, keeps
// what the last frame drew and logged, and runs the console that the example starts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public class Control
		{
			public string Kind, Text;
			public Rect Rect;
			public bool On;
			internal bool Clicked()
			{
				if (click == null || !Rect.Contains(click.Value.x, click.Value.y))
					return false;
				click = null;
				return true;
			}
			internal bool Held() { return held != null && Rect.Contains(held.Value.x, held.Value.y); }
		}

		public static (string name, Action build)[] Scenes = new (string, Action)[0];
		public static int Current { get; private set; }
		public static bool Editor;
		public static string PrefsFile;
		public static readonly List<string> Log = new List<string>();
		public static List<Control> Drawn { get; private set; } = new List<Control>();
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Component> Components = new List<Component>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static int Pending = -1;
		internal static AsyncOperation PendingAsync;
		static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
		static List<Control> drawing = new List<Control>();
		static (float x, float y)? click, held;
		static bool building;
		static float fixedTime;
		static int frame;

		/// <summary>A clean engine: no objects, no PlayerPrefs, time at 0, Random seeded.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Objects.ToList())
				DestroyNow(g);
			Objects.Clear();
			Components.Clear();
			Coroutines.Clear();
			doomed.Clear();
			PlayerPrefs.DeleteAll();
			Log.Clear();
			Drawn = new List<Control>();
			Time.time = Time.timeSinceLevelLoad = fixedTime = 0;
			Time.timeScale = 1;
			Random.InitState(0);
			Input.held.Clear();
			Input.acceleration = Vector3.zero;
			pressed.Clear();
			released.Clear();
			tapped.Clear();
			click = held = null;
			Pending = -1;
			PendingAsync = null;
			Editor = false;
			PrefsFile = null;
			Physics.Reset();
		}

		public static int IndexOf(string scene) { return Array.FindIndex(Scenes, s => s.name == scene); }
		public static void Load(int index) { Pending = index; }
		public static void LoadPrefs(string file) { PrefsFile = file; PlayerPrefs.Load(file); }

		static void LoadNow(int index)
		{
			foreach (GameObject g in Objects.ToList())
				if (g.transform.parent == null && !g.keep)
					DestroyNow(g);
			Current = index;
			Time.timeSinceLevelLoad = 0;
			building = true;
			try { Scenes[index].build(); }
			finally { building = false; }
			foreach (Component c in Components.ToList())
				if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy)
					Awake(c);
		}

		public static void Frames(int count = 1)
		{
			for (int i = 0; i < count; i++)
				Frame();
		}

		/// <summary>Runs frames for that much time at a time scale of 1 (frames go on while time is stopped).</summary>
		public static void Wait(float seconds)
		{
			Frames(Mathf.RoundToInt(seconds * 30));
		}

		public static void Frame()
		{
			frame++;
			if (PendingAsync != null && PendingAsync.allowSceneActivation)
			{
				AsyncOperation op = PendingAsync;
				PendingAsync = null;
				LoadNow(op.scene);
				op.isDone = true;
			}
			if (Pending >= 0)
			{
				int index = Pending;
				Pending = -1;
				LoadNow(index);
			}
			Input.down.Clear();
			Input.down.UnionWith(pressed);
			Input.held.UnionWith(pressed);
			Input.held.ExceptWith(released);
			pressed.Clear();
			released.Clear();

			// Every frame lasts a thirtieth of a second times timeScale, whatever targetFrameRate
			// says, unlike Unity, where deltaTime follows the real time the frame took.
			float dt = Time.timeScale / 30f;
			Time.deltaTime = dt;
			Time.time += dt;
			Time.timeSinceLevelLoad += dt;
			foreach (Behaviour b in Live())
				Started(b);
			for (fixedTime += dt; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				SendAll("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
			}
			Time.deltaTime = dt;
			SendAll("Update");
			StepCoroutines(false);
			SendAll("LateUpdate");
			drawing = new List<Control>();
			SendAll("OnGUI");
			Drawn = drawing;
			click = null;
			StepCoroutines(true);
			foreach (var d in doomed.ToList())
				if (d.time <= Time.time)
				{
					doomed.Remove(d);
					DestroyNow(d.target);
				}
			Input.held.ExceptWith(tapped);
			tapped.Clear();
		}

		static List<Behaviour> Live()
		{
			return Components.OfType<Behaviour>().Where(IsLive).ToList();
		}

		static bool IsLive(Behaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

		static void Started(Behaviour b)
		{
			if (b.started)
				return;
			b.started = true;
			if (Invoke(b, "Start", out object result) && result is IEnumerator routine)
				((MonoBehaviour)b).StartCoroutine(routine);
		}

		static void SendAll(string message)
		{
			foreach (Behaviour b in Live())
				if (IsLive(b))
				{
					Started(b);
					GUI.matrix = Matrix4x4.identity;
					GUI.color = Color.white;
					if (IsLive(b))
						Invoke(b, message, out _);
				}
		}

		/// <summary>Calls a message by name, private or public, on one component; false when it has none.</summary>
		internal static bool Invoke(Component c, string name, out object result, params object[] args)
		{
			result = null;
			var key = (c.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = c.GetType(); method == null && t != null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null)
				return false;
			try
			{
				ParameterInfo[] parameters = method.GetParameters();
				result = method.Invoke(c, args.Select((a, i) => a is IConvertible && !parameters[i].ParameterType.IsInstanceOfType(a)
					? Convert.ChangeType(a, parameters[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray());
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		internal static Component Attach(GameObject g, Component c)
		{
			c.go = g;
			g.components.Add(c);
			Components.Add(c);
			if (!building && !(c is Transform) && g.activeInHierarchy)
				Awake(c);
			return c;
		}

		/// <summary>
		/// Only Awake is sent; OnEnable and OnDisable never are here, unlike Unity, which sends
		/// OnEnable right after Awake and again on each enabling.
		/// </summary>
		static void Awake(Component c)
		{
			c.awoken = true;
			Invoke(c, "Awake", out _);
		}

		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (Component c in g.components.ToList())
				if (!c.awoken && g.activeInHierarchy)
					Awake(c);
			foreach (Transform child in g.transform)
				Wake(child.gameObject);
		}

		internal static GameObject Root(Object o)
		{
			Transform t = o is GameObject g ? g.transform : ((Component)o).transform;
			while (t.parent != null)
				t = t.parent;
			return t.gameObject;
		}

		internal static void Destroy(Object o, float delay)
		{
			if (o != null)
				doomed.Add((o, Time.time + delay));
		}

		static void DestroyNow(Object o)
		{
			if (o == null)
				return;
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform)
					DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToList())
					DestroyNow(c);
				g.transform.parentTransform?.children.Remove(g.transform);
				Objects.Remove(g);
			}
			else
			{
				Component c = (Component)o;
				if (c.awoken && c is MonoBehaviour)
					Invoke(c, "OnDestroy", out _);
				c.gameObject.components.Remove(c);
				Components.Remove(c);
			}
			o.destroyed = true;
			Coroutines.RemoveAll(co => co.owner.destroyed);
		}

		/// <summary>Copies a hierarchy; references inside it point at the copied parts.</summary>
		internal static Object Copy(Object original)
		{
			GameObject source = original is GameObject g ? g : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CopyTree(source, null, map);
			building = wasBuilding;
			foreach (Object part in map.Values.ToList())
				if (part is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							f.SetValue(c, Remap(f.GetValue(c), map));
			foreach (Component c in map.Values.OfType<Component>())
				c.Cloned();
			Wake(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { layer = source.layer, active = source.active };
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			copy.transform.localPosition = parent == null ? source.transform.position : source.transform.localPosition;
			copy.transform.localRotation = parent == null ? source.transform.rotation : source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private and non-serialized ones too, and any
				// reference Remap leaves alone, such as a dictionary, stays shared with the
				// original, unlike Unity's Instantiate, which builds a fresh instance and copies
				// only serialized fields.
				Component clone = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				clone.awoken = clone.started = false;
				map[c] = Attach(copy, clone);
			}
			foreach (Transform child in source.transform)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
				return mapped;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void Step(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex)
				{
					Debug.LogError(ex);
					break;
				}
				if (!more)
				{
					co.stack.Pop();
					continue;
				}
				if (e.Current is IEnumerator nested)
				{
					co.stack.Push(nested);
					continue;
				}
				co.wait = e.Current;
				co.frame = frame;
				co.until = Time.time + (co.wait is WaitForSeconds w ? w.seconds : 0);
				return;
			}
			co.done = true;
			Coroutines.Remove(co);
		}

		static void StepCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in Coroutines.ToList())
			{
				// Coroutines stop only when their owner is destroyed, so deactivating its
				// GameObject leaves them running, unlike Unity, which stops them when the
				// GameObject is deactivated.
				if (!Coroutines.Contains(co) || (co.wait is WaitForEndOfFrame) != endOfFrame)
					continue;
				// Any other yielded value, WaitForFixedUpdate included, resumes on the next frame
				// after Update, unlike Unity, which resumes WaitForFixedUpdate after the physics
				// step.
				bool ready = co.wait is WaitForSeconds ? Time.time >= co.until - 1e-4f
					: co.wait is AsyncOperation op ? op.isDone
					: co.wait is Coroutine other ? other.done
					: endOfFrame || frame > co.frame;
				if (ready)
					Step(co);
			}
		}

		internal static Control Draw(string kind, Rect rect, string text)
		{
			Vector3 a = GUI.matrix.MultiplyPoint(new Vector3(rect.x, rect.y, 0));
			Vector3 b = GUI.matrix.MultiplyPoint(new Vector3(rect.x + rect.width, rect.y + rect.height, 0));
			Control control = new Control { Kind = kind, Text = text ?? "", Rect = new Rect(a.x, a.y, b.x - a.x, b.y - a.y) };
			drawing.Add(control);
			return control;
		}

		static Control Find(string text)
		{
			return Drawn.FirstOrDefault(c => c.Kind != "label" && string.Equals(c.Text, text, StringComparison.OrdinalIgnoreCase))
				?? Drawn.FirstOrDefault(c => string.Equals(c.Text, text, StringComparison.OrdinalIgnoreCase));
		}

		public static void Click(float x, float y) { click = (x, y); }
		public static void Hold(float x, float y) { held = (x, y); }
		public static void Release() { held = null; }

		/// <summary>Clicks the middle of the first control of the last frame that shows the text.</summary>
		public static bool Click(string text) { return At(text, Click); }
		public static bool Hold(string text) { return At(text, Hold); }

		static bool At(string text, Action<float, float> act)
		{
			Control c = Find(text);
			if (c == null)
				return false;
			act(c.Rect.x + c.Rect.width / 2, c.Rect.y + c.Rect.height / 2);
			return true;
		}

		public static void KeyDown(KeyCode key) { pressed.Add(key); }
		public static void KeyUp(KeyCode key) { released.Add(key); }
		public static void Key(KeyCode key) { pressed.Add(key); tapped.Add(key); }

		public static void Focus(bool focus)
		{
			foreach (Behaviour b in Components.OfType<MonoBehaviour>().Where(b => b.awoken && b.gameObject.activeInHierarchy).ToList())
				Invoke(b, "OnApplicationFocus", out _, focus);
		}

		public static void Send(string objectName, string method, object arg = null)
		{
			GameObject g = GameObject.Find(objectName);
			if (g == null)
				Debug.LogError("no active object named " + objectName);
			else
				g.SendMessage(method, arg);
		}

		public static IEnumerable<string> Texts()
		{
			return Components.OfType<UI.Text>().Where(IsLive).Select(t => t.text);
		}

		public static string Screen()
		{
			StringWriter s = new StringWriter();
			s.WriteLine("scene " + (Current < Scenes.Length ? Scenes[Current].name : "?") + " (" + Current + ")");
			foreach (Control c in Drawn)
				s.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}{1} \"{2}\" {3:0},{4:0} {5:0}x{6:0}", c.Kind, c.Kind == "toggle" ? (c.On ? " on" : " off") : "", c.Text, c.Rect.x, c.Rect.y, c.Rect.width, c.Rect.height));
			foreach (string t in Texts())
				s.WriteLine("text \"" + t + "\"");
			return s.ToString();
		}

		/// <summary>The console: one command a line; after each, the new log lines and the screen.</summary>
		public static void RunConsole(TextReader input, TextWriter output)
		{
			int seen = 0;
			for (string line; (line = input.ReadLine()) != null;)
			{
				string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				string rest = words.Length > 1 ? words[1] : "";
				string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				bool runFrames = true;
				try
				{
					switch (words[0])
					{
						case "quit": PlayerPrefs.Save(); return;
						case "frames": Frames(rest == "" ? 1 : int.Parse(rest)); runFrames = false; break;
						case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); runFrames = false; break;
						case "screen": runFrames = false; break;
						case "click":
						case "hold":
							Action<float, float> act = words[0] == "click" ? (Action<float, float>)Click : Hold;
							if (args.Length == 2 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
								act(x, y);
							else if (!At(rest, act))
								output.WriteLine("nothing shows \"" + rest + "\"");
							break;
						case "release": Release(); break;
						case "key": Key(Enum.Parse<KeyCode>(rest)); break;
						case "keydown": KeyDown(Enum.Parse<KeyCode>(rest)); break;
						case "keyup": KeyUp(Enum.Parse<KeyCode>(rest)); break;
						case "tilt": Input.acceleration = new Vector3(float.Parse(rest, CultureInfo.InvariantCulture), 0, 0); break;
						case "focus": Focus(rest == "on"); break;
						case "send":
							string[] parts = rest.Split(' ', 3);
							object arg = parts.Length < 3 ? null : int.TryParse(parts[2], out int n) ? n : (object)parts[2];
							Send(parts[0], parts[1], arg);
							break;
						default: output.WriteLine("unknown command: " + words[0]); runFrames = false; break;
					}
					// Input lands on the next frame; one more frame shows what it did.
					if (runFrames)
						Frames(2);
				}
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
				{
					output.WriteLine("bad command: " + line);
				}
				foreach (string l in Log.Skip(seen))
					output.WriteLine(l);
				seen = Log.Count;
				output.Write(Screen());
			}
			PlayerPrefs.Save();
		}
	}
}
