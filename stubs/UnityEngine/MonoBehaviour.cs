// Stand-in for the Unity engine: the base of the game's scripts, with timers and coroutines.
using System.Collections;

namespace UnityEngine {
	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string method, float delay) { Engine.invokes.Add((this, method, Time.time + delay)); }
		// Runs at once up to its first yield, then on from the frames.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.step();
			return c;
		}
	}
}
