using UnityEngine;

//this script helps to store the destroying positions of humvee
//---------------------------------------------------------------
public class dest_positions : MonoBehaviour {

	/// <summary>
	/// Holds positions set in the inspector; this script reads nothing itself.
	/// </summary>
	public Transform[] dest_pos;
	
	// Use this for initialization
	void Start () {
	
	}
}//-------end of perms destroy script-----------
