// Stand-in for the Unity engine: what a finger did this frame.
namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Ended }
}
