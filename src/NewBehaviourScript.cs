using UnityEngine;

/// <summary>
/// Debug screen that shows the banner on start and one test button per interstitial ad network.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		AdsManager.ShowBanner();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()
	{
		// Buttons are 100 pixels square, each placed 120 pixels below the one before it.
		if(GUI.Button(new Rect(0,0,100,100),"Admob Interstial"))
		{
			AdsManager.ShowAdmobInterstitial();
		}
		if(GUI.Button(new Rect(0,120,100,100),"leadbolt"))
		{
			AdsManager.ShowLeadboltInterstial();
		}
		if(GUI.Button(new Rect(0,240,100,100),"hyzape"))
		{
			AdsManager.ShowHeyzapInterstitial();
		}
	}
}
