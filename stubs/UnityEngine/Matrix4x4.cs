// Stand-in for the Unity engine: the GUI matrix, kept so a tap can be mapped back onto the layout.
using N = System.Numerics;

namespace UnityEngine {
	public struct Matrix4x4 {
		internal N.Matrix4x4 m;
		public static Matrix4x4 identity { get { return new Matrix4x4 { m = N.Matrix4x4.Identity }; } }
		public static Matrix4x4 TRS(Vector3 pos, Quaternion rot, Vector3 scale) {
			return new Matrix4x4 { m = N.Matrix4x4.CreateScale(scale.num) * N.Matrix4x4.CreateFromQuaternion(rot.q) * N.Matrix4x4.CreateTranslation(pos.num) };
		}
		// Undoes the matrix on a point: where a screen point lies in the layout.
		internal Vector2 undo(Vector2 p) {
			N.Matrix4x4.Invert(m, out N.Matrix4x4 inv);
			N.Vector3 v = N.Vector3.Transform(new N.Vector3(p.x, p.y, 0), inv);
			return new Vector2(v.X, v.Y);
		}
	}
}
