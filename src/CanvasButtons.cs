/*
 * Runs the main menu. A GUI layer draws the play, more, share and sound buttons and an XP bar,
 * while the car, map and mode panels are shown or hidden by button handlers. The play button opens
 * car selection, PlayCar moves to the maps, playScene1 to playScene3 open the mode panel, and
 * OneWay, TwoWay or Timebeat load level 1. backcar, mapback and moodback each step back one
 * screen. Choices and purchases are written to PlayerPrefs, and Update and OnGUI redraw every
 * frame from the current layer, car page and stored totals.
 */
using UnityEngine;
using System;
using GooglePlayGames;

public class CanvasButtons : MonoBehaviour 
{
	public Transform pannel;
	public Transform scrollViewCars;
	public Transform scrollViewMaps;
	public Transform ShowRoom;
	public Transform ShowRoomCamera;
	public Transform pannelButton;
	public Transform pannelForMode;
	public Transform carpanel;
	
	bool check;
	
	public Texture coin,daimond;
	public GUIStyle coinStyle,daimondStyle,XpStyle,playBtn,moreBtn,shareBtn,soundBtn;
	public GUIStyle XPtextStyle;

	enum mainMenuLayer{mainLayer,SceneLayer,CarLayer};

	/// <summary>
	/// Only mainLayer and SceneLayer are ever assigned. SceneLayer stays set across the car, map
	/// and mode panels.
	/// </summary>
	mainMenuLayer layer;

	public Texture stageEmpty;
	public Texture stageFull;

	/// <summary>
	/// Number of the ten stages of the current XP level that are marked done. OnGUI uses it for the
	/// bar fill.
	/// </summary>
	int xpstage;
	int xp;

	void Start () 
	{
		AdsManager.ShowBanner();
		new AdManager().ShowAd(string.Empty);
		
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();

		xpstage=0;
		xp=PlayerPrefs.GetInt("ExperirnceLevel");
		// Keys are built from the level and the stage index. With xp 3 they are "3stage0" to
		// "3stage9", and each one set to 1 adds one to xpstage.
		for( int ii=0;ii<10;ii++)
		{
			if(PlayerPrefs.GetInt(""+xp+"stage"+ii)==1)
			{
				xpstage++;
			}
		}
		
		layer = mainMenuLayer.mainLayer;
		
		scrollViewMaps.active=false;
		
		scrollViewCars.active=false;
		
		ShowRoom.active=false;
		ShowRoomCamera.active=false;
		
		pannelButton.active=false;
		
		pannelForMode.active=false;
		
		// Font sizes follow screen width, so a 1080 px wide screen gives size 54.
		coinStyle.fontSize=(int) (Screen.width*0.05f);
		daimondStyle.fontSize=(int) (Screen.width*0.05f);
		XpStyle.fontSize=(int) (Screen.width*0.05f);
		XPtextStyle.fontSize=(int) (Screen.width*0.05f);

		// A soundOff value of 0 means sound on. OnGUI toggles the same key.
		if(PlayerPrefs.GetInt("soundOff")==0)
		{
			soundBtn.normal.background=(Resources.Load("Sound_on")as Texture2D);
		}
		else
		{
			soundBtn.normal.background=(Resources.Load("Sound_off")as Texture2D);
		}
		
		 
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(pannelButton.active)
		{
			// Shows at most one child of pannelButton: the one matching the current car page, and
			// only while that car's flag is still 0. Child 0 is never touched. Page 0 hides all
			// the rest, and pages past 4 change nothing.
			switch(scrollViewCars.GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().CurrentPage())
			{
			case 0:
				for (int i=1; i<pannelButton.childCount; i++) 
				{
					pannelButton.GetChild (i).active = false;
				}
				break;
			case 1:
				for (int i=1; i<pannelButton.childCount; i++) 
				{
					if (i == 1)
					{
						if(PlayerPrefs.GetInt("Car"+i)==0)
						{
							pannelButton.GetChild (i).active = true;
						}
						else
						{
							pannelButton.GetChild (i).active = false;
						}
					}
					else
						pannelButton.GetChild (i).active = false;
				}
				break;
			case 2:
				for (int i=1; i<pannelButton.childCount; i++) 
				{
					if (i == 2)
					{
						if(PlayerPrefs.GetInt("Car"+i)==0)
						{
							pannelButton.GetChild (i).active = true;
						}
						else
						{
							pannelButton.GetChild (i).active = false;
						}

					}
					else
						pannelButton.GetChild (i).active = false;
				}
				break;
			case 3:
				for (int i=1; i<pannelButton.childCount; i++) 
				{
					if (i == 3)
					{
						if(PlayerPrefs.GetInt("Car"+i)==0)
						{
							pannelButton.GetChild (i).active = true;
						}
						else
						{
							pannelButton.GetChild (i).active = false;
						}
					}
					else
						pannelButton.GetChild (i).active = false;
				}
				break;
			case 4:
				for (int i=1; i<pannelButton.childCount; i++) 
				{
					if (i == 4)
					{
						if(PlayerPrefs.GetInt("Car"+i)==0)
						{
							pannelButton.GetChild (i).active = true;
						}
						else
						{
							pannelButton.GetChild (i).active = false;
						}
					}
					else
						pannelButton.GetChild (i).active = false;
				}
				break;
			}
		}
	}
	

