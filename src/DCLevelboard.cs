/*
 * Slides the level board in from above, holds it for three seconds, then slides it back out,
 * driven by a string state that other scripts set to VISIBLEBEGIN.
 */
using UnityEngine;

public class DCLevelboard : MonoBehaviour {	

	public static GameObject levelboard;
		
	private TextMesh levelText;	

	public static string levelboardState;
	private float levelboardStartTimer;
	
	public void Start ()
	{		
		levelboard = GameObject.Find ("Levelboard");

		levelText = (TextMesh)GameObject.Find ("LevelText").GetComponent(typeof(TextMesh));		

		// Keeps a VISIBLEBEGIN already set by another script's Start, so the first level is
		// announced whichever Start runs first.
		if (levelboardState != "VISIBLEBEGIN") levelboardState = "HIDDEN";
	} 
	
	public void Update ()
	{					
		//Move it up and into view	
		if(levelboardState == "VISIBLEBEGIN")
		{
			levelText.text = "Level:\n" + DCGameLoop.level;

			// Snaps to y 120 first so each showing tweens from the same place down to 80; the
			// checks below run in turn, so one frame can advance more than one state.
			levelboard.transform.position = new Vector3(levelboard.transform.position.x, 120, levelboard.transform.position.z);	
			iTween.MoveTo(levelboard, iTween.Hash("y", 80, "time", 1,"easetype", iTween.EaseType.spring));		
		
			levelboardStartTimer = Time.time;
			levelboardState = "VISIBLE";			
		}

		//Wait 3 secs	
		if(levelboardState == "VISIBLE" && Time.time > levelboardStartTimer + 3) 
			levelboardState = "HIDDENBEGIN";

		//Move it down and out of view	
		if(levelboardState == "HIDDENBEGIN")
		{	
			levelboard.transform.position = new Vector3(levelboard.transform.position.x, 80, levelboard.transform.position.z);	
			iTween.MoveTo(levelboard, iTween.Hash("y", 120, "time", 1,"easetype", iTween.EaseType.spring));		
		
			levelboardState = "HIDDEN";			
		}
	}
}
