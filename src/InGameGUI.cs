using UnityEngine;
using System.Collections;

//this script is the in-game HUD; GameManager sits on the same object
//--------------------------------------------------------------
public class InGameGUI : MonoBehaviour {

	// -1 while the briefing shows, 0 while playing; any other value freezes the level.
	public int Mode;

	public int total_level_rockets;							//this level's rockets, set by enemy_spawner

	[HideInInspector]
	public bool can_fire=false;							//true once the player may fire

	private string end_text;

	//waits a moment of game time, so the tap that closed the briefing is not taken as a shot
	public IEnumerator permit_to_fire()
	{
		yield return new WaitForSeconds(0.5f);
		can_fire=true;
	}

	//receiver of GameManager's message: true for a win, false for a player death
	void game_is_ended(bool is_won)
	{
		Mode=1;
		if(is_won)
		{
			end_text="Mission complete";
			// A win opens the next level, unless a later one is open already.
			if(GameManager.level_no>=PlayerPrefs.GetInt("levels_unlocked",1))
			{
				PlayerPrefs.SetInt("levels_unlocked",GameManager.level_no+1);
			}
		}
		else
		{
			end_text="Mission failed";
		}
	}

	void OnGUI () {
		if(Mode==0)
		{
			GUI.Label(new Rect(20,20,300,40),"Rockets: "+total_level_rockets);
		}
		else if(Mode==1)
		{
			GUI.Label(new Rect(440,360,400,80),end_text);
		}
	}

}//----------end of InGameGUI class----------
