using UnityEngine;

//this script plays the game's sounds; it sits on the main camera of both scenes
//--------------------------------------------------------------
public class GameManager1 : MonoBehaviour {

	public static bool isSoundMute, isMusicMute;			//set by the settings of the main menu

	public AudioClip click_sound;
	public AudioClip zombie_die_sound;
	public AudioClip attack_sound;
	public AudioClip i_will_kill_you_sound;

	public AudioSource music;								//the looping music, may be unset

	void Awake () {
		// "yes" means muted, as main_menu stores it.
		isSoundMute=PlayerPrefs.GetString("Sound")=="yes";
		isMusicMute=PlayerPrefs.GetString("Music")=="yes";
	}

	void Update () {
		if(music!=null)
		{
			music.mute=isMusicMute;
		}
	}

	//function to play one sound unless sound is muted--------------
	void play(AudioClip clip)
	{
		if(!isSoundMute)
		{
			audio.PlayOneShot(clip);
		}
	}

	//receivers of the messages sent to the main camera--------------
	public void Click() { play(click_sound); }
	public void play_zombie_die() { play(zombie_die_sound); }
	public void play_attack_sound() { play(attack_sound); }
	public void i_will_kill_you() { play(i_will_kill_you_sound); }

}//----------end of GameManager1 class----------
