// Stand-in for the Unity engine: one clip of an Animation; a clip lasts one second divided by its speed.
namespace UnityEngine {
	public class AnimationState {
		public float speed = 1;
		internal float time;
		internal bool playing;
	}
}
