using UnityEngine;

//this script tells how much a projectile tagged Bullet takes from an enemy---------
//--------------------------------------------------------------
public class Damage : MonoBehaviour {

	public int damage;									//hit points taken from the enemy

}//----------end of Damage class----------
