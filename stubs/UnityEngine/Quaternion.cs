// Stand-in for the Unity engine: rotations, with the engine's conventions (Euler order Z, X, Y; a*b turns by b, then a).
using System;
using N = System.Numerics;

namespace UnityEngine {
	public struct Quaternion {
		internal N.Quaternion q;
		Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
		const float rad = MathF.PI / 180f;

		public static Quaternion Euler(Vector3 e) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * rad, e.x * rad, e.z * rad)); }
		public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
		public static Quaternion LookRotation(Vector3 f) {
			if (f.magnitude < 1e-6f) return identity;
			return Euler(MathF.Atan2(-f.y, MathF.Sqrt(f.x * f.x + f.z * f.z)) / rad, MathF.Atan2(f.x, f.z) / rad, 0);
		}
		public static Quaternion Inverse(Quaternion r) { return new Quaternion(N.Quaternion.Inverse(r.q)); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0, 1))); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Normalize(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)))); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion r, Vector3 v) { return Vector3.of(N.Vector3.Transform(v.num, r.q)); }

		// Angles in 0..360, read back from where the rotation sends the forward, up and right axes.
		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, up = this * new Vector3(0, 1, 0), right = this * new Vector3(1, 0, 0);
				return new Vector3(wrap(MathF.Asin(Math.Clamp(-f.y, -1, 1))), wrap(MathF.Atan2(f.x, f.z)), wrap(MathF.Atan2(right.y, up.y)));
			}
		}
		/// <summary>
		/// Rounds each angle to a thousandth of a degree, which Unity's eulerAngles does not do; so
		/// a tiny negative angle such as -0.0004 degrees comes out as 0 here rather than 359.9996.
		/// </summary>
		static float wrap(float r) { float d = MathF.Round(r / rad * 1000) / 1000; return d < 0 ? d + 360 : d + 0f; }
	}
}
