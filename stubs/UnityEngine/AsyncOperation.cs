// Stand-in for the Unity engine: a scene load that ends at the end of the frame.
namespace UnityEngine {
	public class AsyncOperation {
		public bool isDone { get; internal set; }
	}
}
