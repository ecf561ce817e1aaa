// Stand-in for the Unity engine: a camera; main is the enabled one on a live object tagged MainCamera.
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public static Camera main {
			get { return Engine.live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}
}
