// Stand-in for the Unity engine: a named GUI style.
namespace UnityEngine {
	public class GUIStyle {
		public string name = "";
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState();
		public GUIStyle() { }
		public GUIStyle(string name) { this.name = name; }
		public override string ToString() { return normal.background is null || normal.background.name == name ? name : name + "[" + normal.background.name + "]"; }
	}
}
