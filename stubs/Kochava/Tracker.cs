// Stand-in for the Kochava analytics SDK: nothing is sent anywhere; each event is logged, and no
// attribution is known here.
using System;
using UnityEngine;

namespace Kochava
{
	public enum EventType { AdView }

	public class Event
	{
		public string name;
		readonly EventType type;
		public Event(EventType type) { this.type = type; }
		public override string ToString() { return type + " " + name; }
	}

	public static class Tracker
	{
		public static void SetAttributionHandler(Action<string> handler) { handler("{}"); }
		public static void SendEvent(string eventName, string eventData) { Debug.Log("Kochava: " + eventName + " " + eventData); }
		public static void SendEvent(Event e) { Debug.Log("Kochava: " + e); }
	}
}
