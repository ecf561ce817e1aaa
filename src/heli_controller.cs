using UnityEngine;

//this script helps the helicpoter to fight with the player
//--------------------------------------------------------------
public class heli_controller : MonoBehaviour {
	
	private Transform player;
	
	private bool flying=false;
	private int counter=0;
	
	public GameObject weapon;
	private bool need_rotation=false;
	
	private bool is_destroyed=false;
	
	public GameObject air_strike_explosion;
	private int total_health;
	
	private Transform destination;

	private int my_pos_id=-1;
	
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player").transform;	
		//destination pos
		class_of_trans script_dest=GameObject.FindGameObjectWithTag("heli_dest_pos").GetComponent<class_of_trans>();
		int dest_id;
		// With no spawn id, or one beyond the destination list, a random destination is picked;
		// otherwise the spawn id is used so spawn and destination line up.
		if(my_pos_id==-1 || my_pos_id>=script_dest.trasn.Length)
		{		
			dest_id=Random.Range(0,script_dest.trasn.Length);
		}else
			dest_id=my_pos_id;

		destination= script_dest.trasn[dest_id];//target position to fly
		
		flying = true; //start flying
		
		total_health=24;
		
	}//------end of start-----------
	
	// Update is called once per frame
	void Update () {		
		if(flying)
		{
			// The helicopter turns gradually toward its destination while flying forward at 8
			// units a second.
			Quaternion target =Quaternion.LookRotation(destination.position-transform.position);
			transform.rotation=Quaternion.Slerp( transform.rotation,target,0.03f  );
			transform.Translate( Vector3.forward *8 * Time.deltaTime );
			
			need_rotation=true;
		}
		else
		{
			if(need_rotation)
			{
				Quaternion target =Quaternion.LookRotation(player.position-transform.position);
				transform.rotation=Quaternion.Slerp( transform.rotation,target,0.06f  );
				
				// The unit vector from the helicopter to the player.
				Vector3 vector =(player.position-transform.position).normalized;
				
				// The dot product of two unit vectors is above 0.95 only when the nose is within
				// about 18 degrees of the player; then it snaps on and starts firing.
				float facing = Vector3.Dot(vector, transform.forward);
				
				if(facing>0.95f)
				{	need_rotation=false;
					transform.LookAt(player);
					if(weapon!=null)
					{

						weapon.SendMessage("start_firing");
					}
				}
				
			}
			return;
		}
		
		counter+=1;
		// The arrival check starts on the 7th frame and then runs every frame; within 20 units the
		// helicopter stops and turns to the player.
		if(counter>=7)
		{
			float dist=Vector3.Distance(transform.position,destination.position);
			if(dist<20f)
			{
				flying=false;
			}
		}
		
	}//-----end of update function--------------------
	
	//call this to destroy the helicpoter------------------
	public void explode()
	{
		// The flag keeps the destroyed count from rising twice when explode and damage both fire.
		if(!is_destroyed)
		{
			is_destroyed=true;
			GameManager.heli_destroyed=GameManager.heli_destroyed+1;
			Destroy(this.gameObject);
		}	
	}
	
	
	public void damage(int damage_amount)
	{
		if(is_destroyed)
			return;
		
		total_health=total_health-damage_amount;
		// Health must drop below zero, so 24 health survives exactly 24 damage, e.g. twelve
		// 2-point bullets.
		if(total_health<0  && !is_destroyed)
		{
			is_destroyed=true;
			GameManager.heli_destroyed++;
			
			//initiate air strike explosion------------------
			if(air_strike_explosion!=null)
			{
				Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
			}
			
			Destroy(this.gameObject);
		}
	}//------------------end of damage function-----------------

	/// <summary>
	/// Called by the spawner right after Instantiate, before Start, so the id is in place when the
	/// destination is chosen.
	/// </summary>
	public void my_spawn_id(int  id)
	{
		my_pos_id=id;
	}//-------------end my spawn_id--------------
}//-------end of helicpter_controller class---------
