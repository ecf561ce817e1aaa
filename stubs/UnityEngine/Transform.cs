// Stand-in for the Unity engine: position, rotation and scale, relative to a parent that the children follow.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Derives world position, rotation and scale by walking up parent_t, one step per ancestor.
	/// parent can only be read here, unlike Unity, where setting it reparents the object.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parent_t;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get { return parent_t; } }
		public Transform root { get { return parent_t is null ? this : parent_t.root; } }
		public Vector3 lossyScale { get { return parent_t is null ? localScale : Vector3.Scale(parent_t.lossyScale, localScale); } }
		public Vector3 position {
			get { return parent_t is null ? localPosition : parent_t.position + parent_t.rotation * Vector3.Scale(parent_t.lossyScale, localPosition); }
			set {
				if (parent_t is null) { localPosition = value; return; }
				Vector3 p = Quaternion.Inverse(parent_t.rotation) * (value - parent_t.position), s = parent_t.lossyScale;
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return parent_t is null ? localRotation : parent_t.rotation * localRotation; }
			set { localRotation = parent_t is null ? value : Quaternion.Inverse(parent_t.rotation) * value; }
		}
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Vector3 point) {
			if (point != position) rotation = Quaternion.LookRotation(point - position);
		}
		public void LookAt(Transform target) { LookAt(target.position); }
		// Moves in the object's own axes.
		public void Translate(Vector3 v) { position = position + rotation * v; }

		// Sets the parent, keeping the local values.
		internal void attach(Transform p) {
			parent_t?.children.Remove(this);
			parent_t = p;
			p?.children.Add(this);
		}
	}
}
