// Stand-in for the Unity engine: game time, advanced by the host one fixed 0.02 s frame at a time.
namespace UnityEngine {
	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}
}
