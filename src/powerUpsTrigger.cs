using UnityEngine;

/// <summary>
/// On the player's car: picks up the spawned power-ups, told apart by name, keeps the power-up
/// flags and the run's tallies, spends stored turbo packs (up arrow) and measures the distance.
/// </summary>
public class powerUpsTrigger : MonoBehaviour {

	public static bool shield,turbo,truck,magnet;
	public static int turboInc,shieldInc,truckHitCars,policeCar,truchHitPolice;
	public static int coinsInc,bigCoinsInc,turboCounter,truckCounter,turboCount,distanceCovered;

	public float shieldDuration;
	public float magnetDuration;
	public float turboDuration;
	public float bonusTime;

	float startZ;

	void Start () 
	{
		shield=turbo=truck=magnet=false;
		turboInc=shieldInc=truckHitCars=policeCar=truchHitPolice=0;
		coinsInc=bigCoinsInc=turboCounter=truckCounter=turboCount=distanceCovered=0;
		startZ=transform.position.z;
	}

	void Update () 
	{
		distanceCovered=(int)(transform.position.z-startZ);
		if(Input.GetKeyDown(KeyCode.UpArrow)&&turboCount>0&&!gamemanager.gamepaused&&!gamemanager.gamefailed)
		{
			turboCount--;
			turbo=true;
			CancelInvoke("TurboOff");
			Invoke("TurboOff",turboDuration);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		switch(other.name.Replace("(Clone)",""))
		{
		case "Coin":
			coinsInc++;
			break;
		case "BigCoin":
			bigCoinsInc++;
			break;
		case "Turbo":
			turboCounter++;
			// At most three packs are stored.
			if(turboCount<3)
			{
				turboCount++;
			}
			break;
		case "Shield":
			shield=true;
			CancelInvoke("ShieldOff");
			Invoke("ShieldOff",shieldDuration);
			break;
		case "Magnet":
			magnet=true;
			CancelInvoke("MagnetOff");
			Invoke("MagnetOff",magnetDuration);
			break;
		case "BigFoot":
			truckCounter++;
			truck=true;
			// BlinkStartScript turns truck off again when its DisbleScript runs.
			transform.GetComponent<BlinkStartScript>().enabled=true;
			break;
		case "BonusTime":
			FindObjectOfType<gamemanager>().timeLimit+=bonusTime;
			break;
		default:
			return;
		}
		Destroy(other.gameObject);
	}

	void TurboOff()
	{
		turbo=false;
	}

	void ShieldOff()
	{
		shield=false;
	}

	void MagnetOff()
	{
		magnet=false;
	}
}
