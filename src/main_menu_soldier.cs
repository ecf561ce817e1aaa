/*
 * Animates a menu figure either by keeping one named clip playing or by walking it around
 * waypoints in a loop, where Start sets the first target and Update calls check_walking again on
 * each arrival.
 */
using UnityEngine;

public class main_menu_soldier : MonoBehaviour {
	public Animation animator;
	
	public enum type_of_sashka{
		single_animation,
		walking_btn_pts
	};
	
	public float speed = 0.5f;
	public type_of_sashka saska_selected;
	
	public string animation_name;
	
	public Transform[] pts;
	Transform next_pos;
	
	int current_point = 0;
	void Start(){
		check_walking();
		
	}
	
	float timp;
	void Update () {
		
		if(saska_selected == type_of_sashka.single_animation){
			if(!animator.IsPlaying(animation_name)){
				
				animator.CrossFade(animation_name);
				
			}
			
		}else{
			//walking 
			if(transform.position != next_pos.position){
				transform.position = Vector3.MoveTowards(transform.position,next_pos.position,speed*Time.deltaTime);
			}else{
				check_walking();
			}
			
			if(!animator.IsPlaying("Walking")){
				animator.CrossFade("Walking");
			}
			
		}
		
	}
	
	public void  check_walking (){

		if(saska_selected == type_of_sashka.walking_btn_pts){//point system velocity
			// With three points the figure snaps to pts[0] and heads for pts[1], then on arrival
			// snaps there and heads for pts[2], then wraps back to pts[0].
			transform.position = pts[current_point].position;
			
			current_point++;
			
			if(current_point >= pts.Length){
				current_point =0;
			}
			
			next_pos = pts[current_point];
			transform.LookAt(next_pos.position);
		}
	}
	
}//cls
