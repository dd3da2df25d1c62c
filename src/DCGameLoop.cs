using UnityEngine;

/// <summary>
/// Central game state machine; most fields are static so other scripts can read and change them
/// directly.
/// </summary>
public class DCGameLoop : MonoBehaviour {
	//Touch coords
	public static int touchX;
	public static int touchY;

	/// <summary>
	/// Known states here: PLAY, SUCCESSBEGIN, FAILEDBEGIN, GAMEOVER; SUCCESS is also checked by
	/// DCMenuOKButton.
	/// </summary>
	public static string gameState;
	public static float startTime;
	public static int timerTime;

	private GameObject cat;
	private GameObject catBack;
	private GameObject catLeft;

	public static int level;
	public static int lives;
	public static TextMesh livesText;

	public static int score;
	public static TextMesh scoreText;

	public static GameObject menuboard;

	public static GameObject gameOver;
	public static TextMesh gameOverText;
	
	public static GameObject nextLevel;
	public static TextMesh nextLevelText;

	public static GameObject coconut;
	public static GameObject banana;
	public static GameObject rock;
	
	private GameObject coconutCounter1;
	private GameObject coconutCounter2;
	private GameObject coconutCounter3;
		
	/// <summary>
	/// Counts down from 3 as fruit is missed; 0 triggers FAILEDBEGIN.
	/// </summary>
	public static int numCoconutCounter;
		
	public void Start ()
	{	
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		
		coconut = GameObject.Find ("Coconut");
		coconut.active = false;

		banana = GameObject.Find ("Banana");
		banana.active = false;

		rock = GameObject.Find ("Rock");
		rock.active = false;
		
		coconutCounter1 = GameObject.Find ("CoconutCounter1");
		coconutCounter2 = GameObject.Find ("CoconutCounter2");
		coconutCounter3 = GameObject.Find ("CoconutCounter3");
		numCoconutCounter = 3;

		cat = GameObject.Find ("Cat");
		catBack = GameObject.Find ("CatBack");
		catLeft = GameObject.Find ("CatLeft");
		catLeft.active = false;		

		menuboard = GameObject.Find ("Menuboard");

		gameOver = GameObject.Find ("GameOverText");
		gameOverText = (TextMesh)gameOver.GetComponent(typeof(TextMesh));
		gameOverText.text = "Game Over\nPlease try again";		
		gameOver.active = false;

		nextLevel = GameObject.Find ("SuccessText");
		nextLevelText = (TextMesh)nextLevel.GetComponent(typeof(TextMesh));
		nextLevelText.text = "Congratulations\nPlease press OK\nto play next level";		
		nextLevel.active = false;

		level = 1;
		lives = 3;
		score = 0;

		//Set the timerTime at +1. This is because when the app is first run it will show TimerText = 0 for a split second	
		timerTime = 120 + 1;
		
		//Set up scoreboard info
		scoreText = (TextMesh)GameObject.Find ("Scoreboard/ScoreText").GetComponent(typeof(TextMesh));
		livesText = (TextMesh)GameObject.Find ("Scoreboard/LivesText").GetComponent(typeof(TextMesh));
		livesText.text = string.Empty + lives;

		//Start timers
		startTime = Time.time;

		//Set up and show level board	
		DCLevelboard.levelboardState = "VISIBLEBEGIN";
		
		//Start game
		gameState = "PLAY";
	} 
	
