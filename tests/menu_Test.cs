/*
 * Checks the main menu scene through taps at screen points (1280 by 800), escape keys and reloads.
 * Assertions read the GUI items drawn in the last frame, saved prefs, GameManager fields and the
 * captured console output. The constructor loads the menu and draws one frame, so every test
 * starts on the main panel.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

//the main menu scene: panels, settings, links, the store and the soldiers
//--------------------------------------------------------------
public class menu_Test : game_test {

	public menu_Test()
	{
		Engine.load_scene("0");
		Engine.frame();
	}

	[Fact]
	public void a_picked_level_goes_through_the_store_into_its_level()
	{
		// The tap at 640,340 opens mission selection. In this test the mission at 640,400 is still
		// locked, so tapping it brings up no level selection.
		press(640,340);
		Assert.True(drawn("texture mission_selection_bg"));
		press(640,400);
		Assert.False(drawn("texture level_selection_bg"));
		press(320,400);
		Assert.True(drawn("texture level_selection_bg"));
		// 455,325 is the second level of the first mission, which is locked, so level_no stays 0.
		// 265,325 is the first level.
		press(455,325);
		Assert.Equal(0,GameManager.level_no);
		press(265,325);
		Assert.Equal(1,GameManager.level_no);
		// The store shows only its play button, and its empty label gives the two spaces in the
		// line. The next tap hits the middle of its 200 by 80 rectangle.
		Assert.Equal("button store_play  1040,680,200,80",Assert.Single(Engine.drawn));
		Engine.tap(1140,720);
		Assert.Equal("1",Engine.scene_name);
		Assert.Equal(1,GameManager.level_no);
	}

	[Fact]
	public void back_and_escape_close_the_panels_in_their_order()
	{
		press(640,440);
		Assert.True(drawn("texture settings_bg"));
		Engine.key(KeyCode.Escape);
		Assert.True(drawn("button play"));
		press(640,340);
		press(320,400);
		// The back button at 120,720 leads from level selection to mission selection. Escape from
		// level selection goes straight to the main panel.
		press(120,720);
		Assert.True(drawn("texture mission_selection_bg"));
		Assert.False(drawn("texture level_selection_bg"));
		press(320,400);
		Engine.key(KeyCode.Escape);
		Assert.True(drawn("button play"));
		press(640,340);
		Engine.key(KeyCode.Escape);
		Assert.True(drawn("button play"));
		Assert.False(drawn("texture mission_selection_bg"));
		// Escape on the main panel opens the quit panel in place of the menu, and "no" at 780,490
		// closes it.
		Engine.key(KeyCode.Escape);
		Assert.True(drawn("texture quit_bg") && drawn("button no"));
		Assert.False(drawn("button play"));
		press(780,490);
		Assert.True(drawn("button play"));
		Assert.False(drawn("texture quit_bg"));
	}

	[Fact]
	public void sound_and_music_buttons_store_the_choice_and_mute()
	{
		press(640,440);
		press(520,380);
		press(760,380);
		// A stored "yes" means muted.
		Assert.Equal("yes",PlayerPrefs.GetString("Sound"));
		Assert.Equal("yes",PlayerPrefs.GetString("Music"));
		Assert.True(GameManager1.isSoundMute && GameManager1.isMusicMute);
		// The settings click and the click that mutes still sound; the music click after them does not.
		Assert.Equal(2,Regex.Matches(output.ToString(),"sound: click").Count);

		GameManager1.isSoundMute=GameManager1.isMusicMute=false;
		Engine.load_scene("0");
		Engine.frame();
		press(640,440);
		// The style shows its background name in brackets when it differs from the style name. So
		// after a reload with the flags cleared, the prefs alone restore both mute states.
		Assert.True(drawn("button sound[sound_off]") && drawn("button music[music_off]"));
		Assert.True(GameManager1.isSoundMute && GameManager1.isMusicMute);
	}

	[Fact]
	public void rate_us_and_more_games_open_the_platform_links_and_close_quits()
	{
		press(640,540);
		press(640,640);
		press(1220,60);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.flightgame\n",output.ToString());
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio\n",output.ToString());
		// The close button at 1220,60 quits, and Quit is the last thing written to the output.
		Assert.EndsWith("Quit\n",output.ToString());

		Engine.load_scene("0");
		// The platform is switched before the first frame after the reload, so the rate button
		// opens the Amazon link.
		GameObject.Find("main_menu").GetComponent<links>().plate_form=links.game_for.amazon;
		Engine.frame();
		press(640,540);
		Assert.EndsWith("OpenURL: amzn://apps/android?p=com.example.flightgame\n",output.ToString());
	}

	[Fact]
	public void a_walking_soldier_goes_point_to_point_and_a_single_one_keeps_its_animation()
	{
		main_menu_soldier walker=GameObject.Find("walking_soldier").GetComponent<main_menu_soldier>();
		var arrivals=new System.Collections.Generic.List<int>();
		for(int f=0;f<1000;f++)
		{
			Engine.frame();
			// Positions are matched with approximate equality. Repeats are dropped, so arrivals
			// lists each point once per visit over 1000 frames (20 s).
			int at=System.Array.FindIndex(walker.pts,p=>p.position==walker.transform.position);
			if(at>=0 && (arrivals.Count==0 || arrivals[arrivals.Count-1]!=at))
				arrivals.Add(at);
		}
		Assert.Equal(new[] {1,2,0},arrivals.Take(3));
		Assert.True(walker.animator.IsPlaying("Walking"));

		Animation idle=GameObject.Find("idle_soldier").GetComponent<Animation>();
		// Up to three of 150 frames may show Idle not playing, which allows for the moments the
		// clip restarts.
		Assert.True(Enumerable.Range(0,150).Count(_=>{ Engine.frame(); return !idle.IsPlaying("Idle"); })<=3);
	}

	[Fact]
	public void a_mission_opens_past_its_first_level_and_a_level_once_reached()
	{
		// With 11 levels unlocked, the second mission opens but only its first level does. Tapping
		// that level gives level_no 11.
		PlayerPrefs.SetInt("levels_unlocked",11);
		Engine.load_scene("0");
		Engine.frame();
		press(640,340);
		Assert.True(drawn("button mission  510,300") && drawn("button mission_locked  830,300"));
		press(640,400);
		Assert.True(drawn("button level  190,250") && drawn("button level_locked  380,250"));
		press(265,325);
		Assert.Equal(11,GameManager.level_no);
	}

	[Fact]
	public void start_play_outside_level_selection_takes_the_highest_unlocked_level()
	{
		PlayerPrefs.SetInt("levels_unlocked",3);
		Engine.load_scene("0");
		Engine.frame();
		// level_no is set below the highest unlocked level to show that start_play ignores it
		// outside level selection.
		GameManager.level_no=2;
		GameObject.Find("main_menu").GetComponent<main_menu>().start_play();
		Engine.frame();
		Assert.Equal(3,GameManager.level_no);
		Assert.Equal("1",Engine.scene_name);
	}

}//----------end of menu_Test class----------
