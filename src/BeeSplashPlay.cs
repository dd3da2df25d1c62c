/*
 * On release, records BeeInvasion under the PlayerPrefs key Scene, then loads the scene named
 * Loading.
 */
using UnityEngine;

public class BeeSplashPlay : MonoBehaviour {
	public virtual void OnMouseDown() {
	}
	
	public virtual void OnMouseUp() {
		PlayerPrefs.SetString("Scene", "BeeInvasion");
		Application.LoadLevel("Loading");
	}
		
	public virtual void OnMouseCancel() {
	}	
}
