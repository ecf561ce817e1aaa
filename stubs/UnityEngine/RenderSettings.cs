// Stand-in for the Unity engine: the scene's look; only kept, since nothing is rendered.
namespace UnityEngine {
	public static class RenderSettings {
		public static Color fogColor;
	}
}
