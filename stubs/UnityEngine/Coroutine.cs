// Stand-in for the Unity engine: a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine {
	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		float until;

		internal bool ready() {
			object w = routine.Current;
			if (w is WaitForSeconds) return Time.time >= until;
			if (w is AsyncOperation op) return op.isDone;
			return true;
		}
		internal void step() {
			done = !routine.MoveNext();
			if (!done && routine.Current is WaitForSeconds w) until = Time.time + w.seconds;
		}
	}
}
