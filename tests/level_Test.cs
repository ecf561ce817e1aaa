/*
 * Loads scene "1" and drives it with simulated time, taps and drags, checking the briefing and
 * start, out-of-range level numbers, how waves and vehicles spawn, when the game is won or lost
 * and how the camera look turns. Level progress lives in GameManager statics and PlayerPrefs,
 * which the tests set before starting a level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//the level scene: its start, the waves, the end of the game and the look
//--------------------------------------------------------------
public class level_Test : game_test {

	[Fact]
	public void level_start_builds_the_level_and_waits_for_a_tap_on_the_briefing()
	{
		GameManager.level_no=1;
		Engine.load_scene("1");
		Assert.Single(live("env"));
		// The player was built at z -50, so the origin shows it was moved to player_start; the fog
		// green of 0.6 comes from the environment.
		Assert.Equal(Vector3.zero,GameObject.FindGameObjectWithTag("Player").transform.position);
		Assert.Equal(0.6f,RenderSettings.fogColor.g);
		GameObject[] enemies=live("enemy_soldier");
		Assert.Equal(new[] {0,-1},enemies.Select(e=>e.GetComponent<enemy_controller>().my_pos_id));

		seconds(1);
		InGameGUI gui=find<InGameGUI>("ingamegui");
		// During the briefing time is frozen and Mode is -1, so no buttons are drawn.
		Assert.Equal(0f,Time.timeScale);
		Assert.Equal(-1,gui.Mode);
		Assert.True(drawn("label \"#1\""));
		Assert.False(drawn("guitexture"));
		Assert.Equal(new Vector3(0,0,60),enemies[1].transform.position);

		// The screen centre falls inside the full-screen tap area.
		Engine.tap(640,400);
		Engine.frame();
		Assert.Equal(1f,Time.timeScale);
		Assert.Equal(0,gui.Mode);
		Assert.True(drawn("guitexture fire_btn") && drawn("guitexture weapon_btn"));
		// Firing opens only half a second after the start.
		Assert.False(gui.can_fire);
		seconds(0.5f);
		Assert.True(gui.can_fire);
	}

	[Fact]
	public void level_numbers_out_of_range_fall_back_to_level_1()
	{
		// Both lie outside 1 to 30; each is reset to 1 before the briefing is drawn.
		foreach(int level in new[] {0,31})
		{
			GameManager.level_no=level;
			Engine.load_scene("1");
			Engine.frame();
			Assert.Equal(1,GameManager.level_no);
			Assert.True(drawn("label \"#1\""));
		}
	}

	[Fact]
	public void waves_come_with_a_vehicle_each_and_the_rest_after_the_last()
	{
		// The scene is rebuilt with level 1 changed to 2 waves and 3 humvees.
		Engine.register_scene("1",()=>{
			level_scene.build();
			enemy_spawner scene_spawner=find<enemy_spawner>("enemy_spawner");
			scene_spawner.number_of_waves[1]=2;
			scene_spawner.number_of_humvees[1]=3;
		});
		// Four saved missiles become the level's rocket count; the cap is 8.
		PlayerPrefs.SetInt("saved_missiles",4);
		start_level(1);
		Assert.Equal(4,find<InGameGUI>("ingamegui").total_level_rockets);
		Assert.Equal(8,enemy_spawner.max_rockets);

		foreach(GameObject g in live("enemy_soldier"))
			g.SendMessage("die_with_air_strike");
		// Waits for the first vehicle, with a limit of 10.
		until(()=>live("Enemy").Length>0,10);
		GameObject[] wave=live("enemy_soldier");
		Assert.InRange(wave.Length,6,7);
		int[] ids=wave.Select(g=>g.GetComponent<enemy_controller>().my_pos_id).ToArray();
		// Position ids run on consecutively modulo the 3 enemy positions, for example 2,0,1,2,0,1
		// for six soldiers starting at 2.
		Assert.Equal(Enumerable.Range(ids[0],ids.Length).Select(i=>i%3),ids);
		Assert.Equal(2,live("Enemy").Length);
		Assert.False(GameManager.waves_completed);

		foreach(GameObject g in wave)
			g.SendMessage("die_with_air_strike");
		until(()=>live("Enemy").Length>2,10);
		// After the last wave the rest arrive, bringing the totals to the 3 humvees and 1
		// helicopter; names sort alphabetically.
		Assert.Equal(new[] {"helicopter(Clone)","humvee(Clone)","humvee(Clone)","humvee(Clone)"},live("Enemy").Select(g=>g.name).OrderBy(n=>n));
		Assert.True(GameManager.waves_completed);
	}

	[Fact]
	public void the_game_is_won_only_when_waves_soldiers_and_vehicles_are_done()
	{
		start_level(1);
		// With the spawner off, only the fields set here decide the win.
		find<enemy_spawner>("enemy_spawner").enabled=false;
		InGameGUI gui=find<InGameGUI>("ingamegui");
		GameManager.waves_completed=true;
		GameManager.humvee_destroyed=1;
		seconds(1);
		Assert.Equal(0,gui.Mode);

		foreach(GameObject g in live("enemy_soldier"))
			Object.Destroy(g);
		GameManager.heli_destroyed=0;
		seconds(1);
		Assert.Equal(0,gui.Mode);

		GameManager.heli_destroyed=1;
		seconds(0.3f);
		Assert.Equal(0,gui.Mode);
		// The win comes between 0.3 and 0.6 seconds after the last helicopter, and unlocks level
		// 2.
		seconds(0.3f);
		Assert.Equal(1,gui.Mode);
		Assert.True(drawn("label \"Mission complete\""));
		Assert.Equal(2,PlayerPrefs.GetInt("levels_unlocked"));

		// A death after the win leaves the result as won.
		GameObject.FindGameObjectWithTag("ingamegui").SendMessage("player_dead");
		seconds(1);
		Assert.True(drawn("label \"Mission complete\""));
	}

	[Fact]
	public void a_player_death_ends_the_game_lost_and_a_won_old_level_keeps_later_ones_open()
	{
		PlayerPrefs.SetInt("levels_unlocked",5);
		start_level(1);
		GameObject.FindGameObjectWithTag("ingamegui").SendMessage("player_dead");
		seconds(0.5f);
		Assert.Equal(1,find<InGameGUI>("ingamegui").Mode);
		Assert.True(drawn("label \"Mission failed\""));

		// Winning level 1 would unlock only level 2, so the stored 5 stays.
		find<InGameGUI>("ingamegui").SendMessage("game_is_ended",true);
		Assert.Equal(5,PlayerPrefs.GetInt("levels_unlocked"));
	}

	[Fact]
	public void look_turns_in_from_the_side_then_drags_within_the_level_limits()
	{
		start_level(1);
		MouseLook look=Camera.main.GetComponent<MouseLook>();
		// The look starts at -90 and turns to the start angle 0 within a second.
		Assert.Equal(-90f,look.rotationXtemp);
		seconds(1);
		Assert.Equal(0f,look.rotationXtemp);
		Assert.Equal((-60f,60f),(look.minimumX,look.maximumX));

		// Twenty drags go far past the limit, so the angle is held at 60.
		for(int i=0;i<20;i++)
			Engine.drag(400,400,200,0);
		Assert.Equal(60f,look.rotationXtemp);
		Assert.InRange(Camera.main.transform.eulerAngles.y,1,60);

		// Not from the fire button, not off Android, not while the level is frozen.
		Engine.drag(1170,700,-200,0);
		Application.platform=RuntimePlatform.WindowsEditor;
		Engine.drag(400,400,-200,0);
		Application.platform=RuntimePlatform.Android;
		find<InGameGUI>("ingamegui").Mode=1;
		Engine.drag(400,400,-200,0);
		Assert.Equal(60f,look.rotationXtemp);

		// Back the other way, as far as the left limit.
		find<InGameGUI>("ingamegui").Mode=0;
		for(int i=0;i<20;i++)
			Engine.drag(400,400,-200,0);
		Assert.Equal(-60f,look.rotationXtemp);
	}

}//----------end of level_Test class----------
