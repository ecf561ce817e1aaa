// Stand-in for the Unity engine: an editor attribute; it changes nothing at run time.
namespace UnityEngine {
	public class HideInInspector : System.Attribute { }
}
