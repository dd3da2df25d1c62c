/*
 * On release, leaves for the Title scene by way of the loading scene.
 */
using UnityEngine;

public class inGameMenuMenuButton : MonoBehaviour {
	
	public void OnMouseDown()
	{			
	} 
	public void OnMouseUp()
	{
		PlayerPrefs.SetString("Scene", "Title");
		Application.LoadLevel("Loading");
	}
	public void OnMouseCancel()
	{		
	}
}
