/*
 * On release, records CoconutCatchInstructions under the PlayerPrefs key Scene, then loads the
 * scene named Loading.
 */
using UnityEngine;

public class CoconutCatchSplashInstructions : MonoBehaviour {
	public virtual void OnMouseDown() {
	}
	
	public virtual void OnMouseUp() {
		PlayerPrefs.SetString("Scene", "CoconutCatchInstructions");
		Application.LoadLevel("Loading");
	}
		
	public virtual void OnMouseCancel() {
	}	
}
