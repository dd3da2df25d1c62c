using UnityEngine;

/// <summary>
/// Scenery loop: the seagull crosses left to right at a new random height each pass.
/// </summary>
public class DCSeagull : MonoBehaviour {
	
	public static string seagullState;

	public void Start ()
	{
		//Start with flying
		seagullState = "FLYBEGIN";
	} 
	
	public void Update ()
	{
		//Start flying
		if(seagullState == "FLYBEGIN")
		{
			//Random from 20..80
			var random = Random.Range (20, 81);
			
			//Set off screen. It will come into view once it moves
			transform.position = new Vector3 (-300, random, -1);
			
			//Animate the object
			iTween.MoveTo(gameObject, iTween.Hash(
			"x", 600, "speed", 30, "easetype", iTween.EaseType.linear,
			"oncomplete", "OnSeagullFinished", "oncompletetarget", gameObject));

			seagullState = "FLY";	
		}
	} 			
	
	public void OnSeagullFinished ()
	{
		seagullState = "FLYBEGIN";
	}
}
