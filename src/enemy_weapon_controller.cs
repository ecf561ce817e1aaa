using UnityEngine;

//this script helps the enemy to shoot user if he is in set distance
//--------------------------------------------------------------

public class enemy_weapon_controller : MonoBehaviour {

	public float fire_rate=0.04f;					//fire rate of bullet

	public float min_distance;				    //min distance
	
	public  GameObject bullet_prefab;					//simple bullets
	public  Transform bullet_pos;						//simple bullet pos
	
	private Transform player;                           //player to shoot
	private Vector3 player_pos;							//position of the player

	public bool has_rocket=false;
	private int counter=0;
	private bool can_fire=false;
	
	private float next_fire_time;                        //to decide the next fire time of the rocket

	private float simple_fire_rate;						 //simple bullets fire rate value
	private float rocket_fire_rate;						 //rocket bullet fire rate

	private bool fire_rocket_on=false;
	private int number_of_fire=0;                             //number of times to fire
	
	public GameObject rocket_prefab;
	
	
	private InGameGUI gui_script;

	private int bullet_counter=0;
	
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player").transform;
		// The player's position is taken once here, so the shooter keeps aiming at where the
		// player stood at start.
		player_pos=player.position;
		
		if(has_rocket)
		{
			// Rocket carriers start randomly in bullet or rocket mode; rockets fire once per 3
			// seconds instead of the bullet rate.
			simple_fire_rate=fire_rate;
			rocket_fire_rate=3f;
			int mode=Random.Range(0,2);
			switch(mode)
			{
				case 0:
					fire_rocket_on=false;
					fire_rate=simple_fire_rate;
					break;
					
				case 1:
					fire_rocket_on=true;
					fire_rate=rocket_fire_rate;
					break;
				
			}//------end of switch statement------------------
				
		}//-----end of has rocket if condition-------------
		
		//get ref to gui script
		gui_script=GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}//---------end of start function---------------------------
	
	// Update is called once per frame
	void Update () {	
		
		// Any GUI mode other than 0 pauses aiming and firing.
		if(gui_script.Mode!=0)
		{
			return;	
		}
		transform.LookAt(player_pos);
		
		if(!can_fire)
		{
			counter+=1;
			// The distance check runs every 5th frame; once the player is in range firing never
			// switches off again.
			if(counter>=5)
			{
				counter=0;
				float distance= Vector3.Distance(player.position,transform.root.position);			
				if(distance<min_distance)
				{
					can_fire=true;
				}	
			}				
		}//end of can fire if condition
		else
		{
			shoot();
		}
		
	}//----------end of update function------------------------------
	
	//fucntion to shoot the player---------------------------------
	public void shoot()
	{
		if(has_rocket==false)//can use bullets for firing
		{
			// A shot fires when more than fire_rate seconds have passed since the last one, e.g.
			// 0.04 gives up to 25 shots a second.
			if(Time.time>next_fire_time+fire_rate)
			{
				next_fire_time=Time.time;
				GameObject bullet = GameObject.Instantiate(bullet_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
				enemy_bullet_mover bullet_script=bullet.GetComponent<enemy_bullet_mover>();
				// Each shot lands 0 to 3 units right of and above the player, since the integer
				// Range excludes 4.
				bullet_script.target=new Vector3(player_pos.x+Random.Range(0,4),player_pos.y+Random.Range(0,4),player_pos.z);
				
			}
		}
		else
		{
			if(fire_rocket_on==false)
			{
				if(Time.time>next_fire_time+fire_rate)
				{
					next_fire_time=Time.time;
					GameObject bullet = GameObject.Instantiate(bullet_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
					enemy_bullet_mover bullet_script=bullet.GetComponent<enemy_bullet_mover>();
					bullet_script.target=new Vector3(player_pos.x+Random.Range(0,4),player_pos.y+Random.Range(0,4),player_pos.z);
					number_of_fire+=1;			
					// Rocket carriers roll a new mode after 50 bullets, but after every single
					// rocket.
					can_fire_change(50);
					
					bullet_counter=bullet_counter+1;
					// The heavy fire sound is asked for only on this shooter's first bullet.
					if(bullet_counter==1)
					{
						Camera.main.SendMessage("play_under_heavy_fire",SendMessageOptions.DontRequireReceiver);
					}
				}
			}
			else
			{
				if(Time.time>next_fire_time+fire_rate)
				{
					next_fire_time=Time.time;
					//fire a rocket now
					GameObject rocket = GameObject.Instantiate(rocket_prefab,bullet_pos.position,Quaternion.identity) as GameObject;
					enemy_bullet_mover bullet_script=rocket.GetComponent<enemy_bullet_mover>();
					bullet_script.target=new Vector3(player_pos.x+Random.Range(0,4),player_pos.y+Random.Range(0,4),player_pos.z);
					rocket.transform.LookAt(bullet_script.target);
					number_of_fire+=1;			
					can_fire_change(1);
				}
			}
			
		}
	}/////------end of shoot---------------
	
	
	public void start_firing()
	{
		can_fire=true;	
	}
	
	
	//function to change the varible
	public void can_fire_change(int max)
	{
		// Once the count reaches max it resets and a coin flip picks bullets or rockets with the
		// matching fire rate.
		if(number_of_fire>=max)
		{
			number_of_fire=0;
			int mode=Random.Range(0,2);
			switch(mode)
			{
			case 0:
				fire_rocket_on=false;
				fire_rate=simple_fire_rate;
				break;
				
			case 1:
				fire_rocket_on=true;
				fire_rate=rocket_fire_rate;
				break;		
			}//------end of switch statement--------------
		}//------end of condition of number of firings-------------
		
	}//---------end of function--------------
	
}//---------end of enemy_weapon_controller class-----------
