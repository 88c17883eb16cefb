// Stand-in for the Bugsnag error notifier (not the real notifier): prints the metadata added, sending nothing.
using System;

public static class Bugsnag {
	public static void AddToTab(string tabName, string attributeName, string attributeValue) {
		Console.Error.WriteLine("Bugsnag AddToTab " + tabName + " " + attributeName + " " + attributeValue);
	}
}
