/*
 * Sails the big boat across the scene in an endless loop: each trip's tween completion sets the
 * state back to SAILBEGIN so the next Update restarts it.
 */
using UnityEngine;

public class DCSailboatBig : MonoBehaviour {
	
	public static string sailboatBigState;

	public void Start ()
	{
		sailboatBigState = "SAILBEGIN";
	} 
	
	public void Update ()
	{
		if(sailboatBigState == "SAILBEGIN")
		{
			//Set the object to the starting pos
			transform.position = new Vector3 (300, 5, -0.5f);
			
			//Animate the object
			iTween.MoveTo(gameObject, iTween.Hash(
			"x", -400, "speed", 5, "easetype", iTween.EaseType.linear,
			"oncomplete", "OnSailboatBigFinished", "oncompletetarget", gameObject));			

			// At speed 5 the 700-unit trip from x 300 to -400 takes 140 seconds.
			sailboatBigState = "SAIL";
		}
	} 

	public void OnSailboatBigFinished ()
	{
		sailboatBigState = "SAILBEGIN";
	}
	
}
