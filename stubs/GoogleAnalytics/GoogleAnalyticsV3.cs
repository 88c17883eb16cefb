// Stand-in for the Google Analytics v3 plug-in (not the real plug-in): a component that prints each screen and event logged, sending nothing.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen(string title) { Console.WriteLine("GA screen " + title); }

	public void LogEvent(EventHitBuilder builder) {
		Console.WriteLine("GA event " + builder.category + " " + builder.action + " " + builder.label + " " + builder.value);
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
