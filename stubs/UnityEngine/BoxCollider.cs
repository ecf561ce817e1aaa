// Stand-in for the Unity engine: a box collider, tested as an axis-aligned box.
namespace UnityEngine {
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}
}
