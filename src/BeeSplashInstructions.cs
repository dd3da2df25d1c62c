/*
 * On release, records BeeInstructions under the PlayerPrefs key Scene, then loads the scene named
 * Loading.
 */
using UnityEngine;

public class BeeSplashInstructions : MonoBehaviour {
	public virtual void OnMouseDown() {
	}
	
	public virtual void OnMouseUp() {
		PlayerPrefs.SetString("Scene", "BeeInstructions");
		Application.LoadLevel("Loading");
	}
		
	public virtual void OnMouseCancel() {
	}	
}
