using UnityEngine;

//this script helps in spawning enemies and humvee and helicopter
//-------------------------------------------------------------

public class enemy_spawner : MonoBehaviour {

	public static int max_rockets;

	

	//-------spawning of zombies------------------------------------acc to levels
	public int[] number_of_waves;                            //number of times to spawn the enemy
	public GameObject enemy_soldier_prefab;								//enemy soldier prefab

	private array_start_pos start_positions_script;           //reference of start_positions script

	private int counter;									   //for waves
    private bool can_gen_enemies;
	private int min_enemies=1;
	private int number_to_generate;
	private int start_rand;
	private int max_start_pos;
	public GameObject[] zombies;

	[HideInInspector]
	public bool waves_completed=false;

	private int current_wave=0;
	private int max_waves=3;
	private int level_no=1;
	
	//------spawning of humvees---------------------------------------
	
	public GameObject humvee_prefab;
	public int[] number_of_humvees;                      //number of times to spawn the car

	private class_of_trans start_pos_script;                  //humvee start pos

	private int max_humvee_start_pos;						  //max humvee start pos
	private int humvee_rand_pos;							  //humvee rand pos

	private int humvee_generated=0;                          //number of humvee generated
	
	
	//------spawning of helicopter---------------------------------
	
	public int[] number_of_helis;                        //number of times to spawn the helicopter
	private class_of_trans heli_start_pos;                   //helicopter start pos

	private int max_heli_start_pos;							  //max helicopter start pos
	private int ran_heli_start_pos;							  //helicopter rand pos

	private int heli_generated=0;                            //number of helicopter generated

	//number of waves -----acc to levels-----------------------------
	public GameObject heli_prefab;                         //prefab of helicopter
	
	public int[] max_number_of_waves;                       //max enemy spawn base
	private int max_of_wave;
	
	//reference of ingame gui script----------------------------
	private InGameGUI gui_script;
	//---------------------------------------------------------------
	
	void Awake()
	{
		level_no=GameManager.level_no;
		if(level_no==0)
		{
			level_no=1;
		}


		// The arrays are indexed by level number, so each must hold an entry for every level
		// index; index 0 is unused because level 0 is mapped to 1 above.
		if(level_no<number_of_helis.Length && level_no<number_of_humvees.Length)
		{
			// The rocket budget is one per helicopter plus one per humvee for this level, e.g. 2
			// helis and 3 humvees give 5.
			max_rockets=number_of_helis[level_no]+number_of_humvees[level_no];
		}
		else
		{
			max_rockets=3;
			Debug.Log("problem is with the level number and array in enemy_spawner");
		}


		// Rockets saved from earlier play carry over and are added to this level's budget after
		// the GUI has been told the level-only total.
		if(!PlayerPrefs.HasKey("saved_missiles"))
			PlayerPrefs.SetInt("saved_missiles",0);


		if(GameObject.FindGameObjectWithTag("ingamegui")!=null)
		{
			gui_script=GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
			gui_script.total_level_rockets=max_rockets;
		}
		else
		{
			Debug.Log("enemy spawner::: issue in finding ingamegui script");

		}

		// The GUI total is set before the saved count is added, so it shows only this level's
		// rockets while max_rockets holds both.
		int saved_missiles=PlayerPrefs.GetInt("saved_missiles",0);
		max_rockets=saved_missiles+max_rockets;

	}
	
