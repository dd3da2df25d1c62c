/*
 * On release, stores Title under the Scene preference, then loads the scene named Loading.
 */
using UnityEngine;

[System.Serializable]
public class QuizMenuButton : MonoBehaviour {

	public virtual void OnMouseDown () {

	}

	public virtual void OnMouseUp () {

		PlayerPrefs.SetString("Scene", "Title");

		Application.LoadLevel("Loading");

	}

	public virtual void OnMouseDrag () {

	}

}
