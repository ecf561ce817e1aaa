// Stand-in for the Unity engine: a 2D point, as touches give them.
namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}
}
