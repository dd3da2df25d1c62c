/*
 * Finds the Instructions object in the scene at start and fills its text mesh with fixed play
 * instructions; the per-frame update does nothing.
 */
using UnityEngine;

public class CCMainLoop : MonoBehaviour {

	private GameObject instructions;
	private TextMesh instructionsText;
	
	public void Start ()
	{
		instructions = GameObject.Find ("Instructions");
		instructionsText = (TextMesh)instructions.GetComponent(typeof(TextMesh));		
		
		instructionsText.text = "\n\n\n\n(a) Tilt your device right to left to move the Cat from side to side.\n\n(b) Avoid the rocks while catching the coconuts and bananas to survive\n     and earn points.";
	} 
	
	public void Update ()
	{
	}
}
