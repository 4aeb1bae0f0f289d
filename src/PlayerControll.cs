using UnityEngine;

/// <summary>
/// The player's car: shows the body chosen in the showroom, drives forward at speed, which eases
/// back to the car's top speed (higher with turbo), and changes lanes with the arrow keys.
/// </summary>
public class PlayerControll : MonoBehaviour {

	// The lane x positions for each "NoOfLanes", as InstantiatePowerUps spawns on them.
	public static float[][] lanes={new float[]{-2,2},new float[]{-4,0,4},new float[]{-5,-2.5f,0,2.5f,5}};

	public float speed;
	public float topSpeed;
	public float turboSpeed;
	public int noOfLanes;
	public static float currentWaypoint;

	int lane;

	void Start () 
	{
		noOfLanes=PlayerPrefs.GetInt("NoOfLanes");
		BlinkStartScript blink=transform.GetComponent<BlinkStartScript>();
		for(int i=0;i<blink.playeraCar.Length;i++)
		{
			blink.playeraCar[i].active=i==PlayerPrefs.GetInt("EnableCar");
		}
		blink.secondCar.active=false;
		lane=lanes[noOfLanes].Length/2;
		ChangeLane(0);
	}

	void Update () 
	{
		if(!gamemanager.gamepaused&&!gamemanager.gamefailed)
		{
			if(Input.GetKeyDown(KeyCode.LeftArrow)&&lane>0)
			{
				ChangeLane(-1);
			}
			if(Input.GetKeyDown(KeyCode.RightArrow)&&lane<lanes[noOfLanes].Length-1)
			{
				ChangeLane(1);
			}
		}
	}

	void ChangeLane(int step)
	{
		lane+=step;
		transform.position=new Vector3(lanes[noOfLanes][lane],transform.position.y,transform.position.z);
	}
	
	void FixedUpdate () 
	{
		if(!gamemanager.gamepaused&&!gamemanager.gamefailed&&!gamemanager.gamefinished)
		{
			transform.Translate(Vector3.forward*speed*Time.deltaTime);
			// After a hit the speed eases back toward the car's own top speed.
			float target=powerUpsTrigger.turbo?turboSpeed:topSpeed;
			speed+=(target-speed)*Time.deltaTime;
		}
		currentWaypoint=transform.position.z;
	}
}
