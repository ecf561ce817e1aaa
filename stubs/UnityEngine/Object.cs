// Stand-in for the Unity engine: the base of everything in a scene; a destroyed one compares equal to null.
namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool is_gone { get { return destroyed; } }

		public static bool operator ==(Object a, Object b) {
			bool a_null = a is null || a.is_gone, b_null = b is null || b.is_gone;
			if (a_null || b_null) return a_null && b_null;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		// A live deep copy of a GameObject and its children.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.instantiate((GameObject)original, position, rotation);
		}
		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float delay) {
			if (obj is GameObject go) Engine.destroys.Add((go, Time.time + delay));
		}
	}
}
