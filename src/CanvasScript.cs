using UnityEngine;

/// <summary>
/// Map list: a locked map shows its Unlock button and hides its play button, an unlocked map the
/// other way round. The fourth map has only its lock.
/// </summary>
public class CanvasScript : MonoBehaviour {

	void Start () 
	{
		updateCanvas();
	}

	public void updateCanvas()
	{
		for(int i=2;i<=4;i++)
		{
			bool locked=PlayerPrefs.GetInt("UnlockScene"+i)==0;
			transform.FindChild("Unlock"+i).active=locked;
			Transform play=transform.FindChild("playScene"+i);
			if(play!=null)
			{
				play.active=!locked;
			}
		}
	}
}
