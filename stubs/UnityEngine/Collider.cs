// Stand-in for the Unity engine: the base of colliders.
namespace UnityEngine {
	public class Collider : Component {
		public bool enabled = true;
		internal Vector3 last_min, last_max;
		internal bool placed;
	}
}
