using UnityEngine;

/// <summary>
/// State of the current run: its goal, the pause and end flags, the time-beat clock and the coins
/// credited to "TotalCoins" when the race scene is unloaded.
/// </summary>
public class gamemanager : MonoBehaviour {

	public static int coins;
	public static bool gamepaused;
	public static bool gamefailed;
	public static bool gamefinished;
	public static LevelStatus stageLevel;

	// Seconds a time-beat run lasts; bonus-time pickups add to it.
	public float timeLimit;

	int timeBeat;

	void Start () 
	{
		// Statics outlive a level load, so each race starts a fresh run.
		gamepaused=false;
		gamefailed=false;
		gamefinished=false;
		coins=0;
		GUIManagerScript.showUI=false;
		// The stage counter runs from 0 to 10, so 10 names the first goal again.
		stageLevel=(LevelStatus)(PlayerPrefs.GetInt("stage")%10);
		timeBeat=PlayerPrefs.GetInt("TimeBeat");
	}
	
	void Update () 
	{
		if(timeBeat==1&&!gamefailed&&Time.timeSinceLevelLoad>timeLimit)
		{
			gamefailed=true;
			GUIManagerScript.showUI=true;
		}
	}

	void OnDestroy()
	{
		// The result screen shows the coins "X 2" on a two-way road.
		int won=powerUpsTrigger.coinsInc+coins;
		if(PlayerPrefs.GetInt("TwoWay")==1)
		{
			won*=2;
		}
		PlayerPrefs.SetInt("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+won);
	}
}
