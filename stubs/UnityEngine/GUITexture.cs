// Stand-in for the Unity engine: an on-screen image at a pixel rectangle (origin bottom left).
namespace UnityEngine {
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public bool HitTest(Vector3 screen_position) { return pixelInset.Contains(screen_position); }
	}
}
