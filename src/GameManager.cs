using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int level_no;											 //current level number
	public static int humvee_destroyed=0;			 						   //to  store the number of humvees destroyed
	
	public static int heli_destroyed=0;										//number of helicopter destroyed
	public static int soldier_killed=0;										//number of soldier killed
	
	public static bool waves_completed=false;								 //to know if all waves has been completed or not
	
	private int counter=0;													//counter to check for number of zombies
	
	private bool is_game_end=false;
	
	private int max_humvee;
	private int max_heli;
	
	public static int head_shot_bonus=0;									 //bonus for heady shot
	
	
	//variables for ending the game---------------------------------
	
	[HideInInspector]
	public bool is_game_status=false;
	private bool game_end_called=false;
	
	//fucntion to awake
	void Awake()
	{
		// Reads this level's vehicle quotas from the spawner; Awake order between the two scripts
		// does not matter since only its inspector arrays are read.
		enemy_spawner spawner_script=GameObject.FindGameObjectWithTag("enemy_spawner").GetComponent<enemy_spawner>();
		max_humvee=spawner_script.number_of_humvees[level_no];
		max_heli=spawner_script.number_of_helis[level_no];
	}
	
	// Use this for initialization
	void Start () {
		// The statics outlive scene loads, so they are reset here each level.
		humvee_destroyed=0;
		heli_destroyed=0;
		soldier_killed=0;
		waves_completed=false;
		head_shot_bonus=0;
		is_game_end=false;
	}
	
	//loack this to check if game is finished---------------
	void Update () {
		if(is_game_end)
			return;
		
		if(!waves_completed || is_game_end)
			return;
		
		counter+=1;
		// The win check runs every 6th frame and needs no soldiers left and every owed vehicle
		// destroyed.
		if(counter>=6)
		{
			counter=0;
			GameObject[] soldiers=GameObject.FindGameObjectsWithTag("enemy_soldier");
			if(soldiers.Length<=0 && humvee_destroyed>=max_humvee && heli_destroyed>=max_heli)
			{
				is_game_end=true;
				Debug.Log("user has won the game");
				is_game_status=true;
				
				call_game_end();
				
			}	
			else
			{
				
			}	
		}
		
	}//------------end of update function------------------
	
	//invoke the fucntion to end the game after specified seconds---
	public void call_game_end()
	{
		// Only the first call counts, so a win and a death cannot both end the game; the message
		// goes out 0.4 seconds later.
		if(!game_end_called)
		{
			game_end_called=true;
			Invoke("send_msg_for_game_end",0.4f);
		}
	}//----------end of send msg function----------------
	
	
	
	public void send_msg_for_game_end()
	{
		// Passes true for a win and false for a player death.
		gameObject.SendMessage("game_is_ended",is_game_status);
	}
	
	//function to inform the game manager about the character death
	public void player_dead()
	{
		// A death after the end keeps the result; a death first stops the win check.
		if(!game_end_called)
		{
			is_game_status=false;
			is_game_end=true;
		}
		call_game_end();
	}
	
	
}//----------end of Game Manager class--------------------
