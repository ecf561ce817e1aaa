// Stand-in for the Unity engine: keys (Escape is the phone's back key).
namespace UnityEngine {
	public enum KeyCode { None, Escape }
}
