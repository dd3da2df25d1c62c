/*
 * Fills the TextMesh on the object named Instructions with the two gameplay rules once at start.
 * The four leading newlines push the rules down inside the text block, and Update does nothing.
 */
using UnityEngine;

public class BIMainLoop : MonoBehaviour {
	private GameObject instructions;
	private TextMesh instructionsText;

	// Use this for initialization
	public virtual void Start () {
		instructions = GameObject.Find("Instructions");
		instructionsText = (TextMesh) instructions.GetComponent(typeof(TextMesh));
		
		instructionsText.text = "\n\n\n\n" +
								"(a) Tilt your device right to left to move the Cat from side to side." +
								"\n\n" +
								"(b) Hit the bees and avoid the stingers to survive and earn points."; 
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
