using UnityEngine;

/// <summary>
/// Spawns the level environment and its enemies, and holds the briefing screen until the player starts
/// </summary>


public class game_starter : MonoBehaviour {
	private const float WAIT_TIME = 0.01f;
	private bool is_game_started;
	private int level_no;

	public bool play_it_is;
	public GUISkin skin;
	public GameObject[] prefabs_enemy_objs;
	public GameObject[] env_array;
	public Transform[] env_array_pos;
	public Texture2D statement_bg;
	public Rect  statement_bgR,state_labelR;
	
	float waitTimer;
	
	public Rect typeWrighterR;
	
	int currentIndex;
	int counter; 
	
	string[] mission_statements ; 
	
	private InGameGUI gui_script = null;
	private bool flag_is_active = false;

	private float native_width  = 1280f;
	private float native_height = 800f;

	public Rect start_briefing_labelR;
	string wholeText = "Eliminate AAA units\nThreat Analysis:\nAnti Aircraft Guns";
	string typewriterText = string.Empty;

	public GUIStyle touch_to_start;
	public Rect touch_to_startR;
	public Rect mission_labelR;
	public GameObject gui_btns;
	/// <summary>
	/// Loads the scenery for GameManager.level_no and fills its enemy slots. Level 0, or a number
	/// past env_array, falls back to level 1, which is written back to GameManager.
	/// </summary>
	private void Awake(){

		if(play_it_is){
			// The scene is played as it is: nothing is spawned.
		}else{
			level_no = GameManager.level_no;

			if (level_no == 0) {
				level_no = 1; // for level starting my special mission laga dya hy yeh
				GameManager.level_no = level_no;
			}
			
			if (level_no >= env_array.Length) {
				Debug.Log ("level number is greater than what we have made");
				level_no = 1;
				GameManager.level_no = level_no;
			}
			
			
			if (env_array [level_no] != null) {//null nahi hona chi ya
				GameObject env_obj = (GameObject)Instantiate (env_array [level_no], env_array_pos [level_no].position, env_array_pos [level_no].rotation);//factory
				array_start_pos start_pos_script = env_obj.GetComponent<array_start_pos>();
				
				int slot=0;
				
				// Each in-range entry spawns a random enemy prefab at the next slot. slot advances
				// only on valid entries, so out-of-range ones take no slot. Only entries equal to
				// 0 get a spawn id.
				foreach(int i in start_pos_script.level_elements){
					
					if(i >= 0 && i < prefabs_enemy_objs.Length){
						
						int prefab_id = Random.Range(0,prefabs_enemy_objs.Length);
						
						GameObject go = (GameObject)Instantiate( prefabs_enemy_objs[prefab_id], start_pos_script.array_enemy_pos[slot].position, Quaternion.identity);
						if(i == 0){
							go.SendMessage("my_spawn_id",slot);
						}
						slot++;
						
					}else{
						Debug.Log("see your input regarding generation of the enemies");
					}
					
				}//loop
			}//null check
			
			
			//end for the start factory selection
		}//play it is end
	}
	
	void OnEnable() {
		gui_script = GameObject
			.FindGameObjectWithTag ("ingamegui").GetComponent<InGameGUI>();
		gui_script.Mode = -1;
		
		// Freeze the game once. The flag keeps a later re-enable from pausing it again.
		if (!is_game_started) {
			is_game_started = true;
			Time.timeScale = 0f;
		}
	}
	
	void Start () {
		gui_script.Mode = -1;
		
		//mission statement factory method
		mission_statements = new string[31]{
			"level zero is selected"," 1"," 2"," 3"," 4"," 5"," 6"," 7"," 8"," 9"," 10"," 11"," 12"," 13"," 14"," 15"," 16"," 17"," 18"," 19"," 20"," 21"," 22"," 23"," 24"," 25"," 26"," 27"," 28"," 29"," 30"
		};
		flag_is_active = false;
	}
	
	void Update () {
		
		// Hides the buttons on the first frame only; start_the_game shows them again.
		if (flag_is_active == false) {
			flag_is_active = true;
			if (gui_btns != null) {
				gui_btns.SetActive (false);
			}
		}
		
	}
	
	
	void OnGUI(){
		
		// The GUI is laid out at 1280x800 and then scaled, so a 1920x1200 screen gives 1.5 on both
		// axes.
		float ScaleX = Screen.width / native_width;
		float ScaleY = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3(0, 0, 0), Quaternion.identity, new Vector3(ScaleX, ScaleY, 1));
		
		GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height) , statement_bg);
		
		// The game starts once: OnGUI may run again in the frame that disabled this component.
		if(this.enabled && (Input.touchCount > 0 || Input.GetMouseButtonUp(0) || GUI.Button(touch_to_startR,string.Empty,touch_to_start))){

			// When touches are present, only a touch ending this frame starts the game, and the first
			// such touch is enough.
			if(Input.touchCount > 0){
				foreach (Touch touch in Input.touches) {
					if (touch.phase == TouchPhase.Ended){
						start_the_game();
						Camera.main.SendMessage("play_open_fire_sound", SendMessageOptions.DontRequireReceiver);//device ko pata chale k yeh kisi ko jan sa marny ki taiyari ma hy
						break;
					}
				}
			}else{
				start_the_game();
			}//touch count end
		}//touch count end
		
		if(level_no <= mission_statements.Length){
			GUI.Label(start_briefing_labelR,"#"+level_no,skin.customStyles[1]);
		}else{
			GUI.Label(start_briefing_labelR,"level statement is not in the listing",skin.customStyles[1]);
		}

	}//ongui
	
	
	/// <summary>
	/// Resumes time and disables this component, so the briefing stops drawing.
	/// </summary>
	void start_the_game(){
		Time.timeScale = 1f ;
		
		gui_script.Mode = 0;
		if (gui_btns != null) {
			gui_btns.SetActive (true);
		}
		StartCoroutine (gui_script.permit_to_fire ());
		this.enabled = false;
		Camera.main.SendMessage("i_will_kill_you");
	}
}//cls
