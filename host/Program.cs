using System;

// The start: `dotnet run --project host`, then typed commands on standard input (see GameHost).
public static class Program {
	public static void Main(string[] args) {
		Write(GameHost.Start(null, null));
		string line;
		while (!GameHost.Quitted && (line = Console.ReadLine()) != null) {
			string command = line.Trim();
			if (Console.IsInputRedirected && command.Length > 0 && !command.StartsWith("#")) Console.WriteLine("> " + command);
			Write(GameHost.Do(command));
		}
		if (!GameHost.Quitted) Write(GameHost.Do("quit"));
	}

	static void Write(string text) {
		if (text.Length > 0) Console.WriteLine(text);
	}
}
