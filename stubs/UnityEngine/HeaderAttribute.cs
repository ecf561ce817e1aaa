// Stand-in for the Unity engine: an editor attribute; it changes nothing at run time.
namespace UnityEngine {
	[System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : System.Attribute {
		public HeaderAttribute(string header) { }
	}
}
