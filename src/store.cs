using UnityEngine;

//this script is the store of the main menu; main_menu hands it the screen once a level is picked
//--------------------------------------------------------------
public class store : MonoBehaviour {

	public bool is_store_selected;

	public GUIStyle play_btn;
	public Rect play_btnR;

	void OnGUI () {
		if(!is_store_selected)
			return;

		// Laid out at 1280x800 like main_menu.
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(Screen.width/1280f,Screen.height/800f,1));

		if(GUI.Button(play_btnR,string.Empty,play_btn))
		{
			Camera.main.SendMessage("Click");
			GetComponent<main_menu>().start_play();
		}
	}

}//----------end of store class----------
