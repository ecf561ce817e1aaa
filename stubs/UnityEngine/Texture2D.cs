// Stand-in for the Unity engine: a blank placeholder image with a name.
namespace UnityEngine {
	public class Texture2D : Object {
		public Texture2D(string name) { this.name = name; }
	}
}
