using UnityEngine;

//this script helps the humvee finite states
//-----------------start------------------


public class humvee_controller : MonoBehaviour {
	
	private class_of_trans start_pos_script;						 //reference of spawn_positions script   
	private class_of_trans end_pos_script;							 //reference of destination script
	
								 //reference of nav mesh agent script
	
	private NavMeshAgent agent;
	
	private int max_start_pos;										 //max start position
	private int max_end_pos;										 //max end position
	
	private bool is_moving=false;                 					 //to know if the humvee is moving or not
	
	private Vector3 target_point;									 //temp destination;
	
	private int counter=0;											 //to set the delay
	
	private float stopping_distance;								 //distance to stop from the destination

	
	//rates for tank guns--------------------------
	public GameObject weapon;
	
	public GameObject destroyed_car;							     //prefab

	private bool is_destroyed=false;

	public GameObject air_strike_explosion;
	private int total_health=100;
	
	private int my_pos_id=-1;

	// Use this for initialization
	void Start () {
		is_destroyed=false;
		start_pos_script=GameObject.FindGameObjectWithTag("humvee_spawn_pos").GetComponent<class_of_trans>();
		end_pos_script=GameObject.FindGameObjectWithTag("humvee_end_pos").GetComponent<class_of_trans>();
		
		max_start_pos=start_pos_script.trasn.Length;								//number of start positions
		max_end_pos=end_pos_script.trasn.Length;									//number of end positions
		
		agent=this.gameObject.GetComponent<NavMeshAgent>();							//get nav mesh agent script
		
		int ran_end=0;										
		
		// The spawn id doubles as the end point index when it is in range, pairing each spawn
		// point with an end point.
		if(my_pos_id==-1 || my_pos_id>=max_end_pos)															//my id was not set
			ran_end=Random.Range(0,max_end_pos);
		else
			ran_end=my_pos_id;
		
		
		agent.SetDestination(end_pos_script.trasn[ran_end].position);
		target_point=end_pos_script.trasn[ran_end].position;
		
		agent.speed=Random.Range(7f,9f);
		
		is_moving=true;
		
		// Integer Range, so the humvee halts 5 to 14 units short of its end point.
		stopping_distance=Random.Range(5,15);
	}//---------end of start function-------------
	
	// Update is called once per frame
	void Update () {
		
		if(is_moving)
		{
			counter=counter+1;
			// Distance is checked every 5th frame; on arrival the agent stops and the weapon
			// starts firing for good.
			if(counter>=5)
			{
				counter=0;
				float dist=Vector3.Distance(transform.position,target_point);
				if(dist<=stopping_distance)
				{
					// Stop the navmeshagent-------
					agent.Stop();
					is_moving=false;

					
					if(weapon!=null)
					{
						weapon.SendMessage("start_firing");
					}
					
				}
			}
			
		}
		else
		{
			//it has reached wiating position and is waiting
			//attack now
			
		}
		
	}//---------end of update function-----------------------
	
	//call this function when the humvee has to be destroyed
	public void explode()
	{
		// The flag keeps explode and damage from counting one humvee twice.
		if(!is_destroyed)
		{
			is_destroyed=true;
			GameManager.humvee_destroyed=GameManager.humvee_destroyed+1;
			if(destroyed_car!=null)
			{
				
				// The wreck copies the humvee's rotation so it sits as the car did.
				GameObject wreck=GameObject.Instantiate(destroyed_car,transform.position,Quaternion.identity) as GameObject;
				wreck.transform.localEulerAngles=transform.localEulerAngles;
				Destroy(this.gameObject);
			}	
			else
			{
				Destroy(this.gameObject);
			}	
		}		
	}
	
	
	public void damage(int damage_amount)
	{
		if(is_destroyed)
			return;
		
		total_health=total_health-damage_amount;
		// With 100 health the humvee dies only once total damage passes 100.
		if(total_health<0 && !is_destroyed)
		{
			is_destroyed=true;
			GameManager.humvee_destroyed=GameManager.humvee_destroyed+1;
			if(destroyed_car!=null)
			{
				
				GameObject wreck=GameObject.Instantiate(destroyed_car,transform.position,Quaternion.identity) as GameObject;
				wreck.transform.localEulerAngles=transform.localEulerAngles;
				if(air_strike_explosion!=null)
				{
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				}
				Destroy(this.gameObject);
			}	
			else
			{
				if(air_strike_explosion!=null)
				{
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				}
				
				Destroy(this.gameObject);
			}	
		}
	}
	

	/// <summary>
	/// Called by the spawner before Start so the matching end point is used.
	/// </summary>
	public void set_spawn_id(int id)
	{
		my_pos_id=id;
	}
	
}//--------end of humvee controller
