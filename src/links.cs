using UnityEngine;

public class links : MonoBehaviour {
	//will provide you link for rate_link_us and for the more link they
	public enum game_for{android,amazon};
	
	public game_for plate_form;
	
	
	//links for android
	string android_app_link = "https://play.google.com/store/apps/details?id=com.example.flightgame";
	string android_more_games = "https://play.google.com/store/apps/developer?id=Example+Studio";

	//amazon links
	string amazon_app_link = "amzn://apps/android?p=com.example.flightgame";
	string amazon_more_games = "amzn://apps/android?p=com.example.flightgame&showAll=1";


	public static string rate_us_link = string.Empty;
	public static string more_games_link = string.Empty;
	/// <summary>
	/// These are static so other scripts can read the chosen links. Setting them in Awake has them
	/// ready before any Start. Any value other than android takes the amazon links.
	/// </summary>
	void Awake(){
		//this is for android only
		if(plate_form == game_for.android){
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		}else{//amazon store
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
	}
	
	void Start(){
		//this is for android only
		if(plate_form == game_for.android){
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		}else{//amazon store
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
	}//fun
}//class
