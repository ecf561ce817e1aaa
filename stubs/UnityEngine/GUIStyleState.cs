// Stand-in for the Unity engine: how a GUI style looks in one state.
namespace UnityEngine {
	public class GUIStyleState {
		public Texture2D background;
	}
}