	public void Update ()
	{
		if(gameState == "PLAY")
		{
			// Input and the counter check run only in PLAY, so the cat freezes during other
			// states.
			UpdateScoreboard ();

			CheckInput();

			CheckCoconutCounter();

			//If we run out of time game is success. End the level and start a new one	
			if(timerTime < 0) 
				gameState = "SUCCESSBEGIN";

			//Decrement the timer. The timer is 2 mins	
			decTimer();					
		}
		else
		{
			// Outside PLAY, the falling objects are hidden every frame and the cat shows its back
			// view.
			catLeft.active = false;
			catBack.active = true;

			coconut.active = false;
			banana.active = false;
			rock.active = false;
		}
		
		//Try new level
		if(gameState == "SUCCESSBEGIN")
		{							
			// Success is handled in the same frame it is set, so the new level begins without a
			// menu.
			DCGameLoop.level++;	
			
			//Show level count
			DCLevelboard.levelboardState = "VISIBLEBEGIN";

			//Timer begin. This is because timer text is already at 0 so must reset
			timerTime =	120 + 1;
			//Reset timer count
			startTime = Time.time;				

			//Playing again
			gameState = "PLAY";		
		}		

		//Retry level
		if(gameState == "FAILEDBEGIN")
		{
			livesText.text = string.Empty + lives;
			
			// With lives left the level simply resumes with the counter already refilled by
			// CheckCoconutCounter.
			if(lives == 0)
			{
				gameOver.active = true;

				//Move menu board below screen
				menuboard.transform.position = new Vector3(menuboard.transform.position.x, -200, menuboard.transform.position.z);
				
				//Move up and show menu
				iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1,"easetype", iTween.EaseType.spring));
		
				gameState = "GAMEOVER";		
			}
			else
			{
				gameState = "PLAY";
			}	
		}		
	} 
	
	public void CheckInput ()
	{	
		//Tilt of device
		float tiltAroundZ = Input.acceleration.y;			
		
		// The 0.1 dead zone keeps small hand tremor from moving the cat; x is clamped to -120..80.
		if(tiltAroundZ > 0.1f)
		{
			catBack.active = false;
			catLeft.active = true;
			
			if(cat.transform.position.x > -120)
				cat.transform.position -= new Vector3(tiltAroundZ * 180 * Time.deltaTime, 0, 0);
			if(cat.transform.position.x < -120)
				cat.transform.position = new Vector3(-120, cat.transform.position.y, cat.transform.position.z);
		}
		else if(tiltAroundZ < -0.1f)
		{
			catBack.active = false;
			catLeft.active = true;
			
			if(cat.transform.position.x < 80)
				cat.transform.position -= new Vector3(tiltAroundZ * 180 * Time.deltaTime, 0, 0);
			if(cat.transform.position.x > 80)
				cat.transform.position = new Vector3(80, cat.transform.position.y, cat.transform.position.z);
		}
		
		//Keyboard keys right and left
		if(Input.GetKey("left"))
		{
			catBack.active = false;
			catLeft.active = true;
		
			// Keys move at a fixed 100 units per second and share the same -120..80 bounds as
			// tilt.
			if(cat.transform.position.x > -120)
				cat.transform.position -= new Vector3(100 * Time.deltaTime, 0, 0);
			else
				cat.transform.position = new Vector3(-120, cat.transform.position.y, cat.transform.position.z);
		}
		if(Input.GetKey("right"))
		{
			catBack.active = false;
			catLeft.active = true;
		
			if(cat.transform.position.x < 80)
				cat.transform.position += new Vector3(100 * Time.deltaTime, 0, 0);
			else
				cat.transform.position = new Vector3(80, cat.transform.position.y, cat.transform.position.z);
		}	

		//If no keyboard and stationary then show back view
		if(!Input.anyKey && tiltAroundZ > -0.1f && tiltAroundZ < 0.1f)
		{
			catBack.active = true;
			catLeft.active = false;
		}
	} 
		
	public void UpdateScoreboard ()
	{
		scoreText.text = string.Empty + score;
		
		// Pads the score to six digits; scores are multiples of 100, so lengths 1, 3, 4, 5 and 6
		// cover 0 to 999900.
		int numChars = scoreText.text.Length;
		
		switch (numChars)
		{
			case 1:		
				// Length 1 only happens for score 0.
				scoreText.text = "000000";
				break;			
			
			case 3:
				scoreText.text = "000" + score;
				break;				
			
			case 4:
				scoreText.text = "00" + score;
				break;

			case 5:
				scoreText.text = "0" + score;
				break;
				
			case 6:
				scoreText.text = string.Empty + score;
				break;				
		}	
	} 
	
	public void CheckCoconutCounter ()
	{
		// Values outside 0..3 match no case and leave the display unchanged.
		switch(numCoconutCounter)
		{
			case 0:
				lives--;
				numCoconutCounter = 3;
				coconutCounter1.active = false;
				coconutCounter2.active = false;
				coconutCounter3.active = false;

				gameState = "FAILEDBEGIN";
				break;
			case 1:
				coconutCounter1.active = true;
				coconutCounter2.active = false;
				coconutCounter3.active = false;
				break;
			
			case 2:
				coconutCounter1.active = true;
				coconutCounter2.active = true;
				coconutCounter3.active = false;
				break;
				
			case 3:
				coconutCounter1.active = true;
				coconutCounter2.active = true;
				coconutCounter3.active = true;
				break;
		}
	}

	public void decTimer () 
	{		 
		// Seconds left in a 120 s level, e.g. 30.4 s after start gives (int)(90.6) = 90; goes
		// negative once time is up.
		timerTime = (int)(120 + 1 + (startTime - Time.time));		
	} 

	//This is accessed from the Level board
	public static void ResetLevel ()
	{
		//Set the menu board at its shown position
		menuboard.transform.position = new Vector3(menuboard.transform.position.x, 0, menuboard.transform.position.z);			
		//Move it down and off the screen
		iTween.MoveTo(menuboard, iTween.Hash("y", -200, "time", 1,"easetype", iTween.EaseType.spring));

		//Set all to not fly
		DCDrop.isCoconutFly = false;
		DCDrop.isBananaFly = false;
		DCDrop.isRockFly = false;
		
		numCoconutCounter = 3;

		// The extra second keeps the timer text from showing 0 right after a reset.
		timerTime = 120 + 1;
		startTime = Time.time;				

		gameOver.active = false;
		nextLevel.active = false;
		
		gameState = "PLAY"; 
	}	
}
