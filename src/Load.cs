/*
 * Each frame loads the scene whose name the menu buttons stored under the Scene preference.
 */
using UnityEngine;

public class Load : MonoBehaviour {
	
	 public void Update ()
	{		
		string scenename = null;
		scenename = PlayerPrefs.GetString("Scene");
		Application.LoadLevel (scenename);		
	} 
}
