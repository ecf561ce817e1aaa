// Stand-in for the Unity engine: a coroutine's wait on scaled game time.
namespace UnityEngine {
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