	public void playScene1()
	{
		// Lane value per map: scene 1 stores 2, scene 2 stores 1 and scene 3 stores 0. Each then
		// hides the maps and shows the mode panel.
		PlayerPrefs.SetInt("NoOfLanes",2);
		scrollViewMaps.active=false;
		pannelForMode.active=true;
	}
	public void playScene2()
	{
		PlayerPrefs.SetInt("NoOfLanes",1);
		scrollViewMaps.active=false;
		pannelForMode.active=true;
	}
	public void playScene3()
	{
		PlayerPrefs.SetInt("NoOfLanes",0);
		scrollViewMaps.active=false;
		pannelForMode.active=true;
	}

	public void OneWay()
	{
		PlayerPrefs.SetInt("TwoWay",0);
		PlayerPrefs.SetInt("TimeBeat",0);
		Application.LoadLevel(1);
	}
	
	public void TwoWay()
	{
		PlayerPrefs.SetInt("TwoWay",1);
		PlayerPrefs.SetInt("TimeBeat",0);
		Application.LoadLevel(1);
	}
	
	public void Timebeat()
	{
		// Random.Range with int bounds excludes the upper one, so TwoWay is 0 or 1 with equal
		// odds.
		PlayerPrefs.SetInt("TwoWay",UnityEngine.Random.Range(0,2));
		PlayerPrefs.SetInt("TimeBeat",1);
		Application.LoadLevel(1);
	}

	/// <summary>
	/// Car 0 is always playable. Cars 1 to 4 need their Car flag set to 1, and a locked page does
	/// nothing.
	/// </summary>
	public void PlayCar()
	{
		switch(scrollViewCars.GetComponent<UnityEngine.UI.Extensions.ScrollSnap>().CurrentPage())
		{
		case 0:
			// EnableCar is the index BlinkStartScript uses into playeraCar, so each page number
			// must match a slot there.
			PlayerPrefs.SetInt("EnableCar",0);
			scrollViewMaps.active=true;
			scrollViewCars.active=false;
			pannelButton.active=false;
			ShowRoom.active=false;
			ShowRoomCamera.active=false;
			break;
		case 1:
			if(PlayerPrefs.GetInt("Car1")==1)
			{
				PlayerPrefs.SetInt("EnableCar",1);
				scrollViewMaps.active=true;
				scrollViewCars.active=false;
				pannelButton.active=false;
				ShowRoom.active=false;
				ShowRoomCamera.active=false;
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("Car2")==1)
			{
				PlayerPrefs.SetInt("EnableCar",2);
				scrollViewMaps.active=true;
				scrollViewCars.active=false;
				pannelButton.active=false;
				ShowRoom.active=false;
				ShowRoomCamera.active=false;
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("Car3")==1)
			{
				PlayerPrefs.SetInt("EnableCar",3);
				scrollViewMaps.active=true;
				scrollViewCars.active=false;
				pannelButton.active=false;
				ShowRoom.active=false;
				ShowRoomCamera.active=false;
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("Car4")==1)
			{
				PlayerPrefs.SetInt("EnableCar",4);
				scrollViewMaps.active=true;
				scrollViewCars.active=false;
				pannelButton.active=false;
				ShowRoom.active=false;
				ShowRoomCamera.active=false;
			}
			break;
		}
	}
	public void Unlock2()
	{
		// Both limits must hold. For example, 60000 coins at level 7 leaves 10000, sets
		// UnlockScene2 and refreshes CanvasScript. Unlock3 and Unlock4 raise the cost to 100000
		// and 150000 and the level to 15 and 23.
		if(PlayerPrefs.GetInt("TotalCoins")>=50000&&PlayerPrefs.GetInt("ExperirnceLevel")>=7)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-50000);
			PlayerPrefs.SetInt("UnlockScene2",1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}
	
