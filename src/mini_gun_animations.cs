using UnityEngine;

//this script helps in playing animations
//--------------------------------------------------------------

public class mini_gun_animations : MonoBehaviour {

	
	public Animation clip_cover;
	public Animation bullets_anim;

	// Use this for initialization
	void Start () {
	
		// Shoot is played at 10 times speed so it keeps up with rapid fire.
		animation["Shoot"].speed=10;
	}
	
	//function to play animations-------------------------------
	public void play_fire_animations()
	{
		animation.Play("Shoot");
		
		// Both extra animations are optional and skipped when not assigned.
		if(clip_cover!=null)
		{
			clip_cover.CrossFade("clip_of_gun",0.01f);
		}
		
		
		if(bullets_anim!=null)
		{
			bullets_anim.CrossFade("bullets_movment",0.01f);
		}
		
	}//----------end of play function-------------------
	
}//-----end of play animation----------
