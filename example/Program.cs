// The example: it does the engine's part for the game's scripts on the stand-in engine. It builds
// the scenes of level 0 (menu), 1 (race) and 2 (ad test screen) with the field values the scenes
// set, runs their frames and passes on a player's button presses, taps, keys and swipes, read as
// commands from standard input. PlayerPrefs live in playerprefs.txt in the working folder.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI.Extensions;
using Object=UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// One "key=integer" line per PlayerPrefs entry, read before the first level opens and written
	/// back after quit.
	/// </summary>
	const string prefsFile="playerprefs.txt";

	static void Main(string[] args)
	{
		if(File.Exists(prefsFile))
		{
			// Each line is split at '=', so it must be exactly key=integer; int.Parse throws on
			// anything else before any level is built.
			foreach(string[] pair in File.ReadAllLines(prefsFile).Select(l=>l.Split('=')))
			{
				PlayerPrefs.SetInt(pair[0],int.Parse(pair[1]));
			}
		}
		// The first argument picks the level to open (0 menu, 1 race, 2 ad test); with no argument
		// the menu opens.
		Open(args.Length>0?int.Parse(args[0]):0);
		Print();
		string command;
		while((command=Console.ReadLine())!=null&&command!="quit")
		{
			Run(command);
			Print();
		}
		// Input that ends without "quit" still quits. OnApplicationQuit runs, and the unload calls
		// the scripts' OnDestroy, where gamemanager credits the run's coins to TotalCoins. So this
		// must come before the prefs are written.
		Run("quit");
		Print();
		File.WriteAllLines(prefsFile,PlayerPrefs.values.Select(p=>p.Key+"="+p.Value));
	}

	/// <summary>
	/// Writes out and clears what was logged since the last call, so each command's output is
	/// printed once.
	/// </summary>
	static void Print()
	{
		Engine.log.ForEach(Console.WriteLine);
		Engine.log.Clear();
	}

	/// <summary>
	/// Registers the level builders, then Load unloads the current scene and builds the chosen one.
	/// The single frame runs the new scripts' Start and draws the first OnGUI.
	/// </summary>
	public static void Open(int level)
	{
		Engine.levels[0]=Menu;
		Engine.levels[1]=Race;
		Engine.levels[2]=()=>new GameObject("AdTest").AddComponent<NewBehaviourScript>();
		Engine.Load(level);
		Engine.Frame();
	}

	public static void Run(string command)
	{
		// Words are split at single spaces; a command without the argument it needs throws
		// IndexOutOfRangeException.
		string[] word=command.Split(' ');
		switch(word[0])
		{
		case "press":
			// A uGUI button of the menu calls the CanvasButtons method it is named after.
			CanvasButtons menu=Object.FindObjectOfType<CanvasButtons>();
			// GameObject.Find sees only live objects active in their hierarchy. So "press Unlock2"
			// is refused once map 2 is unlocked and CanvasScript has hidden that button.
			if(menu==null||GameObject.Find(word[1])==null)
			{
				Engine.Log(word[1]+" is not an active button");
				break;
			}
			// Engine.Call finds the method by name, public or not, and does nothing when there is
			// none.
			Engine.Call(menu,word[1]);
			Engine.Frame();
			break;
		case "tap":
			// The tap lasts one frame. GUI.Button reports a press when its rectangle contains the
			// tap, and the frame resets it to -1 after OnGUI. So "tap 100 200" presses any button
			// drawn over (100,200).
			Engine.tapX=float.Parse(word[1]);
			Engine.tapY=float.Parse(word[2]);
			Engine.Frame();
			break;
		case "key":
			// The name must match a KeyCode member, such as LeftArrow; the key is down for this
			// one frame only.
			Engine.keys.Add(Enum.Parse<KeyCode>(word[1]));
			Engine.Frame();
			break;
		case "page":
			// Stands in for a swipe in the showroom; with no live ScrollSnap, as outside the menu,
			// this throws NullReferenceException.
			Object.FindObjectOfType<ScrollSnap>().page=int.Parse(word[1]);
			Engine.Frame();
			break;
		case "wait":
			// Seconds are turned into frames of Engine.step: "wait 2.5" runs 2.5/0.02 = 125
			// frames. While Time.timeScale is 0 the frames still run, but game time does not
			// advance.
			for(int i=(int)Math.Round(float.Parse(word[1])/Engine.step);i>0;i--)
			{
				Engine.Frame();
			}
			break;
		case "gui":
			Engine.log.AddRange(Engine.gui);
			break;
		case "objects":
			// Prefabs are out of the object list, so only scene objects are listed, each with its
			// world position.
			Engine.Live().ForEach(g=>Engine.Log(g.name+" "+g.transform.position));
			break;
		case "pause":
		case "resume":
			Engine.Pause(word[0]=="pause");
			break;
		case "quit":
			Engine.Quit();
			break;
		default:
			Engine.Log("unknown command: "+command);
			break;
		}
	}

	/// <summary>
	/// A new object starts at the origin and parenting keeps that world position, so a part stays
	/// at the origin until it is placed. Each named child is an empty object under the part.
	/// </summary>
	static Transform Part(string name,Transform parent,params string[] children)
	{
		Transform part=new GameObject(name).transform;
		part.parent=parent;
		foreach(string child in children)
		{
			Part(child,part);
		}
		return part;
	}

	static Texture2D Art(string name) => new Texture2D{name=name};

	static void Menu()
	{
		CanvasButtons menu=new GameObject("Canvas").AddComponent<CanvasButtons>();
		Transform canvas=menu.transform;
		menu.scrollViewCars=Part("scrollViewCars",canvas,"backcar");
		menu.scrollViewCars.gameObject.AddComponent<ScrollSnap>();
		menu.scrollViewMaps=Part("scrollViewMaps",canvas,"mapback");
		// CanvasScript.updateCanvas looks these children up by name; map 4 has Unlock4 but no play
		// button.
		menu.pannel=Part("pannel",menu.scrollViewMaps,"playScene1","playScene2","playScene3","Unlock2","Unlock3","Unlock4");
		menu.pannel.gameObject.AddComponent<CanvasScript>();
		menu.ShowRoom=Part("ShowRoom",canvas);
		menu.ShowRoomCamera=Part("ShowRoomCamera",canvas);
		// Children 1..4 are the buy buttons of cars 1..4.
		menu.pannelButton=Part("pannelButton",canvas,"PlayCar","UnclockCar1Coins");
		// Car2 holds its coin and diamond buy buttons, so the children of pannelButton are
		// PlayCar, UnclockCar1Coins, Car2, UnclockCar3Daimond and UnclockCar4Daimond.
		Part("Car2",menu.pannelButton,"UnclockCar2Coins","UnclockCar2Daimond");
		Part("UnclockCar3Daimond",menu.pannelButton);
		Part("UnclockCar4Daimond",menu.pannelButton);
		menu.pannelForMode=Part("pannelForMode",canvas,"OneWay","TwoWay","Timebeat","moodback");
		menu.coin=Art("coin");
		menu.daimond=Art("daimond");
		menu.stageEmpty=Art("stageEmpty");
		menu.stageFull=Art("stageFull");
		// AddComponent gave these GUIStyle fields empty styles, so their backgrounds can be set
		// here; the names then appear on the printed Button lines.
		menu.playBtn.normal.background=Art("play");
		menu.moreBtn.normal.background=Art("more");
		menu.shareBtn.normal.background=Art("share");
	}

	/// <summary>
	/// Takes the object and its children out of the scene, so they get no frames or collisions;
	/// Instantiate clones them back in.
	/// </summary>
	static Transform Prefab(Transform prefab)
	{
		Engine.Prefab(prefab);
		return prefab;
	}

	static Collider Box(Transform part,float x,float y,float z)
	{
		Collider box=part.gameObject.AddComponent<Collider>();
		box.size=new Vector3(x,y,z);
		return box;
	}

	static Transform Pickup(string name)
	{
		Transform pickup=new GameObject(name).transform;
		// A trigger, so touching the player's car calls powerUpsTrigger.OnTriggerEnter, which
		// matches the clone's name with "(Clone)" removed.
		Box(pickup,2,2,2).isTrigger=true;
		powerUpsScript script=pickup.gameObject.AddComponent<powerUpsScript>();
		script.enabled=false;
		// While the magnet is on, a clone whose name contains "Coin" and lies up to 150 units
		// ahead of the car moves toward it at 100 units per second.
		script.magnetRange=150;
		script.magnetSpeed=100;
		return Prefab(pickup);
	}

	// A traffic car, with its bumpers "Frontparticle" and "Backparticle", which reach past its
	// body, and its "Force" point.
	static AlwaysForward Traffic(string name,float x,float z,bool reverse,Transform particle)
	{
		Transform car=new GameObject(name).transform;
		car.position=new Vector3(x,0,z);
		Box(car,2,1,1);
		car.gameObject.AddComponent<Rigidbody>().mass=0.05f;
		// reverse swaps the ends. For z 60 the front bumper and Force point sit at 63.5 and the
		// back bumper at 56.5; reversed, the other way round. Each is placed after parenting
		// because Part leaves it at the origin.
		float front=reverse?-3.5f:3.5f;
		Box(Part("Frontparticle",car),2,1,1).transform.position=new Vector3(x,0,z+front);
		Box(Part("Backparticle",car),2,1,1).transform.position=new Vector3(x,0,z-front);
		Part("Force",car).position=new Vector3(x,0,z+front);
		AlwaysForward traffic=car.gameObject.AddComponent<AlwaysForward>();
		traffic.Speed=40;
		traffic.targetx=x;
		traffic.reverse=reverse;
		traffic.collidepartice=particle;
		return traffic;
	}

	static void Race()
	{
		// NoOfLanes 0, 1 or 2 chooses two, three or five lanes, and any other value throws.
		// PlayerControll.Start puts the car in the middle lane, index Length/2, so with three
		// lanes the car and the first traffic car both start at x 0.
		float[] lanes=PlayerControll.lanes[PlayerPrefs.GetInt("NoOfLanes")];
		float lane=lanes[lanes.Length/2];
		GameObject car=new GameObject("Car");
		Box(car.transform,2,1,4);
		PlayerControll player=car.AddComponent<PlayerControll>();
		// Starts at top speed; PlayerControll.FixedUpdate then eases toward 120, or 200 with
		// turbo.
		player.speed=player.topSpeed=120;
		player.turboSpeed=200;
		powerUpsTrigger trigger=car.AddComponent<powerUpsTrigger>();
		trigger.shieldDuration=trigger.magnetDuration=trigger.turboDuration=8;
		trigger.bonusTime=5;
		InstantiatePowerUps spawner=car.AddComponent<InstantiatePowerUps>();
		spawner.magnetDutation=12;
		spawner.turboDutation=6;
		spawner.shieldDutation=10;
		spawner.coinsDutation=2;
		spawner.truckDuration=15;
		spawner.bonusTimeDuration=15;
		spawner.magnet=Pickup("Magnet");
		spawner.turbo=Pickup("Turbo");
		spawner.shield=Pickup("Shield");
		spawner.coins=new[]{Pickup("Coin"),Pickup("BigCoin")};
		spawner.bonusTime=Pickup("BonusTime");
		Transform particle=Prefab(new GameObject("Particle").transform);
		Transform bigFoot=new GameObject("BigFoot").transform;
		// Picking it up enables the car's BlinkStartScript, which stays off until then.
		Box(bigFoot,2,2,4).isTrigger=true;
		bigFoot.gameObject.AddComponent<AlwaysForward>();
		spawner.truckPower=new[]{Prefab(bigFoot)};
		BlinkStartScript blink=car.AddComponent<BlinkStartScript>();
		blink.enabled=false;
		// PlayerControll.Start shows only the body whose index equals EnableCar and hides
		// BigFootTruck.
		blink.playeraCar=new[]{Part("Car0",car.transform),Part("Car1",car.transform),Part("Car2",car.transform),Part("Car3",car.transform),Part("Car4",car.transform)};
		blink.secondCar=Part("BigFootTruck",car.transform);

		GameObject hud=new GameObject("HUD");
		GUIManagerScript gui=hud.AddComponent<GUIManagerScript>();
		gui.bigCoins=gui.destroyVehicleTurbo=gui.destroyVehicleTrcuk=gui.CollectNOS=gui.destroyPoliceTruck=gui.collectTruck=gui.destroyPoliceTurbo=gui.destroyVehiclesShield=1;
		gui.coins=3;
		gui.CoverDistance=1000;
		gui.coinTexture=new Sprite{texture=Art("coin")};
		gui.turboOn=Art("turboOn");
		gui.turboOff=Art("turboOff");
		gui.backGround=Art("result");
		gui.pauseBackground=Art("paused");
		gui.pauseBtnTex.normal.background=Art("pause");
		gui.resumeBtn.normal.background=Art("resume");
		gui.homeBtn.normal.background=Art("home");
		gui.restartBtn.normal.background=Art("restart");
		// A time-beat run fails once Time.timeSinceLevelLoad passes 60 s, about 3000 frames at
		// timeScale 1.
		hud.AddComponent<gamemanager>().timeLimit=60;

		Traffic("traffic",lane,60,false,particle);
		Traffic("traf_police",lane,300,false,particle);
		Traffic("traffic",lanes[0],120,false,particle);
		if(PlayerPrefs.GetInt("TwoWay")==1)
		{
			// Added only on a two-way road; reversed, its front bumper sits at z 896.5.
			Traffic("oncoming",lanes[0],900,true,particle);
		}
	}
}
