/*
 * Animates the level banner through the static levelboardState. Other scripts request
 * VISIBLEBEGIN. Update then springs the board from y 120 down to 80 showing the current level,
 * holds it for three seconds, springs it back to 120 and rests in HIDDEN.
 */
using UnityEngine;

public class BeeLevelboard : MonoBehaviour {
	public static GameObject levelboard;
	private TextMesh levelText;
	public static string levelboardState;
	private float levelboardStartTimer;

	// Use this for initialization
	public virtual void Start () {
		levelboard = GameObject.Find("Levelboard");
		levelText = (TextMesh) GameObject.Find("LevelText").GetComponent(typeof(TextMesh));
		
		// Keeps a VISIBLEBEGIN that another script has already written to the static, so the
		// banner still drops in at scene start.
		if (levelboardState != "VISIBLEBEGIN") levelboardState = "HIDDEN";
	}
	
	// Update is called once per frame
	public virtual void Update () {
		Vector3 vec;
		
		if(levelboardState == "VISIBLEBEGIN") {
			levelText.text = "Level:" + "\n" + BeeGameLoop.level;

			vec = levelboard.transform.position;
			vec.y = 120;
			levelboard.transform.position = vec;

			iTween.MoveTo(levelboard, iTween.Hash("y", 80, "time", 1, "easetype", iTween.EaseType.spring));
			levelboardStartTimer = Time.time;
			levelboardState = "VISIBLE";
		}
	
		if(levelboardState == "VISIBLE" && Time.time > (levelboardStartTimer + 3)) levelboardState = "HIDDENBEGIN";
		
		if(levelboardState == "HIDDENBEGIN") {
			vec = levelboard.transform.position;
			vec.y = 80;
			levelboard.transform.position = vec;
			
			iTween.MoveTo(levelboard, iTween.Hash("y", 120, "time", 1, "easetype", iTween.EaseType.spring));
			levelboardState = "HIDDEN";
		}
	}
}