	public void Unlock3()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>=100000&&PlayerPrefs.GetInt("ExperirnceLevel")>=15)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-100000);
			PlayerPrefs.SetInt("UnlockScene3",1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}
	
	public void Unlock4()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>=150000&&PlayerPrefs.GetInt("ExperirnceLevel")>=23)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-150000);
			PlayerPrefs.SetInt("UnlockScene4",1);
			pannel.GetComponent<CanvasScript>().updateCanvas();
		}
	}
	public void UnclockCar1Coins()
	{
		// Car prices are: Car1 for 10000 coins; Car2 for 15000 coins at level 10 or for 40
		// diamonds; Car3 for 90 diamonds; Car4 for 180 diamonds. These Car flags gate PlayCar and
		// the per-page buttons in Update.
		if(PlayerPrefs.GetInt("TotalCoins")>=10000)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-10000);
			PlayerPrefs.SetInt("Car1",1);
		}
	}
	public void UnclockCar2Coins()
	{
		if(PlayerPrefs.GetInt("TotalCoins")>=15000&&PlayerPrefs.GetInt("ExperirnceLevel")>=10)
		{
			PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")-15000);
			PlayerPrefs.SetInt("Car2",1);
		}
	}
	public void UnclockCar2Daimond()
	{
		if(PlayerPrefs.GetInt("TotalDaimonds")>=40)
		{
			PlayerPrefs.SetInt("TotalDaimonds",PlayerPrefs.GetInt("TotalDaimonds")-40);
			PlayerPrefs.SetInt("Car2",1);
		}
				
	}
	public void UnclockCar3Daimond()
	{
		if(PlayerPrefs.GetInt("TotalDaimonds")>=90)
		{
			PlayerPrefs.SetInt("TotalDaimonds",PlayerPrefs.GetInt("TotalDaimonds")-90);
			PlayerPrefs.SetInt("Car3",1);
		}
	}

	public void backcar()
	{
		// Returns from car selection to the main menu layer and hides the showroom and its camera.
		layer = mainMenuLayer.mainLayer;
		scrollViewCars.active=false;
		ShowRoom.active=false;
		ShowRoomCamera.active=false;
		pannelButton.active=false;
	}

	public void mapback()
	{
		// Returns from the map list to car selection. moodback below returns from the mode panel
		// to the map list.
		scrollViewMaps.active=false;
		layer = mainMenuLayer.SceneLayer;
		scrollViewCars.active=true;
		ShowRoom.active=true;
		ShowRoomCamera.active=true;
		pannelButton.active=true;
		AdsManager.ShowHeyzapInterstitial();
	}

	public void moodback()
	{
		pannelForMode.active=false;
		scrollViewMaps.active=true;
		AdsManager.ShowAdmobInterstitial();
	}

	public void UnclockCar4Daimond()
	{
		if(PlayerPrefs.GetInt("TotalDaimonds")>=180)
		{
			PlayerPrefs.SetInt("TotalDaimonds",PlayerPrefs.GetInt("TotalDaimonds")-180);
			PlayerPrefs.SetInt("Car4",1);
		}
	}
	
	void OnApplicationQuit()
	{
		// Quitting and pausing both schedule the same notification, id 1 with a delay of 7200.
		LocalNotification.SendNotification(1, 7200, "Turbo Speed Rush", "Turbo Speed Rush waiting for ur responce. Challenge your freinds",
		                                   new Color32(0xff, 0x44, 0x44, 255), true, true, true,string.Empty,
		                                   LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			
			LocalNotification.SendNotification(1, 7200, "Turbo Speed Rush", "Turbo Speed Rush waiting for ur responce. Challenge your freinds",
			                                   new Color32(0xff, 0x44, 0x44, 255), true, true, true, string.Empty,
			                                   LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
		}
	}

	void OnGUI()
	{
		// mainLayer draws the main menu and SceneLayer draws the coin and diamond totals. CarLayer
		// draws nothing here.
		switch (layer)
		{
		case mainMenuLayer.mainLayer:
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.5f, Screen.width*0.388f, Screen.height*0.07f), string.Empty,playBtn)) 
			{
				layer = mainMenuLayer.SceneLayer;
				scrollViewCars.active=true;
				ShowRoom.active=true;
				ShowRoomCamera.active=true;
				pannelButton.active=true;
				AdsManager.ShowHeyzapInterstitial();
			}
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.6f, Screen.width*0.388f, Screen.height*0.07f), string.Empty,moreBtn)) 
			{
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Contoso+Apps");
			}
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.7f, Screen.width*0.388f, Screen.height*0.07f), string.Empty,shareBtn)) 
			{
				SocialNetworks.ShareURL("Top Speed Racer", "https://play.google.com/store/apps/details?id=com.game.top.speed.racer");
			}
			// The size is taken from width only. A tap flips soundOff between 0 and 1 and swaps
			// the button texture to match.
			if(GUI.Button(new Rect(Screen.width*0.8f, Screen.width*0.05f, Screen.width*0.15f, Screen.width*0.15f*0.82f), string.Empty,soundBtn)) 
			{
				if(PlayerPrefs.GetInt("soundOff")==0)
				{
					soundBtn.normal.background=(Resources.Load("Sound_off")as Texture2D);
					PlayerPrefs.SetInt("soundOff",1);
				}
				else
				{
					soundBtn.normal.background=(Resources.Load("Sound_on")as Texture2D);
					PlayerPrefs.SetInt("soundOff",0);
				}
			}
				GUI.DrawTexture(new Rect(Screen.width*0.125f, Screen.width*0.015f, Screen.width*0.5f, Screen.width*0.5f*0.327f), XpStyle.normal.background);
			GUI.DrawTexture(new Rect(Screen.width*0.25f, Screen.width*0.0925f, Screen.width*0.25f, Screen.width*0.25f*0.11f), stageEmpty);
			// The fill width is 0.23 of the screen width times xpstage/10. On a 1000 px screen
			// with 4 stages done, that is 92 px.
			GUI.DrawTexture(new Rect(Screen.width*0.26f, Screen.width*0.095f, ( Screen.width*0.23f)*xpstage/10f, Screen.width*0.2f*0.11f), stageFull);
			GUI.Label(new Rect(Screen.width*0.585f, Screen.width*0.07f, Screen.width*0.1f, Screen.width*0.1f*0.86f), ""+xp ,XPtextStyle);
			break;
		case mainMenuLayer.SceneLayer:
			// Totals are read from PlayerPrefs on every GUI pass, so a purchase shows on the next
			// frame.
			GUI.DrawTexture(new Rect(0, 0, Screen.width*0.4f, Screen.width*0.4f*0.35f), coin);
			GUI.Label(new Rect(Screen.width*0.175f, Screen.width*0.03f, Screen.width*0.5f, Screen.width*0.1f*0.86f), ""+PlayerPrefs.GetInt("TotalCoins"),coinStyle);
			
			GUI.DrawTexture(new Rect(Screen.width*0.6f, 0, Screen.width*0.4f, Screen.width*0.4f*0.35f), daimond);
			GUI.Label(new Rect(Screen.width*0.8025f, Screen.width*0.03f, Screen.width*0.365f, Screen.width*0.1f), ""+PlayerPrefs.GetInt("TotalDaimonds"),daimondStyle);
			break;
		}
		
	}
}
