// Stand-in for the Facebook SDK's app events: nothing is sent anywhere; each call is logged.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
	public static class FB
	{
		public static void Init() { Debug.Log("Facebook: Init"); }

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			Debug.Log("Facebook: " + logEvent + " " + valueToSum + " " + string.Join(",", (parameters ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)));
		}
	}
}
