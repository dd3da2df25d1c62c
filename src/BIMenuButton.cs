/*
 * On release, records BeeInvasionSplash under the PlayerPrefs key Scene, then loads the scene
 * named Loading.
 */
using UnityEngine;

public class BIMenuButton : MonoBehaviour {
	public virtual void OnMouseDown() {
	}
	
	public virtual void OnMouseUp() {
		PlayerPrefs.SetString("Scene", "BeeInvasionSplash");
		Application.LoadLevel("Loading");
	}
		
	public virtual void OnMouseCancel() {
	}	
}
