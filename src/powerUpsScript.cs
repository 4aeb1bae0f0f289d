using UnityEngine;

/// <summary>
/// On each spawned pickup: despawns once the player is 100 units past it, and while the magnet is
/// on a coin close ahead of the car flies to it.
/// </summary>
public class powerUpsScript : MonoBehaviour {

	public float magnetRange;
	public float magnetSpeed;

	Transform player;

	void Start () 
	{
		player=GameObject.Find("Car").transform;
	}
	
	void Update () 
	{
		if(player.position.z>transform.position.z+100)
		{
			Destroy(gameObject);
		}
		else if(powerUpsTrigger.magnet&&name.Contains("Coin")&&transform.position.z>player.position.z&&transform.position.z<player.position.z+magnetRange)
		{
			transform.LookAt(player.position);
			transform.Translate(Vector3.forward*magnetSpeed*Time.deltaTime);
		}
	}
}
