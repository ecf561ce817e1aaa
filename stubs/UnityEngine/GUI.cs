// Stand-in for the Unity engine: the immediate-mode GUI. It draws nothing; it lists what it would draw, and a
// button returns true in the frame of a tap inside it (the first button that takes the tap uses it up).
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		// What the last OnGUI pass drew, a line an item.
		internal static List<string> drawn = new List<string>();
		internal static Vector2? tap;

		public static bool Button(Rect r, string text, GUIStyle style) {
			drawn.Add("button " + style + " " + text + " " + r);
			if (tap is null || !r.Contains(matrix.undo(tap.Value))) return false;
			tap = null;
			return true;
		}
		public static void Label(Rect r, string text) { drawn.Add("label \"" + text + "\" " + r); }
		public static void Label(Rect r, string text, GUIStyle style) { drawn.Add("label \"" + text + "\" " + style + " " + r); }
		public static void DrawTexture(Rect r, Texture2D image) { drawn.Add("texture " + image?.name + " " + r); }
	}
}
