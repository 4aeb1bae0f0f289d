/*
 * For about 15 seconds after being enabled, it swaps the selected player car with secondCar. It
 * blinks for 2 seconds, holds secondCar steadily, then blinks again until DisbleScript restores
 * the car, clears powerUpsTrigger.truck and disables this component.
 */
using UnityEngine;

public class BlinkStartScript : MonoBehaviour {

	float time;
	float conTime;
	int index;
	public Transform[] playeraCar;
	public Transform secondCar;
	bool oneTime;

	void OnEnable()
	{
		index=PlayerPrefs.GetInt("EnableCar");
		oneTime=true;
		time=Time.timeSinceLevelLoad+0.5f;
		conTime=Time.timeSinceLevelLoad+2;
	}

	// Update is called once per frame
	void Update () 
	{
		if(conTime>Time.timeSinceLevelLoad)
		{
			// Each 0.5 s cycle shows secondCar for the first 0.25 s and the player car for the
			// rest. For example, enabled at t=10, time is 10.5, so secondCar shows until 10.25 and
			// then the car shows.
			if(time-0.25f>=Time.timeSinceLevelLoad)
			{
				playeraCar[index].active=false;
				secondCar.active=true;
			}
			else
			{
				playeraCar[index].active=true;
				secondCar.active=false;
				if(oneTime==true)
				{
					CancelInvoke("DisbleScript");
					Invoke("DisbleScript",15f);
					oneTime=false;
				}
			}

			if(time<Time.timeSinceLevelLoad)
			{
				time=Time.timeSinceLevelLoad+0.5f;
			}


		}
		else
		{
			if(conTime+11f<Time.timeSinceLevelLoad)
			{
				if(time-0.25f>=Time.timeSinceLevelLoad)
				{
					playeraCar[index].active=false;
					secondCar.active=true;
				}
				else
				{
					playeraCar[index].active=true;
					secondCar.active=false;

					
				}
			}
			else
			{
				playeraCar[index].active=false;
				secondCar.active=true;
			}

			if(time<Time.timeSinceLevelLoad)
			{
				time=Time.timeSinceLevelLoad+0.5f;
			}
		}
	}

	void DisbleScript()
	{
		playeraCar[index].active=true;
		secondCar.active=false;
		oneTime=true;
		powerUpsTrigger.truck=false;
		transform.GetComponent<BlinkStartScript>().enabled=false;
	}
}
