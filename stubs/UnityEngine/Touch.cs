// Stand-in for the Unity engine: one finger on the screen (screen pixels, origin bottom left).
namespace UnityEngine {
	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}
}
