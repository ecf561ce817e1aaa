// Stand-in for the Unity engine: float helpers.
using System;

namespace UnityEngine {
	public static class Mathf {
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Cos(float f) { return MathF.Cos(f); }
		public static float Clamp(float value, float min, float max) {
			if (value < min) value = min;
			else if (value > max) value = max;
			return value;
		}
		// Lands exactly on the target once it is within one step.
		public static float MoveTowards(float current, float target, float max_delta) {
			if (MathF.Abs(target - current) <= max_delta) return target;
			return current + MathF.Sign(target - current) * max_delta;
		}
	}
}
