// Stand-in for the Google Analytics v3 plug-in (not the real plug-in): a component that records and prints each screen and event logged, sending nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	/// <summary>Stand-in only: every hit logged, e.g. "screen Main Menu" or "event Store Buy Rifle 0".</summary>
	public static readonly List<string> Logged = new List<string>();

	public void LogScreen(string title) { Record("screen " + title); }

	public void LogEvent(EventHitBuilder builder) {
		Record("event " + builder.category + " " + builder.action + " " + builder.label + " " + builder.value);
	}

	static void Record(string hit) {
		Logged.Add(hit);
		Console.WriteLine("GA " + hit);
	}
}

public class EventHitBuilder {
	public string category, action, label;
	public long value;

	public EventHitBuilder SetEventCategory(string c) { category = c; return this; }
	public EventHitBuilder SetEventAction(string a) { action = a; return this; }
	public EventHitBuilder SetEventLabel(string l) { label = l; return this; }
	public EventHitBuilder SetEventValue(long v) { value = v; return this; }
}
