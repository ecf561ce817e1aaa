// Stand-in for the Unity engine: the input of the current frame, set by the host.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static List<KeyCode> keys_up = new List<KeyCode>();
		internal static bool mouse_up;
		internal static Touch[] touch_list = new Touch[0];

		public static bool GetKeyUp(KeyCode key) { return keys_up.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouse_up; }
		public static int touchCount { get { return touch_list.Length; } }
		public static Touch[] touches { get { return touch_list; } }
	}
}
