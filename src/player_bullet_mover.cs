using UnityEngine;

//this script helps in moving the bullets---------
public class player_bullet_mover : MonoBehaviour {

	[HideInInspector]
	public Vector3 target;
	
	// Use this for initialization
	void Start () {
		
		// A bullet whose target was never set is removed at once; any other is removed within 2
		// seconds even if it never arrives.
		if(target==Vector3.zero)
		{
			Destroy(gameObject);
		}
		
		Destroy(gameObject,2f);
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position==target)
		{
			Destroy(gameObject);
		}
		// Bullets move 200 units a second and are destroyed the frame after reaching their target.
		transform.position=Vector3.MoveTowards(transform.position,target,200f*Time.deltaTime);
	}
	
	//check if bullet hits the enemy
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Enemy"))
		{
			// Every enemy hit takes 2 damage, so a helicopter needs 13 hits and a humvee 51.
			other.SendMessage("damage",2);
			Destroy(gameObject);
		}
	}//--------fucntion to check for the enemy ends here------------------
	
}//----------end of bullet_mover class----------
