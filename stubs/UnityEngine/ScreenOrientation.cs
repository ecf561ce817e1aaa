// Stand-in for the Unity engine: the screen's orientation.
namespace UnityEngine {
	public enum ScreenOrientation { Portrait, LandscapeLeft }
}
