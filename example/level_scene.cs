/*
 * Builds scene "1" in code: the player, camera, on-screen buttons, HUD, prefabs for enemies and
 * vehicles, one shared environment, the game starter, the enemy spawner and the spawn and
 * destination points. The prefabs made by the helpers below are handed as fields to game_starter,
 * enemy_spawner and the controllers, which place and spawn them once the level starts. Every
 * per-level array is sized by levels, so any level number from 0 to 30 indexes it directly.
 */
using UnityEngine;

//scene "1", a level, with its prefabs, made in code as the engine's scene file would hold it
//--------------------------------------------------------------
public static class level_scene {

	public const int levels=31;									//levels 0 to 30

	static GameObject point(GameObject parent,string name,float x,float y,float z)
	{
		// Places a named child of parent at the given position, offset from the parent.
		return Engine.child(parent,name,new Vector3(x,y,z));
	}

	//an object whose class_of_trans holds the given positions
	static void positions(string tag,params Vector3[] at)
	{
		// The holder takes the tag as both its name and its tag, so other code finds each list by
		// tag.
		GameObject holder=new GameObject(tag){tag=tag};
		class_of_trans list=holder.AddComponent<class_of_trans>();
		// ConvertAll keeps the order of the arguments, so list entry 0 is the first position
		// given.
		list.trasn=System.Array.ConvertAll(at,p=>Engine.child(holder,tag+"_point",p).transform);
	}

	static GameObject plain_prefab(string name)
	{
		return Engine.prefab(new GameObject(name));
	}

	static GameObject enemy(string name,enemy_controller.enemy_type type,GameObject bullet,GameObject blood,GameObject explosion,params string[] clips)
	{
		// Tagged enemy_soldier, the tag the tests count live soldiers by.
		GameObject e=Engine.prefab(new GameObject(name){tag="enemy_soldier"});
		e.AddComponent<NavMeshAgent>();
		e.AddComponent<BoxCollider>().size=new Vector3(1,2,1);
		// A kinematic body is not moved by physics forces, so the collider can be hit without
		// knocking the enemy over.
		e.AddComponent<Rigidbody>().isKinematic=true;
		enemy_controller c=e.AddComponent<enemy_controller>();
		c.type_of_enemy=type;
		c.animations=clips;
		c.anim=e.AddComponent<Animation>();
		c.bullet_prefab=bullet;
		// Shots leave 1.5 up and 0.5 ahead of the enemy's origin, and blood appears at the same
		// height.
		c.bullet_fire_pos=point(e,"fire_pos",0,1.5f,0.5f).transform;
		c.blood_prefab=blood;
		c.blood_ins_pos=point(e,"blood_pos",0,1.5f,0).transform;
		c.air_strike_explosion=explosion;
		return e;
	}

	//a vehicle with a child weapon that fires bullets and rockets
	static GameObject vehicle(string name,GameObject bullet,GameObject rocket,out GameObject weapon)
	{
		// Vehicles take the tag Enemy, kept apart from enemy_soldier, so vehicles and soldiers are
		// counted separately.
		GameObject v=Engine.prefab(new GameObject(name){tag="Enemy"});
		v.AddComponent<BoxCollider>().size=new Vector3(3,2,5);
		// The weapon sits 2 above the vehicle and its muzzle 1 ahead of the weapon; the caller
		// gets the weapon through the out parameter and hands it to its own controller.
		weapon=point(v,"weapon",0,2,0);
		enemy_weapon_controller w=weapon.AddComponent<enemy_weapon_controller>();
		w.bullet_prefab=bullet;
		w.rocket_prefab=rocket;
		w.bullet_pos=point(weapon,"muzzle",0,0,1).transform;
		w.has_rocket=true;
		return v;
	}

