/*
 * Builds the main menu scene in code. It makes a tagged main camera that carries the sound player
 * and its clips, and one object that carries main_menu, store, links and rate_us_panel with every
 * texture, style and rectangle they draw. It also adds two decorative soldiers. It runs inside
 * Engine.load_scene while scenes are being built, so no Awake runs until every field below is set.
 * All rectangles are in the 1280x800 layout that the menu scripts scale to the screen.
 */
using UnityEngine;

//scene "0", the main menu, made in code as the engine's scene file would hold it
//--------------------------------------------------------------
public static class menu_scene {

	//a named style whose states show which look it has
	public static GUIStyle style(string name)
	{
		// style("play") gives textures named play, play_off and play_on for its normal, active and
		// focused states.
		GUIStyle s=new GUIStyle(name);
		s.normal.background=new Texture2D(name);
		s.active.background=new Texture2D(name+"_off");
		s.focused.background=new Texture2D(name+"_on");
		return s;
	}

	public static GUISkin skin(params string[] names)
	{
		GUISkin s=new GUISkin();
		// These styles carry only their names, with no textures.
		s.customStyles=System.Array.ConvertAll(names,n=>new GUIStyle(n));
		return s;
	}

	//the main camera with its sounds, in both scenes
	public static GameObject main_camera(string name)
	{
		// The MainCamera tag lets Camera.main find it, which store needs in order to send Click.
		GameObject cam=new GameObject(name){tag="MainCamera"};
		cam.AddComponent<Camera>();
		// GameManager1 plays through audio, the AudioSource on the same object, so it must be
		// added here.
		cam.AddComponent<AudioSource>();
		GameManager1 sounds=cam.AddComponent<GameManager1>();
		sounds.click_sound=new AudioClip("click");
		sounds.zombie_die_sound=new AudioClip("zombie_die");
		sounds.attack_sound=new AudioClip("attack");
		sounds.i_will_kill_you_sound=new AudioClip("i_will_kill_you");
		return cam;
	}

	public static void build()
	{
		main_camera("Main Camera");

		GameObject menu=new GameObject("main_menu");
		main_menu m=menu.AddComponent<main_menu>();
		store s=menu.AddComponent<store>();
		// Matches the Android platform that Main sets.
		menu.AddComponent<links>().plate_form=links.game_for.android;
		menu.AddComponent<rate_us_panel>();

		m.skin=skin("title","briefing","level_number","loading");
		m.header=new Texture2D("header");
		m.header_R=new Rect(0,0,1280,100);
		m.footer=new Texture2D("footer");
		m.footer_R=new Rect(0,720,1280,80);
		m.title=new Texture2D("title");
		m.title_R=new Rect(340,120,600,150);
		m.play_btn=style("play");
		// The four main buttons are 200 wide at x 540, centred on 640, and sit 100 apart from y
		// 300 to 600.
		m.play_btnR=new Rect(540,300,200,80);
		m.settings_btn=style("settings");
		m.settings_btnR=new Rect(540,400,200,80);
		m.rate_us_btn=style("rate_us");
		m.rate_us_btnR=new Rect(540,500,200,80);
		m.more_games_btn=style("more_games");
		m.more_games_btnR=new Rect(540,600,200,80);
		m.close_btn=style("close");
		m.close_btnR=new Rect(1180,20,80,80);
		m.generic_more_games_btn=style("generic_more_games");
		m.generic_more_game_btnR=new Rect(20,20,100,80);

		m.quit_bg=new Texture2D("quit_bg");
		m.quit_bgR=new Rect(340,200,600,400);
		m.yes_btn=style("yes");
		m.yes_btnR=new Rect(400,450,200,80);
		m.no_btn=style("no");
		m.no_btnR=new Rect(680,450,200,80);
		m.quit_more_games_btn=style("quit_more_games");
		m.quit_more_games_btnR=new Rect(400,300,200,80);
		m.quit_rate_us_btn=style("quit_rate_us");
		m.quit_rate_us_btnR=new Rect(680,300,200,80);

		m.settings_bg=new Texture2D("settings_bg");
		m.settings_bgR=new Rect(340,200,600,400);
		m.sound_btn=style("sound");
		m.soundR=new Rect(440,300,160,160);
		m.music_btn=style("music");
		m.music_btnR=new Rect(680,300,160,160);
		m.settings_backR=new Rect(540,500,200,80);
		m.back_btn=style("back");
		m.back_btnR=new Rect(40,680,160,80);

		// Three missions of ten levels; level buttons are indexed 1 to 10 in two rows of five.
		m.mission_selection_bg=new Texture2D("mission_selection_bg");
		m.mission_selection_label=new Texture2D("mission_selection_label");
		m.mission_selection_labelR=new Rect(440,120,400,80);
		m.mission_selection_btn=new GUIStyle[3];
		m.mission_selection_btnR=new Rect[3];
		for(int i=0;i<3;i++)
		{
			m.mission_selection_btn[i]=style("mission");
			// x is 190, 510 and 830; the last button ends at 1090, leaving 190 on both sides.
			m.mission_selection_btnR[i]=new Rect(190+i*320,300,260,200);
		}
		m.missionb_selection_locked_btn=style("mission_locked");
		m.mission_sel_style=new GUIStyle("mission_number");
		m.level_selection_bg=new Texture2D("level_selection_bg");
		m.level_selection_title=new Texture2D("level_selection_title");
		m.level_selection_titleR=new Rect(440,100,400,80);
		m.level_btn=style("level");
		m.level_locked_btn=style("level_locked");
		// Eleven slots, so that a level number is its own index; slot 0 stays default.
		m.level_btnR=new Rect[11];
		for(int i=1;i<=10;i++)
		{
			// Level 7 sits in column (7-1)%5=1 and row (7-1)/5=1, at x 380, y 450.
			m.level_btnR[i]=new Rect(190+(i-1)%5*190,250+(i-1)/5*200,150,150);
		}

		s.play_btn=style("store_play");
		s.play_btnR=new Rect(1040,680,200,80);

		// One soldier walks between three points, one keeps its one animation playing.
		GameObject walker=new GameObject("walking_soldier");
		walker.AddComponent<Animation>();
		main_menu_soldier w=walker.AddComponent<main_menu_soldier>();
		w.animator=walker.GetComponent<Animation>();
		w.saska_selected=main_menu_soldier.type_of_sashka.walking_btn_pts;
		w.pts=new Transform[3];
		for(int i=0;i<3;i++)
		{
			w.pts[i]=new GameObject("point_"+i).transform;
			// The three points are (0,0,0), (2,0,2) and (4,0,0).
			w.pts[i].position=new Vector3(i*2,0,i%2*2);
		}

		GameObject idler=new GameObject("idle_soldier");
		main_menu_soldier idle=idler.AddComponent<main_menu_soldier>();
		idle.animator=idler.AddComponent<Animation>();
		idle.saska_selected=main_menu_soldier.type_of_sashka.single_animation;
		idle.animation_name="Idle";
	}

}//----------end of menu_scene class----------
