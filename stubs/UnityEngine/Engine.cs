// Stand-in for the Unity engine: the host's side of it (scenes, prefabs, one frame, a frame's input) and the
// engine's work between the scripts (life cycle, messages, copies, timers, coroutines, walking, triggers, destroys).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(GameObject obj, float at)> destroys = new List<(GameObject, float)>();
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool building;
		internal static string pending_scene;
		internal static AsyncOperation pending_load;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static float fixed_time;
		public static string scene_name;

		//---- the host's part ------------------------------------------------------
		public static void register_scene(string name, Action build) { scenes[name] = build; }

		// Ends the live objects of the scene, builds the named one, then wakes it: Awake and OnEnable on every component.
		public static void load_scene(string name) {
			foreach (GameObject g in objects.Where(g => g.transform.parent is null).ToList()) kill(g);
			destroys.Clear(); invokes.Clear(); coroutines.Clear(); touching.Clear();
			scene_name = name;
			building = true;
			try { scenes[name](); } finally { building = false; }
			foreach (GameObject g in objects.ToList()) awaken(g);
			Console.WriteLine("loaded scene " + name);
		}

		// Marks an object and its children as a prefab: copied by Instantiate, never live itself.
		public static GameObject prefab(GameObject go) {
			foreach (GameObject g in tree(go)) { g.is_prefab = true; objects.Remove(g); }
			return go;
		}
		public static GameObject child(GameObject parent, string name, Vector3 local_position) { return attach(new GameObject(name), parent, local_position); }
		public static GameObject attach(GameObject c, GameObject parent, Vector3 local_position) {
			c.transform.attach(parent.transform);
			c.transform.localPosition = local_position;
			if (parent.is_prefab) prefab(c);
			return c;
		}
		// What the last OnGUI pass drew, a line an item.
		public static List<string> drawn { get { return GUI.drawn; } }
		public static IEnumerable<GameObject> live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy); }

		// A tap at x,y on the screen (GUI coordinates, origin top left): a mouse release, a touch that ends, a GUI press.
		public static void tap(float x, float y) {
			Input.mouse_up = true;
			Input.touch_list = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(x, Screen.height - y) } };
			GUI.tap = new Vector2(x, y);
			frame();
		}
		// A touch at x,y that moved by dx,dy (screen y points up, so it takes -dy).
		public static void drag(float x, float y, float dx, float dy) {
			Input.touch_list = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(x, Screen.height - y), deltaPosition = new Vector2(dx, -dy) } };
			frame();
		}
		public static void key(KeyCode key) { Input.keys_up.Add(key); frame(); }

		public static void reset() {
			objects.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear(); touching.Clear();
			building = false; pending_scene = null; scene_name = null; fixed_time = 0;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Input.keys_up.Clear(); Input.mouse_up = false; Input.touch_list = new Touch[0];
			GUI.drawn.Clear(); GUI.tap = null; GUI.matrix = Matrix4x4.identity;
			Screen.width = 1280; Screen.height = 800;
			Application.platform = RuntimePlatform.WindowsEditor;
			RenderSettings.fogColor = default;
			Random.seed = 0;
		}

		// One frame of 0.02 s times timeScale.
		public static void frame() {
			// Each frame stands for exactly 0.02 s, scaled by timeScale; Unity's deltaTime follows
			// the real length of each frame instead.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in running()) if (!b.started) { b.started = true; call(b, "Start"); }
			for (fixed_time += Time.deltaTime; fixed_time >= 0.0199f; fixed_time -= 0.02f)
				foreach (MonoBehaviour b in running()) if (b.started) call(b, "FixedUpdate");
			foreach (MonoBehaviour b in running()) if (b.started) call(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && !c.owner.is_gone && c.owner.gameObject.activeInHierarchy && c.ready()) c.step();
			coroutines.RemoveAll(c => c.done || c.owner.is_gone);
			foreach (var i in invokes.Where(i => Time.time >= i.at).ToList()) {
				invokes.Remove(i);
				if (!i.owner.is_gone) call(i.owner, i.method);
			}
			foreach (Component c in live().SelectMany(g => g.components).ToList()) {
				if (c is NavMeshAgent agent && agent.enabled) agent.move();
				if (c is Animation anim) anim.advance(Time.deltaTime);
			}
			triggers();
			GUI.drawn.Clear();
			foreach (GUITexture t in live().SelectMany(g => g.components.OfType<GUITexture>())) if (t.enabled) GUI.drawn.Add("guitexture " + t.gameObject.name + " " + t.pixelInset);
			// OnGUI runs once a frame here; Unity calls it several times a frame, once per GUI
			// event such as layout, repaint and input.
			foreach (MonoBehaviour b in running()) if (b.started) { GUI.matrix = Matrix4x4.identity; call(b, "OnGUI"); }
			foreach (var d in destroys.Where(d => Time.time >= d.at).ToList()) {
				destroys.Remove(d);
				if (!d.obj.destroyed) kill(d.obj);
			}
			Input.keys_up.Clear(); Input.mouse_up = false; Input.touch_list = new Touch[0]; GUI.tap = null;
			if (pending_scene != null) {
				string s = pending_scene;
				pending_scene = null;
				load_scene(s);
				pending_load.isDone = true;
			}
		}

		//---- the engine's part -----------------------------------------------------
		static List<MonoBehaviour> running() {
			return live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken).ToList();
		}
		static IEnumerable<GameObject> tree(GameObject g) {
			yield return g;
			foreach (Transform t in g.transform.children.ToList()) foreach (GameObject d in tree(t.gameObject)) yield return d;
		}

		internal static Component add_component(GameObject go, Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = go;
			go.components.Add(c);
			// Like the inspector, leaves no style, string or array of a script unset.
			if (c is MonoBehaviour)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
					if (f.GetValue(c) is null) {
						if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle());
						else if (f.FieldType == typeof(string)) f.SetValue(c, "");
						else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
					}
			if (!building && !go.is_prefab) awaken(go);
			return c;
		}

		static void awaken(GameObject g) {
			if (g.destroyed || g.is_prefab || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken) {
					b.awoken = true;
					call(b, "Awake");
					if (b.enabled) call(b, "OnEnable");
				}
		}

		// An object that turned active or inactive in the hierarchy, with its children.
		internal static void switched(GameObject g, bool on) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (b.awoken && b.enabled) call(b, on ? "OnEnable" : "OnDisable");
			if (on) awaken(g);
			foreach (Transform t in g.transform.children.ToList()) if (t.gameObject.active_self) switched(t.gameObject, on);
		}

		/// <summary>
		/// Only OnDisable is called; Unity also calls OnDestroy on every script of a destroyed
		/// object that had been awoken.
		/// </summary>
		static void kill(GameObject g) {
			foreach (Transform t in g.transform.children.ToList()) kill(t.gameObject);
			if (g.activeInHierarchy)
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) if (b.awoken && b.enabled) call(b, "OnDisable");
			g.transform.parent?.children.Remove(g.transform);
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static GameObject instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component from, Component to)>();
			GameObject copy = clone(original, null, map, pairs);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var (from, to) in pairs) {
				if (from is Behaviour b) ((Behaviour)to).is_enabled = b.is_enabled;
				// Only public fields are copied; Unity's Instantiate also copies private fields
				// marked SerializeField.
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						f.SetValue(to, remap(f.GetValue(from), map));
			}
			if (!building) foreach (GameObject g in tree(copy).ToList()) awaken(g);
			return copy;
		}
		static GameObject clone(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs) {
			GameObject g = new GameObject(src.name, true) { tag = src.tag, active_self = src.active_self };
			g.transform.attach(parent);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (Component c in src.components.Where(c => !(c is Transform))) {
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = g;
				g.components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform t in src.transform.children) clone(t.gameObject, g.transform, map, pairs);
			return g;
		}
		// A reference into the copied tree points into the copy.
		static object remap(object v, Dictionary<Object, Object> map) {
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Object[] array) {
				Array a = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) a.SetValue(remap(array[i], map), i);
				return a;
			}
			return v;
		}

		// Calls every method of that name on the object's scripts; with RequireReceiver and none, logs an error.
		internal static void send(GameObject go, string method, object value, bool has_value, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) received |= call(b, method, value, has_value);
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
		internal static bool call(MonoBehaviour b, string method, object value = null, bool has_value = false) {
			Type type = b.GetType();
			if (!methods.TryGetValue((type, method, has_value), out MethodInfo m)) {
				for (Type t = type; m is null && t != typeof(MonoBehaviour); t = t.BaseType) {
					var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == method && x.GetParameters().Length <= 1).ToList();
					m = found.FirstOrDefault(x => x.GetParameters().Length == (has_value ? 1 : 0)) ?? found.FirstOrDefault();
				}
				methods[(type, method, has_value)] = m;
			}
			if (m is null) return false;
			ParameterInfo[] p = m.GetParameters();
			object arg = value;
			if (p.Length == 1 && arg is IConvertible && !p[0].ParameterType.IsInstanceOfType(arg)) arg = Convert.ChangeType(arg, p[0].ParameterType);
			try { m.Invoke(b, p.Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		// OnTriggerEnter to both objects the first frame two enabled colliders overlap; a box is swept over its frame's path.
		static void triggers() {
			var boxes = new List<(Collider c, Vector3 min, Vector3 max)>();
			// Any two enabled colliders raise OnTriggerEnter here, with no trigger flag or
			// Rigidbody needed, and no OnTriggerStay or OnTriggerExit follows; Unity needs at
			// least one trigger collider and a Rigidbody on one side.
			foreach (Collider c in live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList()) {
				BoxCollider box = c as BoxCollider;
				Transform t = c.transform;
				Vector3 half = Vector3.Scale(t.lossyScale, box?.size ?? Vector3.one) / 2, mid = t.position + t.rotation * Vector3.Scale(t.lossyScale, box?.center ?? Vector3.zero);
				Vector3 min = mid - half, max = mid + half;
				boxes.Add((c, c.placed ? low(min, c.last_min) : min, c.placed ? high(max, c.last_max) : max));
				c.last_min = min; c.last_max = max; c.placed = true;
			}
			var now = new HashSet<(Collider, Collider)>();
			var enter = new List<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					var (a, b) = (boxes[i], boxes[j]);
					if (a.c.gameObject == b.c.gameObject) continue;
					if (a.min.x <= b.max.x && b.min.x <= a.max.x && a.min.y <= b.max.y && b.min.y <= a.max.y && a.min.z <= b.max.z && b.min.z <= a.max.z) {
						now.Add((a.c, b.c));
						if (!touching.Contains((a.c, b.c))) enter.Add((a.c, b.c));
					}
				}
			touching = now;
			foreach (var (a, b) in enter) {
				send(a.gameObject, "OnTriggerEnter", b, true, SendMessageOptions.DontRequireReceiver);
				send(b.gameObject, "OnTriggerEnter", a, true, SendMessageOptions.DontRequireReceiver);
			}
		}
		static Vector3 low(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
		static Vector3 high(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
	}
}
