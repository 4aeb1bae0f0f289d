using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

// Drives the example's scenes as a player would, and reads what the game left behind.
public abstract class Play
{
	protected static void Open(int level,string prefs="")
	{
		Program.Run("quit");
		PlayerPrefs.values.Clear();
		foreach(string[] pair in prefs.Split(',',StringSplitOptions.RemoveEmptyEntries).Select(p=>p.Split('=')))
		{
			PlayerPrefs.SetInt(pair[0],int.Parse(pair[1]));
		}
		Time.timeScale=1;
		Engine.log.Clear();
		Program.Open(level);
	}

	protected static void Run(params string[] commands) => Array.ForEach(commands,Program.Run);

	protected static int Pref(string key) => PlayerPrefs.GetInt(key);

	protected static void Expect(string prefs)
	{
		foreach(string[] pair in prefs.Split(',').Select(p=>p.Split('=')))
		{
			Assert.Equal(int.Parse(pair[1]),Pref(pair[0]));
		}
	}

	protected static bool Printed(string text) => Engine.log.Any(l=>l.Contains(text));

	protected static bool Drawn(string text) => Engine.gui.Any(l=>l.Contains(text));

	protected static bool Shown(string name) => GameObject.Find(name)!=null;

	// Taps the middle of the last thing OnGUI drew with that text or image.
	protected static void Tap(string name)
	{
		float[] r=Engine.gui.Last(l=>l.EndsWith(" "+name)).Split('(',')')[1].Split(',').Select(float.Parse).ToArray();
		Run("tap "+(r[0]+r[2]/2)+" "+(r[1]+r[3]/2));
	}

	protected static Transform Car => GameObject.Find("Car").transform;

	protected static void Until(Func<bool> done)
	{
		for(int i=0;i<5000&&!done();i++)
		{
			Run("wait 0.02");
		}
	}

	// Steers into the lane of the nearest pickup of that name ahead until the car has taken one.
	protected static void Collect(string name)
	{
		GameObject target=null;
		for(int i=0;i<5000&&(target==null||Engine.Live().Contains(target));i++)
		{
			target=Engine.Live().Where(g=>g.name==name+"(Clone)"&&g.transform.position.z>Car.position.z).OrderBy(g=>g.transform.position.z).FirstOrDefault();
			float dx=target==null?0:target.transform.position.x-Car.position.x;
			Run(dx>0.1f?"key RightArrow":dx<-0.1f?"key LeftArrow":"wait 0.02");
		}
	}
}
