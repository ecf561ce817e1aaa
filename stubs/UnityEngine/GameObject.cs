// Stand-in for the Unity engine: an object of the scene with its components and children.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Keeps an object's components in a list headed by its Transform and leaves adding, messaging
	/// and activation changes to Engine. CompareTag and the tag searches accept any tag, unlike
	/// Unity, which raises an error for an undefined tag.
	/// </summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal bool active_self = true, is_prefab;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool live) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (live) Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return active_self && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) {
			if (value == active_self) return;
			bool was = activeInHierarchy;
			active_self = value;
			if (was != activeInHierarchy && !is_prefab && !Engine.building) Engine.switched(this, value);
		}

		public T AddComponent<T>() where T : Component { return (T)Engine.add_component(this, typeof(T)); }
		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public bool CompareTag(string t) { return tag == t; }

		public void SendMessage(string method) { Engine.send(this, method, null, false, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { Engine.send(this, method, value, true, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { Engine.send(this, method, null, false, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { Engine.send(this, method, value, true, options); }

		// Only live, active objects are found.
		public static GameObject Find(string name) { return Engine.live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.live().Where(g => g.tag == tag).ToArray(); }
	}
}
