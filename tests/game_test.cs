using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//the base of the tests: a fresh engine with the start's two scenes, prefs in a temporary file, output caught
//--------------------------------------------------------------
public class game_test : IDisposable {

	protected StringWriter output=new StringWriter();
	readonly TextWriter console=Console.Out;
	readonly string prefs=Path.GetTempFileName();

	public game_test()
	{
		Engine.reset();
		PlayerPrefs.path=prefs;
		Application.platform=RuntimePlatform.Android;
		GameManager.level_no=0;
		GameManager1.isSoundMute=GameManager1.isMusicMute=false;
		Engine.register_scene("0",menu_scene.build);
		Engine.register_scene("1",level_scene.build);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(prefs);
	}

	protected static void seconds(float s)
	{
		for(int i=(int)Math.Round(s*50);i>0;i--)
			Engine.frame();
	}

	//a tap, then a frame that draws what it led to
	protected static void press(float x,float y)
	{
		Engine.tap(x,y);
		Engine.frame();
	}

	//runs frames until done holds, for at most the given seconds
	protected static void until(Func<bool> done,float max_seconds)
	{
		for(int i=(int)(max_seconds*50);i>0 && !done();i--)
			Engine.frame();
		Assert.True(done());
	}

	protected static bool drawn(string item)
	{
		return Engine.drawn.Any(d=>d.StartsWith(item));
	}

	protected static GameObject[] live(string name)
	{
		return Engine.live().Where(g=>g.tag==name || g.name==name).ToArray();
	}

	protected static T find<T>(string tag) where T : class
	{
		return GameObject.FindGameObjectWithTag(tag).GetComponent<T>();
	}

	//loads the level scene and closes the briefing with a tap
	protected static void start_level(int level)
	{
		GameManager.level_no=level;
		Engine.load_scene("1");
		Engine.frame();
		Engine.tap(640,400);
	}

}//----------end of game_test class----------
