using UnityEngine;

//this script helps in storing the array of start positions of enemies
//--------------------------------------------------------------
public class array_start_pos : MonoBehaviour {

	/// <summary>
	/// Enemy spawn points; the spawner cycles through all of them and hands each soldier its index.
	/// </summary>
	public Transform[] array_enemy_pos;
	
	public int[] level_elements;
	
	public Transform player_start_pos;						//player start position
	
	public Color fog_color;
	
	
	//function to be used to restrict the look around angles-------------
	public Vector3 rot_x_limits=new Vector3(-360,360,0);
	
	// Use this for initialization
	void Awake () {
		// Runs in Awake so the player is placed before other scripts read its position in Start.
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		player.transform.position=player_start_pos.position;
		
		//painting the scene-------------------
		RenderSettings.fogColor=fog_color;
	}
	
	void Start () {
	}
	
}//---------end of script---------------------
