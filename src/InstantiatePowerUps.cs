/*
 * Spawns power-ups, coins, a truck power-up and bonus-time pickups on timers, ahead of the player,
 * while play is active. Start sets one deadline for each kind from the inspector durations. It
 * also starts a coroutine that, after two seconds, copies the lane count from the PlayerControll
 * component on this object. Each Update, any kind whose deadline has passed is placed at a random
 * lane x, 1000 to 1999 units past PlayerControll.currentWaypoint on z. Its deadline then moves
 * forward by its duration.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class InstantiatePowerUps : MonoBehaviour {


	/// <summary>
	/// Durations are seconds added to Time.timeSinceLevelLoad; each kind has its own period.
	/// </summary>
	public int magnetDutation ;
	public int turboDutation ;
	public int shieldDutation ;
	public int coinsDutation ;
	public int truckDuration ;
	public int bonusTimeDuration;

	public Transform magnet ;
	public Transform turbo ;
	public Transform shield ;
	public Transform[] truckPower;
	public Transform[] coins;
	public Transform bonusTime;

	 /// <summary>
	 /// Stays 0 until the coroutine sets it, so any spawn in the first two seconds uses the
	 /// two-lane layout.
	 /// </summary>
	 int noOfLanes ;

	 float magnetTime ;
	 float turboTime;
	 float shieldTime ;
	 float coinsTime;
	 float truckTime;
	 float bonusTimeTime;

	// Use this for initialization
	void Start () {
		// timeSinceLevelLoad is scaled time, so while timeScale is 0 the deadlines do not advance.
		magnetTime = Time.timeSinceLevelLoad + magnetDutation ;
		turboTime = Time.timeSinceLevelLoad + turboDutation ;
		shieldTime = Time.timeSinceLevelLoad + shieldDutation ;
		coinsTime = Time.timeSinceLevelLoad + coinsDutation;
		truckTime = Time.timeSinceLevelLoad + truckDuration ;
		bonusTimeTime = Time.timeSinceLevelLoad + bonusTimeDuration;
		StartCoroutine(waitTwoSce());
	}
	
	// Update is called once per frame
	void Update () {
		
		// Each kind is checked on its own, so several kinds can spawn in the same frame, but each
		// spawns at most once per frame.
		if (!gamemanager.gamefailed && !gamemanager.gamefinished && !gamemanager.gamepaused) {
			
			if (magnetTime < Time.timeSinceLevelLoad) {
				// The integer overload of Random.Range excludes the maximum, so the distance ahead
				// is 1000 to 1999.
				int distanceFromPlayer = Random.Range (1000, 2000);
				float lanePos = 0;
				// Lane x trace: layout 0 gives -2 or 2; layout 1 gives -4, 0 or 4; layout 2 gives
				// -5, -2.5, 0, 2.5 or 5. Any other value leaves x at 0.
				switch (noOfLanes) {
				case 0:
					lanePos = Random.Range (0, 2) * 4 - 2;
					break;

				case 1:
					lanePos = Random.Range (-1, 2) * 4;
					break;

				case 2:
					lanePos = Random.Range (-2, 3) * 2.5f;
					break;

				}

				Vector3 spawnPos = new Vector3 (lanePos, 1, PlayerControll.currentWaypoint + distanceFromPlayer);
				magnetTime = Time.timeSinceLevelLoad + magnetDutation;
				// The magnet is the only pickup rotated 90 degrees on X; its clone, like the
				// shield, turbo and coin clones, has powerUpsScript enabled.
				Transform spawned = (Transform)Instantiate (magnet, spawnPos, Quaternion.Euler (90, 0, 0));
				spawned.GetComponent<powerUpsScript> ().enabled = true;
			}

			if (shieldTime < Time.timeSinceLevelLoad) {
				int distanceFromPlayer = Random.Range (1000, 2000);
				float lanePos = 0;

				switch (noOfLanes) {
				case 0:
					lanePos = Random.Range (0, 2) * 4 - 2;
					break;

				case 1:
					lanePos = Random.Range (-1, 2) * 4;
					break;

				case 2:
					lanePos = Random.Range (-2, 3) * 2.5f;
					break;

				}

				Vector3 spawnPos = new Vector3 (lanePos, 1, PlayerControll.currentWaypoint + distanceFromPlayer);
				shieldTime = Time.timeSinceLevelLoad + shieldDutation;

				Transform spawned = (Transform)Instantiate (shield, spawnPos, Quaternion.identity);
				spawned.GetComponent<powerUpsScript> ().enabled = true;

			}

			if (turboTime < Time.timeSinceLevelLoad) {
				int distanceFromPlayer = Random.Range (1000, 2000);
				float lanePos = 0;

				switch (noOfLanes) {
				case 0:
					lanePos = Random.Range (0, 2) * 4 - 2;
					break;

				case 1:
					lanePos = Random.Range (-1, 2) * 4;
					break;

				case 2:
					lanePos = Random.Range (-2, 3) * 2.5f;
					break;

				}

				Vector3 spawnPos = new Vector3 (lanePos, 1, PlayerControll.currentWaypoint + distanceFromPlayer);
				turboTime = Time.timeSinceLevelLoad + turboDutation;

				Transform spawned = (Transform)Instantiate (turbo, spawnPos, Quaternion.identity ) ;
				spawned.GetComponent<powerUpsScript>().enabled = true ;

			}

			if (coinsTime < Time.timeSinceLevelLoad) {
				int distanceFromPlayer = Random.Range (1000, 2000);
				float lanePos = 0;

				switch (noOfLanes) {
				case 0:
					lanePos = Random.Range (0, 2) * 4 - 2;
					break;

				case 1:
					lanePos = Random.Range (-1, 2) * 4;
					break;

				case 2:
					lanePos = Random.Range (-2, 3) * 2.5f;
					break;

				}

				Vector3 spawnPos = new Vector3 (lanePos, 1, PlayerControll.currentWaypoint + distanceFromPlayer);
				coinsTime = Time.timeSinceLevelLoad + coinsDutation ;
				// Values 0 to 5 split 4 to 2: prefab 0 is chosen with a chance of 4 in 6 and
				// prefab 1 with 2 in 6; only these two entries of coins are used.
				int coinIndex = Random.Range(0,6);
				if(coinIndex < 4)
				{
					coinIndex = 0 ;
				}
				else
				{
					coinIndex = 1 ;
				}
				Transform spawned = (Transform)Instantiate (coins[coinIndex], spawnPos, Quaternion.identity)  ;
				spawned.GetComponent<powerUpsScript>().enabled = true ;

			}
			if(truckTime < Time.timeSinceLevelLoad)
			{
				int distanceFromPlayer = Random.Range (1000, 2000);
				float lanePos = 0;

				switch (noOfLanes) {
				case 0:
					lanePos = Random.Range (0, 2) * 4 - 2;
					break;

				case 1:
					lanePos = Random.Range (-1, 2) * 4;
					break;

				case 2:
					lanePos = Random.Range (-2, 3) * 2.5f;
					break;

				}

				Vector3 spawnPos = new Vector3 (lanePos, 1, PlayerControll.currentWaypoint + distanceFromPlayer);

				// The truck moves on its own through AlwaysForward, aimed at the same lane at
				// speed 65, rather than having powerUpsScript enabled; only truckPower[0] is used.
				Transform spawned = (Transform)Instantiate (truckPower[0], spawnPos, Quaternion.identity) ;
				spawned.GetComponent<AlwaysForward>().targetx = lanePos ;
				spawned.GetComponent<AlwaysForward>().Speed = 65 ;
				truckTime = Time.timeSinceLevelLoad + truckDuration ;

			}
			// Bonus-time pickups spawn only when TimeBeat is 1; otherwise the deadline is not
			// moved forward and the check repeats each frame.
			if(bonusTimeTime < Time.timeSinceLevelLoad && PlayerPrefs.GetInt("TimeBeat") == 1)
			{
				int distanceFromPlayer = Random.Range (1000, 2000);
				float lanePos = 0;
				
				switch (noOfLanes) {
				case 0:
					lanePos = Random.Range (0, 2) * 4 - 2;
					break;
					
				case 1:
					lanePos = Random.Range (-1, 2) * 4;
					break;
					
				case 2:
					lanePos = Random.Range (-2, 3) * 2.5f;
					break;
					
				}
				
				Vector3 spawnPos = new Vector3 (lanePos, 1, PlayerControll.currentWaypoint + distanceFromPlayer);
				bonusTimeTime = Time.timeSinceLevelLoad + bonusTimeDuration;

				Instantiate (bonusTime, spawnPos, Quaternion.identity) ;

			}
		}
	}

	IEnumerator waitTwoSce()
	{
		yield return new WaitForSeconds (2); 
		
		// Reads the lane count only after the two-second wait, which gives PlayerControll time to
		// set it first.
		noOfLanes = transform.GetComponent<PlayerControll> ().noOfLanes  ;
		StopCoroutine (waitTwoSce());
	}
}
