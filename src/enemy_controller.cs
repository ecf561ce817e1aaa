/*
 * Drives one enemy, either zombie or soldier. On start it picks a target: a dest_positions slot
 * for soldiers, or the player's start position for zombies. It runs the NavMeshAgent there and,
 * once within 4 units, stops, faces the player and loops an attack clip that fires a bullet each
 * time it restarts. OnTriggerEnter, damage, explode and die_with_air_strike lower health_value.
 * Each of them, on reaching zero, sets is_dead and is_soldier_dead, plays a death clip, disables
 * colliders, increments GameManager.soldier_killed and destroys the object after 4 seconds.
 */
using UnityEngine;

public class enemy_controller : MonoBehaviour {

	public enum enemy_type : int
	{
		zombie=0,
		soldier=1,
	}
	private GameObject player;
	private Vector3 player_pos;
	public Transform cam_transform;
	private dest_positions dest_script;
	private NavMeshAgent agent;
	private bool is_running;
	public string[] animations;
	private string current_animation;
	private int current_anim_id;
	private bool is_dead;
	public Animation anim;
	private Vector3 target_point;
	private int counter;
	private bool is_soldier_dead;
	private int bullet_count;
	public GameObject bullet_prefab;
	public Transform bullet_fire_pos;
	public GameObject blood_prefab;
	public Transform blood_ins_pos;
	public enemy_type type_of_enemy;
	private InGameGUI gui_script;
	private bool is_hitted;
	public GameObject air_strike_explosion;
	public BoxCollider head_collider;
	public BoxCollider body_collider;
	public int health_value=100;
	/// <summary>
	/// -1 means unassigned; it only takes effect if set before Start runs, which otherwise picks a
	/// random slot.
	/// </summary>
	[HideInInspector]public int my_pos_id=-1;
	void OnEnable()
	{
		if(type_of_enemy==enemy_type.zombie)
		{
			// Health grows with size: scale 0.73 gives 0.73*50=36.5, truncated to 36, so health
			// 136; the range is 125 to 150.
			float scale_value=Random.Range(0.5f,1.0f);
			transform.localScale=new Vector3(scale_value,scale_value,scale_value);
			scale_value=scale_value*50;
			int extra_health=(int)scale_value;
			health_value=100+extra_health;
		}
	}
	// Use this for initialization
	void Start () {
		player=GameObject.FindGameObjectWithTag("Player");
		// Captured once, so zombies chase and soldiers face the player's starting position, not a
		// moving one.
		player_pos=player.transform.position;
		cam_transform=Camera.main.transform;
		agent=GetComponent<NavMeshAgent>();
		dest_script=GameObject.FindGameObjectWithTag("dest_pos").GetComponent<dest_positions>();
		if(my_pos_id==-1 || my_pos_id>=dest_script.dest_pos.Length)
		{
			// The int overload excludes the upper bound, so the result is always a valid index
			// into dest_pos.
			my_pos_id=Random.Range(0,dest_script.dest_pos.Length);
		}
		if(type_of_enemy==enemy_type.soldier)
		{
			target_point=dest_script.dest_pos[my_pos_id].position;
		}
		else
		{
			if(type_of_enemy==enemy_type.zombie)
				target_point=player_pos;
		}
		agent.SetDestination(target_point);
		set_start_animations();
		is_running=true;
		gui_script=GameObject.FindGameObjectWithTag("ingamegui").GetComponent<InGameGUI>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		// A non-zero GUI mode freezes everything here, including clip restarts and firing.
		if(is_dead || gui_script.Mode!=0)
		{
			return;
		}
		// A hit zombie does nothing else until its hit clip ends and is_hit_playing resumes it.
		if(is_hitted && type_of_enemy==enemy_type.zombie)
		{
			is_hit_playing();
			return;
		}
		if(is_running)
		{
			counter++;
			// Distance to the target is checked only every fifth frame.
			if(counter>=5)
			{
				counter=0;
				float dist=Vector3.Distance(target_point,transform.position);
				if(dist<=4.0f)
				{
					is_running=false;
					agent.Stop(true);
					agent.ResetPath();
					set_attack_animations();
				}
			}
		}
		else
		{
			transform.LookAt(new Vector3(player_pos.x,transform.position.y,player_pos.z));
		}
		// Clips are restarted whenever they stop, so for attack clips (zombie 6 or 7, soldier 5)
		// one bullet is fired per clip length.
		if(!anim.IsPlaying(current_animation))
		{
			anim.CrossFade(current_animation,0.01f);
			if(type_of_enemy==enemy_type.zombie)
			{
				if(current_animation==animations[6] || current_animation==animations[7])
				{
					fire_the_bullet();
				}
			}
			else
			{
				if(type_of_enemy==enemy_type.soldier)
				{
					if(current_animation==animations[5])
					{
						fire_the_bullet();
					}
				}
			}
		}
	
	}
	public void is_hit_playing()
	{
		// Polls clips by the names hit1 and hit2; until both stop, is_hitted stays true and Update
		// keeps returning early.
		if(!anim.IsPlaying("hit1") && !anim.IsPlaying("hit2"))
		{
			is_hitted=false;
			if(is_running)
			{
				agent.SetDestination(player_pos);
				// Yields 0 or 1; a speed of 8 or more overrides it with clip 3.
				current_anim_id=Random.Range(0,2);
				agent.speed=Random.Range(5f,10f);
				if(agent.speed>=8)
				{
					current_anim_id=3;
				}
				anim["walk"].speed=1.3f;
				anim.CrossFade(animations[current_anim_id],0.01f);
				current_animation=animations[current_anim_id];
			}
		}
	}
	void OnTriggerEnter(Collider other) 
	{
		if(other.CompareTag("Bullet"))
		{
			if(!is_soldier_dead)
			{
				if(type_of_enemy==enemy_type.zombie)
				{
					is_hitted=true;
					if(is_running)
					{
						agent.Stop();
						anim.Stop();
						// Random.Range(4,6) picks hit clip 4 or 5.
						anim.CrossFade(animations[Random.Range(4,6)]);
					}
				}
			}
			Damage _damage=other.gameObject.GetComponent<Damage>();
			if(_damage!=null)
			{
				health_value-=_damage.damage;
				// A hit over 80 damage sends explode with this position to every other
				// enemy_soldier object, costing those within 15 units 100 health.
				if(_damage.damage>80)
				{
					GameObject[] soldiers=GameObject.FindGameObjectsWithTag("enemy_soldier");
					if(soldiers.Length>0)
					{
						foreach(GameObject g in soldiers)
						{
							if(g!=null && g!=this.gameObject)
							{
								g.SendMessage("explode",transform.position);
							}
						}
					}
				}
			}
			else
			{
				// A bullet without a Damage component costs a flat 50.
				health_value-=50;
			}
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);

			// The is_soldier_dead check stops a second bullet from counting the same kill twice.
			if(health_value<=0 && !is_soldier_dead)
			{
				is_dead=true;
				agent.Stop();
				anim.Stop();
				set_die_animation();
				disable_colliders();
				is_soldier_dead=true;
				GameManager.soldier_killed++;
				// The delay leaves time for the death clip to play.
				Destroy(gameObject,4);
				other.gameObject.SendMessage("Active");
				Camera.main.SendMessage("play_zombie_die");
			}
		}
	}
	/// <summary>
	/// Only zombies react; each call costs a fixed 20 health.
	/// </summary>
	public void damage()
	{
		if(!is_soldier_dead && type_of_enemy==enemy_type.zombie)
		{
			is_hitted=true;
			if(is_running)
			{
				agent.Stop();
				anim.Stop();
				anim.CrossFade(animations[Random.Range(4,6)]);
			}
			health_value-=20;
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
			if(health_value<=0)
			{
				is_dead=true;
				agent.Stop();
				set_die_animation();
				disable_colliders();
				is_soldier_dead=true;
				GameManager.soldier_killed++;
				Destroy(gameObject,4);
				Camera.main.SendMessage("play_zombie_die");
			}
		}
	}
	public void explode(Vector3 point)
	{
		if(!is_soldier_dead)
		{
			float dist=Vector3.Distance(transform.position,point);
			if(dist<=15.0f)
			{
				// Physics is handed to the rigidbody on any blast within range, even if the enemy
				// survives.
				rigidbody.isKinematic=false;
				rigidbody.useGravity=true;
				health_value-=100;
				Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
				if(health_value<=0)
				{
					is_dead=true;
					agent.Stop();
					set_die_animation();
					disable_colliders();
					GameManager.soldier_killed++;
					is_soldier_dead=true;
					Destroy(gameObject,4);
					Camera.main.SendMessage("play_zombie_die");
				}
			}
		}
	}
	public void die_with_air_strike()
	{
		if(!is_soldier_dead)
		{
			// 1000 is far above the zombie maximum of 150, so this kills unless health_value was
			// set higher in the inspector.
			health_value-=1000;
			Instantiate(blood_prefab,blood_ins_pos.position,Quaternion.identity);
			if(health_value<=0)
			{
				is_dead=true;
				agent.Stop();
				set_die_animation();
				disable_colliders();
				is_soldier_dead=true;
				GameManager.soldier_killed++;
				if(air_strike_explosion!=null)
				{
					Instantiate(air_strike_explosion,transform.position,Quaternion.identity);
				}
				Destroy(gameObject,4);
				Camera.main.SendMessage("play_zombie_die");
			}
		}
	}
	public void set_start_animations()
	{
		if(type_of_enemy==enemy_type.zombie)
		{
			// Faster zombies use the run clip: speed 12.4 is at least 11, so id 3; speed 9 keeps
			// id 0 or 1.
			agent.speed=Random.Range(7f,14f);
			current_anim_id=Random.Range(0,2);
			if(agent.speed>=11)
			{
				current_anim_id=3;
			}
			anim[animations[0]].speed=1.3f;
			anim[animations[1]].speed=1.3f;
			anim[animations[2]].speed=1.3f;
			anim[animations[3]].speed=1.3f;
			anim.CrossFade(animations[current_anim_id],0.01f);
			current_animation=animations[current_anim_id];
		}
		else
		{
			if(type_of_enemy==enemy_type.soldier)
			{
				agent.speed=Random.Range(7f,10f);
				current_anim_id=0;
				anim.CrossFade(animations[current_anim_id],0.01f);
				current_animation=animations[current_anim_id];
			}
		}
	}
	public void set_attack_animations()
	{
		if(type_of_enemy==enemy_type.zombie)
		{
			// Random.Range(6,8) picks attack clip 6 or 7; Update starts it on the next frame
			// because it is not playing.
			current_anim_id=Random.Range(6,8);
			current_animation=animations[current_anim_id];
		}
		else
		{
			if(type_of_enemy==enemy_type.soldier)
			{
				current_anim_id=5;
				current_animation=animations[current_anim_id];
			}
		}
	}
	public void set_die_animation()
	{
		if(type_of_enemy==enemy_type.zombie)
		{
			// Picks death clip 8 or 9.
			current_anim_id=Random.Range(8,10);
			anim.CrossFade(animations[current_anim_id],0.1f);
			current_animation=animations[current_anim_id];
		}
		else
		{
			if(type_of_enemy==enemy_type.soldier)
			{
				current_anim_id=4;
				anim.CrossFade(animations[current_anim_id],0.1f);
				current_animation=animations[current_anim_id];
			}
		}
	}
	public void disable_colliders()
	{
		if(type_of_enemy==enemy_type.soldier)
		{
			// Soldiers are expected to carry a BoxCollider on their own object; zombies use
			// separate head and body colliders, disabled only when both are assigned.
			BoxCollider main_collider=gameObject.GetComponent<BoxCollider>();
			main_collider.enabled=false;
		}
		else
		{
			if(type_of_enemy==enemy_type.zombie)
			{
				if(head_collider!=null && body_collider!=null)
				{
					head_collider.enabled=false;
					body_collider.enabled=false;
				}
			}
		}
	}
	public void fire_the_bullet()
	{
		GameObject bullet_go=Instantiate(bullet_prefab,bullet_fire_pos.position,Quaternion.identity) as GameObject;
		enemy_bullet_mover moving_script=bullet_go.GetComponent<enemy_bullet_mover>();
		// The x offset uses the int overload, so it is a whole number from -2 to 1; y varies from
		// -1.5 to 0.5 around the camera.
		moving_script.target=new Vector3(cam_transform.position.x+Random.Range(-2,2),cam_transform.position.y+Random.Range(-1.5f,0.5f),cam_transform.position.z);
		bullet_count++;
		// Shots 5, 10, 15 and so on aim at the stored player position instead.
		if(bullet_count%5==0)
		{
			moving_script.target=player_pos;
		}
		// 0 or 1, so about half the shots play the attack sound.
		int val=Random.Range(0,2);
		if(val==1)
		{
			Camera.main.SendMessage("play_attack_sound");
		}
	}
	public void my_spawn_id(int id)
	{
		my_pos_id=id;
	}
}
