/*
 * Shows the average frame rate on its GUIText, recomputed every updateInterval seconds; disables
 * itself at start if no GUIText is attached.
 */
using UnityEngine;

public class FramePerSecond : MonoBehaviour {

	public float updateInterval = 0.5f;
 
	private float accum;
	private int frames;
	private float timeleft;
 
	public void Start()
	{
		if(!guiText) 
		{
			print("FramesPerSecond needs a GUIText component!");
			this.enabled = false;
			return;
		}
		timeleft = updateInterval;  
	}
 
	public void Update()
	{
		timeleft -= Time.deltaTime;
		// Sums per-frame rates; e.g. 30 frames of 1/60 s at time scale 1 give 1800 / 30 = 60.00.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
	
		if(timeleft <= 0)
		{
			guiText.text = "" + (accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
