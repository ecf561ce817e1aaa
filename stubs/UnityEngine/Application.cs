// Stand-in for the Unity engine: the running app. There is no browser or window, so OpenURL and Quit print a line.
namespace UnityEngine {
	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static void OpenURL(string url) { System.Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { System.Console.WriteLine("Quit"); }
		// The scene loads at the end of this frame.
		public static AsyncOperation LoadLevelAsync(string name) {
			Engine.pending_scene = name;
			return Engine.pending_load = new AsyncOperation();
		}
	}
}
