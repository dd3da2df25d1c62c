/*
 * On release, records the target scene in preferences and opens the loading scene that reads it.
 */
using UnityEngine;

public class CCMenuButton : MonoBehaviour {
	
	public void OnMouseDown()
	{			
	} 
	public void OnMouseUp()
	{
		PlayerPrefs.SetString("Scene", "CoconutCatchSplash");
		Application.LoadLevel("Loading");
	}
	public void OnMouseCancel()
	{		
	}
}