	public static void build()
	{
		// The starter comes first, so its Awake has mended the level number before the others read it.
		GameObject starter_obj=new GameObject("game_starter");
		GameObject player=new GameObject("Player"){tag="Player"};
		// This is not where play begins: the tests find the player at player_start, the origin,
		// once the level has loaded.
		player.transform.position=new Vector3(0,0,-50);

		GameObject cam=menu_scene.main_camera("FPSCamera");
		// Mounted 2 above the player's origin, at eye height.
		Engine.attach(cam,player,new Vector3(0,2,0));
		GameObject minigun=point(cam,"minigun",0.5f,-0.5f,1);
		minigun.AddComponent<Animation>();
		minigun.AddComponent<mini_gun_animations>();

		GameObject gui_btns=new GameObject("gui_btns");
		MouseLook look=cam.AddComponent<MouseLook>();
		look.fire_btn=point(gui_btns,"fire_btn",0,0,0).AddComponent<GUITexture>();
		// Insets are in pixels on a 1280 by 800 screen: the fire button covers x 1100 to 1240 and
		// the weapon button x 960 to 1080, both 40 up from the bottom.
		look.fire_btn.pixelInset=new Rect(1100,40,140,140);
		look.weapon_change_btn=point(gui_btns,"weapon_btn",0,0,0).AddComponent<GUITexture>();
		look.weapon_change_btn.pixelInset=new Rect(960,40,120,120);

		// The tests find InGameGUI by the ingamegui tag.
		GameObject hud=new GameObject("HUD"){tag="ingamegui"};
		hud.AddComponent<InGameGUI>();
		hud.AddComponent<GameManager>();

		// Prefabs.
		GameObject blood=plain_prefab("blood");
		GameObject explosion=plain_prefab("explosion");
		GameObject bullet=plain_prefab("enemy_bullet");
		bullet.AddComponent<enemy_bullet_mover>();
		GameObject rocket=plain_prefab("rocket");
		rocket.AddComponent<enemy_bullet_mover>();
		GameObject zombie=enemy("zombie",enemy_controller.enemy_type.zombie,bullet,blood,explosion,
			"walk","run","crawl","sprint","hit1","hit2","attack1","attack2","die1","die2");
		GameObject soldier=enemy("soldier",enemy_controller.enemy_type.soldier,bullet,blood,explosion,
			"walk","run","idle","sprint","die","shoot","hit1","hit2","aim","reload");

		GameObject humvee=vehicle("humvee",bullet,rocket,out GameObject humvee_weapon);
		humvee.AddComponent<NavMeshAgent>();
		humvee_controller hc=humvee.AddComponent<humvee_controller>();
		hc.weapon=humvee_weapon;
		hc.destroyed_car=plain_prefab("humvee_wreck");
		hc.air_strike_explosion=explosion;

		GameObject heli=vehicle("helicopter",bullet,rocket,out GameObject heli_weapon);
		heli_controller hl=heli.AddComponent<heli_controller>();
		hl.weapon=heli_weapon;
		hl.air_strike_explosion=explosion;

		// One environment for every level: enemy positions, the player's start, two enemies, fog and look limits.
		GameObject env=Engine.prefab(new GameObject("environment"){tag="env"});
		array_start_pos a=env.AddComponent<array_start_pos>();
		a.array_enemy_pos=new Transform[] {
			point(env,"enemy_pos",-20,0,50).transform,point(env,"enemy_pos",0,0,60).transform,point(env,"enemy_pos",20,0,50).transform };
		a.player_start_pos=point(env,"player_start",0,0,0).transform;
		a.level_elements=new int[] {0,1};
		a.fog_color=new Color(0.5f,0.6f,0.7f);
		// x is the left limit, y the right one, z the start angle.
		a.rot_x_limits=new Vector3(-60,60,0);

		game_starter gs=starter_obj.AddComponent<game_starter>();
		gs.skin=menu_scene.skin("title","briefing");
		gs.statement_bg=new Texture2D("statement_bg");
		gs.start_briefing_labelR=new Rect(540,300,200,80);
		gs.touch_to_start=new GUIStyle("touch_to_start");
		// The tap area covers the whole 1280 by 800 screen, so a tap anywhere starts the level.
		gs.touch_to_startR=new Rect(0,0,1280,800);
		gs.gui_btns=gui_btns;
		gs.prefabs_enemy_objs=new GameObject[] {soldier,zombie};
		gs.env_array=new GameObject[levels];
		gs.env_array_pos=new Transform[levels];
		Transform env_pos=new GameObject("env_pos").transform;
		for(int i=0;i<levels;i++)
		{
			gs.env_array[i]=env;
			gs.env_array_pos[i]=env_pos;
		}

		// Small numbers, so a level plays through in a short run.
		GameObject spawner_obj=new GameObject("enemy_spawner"){tag="enemy_spawner"};
		enemy_spawner sp=spawner_obj.AddComponent<enemy_spawner>();
		sp.number_of_waves=new int[levels];
		sp.number_of_humvees=new int[levels];
		sp.number_of_helis=new int[levels];
		sp.max_number_of_waves=new int[levels];
		for(int i=0;i<levels;i++)
		{
			// Integer division adds a wave every ten levels: levels 0 to 9 get 1 wave, 10 to 19
			// get 2, 20 to 29 get 3 and level 30 gets 4.
			sp.number_of_waves[i]=1+i/10;
			sp.number_of_humvees[i]=1;
			sp.number_of_helis[i]=1;
			sp.max_number_of_waves[i]=8;
		}
		// Both kinds of enemy can spawn in waves, while soldier is also the dedicated soldier
		// prefab.
		sp.zombies=new GameObject[] {zombie,soldier};
		sp.enemy_soldier_prefab=soldier;
		sp.humvee_prefab=humvee;
		sp.heli_prefab=heli;

		GameObject dest=new GameObject("dest_pos"){tag="dest_pos"};
		// Three destinations, nearer the player than the three enemy positions at z 50 to 60.
		dest.AddComponent<dest_positions>().dest_pos=new Transform[] {
			point(dest,"dest",-10,0,25).transform,point(dest,"dest",0,0,30).transform,point(dest,"dest",10,0,25).transform };
		// Humvees enter at z 80 and stop at z 35; helicopters spawn at height 25 and fly to height
		// 20 at z 55.
		positions("humvee_spawn_pos",new Vector3(-40,0,80),new Vector3(40,0,80));
		positions("humvee_end_pos",new Vector3(-15,0,35),new Vector3(15,0,35));
		positions("heli_spawn_pos",new Vector3(-30,25,10),new Vector3(30,25,10));
		positions("heli_dest_pos",new Vector3(-15,20,55),new Vector3(15,20,55));
	}

}//----------end of level_scene class----------
