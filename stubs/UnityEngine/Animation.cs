// Stand-in for the Unity engine: plays named clips; nothing moves, only the clips' time runs.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] {
			get {
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		// Stops the other clips; a clip already playing goes on.
		public void Play(string name) {
			AnimationState s = this[name];
			foreach (AnimationState other in states.Values) if (other != s) other.playing = false;
			if (!s.playing) { s.playing = true; s.time = 0; }
		}
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade_length) { Play(name); }
		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; }
		public bool IsPlaying(string name) { return states.TryGetValue(name, out AnimationState s) && s.playing; }

		internal void advance(float dt) {
			foreach (AnimationState s in states.Values)
				if (s.playing && (s.time += dt * s.speed) >= 1) s.playing = false;
		}
	}
}
