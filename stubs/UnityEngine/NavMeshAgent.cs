// Stand-in for the Unity engine: a path-finding agent; it walks its object in a straight line to the destination.
namespace UnityEngine {
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		internal Vector3 destination;
		internal bool has_path;

		public bool SetDestination(Vector3 target) {
			destination = target;
			has_path = true;
			return true;
		}
		public void Stop() { has_path = false; }
		public void Stop(bool stop_updates) { has_path = false; }
		public void ResetPath() { has_path = false; }

		// One frame's walk, facing the way it goes.
		internal void move() {
			if (!has_path) return;
			Vector3 from = transform.position, to = Vector3.MoveTowards(from, destination, speed * Time.deltaTime);
			if (to == from) return;
			transform.rotation = Quaternion.LookRotation(new Vector3(to.x - from.x, 0, to.z - from.z));
			transform.position = to;
			if (to == destination) has_path = false;
		}
	}
}
