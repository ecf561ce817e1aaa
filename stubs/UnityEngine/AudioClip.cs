// Stand-in for the Unity engine: a placeholder sound with a name.
namespace UnityEngine {
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}
}
