/*
 * Draws the in-race HUD with Unity's immediate-mode GUI, checks the current stage goal and records
 * its completion, and shows the pause and end-of-run panels. Update scales the GUIStyle fonts to
 * the screen height and toggles pause on Escape. OnGUI reads counters from powerUpsTrigger and
 * flags from gamemanager on every GUI event, compares the active counter with a target scaled by
 * the saved experience level, and draws the coin, distance and turbo displays. The first time a
 * goal is met in a scene, stage progress and the experience level are written to PlayerPrefs and
 * level achievements are reported through Social. Pausing and the result panel set Time.timeScale
 * and can show an interstitial, and quitting or backgrounding the app schedules a local
 * notification.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GUIManagerScript : MonoBehaviour {

	/// <summary>
	/// Lets the result panel show its interstitial only once for this component, even though OnGUI
	/// runs many times while showUI stays true.
	/// </summary>
	private bool flag = true;
	public GUIStyle style; 
	public GUIStyle scoreStyle;
	public GUIStyle coinStyle;
	public GUIStyle distanceStyle;

	public int bigCoins;
	public int coins;
	public int destroyVehicleTurbo;
	public int CoverDistance;
	public int destroyVehicleTrcuk;
	public int CollectNOS;
	public int destroyPoliceTruck;
	public int collectTruck;
	public int destroyPoliceTurbo;
	public int destroyVehiclesShield;

	public Texture turboOn;
	public Texture turboOff;
	public Texture backGround;
	public Texture pauseBackground;

	public Texture distanceBackTexture;
	public Texture goalBackTexture;
	public GUIStyle homeBtn;
	public GUIStyle restartBtn;
	public GUIStyle resumeBtn;


	public Sprite coinTexture ;
	/// <summary>
	/// Set outside this class; while true, OnGUI draws the end-of-run panel.
	/// </summary>
	public static bool showUI;
	public GUIStyle pauseBtnTex;

	/// <summary>
	/// Both flags are static, so they outlive a scene reload and Start must reset them.
	/// </summary>
	public static bool goalAchived;
	/// <summary>
	/// Keeps the PlayerPrefs progress write to once per scene load, because OnGUI keeps running
	/// after the goal is met.
	/// </summary>
	public static bool onetime;

	/// <summary>
	/// Read once in Start; the goal banner is drawn only while this is 0.
	/// </summary>
	int timeBeat ;
	// Use this for initialization
	void Start () {
		AdsManager.HideBanner ();	
		flag = true;
		goalAchived = false;
		onetime = true;
		timeBeat = PlayerPrefs.GetInt ("TimeBeat");
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputed every frame from the screen height, with the cast truncating: at 1080 pixels,
		// 0.035 gives 37 and 0.0375 gives 40. This also undoes the larger sizes that the result
		// panel sets in OnGUI.
		style.fontSize =(int) (Screen.height * 0.035f);
		scoreStyle.fontSize =(int) (Screen.height * 0.035f);
		coinStyle.fontSize =(int) (Screen.height * 0.0375f);
		distanceStyle.fontSize =(int) (Screen.height * 0.0375f);

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape toggles pause only while the game has not failed; timeScale 0 freezes scaled
			// time, which also stops the spawner's deadlines.
			if(!gamemanager.gamefailed)
			{
				if(!gamemanager.gamepaused)
				{
					Time.timeScale = 0 ;
					gamemanager.gamepaused = true ;
				}
				else
				{
					Time.timeScale = 1 ;
					gamemanager.gamepaused = false ;	
				}
			}
			
		}

	}

	void OnGUI(){
		
		// The HUD is drawn only during active play; the pause and result panels below are drawn
		// outside this check.
		if (!gamemanager.gamefailed && !gamemanager.gamefinished && !gamemanager.gamepaused ) {
			
			
			string goalText  = string.Empty ;
			string progressText =string.Empty;
			// Each case pairs one powerUpsTrigger counter with an inspector base count multiplied
			// by (ExperirnceLevel + 1); for example bigCoins 5 at level 2 shows "x / 15" and sets
			// goalAchived once x reaches 15. A stageLevel that matches no case leaves both texts
			// empty and never sets the flag.
			switch(gamemanager.stageLevel ){
			case LevelStatus.BigCoins:
				goalText = "Collect Big Coins";
				progressText = (powerUpsTrigger.bigCoinsInc).ToString () + " / " + (bigCoins * (PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				
				if(powerUpsTrigger.bigCoinsInc >= bigCoins * (PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
				
			case LevelStatus.Coins:
				goalText = "Collect Coins";
				progressText = (powerUpsTrigger.coinsInc).ToString () + " / " + (coins * (PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.coinsInc >= coins * (PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
				
			case LevelStatus.CarHitUsingTurbo:
				goalText = "Hit Traffic Using Turbo";
				progressText = (powerUpsTrigger.turboInc).ToString () + " /  " +(destroyVehicleTurbo*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.turboInc >= destroyVehicleTurbo *(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
			
			case LevelStatus.BigDistance:
				goalText = "Cover Distance";
				progressText = (powerUpsTrigger.distanceCovered).ToString () + " / " +(CoverDistance*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.distanceCovered >= CoverDistance*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
			
			case LevelStatus.BigFootHitVehicles:
				goalText = "Hit Traffic Using Big Foot";
				progressText = (powerUpsTrigger.truckHitCars).ToString () + " / " +(destroyVehicleTrcuk*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.truckHitCars >= destroyVehicleTrcuk*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
				
			case LevelStatus.CollectNOS:
				goalText = "Collect Turbo Packs";
				progressText = (powerUpsTrigger.turboCounter).ToString () + " / " +(CollectNOS*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.turboCounter >= CollectNOS*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
				
			case LevelStatus.BigfootHitPoliceCars:
				goalText = "Hit Police Cars Using Big Foot";
				progressText = (powerUpsTrigger.truchHitPolice).ToString () + " / " +(destroyPoliceTruck*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.truchHitPolice >= destroyPoliceTruck*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
				
			case LevelStatus.CollectBigFoot:
				goalText = "Collect Big Foot";
				progressText = (powerUpsTrigger.truckCounter).ToString () + " / " +(collectTruck*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.truckCounter >= collectTruck*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
			
			case LevelStatus.HitPolice:
				goalText = "Hit Police Cars Using Trubo/Shield";
				progressText = (powerUpsTrigger.policeCar).ToString () + "/" + (destroyPoliceTurbo*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.policeCar >= destroyPoliceTurbo*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
				
			case LevelStatus.ShieldDestroyVehicle:
				goalText = "Hit Traffic using Shield";
				progressText = (powerUpsTrigger.shieldInc).ToString () + " / " +(destroyVehiclesShield*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 )).ToString ();
				if(powerUpsTrigger.shieldInc >= destroyVehiclesShield*(PlayerPrefs.GetInt ("ExperirnceLevel") + 1 ))
				{
					goalAchived = true ;
				}
				break;
			}
			
			
			
			// Sizes and offsets are fractions of Screen.width, so the button stays square; a click
			// freezes time, flags pause and requests an interstitial.
			if (GUI.Button (new Rect (Screen.width * 0.85f, Screen.width * 0.15f, Screen.width * 0.10f, Screen.width * 0.10f),string.Empty,pauseBtnTex) ) {
				gamemanager.gamepaused = true ;
				Time.timeScale = 0 ; 
				AdsManager.ShowAdmobInterstitial();
			}
			
			
		

			// The goal banner appears only when TimeBeat is 0, while the spawner drops bonus-time
			// pickups only when TimeBeat is 1.
			if(timeBeat == 0 )
			{
				GUI.DrawTexture(new Rect(0,Screen.width * 0.115f,Screen.width,Screen.height * 0.1f),goalBackTexture) ;
				if(!goalAchived)
				{
					
					GUI.TextField(new Rect(Screen.width *0.25f,Screen.width * 0.08f,Screen.width*0.5f,Screen.height * 0.1f),goalText, style);
					GUI.TextField(new Rect(Screen.width *0.25f,Screen.width * 0.14f,Screen.width*0.5f,Screen.height * 0.1f),progressText, scoreStyle);
				}
				
				else
				{
					
					GUI.TextField(new Rect(Screen.width* 0.25f ,Screen.width * 0.1f,Screen.width * 0.5f,Screen.height * 0.1f), "Goal Accomplished" ,style);
					
					if(onetime)
					{
						// The key joins the level, "stage" and the enum's integer: level 1 with
						// stage value 3 gives "1stage3", which is set to 1.
						PlayerPrefs.SetInt(PlayerPrefs.GetInt("ExperirnceLevel") +"stage"+((int)gamemanager.stageLevel),1) ;
						
						
						// Trace: stage 9 goes to 10, and stage 10 goes to the else branch, which
						// resets it to 0 and raises the level, so starting from 0 the eleventh
						// accomplished goal levels up.
						if(PlayerPrefs.GetInt("stage") <= 9)
						{
							PlayerPrefs.SetInt("stage",PlayerPrefs.GetInt("stage") + 1);
						}
						else
						{
							PlayerPrefs.SetInt("stage",0);
							// The callbacks here and in ReportProgress are empty, so success or
							// failure is ignored; progress 100.0 reports the achievement as
							// complete.
							Social.localUser.Authenticate((bool success) => {
								
							});
							// Switches on the level being reached: level 0 becoming 1 reports
							// LEVEL_2. From level 5 upward no case matches, so nothing is reported
							// but the level still rises.
							switch(PlayerPrefs.GetInt ("ExperirnceLevel")+1)
							{
							case 1 : Social.ReportProgress("ACHIEVEMENT_LEVEL_2_ID", 100.0, (bool success) => {
								
							});
							break;
							case 2 : Social.ReportProgress("ACHIEVEMENT_LEVEL_3_ID", 100.0, (bool success) => {
								
							});
							break;
							case 3 : Social.ReportProgress("ACHIEVEMENT_LEVEL_4_ID", 100.0, (bool success) => {
								
							});
							break;
							case 4 : Social.ReportProgress("ACHIEVEMENT_LEVEL_5_ID", 100.0, (bool success) => {
							});
							break;
							case 5 : 
								Social.ReportProgress("ACHIEVEMENT_LEVEL_6_ID", 100.0, (bool success) => { 
							});
								break;
							}
							PlayerPrefs.SetInt("ExperirnceLevel",PlayerPrefs.GetInt("ExperirnceLevel")+1);
						}
						
						
						onetime = false;
						
						
					}
				}
			}
				
				// Top-left coin counter; the height is the width times 0.351, which keeps the
				// background's proportions.
				GUI.DrawTexture(new Rect(0,-Screen.width * 0.01f,Screen.width*0.375f,Screen.width *0.375f * 0.351f),coinTexture.texture );
				GUI.TextField (new Rect (Screen.width * 0.15f, Screen.width * 0.03f, Screen.width * 0.5f - Screen.width * 0.15f, Screen.height * 0.05f), 
				               powerUpsTrigger.coinsInc.ToString (), coinStyle);
				
				// Mirrors the coin display at the top right for distance, with "+" appended to the
				// value.
				GUI.DrawTexture(new Rect(Screen.width *0.625f,-Screen.width*0.01f,Screen.width*0.375f,Screen.width*0.375f*0.351f),distanceBackTexture );
				GUI.TextField (new Rect (Screen.width * 0.5f, Screen.width * 0.03f, Screen.width * 0.5f - Screen.width * 0.15f, Screen.height * 0.05f), 
				               powerUpsTrigger.distanceCovered.ToString ()+"+", distanceStyle);
				
				// Inside the group, rects are relative to r. The three turbo slots stack from the
				// bottom (0.66 of the height) to the top (0) and switch on as turboCount reaches
				// 1, 2 and 3.
				Rect r = new Rect(Screen.width * 0.8f, Screen.height * 0.2f, Screen.width *0.2f, Screen.width * 0.4f);
				GUI.BeginGroup(r);
				if (powerUpsTrigger.turboCount >= 1)
				
					GUI.DrawTexture(new Rect(r.width * 0.1f,r.height * 0.66f,r.height * 0.33f * 0.76f,r.height * 0.35f),turboOn  );
				else
					GUI.DrawTexture(new Rect(r.width * 0.1f,r.height * 0.66f,r.height * 0.33f * 0.77f,r.height * 0.35f), turboOff );
				
				if (powerUpsTrigger.turboCount >= 2)
					GUI.DrawTexture(new Rect(r.width * 0.1f,r.height * 0.33f,r.height * 0.33f * 0.77f,r.height * 0.35f),turboOn );
				else
					GUI.DrawTexture(new Rect(r.width * 0.1f,r.height * 0.33f,r.height * 0.33f * 0.76f,r.height * 0.35f), turboOff );
				
				if (powerUpsTrigger.turboCount >= 3)
					GUI.DrawTexture(new Rect(r.width * 0.1f,r.height * 0f,r.height * 0.33f * 0.76f,r.height * 0.35f),turboOn );
				else
					GUI.DrawTexture(new Rect(r.width * 0.1f,r.height * 0f,r.height * 0.33f * 0.76f,r.height * 0.35f), turboOff );
				
				GUI.EndGroup();
				
			}
				
				// Each button restores timeScale to 1 before acting, since timeScale is global and
				// stays at 0 across a scene load.
				if (gamemanager.gamepaused) {
					GUI.DrawTexture(new Rect(Screen.width * 0f ,Screen.height * 0.25f,Screen.width * 1f ,Screen.height * 0.5f),pauseBackground );
					if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.43f, Screen.width * 0.25f, Screen.width * 0.25f), string.Empty , resumeBtn)) {
						Time.timeScale = 1;
						gamemanager.gamepaused = false ;
					}		
					if (GUI.Button (new Rect (Screen.width * 0.17f, Screen.height * 0.57f, Screen.width * 0.25f, Screen.width * 0.25f),string.Empty, homeBtn)) {
						Time.timeScale = 1;
						// Index 0 is the first scene in the build; loadedLevel reloads the current
						// scene.
						Application.LoadLevel (0);
					}	
					if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.57f, Screen.width * 0.25f, Screen.width * 0.25f), string.Empty, restartBtn)) {
						Time.timeScale = 1;
						Application.LoadLevel(Application.loadedLevel);
					}	
					
				}
				
				
				if (showUI) {
					// Shows the interstitial once and then clears flag.
					if (flag) {
						AdsManager.ShowAdmobInterstitial();
						flag = !flag ;
					}
					// Larger fonts for the result panel; Update sets them back every frame, so
					// they are applied again on each GUI call.
					coinStyle.fontSize =(int) (Screen.height * 0.045f);
					distanceStyle.fontSize =(int) (Screen.height * 0.045f);
					coinStyle.fontStyle = FontStyle.Normal;
					distanceStyle.fontStyle = FontStyle.Normal;
					GUI.DrawTexture(new Rect(Screen.width * 0f ,Screen.height * 0.25f,Screen.width * 1f ,Screen.height * 0.5f),backGround );
					
					
					GUI.Label (new Rect (Screen.width * 0.025f, Screen.height * 0.35f, Screen.width * 0.5f, Screen.height * 0.1f ), string.Empty, distanceStyle);
					
					GUI.Label (new Rect (Screen.width * 0.025f, Screen.height * 0.4f, Screen.width * 0.5f, Screen.height * 0.1f ), string.Empty, distanceStyle);
					// With TwoWay set to 1, only the text " X 2" is appended; the number shown is
					// still the unscaled coinsInc.
					if(PlayerPrefs.GetInt("TwoWay") == 1)
					{
						GUI.Label (new Rect (Screen.width * 0.525f, Screen.height * 0.34f, Screen.width * 0.6f, Screen.height * 0.2f ), " " + powerUpsTrigger.coinsInc +" X 2", coinStyle);
					}
					else
					{
						GUI.Label (new Rect (Screen.width * 0.525f, Screen.height * 0.34f, Screen.width * 0.6f, Screen.height * 0.2f ), " " + powerUpsTrigger.coinsInc, coinStyle);
					}
					
					GUI.Label (new Rect (Screen.width * 0.525f, Screen.height * 0.42f, Screen.width * 0.6f, Screen.height * 0.2f ), " " + powerUpsTrigger.distanceCovered +" m", coinStyle);
					
					if (GUI.Button (new Rect (Screen.width * 0.17f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.25f),string.Empty, homeBtn)) {
						Application.LoadLevel (0);
					}	
					if (GUI.Button (new Rect (Screen.width * 0.6f, Screen.height * 0.55f, Screen.width * 0.25f, Screen.width * 0.25f), string.Empty, restartBtn)) {
						Application.LoadLevel(Application.loadedLevel);
					}
					
				}
		}
		/// <summary>
		/// Schedules a local notification with id 1 and a delay argument of 7200 when the app
		/// quits.
		/// </summary>
		void OnApplicationQuit() {
			
			LocalNotification.SendNotification(1, 2 * 3600,"Turbo Speed Rush","Turbo Speed Rush waiting for ur responce. Challenge your freinds" ,new Color32(0xff, 0x44, 0x44, 255),
			                                   true, true, true,"",LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
			
			
		}
	void OnApplicationPause(bool paused)
	{
		// Sends the same notification as on quit, but only when the app is being paused, not when
		// it resumes.
		if (paused) {
			
			LocalNotification.SendNotification (1, 2 * 3600, "Turbo Speed Rush", "Turbo Speed Rush waiting for ur responce. Challenge your freinds", new Color32 (0xff, 0x44, 0x44, 255),
			                                   true, true, true, "", LocalNotification.NotificationExecuteMode.ExactAndAllowWhileIdle);
		} 
	}
}
