using UnityEngine;

//this script holds the flag of the rate us panel; the main menu draws nothing while it is set
//--------------------------------------------------------------
public class rate_us_panel : MonoBehaviour {

	public static bool is_rate_us;

}//----------end of rate_us_panel class----------
