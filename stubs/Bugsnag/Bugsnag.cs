// Stand-in for the Bugsnag error notifier (not the real notifier): records and prints the metadata added, sending nothing.
using System;
using System.Collections.Generic;

public static class Bugsnag {
	/// <summary>Stand-in only: every AddToTab call as "tab key value".</summary>
	public static readonly List<string> Recorded = new List<string>();

	public static void AddToTab(string tabName, string attributeName, string attributeValue) {
		string entry = tabName + " " + attributeName + " " + attributeValue;
		Recorded.Add(entry);
		Console.Error.WriteLine("Bugsnag AddToTab " + entry);
	}
}
