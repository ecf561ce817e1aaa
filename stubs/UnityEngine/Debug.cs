// Stand-in for the Unity engine: the console, printed as it happens.
namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void LogError(object message) { System.Console.WriteLine("Error: " + message); }
	}
}
