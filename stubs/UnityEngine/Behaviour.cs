// Stand-in for the Unity engine: a component that can be switched on and off.
namespace UnityEngine {
	public class Behaviour : Component {
		internal bool is_enabled = true;
		public bool enabled {
			get { return is_enabled; }
			set {
				if (value == is_enabled) return;
				is_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy) Engine.call(mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}
}
