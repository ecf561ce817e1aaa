/*
 * Hosts the game on the console. It sets the platform to Android, registers the two scene builders
 * under "0" and "1", loads the menu, then turns each typed line into taps, drags, key releases,
 * waits, messages or printouts until standard input ends. The click, drag and key commands each
 * run exactly one frame through Engine, so every command sees the state left by the one before.
 */
using System;
using System.Linq;
using UnityEngine;

//the start: the engine host's part. It builds the two scenes, runs the menu on an Android phone's
//1280x800 screen and plays it from typed input, one command a line, until the input ends
//--------------------------------------------------------------
public static class Program {

	public static void Main()
	{
		Application.platform=RuntimePlatform.Android;
		Engine.register_scene("0",menu_scene.build);
		Engine.register_scene("1",level_scene.build);
		Engine.load_scene("0");
		// One frame before any input runs Start and a first OnGUI pass, so "screen" already lists
		// the menu.
		Engine.frame();

		string line;
		while((line=Console.ReadLine())!=null)
		{
			string[] w=line.Split(' ',StringSplitOptions.RemoveEmptyEntries);
			if(w.Length==0)
				continue;
			Console.WriteLine("> "+line.Trim());
			// Invariant culture keeps "1.5" a number whatever the machine's locale.
			float f(int i)=>float.Parse(w[i],System.Globalization.CultureInfo.InvariantCulture);
			switch(w[0])
			{
				case "click": Engine.tap(f(1),f(2)); break;
				case "drag": Engine.drag(f(1),f(2),f(3),f(4)); break;
				case "key": Engine.key(Enum.Parse<KeyCode>(w[1],true)); break;
				case "wait":
					// Frames are 0.02 s, so 50 make a second: "wait 1.5" runs 75 frames.
					for(int i=(int)Math.Round(f(1)*50);i>0;i--)
						Engine.frame();
					break;
				case "send":
					// ToList takes a snapshot first, so a receiver that creates objects does not
					// change the list being walked.
					foreach(GameObject g in Engine.live().Where(g=>g.tag==w[1] || g.name==w[1]).ToList())
					{
						if(w.Length>3)
							g.SendMessage(w[2],int.Parse(w[3]));
						else
							g.SendMessage(w[2]);
					}
					break;
				case "screen":
					foreach(string item in Engine.drawn)
						Console.WriteLine("  "+item);
					break;
				case "state": state(); break;
				default: Console.WriteLine("commands: click X Y, drag X Y DX DY, key NAME, wait SECONDS, send NAME MESSAGE [NUMBER], screen, state"); break;
			}
		}
	}

	static void state()
	{
		GameObject hud=GameObject.FindGameObjectWithTag("ingamegui");
		// Mode prints "-" while no object tagged ingamegui is live, as in the menu scene.
		Console.WriteLine("  scene "+Engine.scene_name+", level "+GameManager.level_no+", Mode "+(hud==null ? "-" : hud.GetComponent<InGameGUI>().Mode.ToString())+", timeScale "+Time.timeScale+", time "+Time.time.ToString("0.00"));
		Console.WriteLine("  live: "+string.Join(", ",Engine.live().Where(g=>g.tag!="Untagged").GroupBy(g=>g.tag).Select(g=>g.Key+" "+g.Count())));
		Console.WriteLine("  soldiers killed "+GameManager.soldier_killed+", humvees destroyed "+GameManager.humvee_destroyed+", helis destroyed "+GameManager.heli_destroyed+", waves completed "+GameManager.waves_completed);
		GameObject player=GameObject.FindGameObjectWithTag("Player");
		if(player!=null)
			Console.WriteLine("  player at "+player.transform.position+", rotation "+player.transform.eulerAngles);
		if(Camera.main!=null)
			Console.WriteLine("  camera at "+Camera.main.transform.position+", rotation "+Camera.main.transform.eulerAngles);
		Console.WriteLine("  levels_unlocked "+PlayerPrefs.GetInt("levels_unlocked")+", sound muted "+GameManager1.isSoundMute+", music muted "+GameManager1.isMusicMute);
	}

}//----------end of Program class----------
