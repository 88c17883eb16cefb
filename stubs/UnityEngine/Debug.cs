// Stand-in for the Unity engine's Debug log (not the real engine): messages, warnings, errors and script
// exceptions go to standard error.
using System;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception) {
			Console.Error.WriteLine(exception);
		}
	}
}
