using UnityEngine;

//this script moves the enemies' bullets and rockets to their target--------
//it moves them as player_bullet_mover does; the prefabs carry no collider, so they hurt nothing
//--------------------------------------------------------------
public class enemy_bullet_mover : player_bullet_mover {

}//----------end of enemy_bullet_mover class----------
