// Stand-in for the GoKit tween library: position and euler-angle tweens of a transform, eased, a step
// each frame, driven by a hidden object kept across scenes. The duplicate-property rule is the game's
// own GoDuplicatePropertyRuleType (src/Enums.cs), which this assembly cannot name, so it is kept by
// its member name.
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, CubicInOut }

public static class Go
{
	class Tween
	{
		public Transform target;
		public bool euler;
		public Vector3 from, to;
		public float duration, elapsed;
		public GoEaseType ease;
	}

	class Driver : MonoBehaviour
	{
		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target == null)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed += Time.deltaTime;
				float k = Mathf.Clamp01(t.duration > 0 ? t.elapsed / t.duration : 1);
				k = t.ease == GoEaseType.Linear ? k : k < 0.5f ? 4 * k * k * k : 1 - (-2 * k + 2) * (-2 * k + 2) * (-2 * k + 2) / 2;
				Vector3 value = Vector3.LerpUnclamped(t.from, t.to, k);
				if (t.euler)
					t.target.eulerAngles = value;
				else
					t.target.position = value;
				if (t.elapsed >= t.duration)
					tweens.Remove(t);
			}
		}
	}

	static readonly List<Tween> tweens = new List<Tween>();
	static Driver driver;
	public static System.Enum duplicatePropertyRule;
	public static GoEaseType defaultEaseType;

	static void Add(Transform target, bool euler, float duration, Vector3 end)
	{
		if (tweens.Exists(t => t.target == target && t.euler == euler))
		{
			if (duplicatePropertyRule?.ToString() == "DontAddCurrentProperty")
				return;
			if (duplicatePropertyRule?.ToString() == "RemoveRunningProperty")
				tweens.RemoveAll(t => t.target == target && t.euler == euler);
		}
		if (driver == null)
		{
			GameObject holder = new GameObject("GoKit");
			Object.DontDestroyOnLoad(holder);
			driver = holder.AddComponent<Driver>();
		}
		tweens.Add(new Tween { target = target, euler = euler, from = euler ? target.eulerAngles : target.position, to = end, duration = duration, ease = defaultEaseType });
	}

	public static void positionTo(this Transform target, float duration, Vector3 end) { Add(target, false, duration, end); }
	public static void eulerAnglesTo(this Transform target, float duration, Vector3 end) { Add(target, true, duration, end); }
}
