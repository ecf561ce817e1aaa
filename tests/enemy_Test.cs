/*
 * Checks enemy behaviour in level 1 with the spawner switched off. Each test places enemies by
 * hand or through the spawner's make methods, then runs fixed 0.02 s frames. It asserts where
 * enemies end up, what they fire and how damage and deaths are counted. Shots are checked by
 * polling for live clones by name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//the enemies: infantry, vehicles and the bullets that hit them
//--------------------------------------------------------------
public class enemy_Test : game_test {

	readonly enemy_spawner spawner;

	/// <summary>
	/// The spawner is disabled and the enemy_soldier objects already in the scene are queued for
	/// destruction, so only the enemies each test makes are live.
	/// </summary>
	public enemy_Test()
	{
		start_level(1);
		spawner=find<enemy_spawner>("enemy_spawner");
		spawner.enabled=false;
		foreach(GameObject g in live("enemy_soldier"))
			Object.Destroy(g);
	}

	static GameObject make(GameObject prefab,Vector3 at)
	{
		return (GameObject)Object.Instantiate(prefab,at,Quaternion.identity);
	}

	//a projectile tagged Bullet, with a Damage when damage is above 0
	static GameObject bullet_at(GameObject target,int damage)
	{
		// Without a Damage component the hit takes a default amount, 50 going by the first
		// assertion in the hit test.
		GameObject b=new GameObject("bullet"){tag="Bullet"};
		b.AddComponent<BoxCollider>();
		if(damage>0)
			b.AddComponent<Damage>().damage=damage;
		b.transform.position=target.transform.position;
		// One frame is run with the bullet sitting on the target, so the hit is handled before the
		// bullet is queued for destruction.
		Engine.frame();
		Object.Destroy(b);
		return b;
	}

	//whether an object of that name shows up within the given seconds
	static bool seen(string name,float max_seconds)
	{
		// At 50 frames a second, 3 seconds gives 150 polls. The count is truncated, not rounded as
		// in seconds().
		for(int i=(int)(max_seconds*50);i>0;i--)
		{
			Engine.frame();
			if(live(name+"(Clone)").Length>0)
				return true;
		}
		return false;
	}

	[Fact]
	public void a_zombie_runs_to_the_player_and_attacks_and_a_soldier_goes_to_its_destination()
	{
		// zombies[0] runs, zombies[1] walks as a soldier, and spawn id 2 pairs the soldier with
		// dest_pos[2].
		GameObject zombie=make(spawner.zombies[0],new Vector3(0,0,40));
		GameObject soldier=make(spawner.zombies[1],new Vector3(20,0,50));
		soldier.SendMessage("my_spawn_id",2);
		seconds(8);
		// The zombie ends between 0.1 and 4 units from the origin, so it stops short of the player
		// instead of walking onto the player.
		Assert.InRange(Vector3.Distance(zombie.transform.position,Vector3.zero),0.1f,4);
		Assert.True(seen("enemy_bullet",3));
		Assert.InRange(Vector3.Distance(soldier.transform.position,find<dest_positions>("dest_pos").dest_pos[2].position),0,4);
	}

	[Fact]
	public void hits_take_health_a_big_one_blasts_the_near_ones_and_each_death_counts_once()
	{
		// near is 10 units from a and far is 30 units from a, so only near is inside the reach of
		// a's blast.
		GameObject a=make(spawner.zombies[1],new Vector3(0,0,40));
		GameObject near=make(spawner.zombies[1],new Vector3(10,0,40));
		GameObject far=make(spawner.zombies[1],new Vector3(-30,0,40));
		Engine.frame();
		enemy_controller target=a.GetComponent<enemy_controller>();
		bullet_at(a,0);
		Assert.Equal(50,target.health_value);
		bullet_at(a,90);
		// 100 - 50 - 90 = -40: health can go below zero, and that hit kills a.
		Assert.Equal(-40,target.health_value);
		Assert.Equal(2,GameManager.soldier_killed);
		Assert.Equal(100,far.GetComponent<enemy_controller>().health_value);

		near.SendMessage("die_with_air_strike");
		a.SendMessage("explode",a.transform.position);
		far.SendMessage("die_with_air_strike");
		// far gets a second air strike so that, with the count asserted as 3, a repeated death is
		// shown to add nothing to soldier_killed.
		far.SendMessage("die_with_air_strike");
		Assert.Equal(3,GameManager.soldier_killed);
		seconds(4.1f);
		Assert.Empty(live("enemy_soldier"));

		// A zombie hit with "hit2" stands still until the clip ends, then runs on.
		GameObject zombie=make(spawner.zombies[0],new Vector3(0,0,40));
		Animation clips=zombie.GetComponent<enemy_controller>().anim;
		Engine.frame();
		// Up to five hits are sent, because a single hit does not always play hit2.
		for(int i=0;i<5 && !clips.IsPlaying("hit2");i++)
			zombie.SendMessage("damage");
		Assert.True(clips.IsPlaying("hit2"));
		Vector3 at=zombie.transform.position;
		until(()=>!clips.IsPlaying("hit2"),1.1f);
		// Vector3 equality is within 1e-5, so the zombie must not move at all while hit2 plays.
		Assert.Equal(at,zombie.transform.position);
		seconds(0.2f);
		Assert.True(zombie.transform.position.z<at.z);
	}

	[Fact]
	public void a_humvee_drives_to_its_paired_end_point_and_fires_bullets_and_rockets()
	{
		spawner.make_humvee();
		GameObject humvee=live("Enemy")[0];
		Transform[] starts=find<class_of_trans>("humvee_spawn_pos").trasn,ends=find<class_of_trans>("humvee_end_pos").trasn;
		// The humvee's start is found among the spawn points by position, and its end point shares
		// the start's index.
		int id=System.Array.FindIndex(starts,s=>s.position==humvee.transform.position);
		seconds(8);
		Assert.InRange(Vector3.Distance(humvee.transform.position,ends[id].position),4,15);
		// && short-circuits, so the rocket is looked for only in the frames after the first enemy
		// bullet appears.
		Assert.True(seen("enemy_bullet",20) && seen("rocket",20));
	}

	[Fact]
	public void a_helicopter_flies_to_its_destination_turns_to_the_player_and_fires()
	{
		spawner.make_heli();
		GameObject heli=live("Enemy")[0];
		Transform dest=find<class_of_trans>("heli_dest_pos").trasn[System.Array.FindIndex(find<class_of_trans>("heli_spawn_pos").trasn,s=>s.position==heli.transform.position)];
		seconds(8);
		Assert.InRange(Vector3.Distance(heli.transform.position,dest.position),0,20);
		// A dot product above 0.95 means the heli faces within about 18 degrees of the origin.
		Assert.True(Vector3.Dot(heli.transform.forward,(Vector3.zero-heli.transform.position).normalized)>0.95f);
		Assert.True(seen("enemy_bullet",5) || seen("rocket",5));
	}

	[Fact]
	public void vehicles_survive_up_to_their_health_and_are_destroyed_once_past_it()
	{
		spawner.make_heli();
		spawner.make_humvee();
		Engine.frame();
		GameObject heli=live("helicopter(Clone)")[0],humvee=live("humvee(Clone)")[0];
		// 24 damage to the heli and 100 to the humvee are the most each takes while still
		// surviving. One more point destroys each of them.
		heli.SendMessage("damage",24);
		humvee.SendMessage("damage",100);
		Engine.frame();
		Assert.True(heli!=null && humvee!=null);

		heli.SendMessage("damage",1);
		heli.SendMessage("explode");
		humvee.SendMessage("damage",1);
		humvee.SendMessage("explode");
		Engine.frame();
		Assert.True(heli==null && humvee==null);
		Assert.Equal((1,1),(GameManager.heli_destroyed,GameManager.humvee_destroyed));
		Assert.Single(live("humvee_wreck(Clone)"));
		Assert.Equal(2,live("explosion(Clone)").Length);
	}

	[Fact]
	public void a_vehicle_with_an_unknown_spawn_id_picks_an_end_point_of_its_own()
	{
		GameObject humvee=make(spawner.humvee_prefab,new Vector3(0,0,80));
		humvee.SendMessage("set_spawn_id",5);
		seconds(8);
		Assert.Contains(find<class_of_trans>("humvee_end_pos").trasn,e=>Vector3.Distance(e.position,humvee.transform.position)<=15);
	}

	[Fact]
	public void player_bullets_fly_to_their_target_and_hit_enemies_for_2()
	{
		GameObject bullet=new GameObject("bullet");
		bullet.AddComponent<player_bullet_mover>().target=new Vector3(0,0,100);
		GameObject stray=new GameObject("stray");
		stray.AddComponent<player_bullet_mover>();
		Engine.frame();
		// The bullet moves 4 units in one 0.02 s frame, 200 units a second. So the 100-unit flight
		// takes 25 frames, exactly 0.5 s.
		Assert.Equal(new Vector3(0,0,4),bullet.transform.position);
		// With no target set, the stray aims at the zero vector, where it already stands, so it is
		// gone after one frame.
		Assert.True(stray==null);
		seconds(0.5f);
		Assert.True(bullet==null);

		spawner.make_heli();
		Engine.frame();
		GameObject heli=live("Enemy")[0];
		heli.SendMessage("damage",23);
		GameObject shot=new GameObject("shot");
		shot.AddComponent<BoxCollider>();
		// The heli already has 23 damage, so this 2-point hit brings it to 25, past the 24 it
		// survives.
		shot.AddComponent<player_bullet_mover>().target=heli.transform.position+new Vector3(0,0,10);
		shot.transform.position=heli.transform.position-new Vector3(0,0,10);
		Engine.frame();
		Engine.frame();
		Assert.True(heli==null && shot==null);

		GameObject.Find("minigun").SendMessage("play_fire_animations");
		Assert.True(GameObject.Find("minigun").GetComponent<Animation>().IsPlaying("Shoot"));
	}

}//----------end of enemy_Test class----------
