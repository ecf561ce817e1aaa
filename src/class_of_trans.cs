using UnityEngine;

//this script holds a list of positions set in the scene (spawn and end points of vehicles)
//--------------------------------------------------------------
public class class_of_trans : MonoBehaviour {

	public Transform[] trasn;								//the positions

}//---------end of class_of_trans---------------------
