/*
 * Draws the main menu with Unity's immediate-mode GUI and moves the player from it through mission
 * and level choice to the store and then the game scene. A set of private bool flags decides which
 * panel OnGUI draws each frame, and Update and the panel buttons flip those flags. Awake restores
 * the sound and music state from PlayerPrefs, and Start reads how many levels are unlocked.
 * Picking a level hands the screen to the store component by setting its is_store_selected flag,
 * and start_play then sets the level number and loads the game scene in the background.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// This script is a part of main_menu scene.
/// This script deals with the selection of level and different actions like after clicking on play.
/// This scene involves store_script also so go throgh it too.
/// </summary>
public class main_menu : MonoBehaviour {
	
	public GUISkin skin;

	//Privates
	private float rx, ry;

	/// <summary>
	/// Each of these flags selects a panel for OnGUI, and the main menu is drawn only when none of
	/// them is set.
	/// </summary>
	private bool is_level_selection;
	private bool is_quit_dia;

	private bool is_mission_selection;
	/// <summary>
	/// Set by start_play; once true, OnGUI draws only the loading label and the more-games button.
	/// </summary>
	private bool is_loading;
	private store store_script;

	//Shield_Selection

	private bool is_shield_selection;
	private bool is_store_prompt;
	private bool is_setting;
	private int selected_mission;
	/// <summary>
	/// Highest unlocked level number, read from PlayerPrefs in Start; missions and levels are
	/// opened by comparing against it.
	/// </summary>
	private int levels_unlocked;
	private static int shield_value;
	private GameObject ads_obj;
	public GameObject adv_panel;
	public GameObject rate_panel;
	/// <summary>
	/// Static, so the count carries over while the app runs; show_ads raises it by one each time it
	/// finds an ads object.
	/// </summary>
	public static int ads_counter;
	
	private int[] shield_count_array;
	private int shield_selected;
	
	/// <summary>
	/// Reference resolution in which every Rect here is laid out; OnGUI scales from it to the real
	/// screen.
	/// </summary>
	private float native_width = 1280;
	private float native_height = 800;
	
	[Header("Main_Menu_Screen")]
	
	public Texture2D main_menu_bg;
	public Rect main_menu_bgR = new Rect (0, 0, 1280, 800);
	public Texture2D header;
	public Rect header_R;
	public Texture2D footer;
	public Rect footer_R;
	public Texture2D title;
	public Rect title_R;
	public GUIStyle play_btn;
	public Rect play_btnR;
	public GUIStyle settings_btn;
	public Rect settings_btnR;
	public GUIStyle rate_us_btn;
	public Rect rate_us_btnR;
	public GUIStyle share_btn;
	public Rect share_btnR;
	public GUIStyle more_games_btn;
	public Rect more_games_btnR;
	public GUIStyle store_btn;
	public Rect store_btnR;
	public GUIStyle close_btn;
	public Rect close_btnR;
	
	
	// Quit Dialogue
	[Header("*************")]
	[Header("Quit_Dialogue")]
	[Header("*************")]
	public Texture2D quit_bg;
	public Rect quit_bgR;

	public GUIStyle yes_btn;
	public Rect yes_btnR;

	public GUIStyle no_btn;
	public Rect no_btnR;

	public GUIStyle quit_more_games_btn;
	public Rect quit_more_games_btnR;
	
	public GUIStyle quit_rate_us_btn;
	public Rect quit_rate_us_btnR;
	
	public GUIStyle[] hot_games_btn;
	public Rect[] hot_games_btnR;
	
	
	string more_games_link = "https://play.google.com/store/apps/developer?id=Example+Developer";

	// Level_selection Container

	[Header("*************")]
	[Header("*************")]
	[Header("Level_selection")]

	public Texture2D level_selection_bg;
	public Texture2D level_selection_title;
	public Rect level_selection_titleR;
	
	public GUIStyle level_btn;
	public GUIStyle level_locked_btn;
	/// <summary>
	/// show_level_selection indexes this from 1 to 10, so it needs at least eleven entries and
	/// index 0 is never drawn.
	/// </summary>
	public Rect[] level_btnR;
	
	// Mission_selection container.
	
	
	[Header("*************")]
	[Header("Mission_Selection")]
	[Header("*************")]
	public GUIStyle[] mission_selection_btn;
	/// <summary>
	/// Its length sets how many missions are drawn, so mission_selection_btn must be at least as
	/// long.
	/// </summary>
	public Rect[] mission_selection_btnR;
	public GUIStyle missionb_selection_locked_btn;
	
	public Texture2D mission_selection_bg;
	public Texture2D mission_selection_label;
	public Rect mission_selection_labelR;
	
	
	
	public GUIStyle back_btn;
	public Rect back_btnR;
	
	
	//Setting_Selection
	
	
	[Header("*************")]
	[Header("*************")]
	[Header("Settings_Selection")]
	
	public Texture2D settings_bg;
	public Rect settings_bgR;
	
	
	
	
	
	/// <summary>
	/// True means muted, matching a stored PlayerPrefs value of "yes".
	/// </summary>
	private bool isSoundMute;
	private bool isMusicMute;
	
	public GUIStyle sound_btn;
	public Rect soundR;
	
	public GUIStyle music_btn;
	public Rect music_btnR;

	public Rect settings_backR;
	/// <summary>
	/// Number of shield slots that get_shield_count_array sets up in PlayerPrefs.
	/// </summary>
	private int max_type_of_shields = 5;
	public GUIStyle generic_more_games_btn;
	//Function which gets called whenever script is awaken(means created first).
	
	public Rect generic_more_game_btnR = new Rect(0,0,100,100);
	void Awake() {
		
		// A value of -1 is SleepTimeout.NeverSleep, so the screen stays on while the menu is open.
		Screen.sleepTimeout = -1;
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		shield_value = 0;
		shield_selected = -1;
		
		
		
		
		get_shield_count_array();
		
		
		
		
		
		
		
		// getting menu options status for forst time of the game.
		
		if (PlayerPrefs.GetString("Music") == "yes") {
			
			isMusicMute = true;
			
			music_btn.normal = music_btn.active;
		} else {
			
			isMusicMute = false;
			music_btn.normal = music_btn.focused;
		}
		
		
		if (PlayerPrefs.GetString("Sound") == "yes") {
			
			isSoundMute = true;
			
			sound_btn.normal = sound_btn.active;
		} else {
			
			isSoundMute = false;
			sound_btn.normal = sound_btn.focused;
		}
		
		
		
		
		
		
	}
	
	
	
	// Use this for initialization
	void Start () {
		
		// The store component must sit on the same GameObject, because OnGUI reads its
		// is_store_selected flag every frame.
		store_script = gameObject.GetComponent<store>();

		// On first run one level is unlocked, which opens the first mission and its first level.
		if (!PlayerPrefs.HasKey ("levels_unlocked")) {

						PlayerPrefs.SetInt ("levels_unlocked", 1);
				}
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");
		//For ads
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) {
						
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
				}

		//for more_games.
		more_games_link = links.more_games_link;
	}
	
	//Update method.
	
	void Update() {

				// Escape closes the top layer in this order: settings, then level selection, then
				// mission selection. Escape from level selection lands on the main menu, while the
				// back button returns to mission selection. On the main menu, with none of them
				// open, Escape opens the quit dialogue.
				if (Input.GetKeyUp (KeyCode.Escape)) {

						if (is_setting) {
							
							is_setting = false;
						} else if (is_level_selection) {
								
								is_level_selection = false;
								// Landing on the main menu, the ad panel that Play hid shows again.
								if(adv_panel!=null){
									adv_panel.SetActive(true);
								}

				
						} else if (is_mission_selection) {
						
							is_mission_selection = false;
						if(adv_panel!=null){

							adv_panel.SetActive(true);

							
						}
						} else {

							is_quit_dia = true;
						}

						
				}
		
	}
	
	//OnGui method.
	
	void OnGUI() {

		// The early returns set priority: the rate-us panel hides everything, then the loading
		// screen, then the store, which takes over once a level has been picked.
		if (rate_us_panel.is_rate_us) {
			
			return;
		}

		if (is_loading) {
			if(GUI.Button(generic_more_game_btnR,string.Empty,generic_more_games_btn)){
				
				Application.OpenURL(more_games_link);
			}
			// Placed from raw Screen.width and Screen.height, because the scaling matrix is only
			// set further down.
			GUI.Label(new Rect(Screen.width/2-20,Screen.height/2-20,0,0),"Loading...",skin.customStyles[3]);
			return;
						
		}
		if (store_script.is_store_selected) {
			
			return;
		}




		
		// Scale factors from the 1280x800 layout to the real screen. On a 1920x1200 screen both
		// are 1.5, so a Rect at x 100 is drawn at 150. Width and height scale separately, so other
		// aspect ratios stretch the layout.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1)); 
		
		// The panels are checked one after another, so only one flag is expected to be set at a
		// time.
		if (!is_level_selection && !is_quit_dia && !is_mission_selection && !is_setting) {

								
						show_main_menu ();
				}
				if (is_setting) {

					
					show_settings_dialogue();
				
				}
		if (is_quit_dia) {

						show_quit_dialogue ();
				}
				if (is_mission_selection) {

						show_mission_selection ();
				}
				if (is_level_selection) {

						show_level_selection ();
				}
		// Drawn last so that it sits above every panel.
		if(GUI.Button(generic_more_game_btnR,string.Empty,generic_more_games_btn)){
			
			Application.OpenURL(more_games_link);
		}
		
	}
	
	// All the functions of different menus etc.

	
	public void show_main_menu() {

		
		GUI.DrawTexture(title_R,title);
		
		GUI.DrawTexture(header_R,header);
		
		GUI.DrawTexture(footer_R,footer);

		if (GUI.Button(play_btnR,string.Empty,play_btn)) {

			// Calls a method named Click on the main camera's GameObject; every button in this
			// class does the same before acting.
			Camera.main.SendMessage("Click");
			is_mission_selection = true;
			if(adv_panel!=null){
				
				adv_panel.SetActive(false);
				
			}
				}
		
		
		if (GUI.Button(settings_btnR,string.Empty,settings_btn)) {
			
			Camera.main.SendMessage("Click");
			is_setting = true;
		
		}


		if (GUI.Button(rate_us_btnR,string.Empty,rate_us_btn)) {

						Camera.main.SendMessage ("Click");
						Application.OpenURL (links.rate_us_link);
				}

		if (GUI.Button(more_games_btnR,string.Empty,more_games_btn)) {

						Camera.main.SendMessage ("Click");
						Application.OpenURL (links.more_games_link);
				}
		

		
		// When a rate panel is assigned, the close button opens that panel instead of quitting;
		// the app quits only when none is assigned.
		if (GUI.Button(close_btnR,string.Empty,close_btn)) {
			
			Camera.main.SendMessage("Click");
			if(rate_panel!=null){

				rate_panel.SetActive(true);
				
			}else

			Application.Quit();
		}
	}
	
	public void show_settings_dialogue() {
		
		
		GUI.DrawTexture(settings_bgR,settings_bg);
 
		// Each press toggles the setting. The local flag, the PlayerPrefs key, the static flag on
		// GameManager1 and the button's look all change together, so they stay in agreement.
		if (GUI.Button(soundR,string.Empty,sound_btn)) {
			if (isSoundMute == false) {
				
				Camera.main.SendMessage("Click");
				sound_btn.normal = sound_btn.active;
				isSoundMute = true;
				
				PlayerPrefs.SetString("Sound", "yes");
				GameManager1.isSoundMute = true;
			} else {
				
				Camera.main.SendMessage("Click");
				sound_btn.normal = sound_btn.focused;
				
				isSoundMute = false;
				
				PlayerPrefs.SetString("Sound", "no");
				GameManager1.isSoundMute = false;
				
			}
		}
		
		if (GUI.Button(music_btnR,string.Empty,music_btn)) {
			if (isMusicMute == false) {
				Camera.main.SendMessage("Click");
				music_btn.normal = music_btn.active;
				
				isMusicMute = true;
				PlayerPrefs.SetString("Music", "yes");
				GameManager1.isMusicMute = true;
			} else {
				Camera.main.SendMessage("Click");
				music_btn.normal = music_btn.focused;
				isMusicMute = false;
				PlayerPrefs.SetString("Music", "no");
				GameManager1.isMusicMute = false;
				
			}
		}
		
		if (GUI.Button(settings_backR,string.Empty,back_btn)) {
			
			Camera.main.SendMessage("Click");
			
			is_setting = false;
		}
		
		
		
	}
	
	public void show_mission_selection() {

		GUI.DrawTexture (new Rect(0,0,native_width,native_height),mission_selection_bg);
		GUI.DrawTexture (mission_selection_labelR, mission_selection_label);

		 for (int count=0; count<mission_selection_btnR.Length; count++) {

						
			// Mission count opens once levels_unlocked passes count*10. With levels_unlocked at
			// 11, missions 0 and 1 are open (11 > 0 and 11 > 10), while mission 2 stays locked (11
			// > 20 fails).
			if(levels_unlocked > count*10){

				if(GUI.Button(mission_selection_btnR[count],string.Empty,mission_selection_btn[count])){

					Camera.main.SendMessage("Click");
					selected_mission = count;
					is_mission_selection = false;
					is_level_selection = true;

					// Choosing a mission is the one point here where an ad may be requested.
					show_ads();
				}
				// Mission numbers are shown one-based over the button.
				GUI.Label(mission_selection_btnR[count],(count+1).ToString(),mission_sel_style);
			}
			else if(GUI.Button(mission_selection_btnR[count],string.Empty,missionb_selection_locked_btn)){

				Camera.main.SendMessage("Click");
			}



				}
		 
		 // Back from mission selection goes straight to the main menu and shows the ad panel
		 // again.
		 if(GUI.Button (back_btnR, string.Empty, back_btn)){
		 	
		 	Camera.main.SendMessage("Click");
		 	is_mission_selection = false;
		 	is_level_selection = false;

			if(adv_panel!=null){
				
				adv_panel.SetActive(true);
				
			}
		 	
		 }
		

	}
	
	public GUIStyle mission_sel_style;
	
	public void show_level_selection() {
		GUI.DrawTexture (new Rect(0,0,native_width,native_height),level_selection_bg);
		GUI.DrawTexture (level_selection_titleR, level_selection_title);

		// First global level of the chosen mission; for example, mission 1 covers levels 11 to 20.
		int temp_level = 1 + selected_mission * 10;
		for (int count=1; count<=10; count++) {

			
			// With levels_unlocked at 13 and mission 1, levels 11, 12 and 13 are open and levels
			// 14 to 20 are drawn locked.
			if(levels_unlocked >= temp_level ){
				
				if(GUI.Button(level_btnR[count],string.Empty,level_btn)){


					Camera.main.SendMessage("Click");
					// Stores the picked level and hands the screen to the store, so OnGUI returns
					// early from the next frame on.
					GameManager.level_no = temp_level;

					store_script.is_store_selected = true;
				}
				// The label shows the level's place within its mission, from 1 to 10, not its
				// global number.
				GUI.Label(level_btnR[count],count.ToString(),skin.customStyles[2]);
			}
			else if(GUI.Button(level_btnR[count],string.Empty,level_locked_btn)){
				
				Camera.main.SendMessage("Click");
			}

			temp_level++;
			
			
		}
		
		if(GUI.Button (back_btnR, string.Empty, back_btn)){
			
			Camera.main.SendMessage("Click");
			is_level_selection = false;
			is_mission_selection = true;
			
		}
		
	}
	
	
	
	
	
	public void show_quit_dialogue() {
		GUI.DrawTexture(quit_bgR,quit_bg);
		// Yes quits at once, while No clears the flag and returns to the main menu.
		if (GUI.Button(yes_btnR,string.Empty,yes_btn)) {
			Camera.main.SendMessage("Click");
			Application.Quit();
		} 
		if (GUI.Button(no_btnR,string.Empty,no_btn)) {
			Camera.main.SendMessage("Click");
			is_quit_dia = false;
		} 
		if (GUI.Button(quit_more_games_btnR,string.Empty,quit_more_games_btn)) {

						Camera.main.SendMessage ("Click");
						Application.OpenURL (links.more_games_link);
				} 
		if (GUI.Button(quit_rate_us_btnR,string.Empty,quit_rate_us_btn)) {

			Camera.main.SendMessage("Click");
			Application.OpenURL(links.rate_us_link);
		} 


	}
	
	
	private IEnumerator load_level() {
		// Loads the scene named "1" in the background; the coroutine ends when the load completes.
		AsyncOperation async = Application.LoadLevelAsync("1");
		yield return async;
	}
	
	/// <summary>
	/// Writes a PlayerPrefs entry of 0 for each shield slot that has none and leaves existing
	/// counts alone. The in-memory array is filled with 1 for every slot.
	/// </summary>
	public void get_shield_count_array() {
		
		shield_count_array = new int[max_type_of_shields];
		
		for (int count=0; count< max_type_of_shields; count++) {
			if (!PlayerPrefs.HasKey("shield_"+count.ToString())) {
				PlayerPrefs.SetInt("shield_"+count.ToString(),0);
			}
			shield_count_array[count] = 1;
		}
	}

	public void start_play() {
				// Falls back to the highest unlocked level when no level was picked (level_no 0)
				// or when level selection is not open.
				if (GameManager.level_no == 0) {
		
						GameManager.level_no = levels_unlocked;

				}if (!is_level_selection) {

						GameManager.level_no = levels_unlocked;
				}
		// is_loading switches OnGUI to the loading screen before the scene load starts.
		is_loading = true;
		StartCoroutine(load_level());
	}	
	
	public void show_ads() {

		if (ads_obj != null) {
			ads_counter++;
			// The ads object decides what to show; this method only counts the request and
			// forwards it.
			ads_obj.SendMessage ("distribute_ads");
						
				}
	}
} // Class.
