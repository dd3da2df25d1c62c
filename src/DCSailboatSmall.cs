/*
 * Sails the small boat across the scene in an endless loop: the tween's completion callback sets
 * the state back to SAILBEGIN so the next Update starts another trip.
 */
using UnityEngine;

public class DCSailboatSmall : MonoBehaviour {
	
	public static string sailboatSmallState;

	public void Start ()
	{
		sailboatSmallState = "SAILBEGIN";
	} 
	
	public void Update ()
	{
		if(sailboatSmallState == "SAILBEGIN")
		{
			//Set the object to the starting pos
			transform.position = new Vector3 (-250, 10, -0.25f);
			
			//Animate the object
			iTween.MoveTo(gameObject, iTween.Hash(
			"x", 300, "speed", 2, "easetype", iTween.EaseType.linear,
			"oncomplete", "OnSailboatSmallFinished", "oncompletetarget", gameObject));			

			// At speed 2 the 550-unit trip from x -250 to 300 takes 275 seconds.
			sailboatSmallState = "SAIL";
		}
	} 

	public void OnSailboatSmallFinished ()
	{
		sailboatSmallState = "SAILBEGIN";
	}
	
}