	// Use this for initialization
	void Start () {
		waves_completed=false;
		can_gen_enemies=false;
		start_positions_script = GameObject.FindGameObjectWithTag("env").GetComponent<array_start_pos>();
		max_start_pos = start_positions_script.array_enemy_pos.Length;
		
		// Unlike the checks in Awake, this index is not bounds checked, so number_of_waves must be
		// long enough for the level.
		max_waves = number_of_waves[level_no];
		current_wave = 0;
		
		start_pos_script=GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
		max_humvee_start_pos=start_pos_script.trasn.Length;
		humvee_rand_pos=Random.Range(0,max_humvee_start_pos);
		
		heli_start_pos = GameObject.FindGameObjectWithTag("heli_spawn_pos").GetComponent<class_of_trans>();
		max_heli_start_pos=heli_start_pos.trasn.Length;
		ran_heli_start_pos=Random.Range(0,max_heli_start_pos);
		
		// Level 0 never reaches here because Awake maps it to 1; an out of range level falls back
		// to a random cap between 10 and 14.
		if(level_no<max_number_of_waves.Length && level_no>0)
		{
			max_of_wave=max_number_of_waves[level_no];
		}
		else
		{
			max_of_wave=Random.Range(10,15);
			Debug.Log("maximum number of waves is not defined in aray");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		
		// Once all waves are out the spawner idles; the flag is raised on the game manager here as
		// well as when the last wave ends.
		if(current_wave>=max_waves)
		{
			if(!waves_completed)
			{
				GameManager.waves_completed=true;
			}
			waves_completed=true;
			return;
		}
		
		if(!can_gen_enemies)
		{
			counter++;
			
			// After the first 5 frames the scene is checked every frame until at most one soldier
			// is left, then the next wave starts.
			if(counter>=5)
			{
				GameObject[] soldiers=GameObject.FindGameObjectsWithTag("enemy_soldier");
				if(soldiers.Length<=min_enemies)
				{
					// The upper bound is exclusive, so with max_of_wave of 12 a wave has 6 to 11
					// soldiers; max_of_wave must be above 6 or Range returns 6.
					number_to_generate=Random.Range(6,max_of_wave);
					start_rand=Random.Range(0,max_start_pos);
					can_gen_enemies=true;
				}	
			}
		}
		else
		{
			if(number_to_generate>0)
			{
				// One soldier spawns per frame, stepping through the start points and wrapping to
				// 0, so a wave spreads across all points.
				GameObject enemy=GameObject.Instantiate(zombies[Random.Range(0,zombies.Length)],start_positions_script.array_enemy_pos[start_rand].position,Quaternion.identity) as GameObject;
				enemy.SendMessage("my_spawn_id",start_rand);
				start_rand++;
				number_to_generate--;
				
				if(start_rand>=max_start_pos)
				{
					start_rand=0;
				}	
			}
			else
			{
				can_gen_enemies=false;
				// Each finished wave adds at most one helicopter and one humvee until the level's
				// quota is reached.
				current_wave++;
				
				if(heli_generated<number_of_helis[level_no])
				{
					make_heli();
					heli_generated=heli_generated+1;
				}
				if(humvee_generated<number_of_humvees[level_no])
				{
					make_humvee();
					humvee_generated=humvee_generated+1;
				}
				
				// After the last wave every vehicle still owed is spawned at once so the level can
				// be won.
				if(current_wave>=max_waves)
				{
					GameManager.waves_completed=true;
					while(humvee_generated<number_of_humvees[level_no])
					{
						make_humvee();
						humvee_generated=humvee_generated+1;
					}
					
					while(heli_generated<number_of_helis[level_no])
					{
						make_heli();
						heli_generated=heli_generated+1;
					}
				}
			}
			
		}
		
		
		
		
	}//-----end of update function--------------------
	
	
	//fucntion to make humvee.........................
	public void make_humvee()
	{
		if(humvee_prefab!=null)
		{
			// Spawn points are used in turn from a random first one, and the index is passed on so
			// the humvee can pick its matching end point.
			GameObject hummer=GameObject.Instantiate(humvee_prefab,start_pos_script.trasn[humvee_rand_pos].position,Quaternion.identity) as GameObject;
			hummer.SendMessage("set_spawn_id",humvee_rand_pos);
			humvee_rand_pos+=1;
			if(humvee_rand_pos>=max_humvee_start_pos)
			{
				humvee_rand_pos=0;
			}
		}	
		
	}//end of make humvee has been reached
	
	//fucntion to make helicopter........
	public void make_heli()
	{
		if(heli_prefab!=null)
		{
			GameObject heli=GameObject.Instantiate(heli_prefab,heli_start_pos.trasn[ran_heli_start_pos].position,Quaternion.identity) as GameObject;
			heli.SendMessage("my_spawn_id",ran_heli_start_pos);
			ran_heli_start_pos+=1;
			if(ran_heli_start_pos>=max_heli_start_pos)
			{
				ran_heli_start_pos=0;
			}
		}
	}////end of make helicopter has been reached
	
	/// <summary>
	/// Spawns the level's humvees on a timer, one every 10 seconds, starting from a fresh random
	/// spawn point.
	/// </summary>
	public void invoke_humvees()
	{
		humvee_rand_pos=Random.Range(0,max_humvee_start_pos);
		if(number_of_humvees[level_no]>0)
		{
			for(int i=1;i<=number_of_humvees[level_no];i++)
			{
				Invoke("make_humvee",i*10);
			}
		}
	}
	
	
	/// <summary>
	/// Spawns the level's helicopters on a timer, one every 12 seconds.
	/// </summary>
	public void invoke_heli()
	{
		
		for(int i=1;i<=number_of_helis[level_no];i++)
			{
				Invoke("make_heli",i*12);
			}
		
	}
	
	
}//---------end of enemy_spawner class---------------------
