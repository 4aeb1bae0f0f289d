/*
 * Drives one traffic car. Each physics step it moves along its own facing and steers toward lane x
 * = targetx. It awards one coin when the player passes and destroys itself once far behind. A hit
 * from the object named "Car" either bumps powerUpsTrigger counters and knocks this car upward, or
 * swaps speeds with the player.
 */
using UnityEngine;


public class AlwaysForward : MonoBehaviour {

	public GameObject playercar;
	public float Speed;
	public bool iscoinadded;
	public int currentWaypoint;
	public Transform collidepartice;
	public float targetx;
	public bool reverse;

	Transform force;
	bool collide;
	/// <summary>
	/// Offset added to Speed. Positive values drop by 0.1 per physics step, so the starting 1 fades
	/// in about 10 steps and a boost of 15 in about 150. Negative values are never decayed.
	/// </summary>
	float speedChange;
	// Use this for initialization
	void Start () 
	{
		speedChange= 1;
		collide=false;
		playercar=FindObjectOfType<PlayerControll>().gameObject;

		if(reverse==true)
		{
			Speed=Speed/2;
		}

	}
	
	void FixedUpdate () 
	{

		if(speedChange>0)
		{
			speedChange-=0.1f;
		}


		transform.Translate (Vector3.forward*(Speed+speedChange)*Time.deltaTime);

		if(reverse==false)
		{
			// The target is 50 units ahead, or behind when reverse is set, at x = targetx and y =
			// 0. Because Translate uses local forward, this aim is what holds the car on its lane.
			transform.LookAt(new Vector3(targetx,0,transform.position.z)+Vector3.forward*50);
		}
		else
		{
			transform.LookAt(new Vector3(targetx,0,transform.position.z)+(-Vector3.forward*50));
		}

		// Pays out once, when the player is more than 2 units past this car.
		if(playercar.transform.position.z-2>transform.position.z&&iscoinadded==false)
		{
			iscoinadded=true;
			gamemanager.coins+=1;
		}

		if(playercar.transform.position.z>transform.position.z+100)
		{
			Destroy(gameObject);
		}

		if(collide==true)
		{
			// Runs every step after a power-up hit, so the upward impulse at the Force child keeps
			// adding up.
			rigidbody.AddForceAtPosition(new Vector3(0,3,0),force.position,ForceMode.Impulse);
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.name.Equals("Car"))
		{

			if(powerUpsTrigger.shield==true||powerUpsTrigger.turbo==true||powerUpsTrigger.truck==true)
			{
				if(!gameObject.name.Contains("traf_police"))
				{
					
					if(powerUpsTrigger.turbo==true)
					{
						powerUpsTrigger.turboInc++;
					}
					if(powerUpsTrigger.shield==true)
					{
						powerUpsTrigger.shieldInc++;
					}
					if(powerUpsTrigger.truck==true)
					{
						powerUpsTrigger.truckHitCars++;
					}
				}
				else
				{
					if(powerUpsTrigger.turbo==true)
					{
						powerUpsTrigger.policeCar++;
					}
					if(powerUpsTrigger.shield==true)
					{
						powerUpsTrigger.policeCar++;
					}
					if(powerUpsTrigger.truck==true)
					{
						powerUpsTrigger.truchHitPolice++;
					}
				}

				force=transform.FindChild("Force");
				collide=true;
				// Both colliders go off so the player touches this car only once.
				gameObject.collider.enabled=false;
				collision.contacts[0].thisCollider.enabled=false;

			}
			else
			{
				if(collision.contacts[0].thisCollider.name.Contains("particle"))
				{
					force=collision.contacts[0].thisCollider.gameObject.transform;
					Transform particle=(Transform) Instantiate(collidepartice,force.position,Quaternion.identity);
					particle.parent=transform;
					
					print (collision.contacts[0].thisCollider.name.Contains("Front"));
					
					if(collision.contacts[0].thisCollider.name.Contains("Front"))
					{
						// A front hit cuts this car's speed by 60 and sets the player's speed to
						// 2. Any other part adds 15 here and sets the player's speed to 50.
						speedChange=-60;
						GameObject.Find("Car").transform.GetComponent<PlayerControll>().speed=2f;


					}
					else
					{
						
						speedChange=15;
						GameObject.Find("Car").transform.GetComponent<PlayerControll>().speed=50f;

					}
				}

			}

		}

	}

}
