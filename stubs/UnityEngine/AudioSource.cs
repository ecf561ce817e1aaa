// Stand-in for the Unity engine: plays a sound by printing its name (there is no speaker).
namespace UnityEngine {
	public class AudioSource : Behaviour {
		public bool mute;
		public void PlayOneShot(AudioClip clip) {
			if (!mute) System.Console.WriteLine("sound: " + clip?.name);
		}
	}
}
