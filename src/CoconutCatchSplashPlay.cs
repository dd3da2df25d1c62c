/*
 * On release, records CoconutCatch under the PlayerPrefs key Scene, then loads the scene named
 * Loading.
 */
using UnityEngine;

public class CoconutCatchSplashPlay : MonoBehaviour {
	public virtual void OnMouseDown() {
	}
	
	public virtual void OnMouseUp() {
		PlayerPrefs.SetString("Scene", "CoconutCatch");
		Application.LoadLevel("Loading");
	}
		
	public virtual void OnMouseCancel() {
	}	
}
