// Stand-in for the Unity engine: a body's physics settings; nothing falls, there is no physics.
namespace UnityEngine {
	public class Rigidbody : Component {
		public bool isKinematic;
		public bool useGravity = true;
	}
}
