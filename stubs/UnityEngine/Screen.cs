// Stand-in for the Unity engine: the phone's screen.
namespace UnityEngine {
	public static class Screen {
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}
}
