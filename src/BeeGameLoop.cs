/*
 * Drives the bee game through a string state machine held in static fields that the bee, cat,
 * smoke, levelboard and button scripts read and write. ResetLevel spawns 30 bees and a queen and
 * sets LEVELRESETED. Each bee that reaches its slot calls OnBeesInStartPosition, and the thirtieth
 * arrival switches to PLAY. During PLAY, Update refreshes the score, moves the cat by tilt, fires
 * smoke on touch and keeps one sting falling. Other scripts set SUCCESSBEGIN or GAMEOVERBEGIN,
 * which Update turns into a new swarm or the game-over menu.
 */
using UnityEngine;

public class BeeGameLoop : MonoBehaviour
{
	/// <summary>
	/// Number of live bees, which is also the highest index in the Bee1..BeeN names.
	/// </summary>
	public static int numBees;
	public static string gameState;
	/// <summary>
	/// Counts bees that finished their fly-in. Dead bees are subtracted, so it returns to 0 before
	/// the next ResetLevel.
	/// </summary>
	public static int numBeesInStartPosition;

	private GameObject sting;
	private GameObject smoke;
	private GameObject cat;
	private bool isCatWalking;
	private PackedSprite catSprite;
	
	/// <summary>
	/// Last touch position written by BeeTouchInput each frame; -1 means nothing is touching.
	/// </summary>
	public static int touchX;
	public static int touchY;
	
	public static int level;
	public static int score;
	private TextMesh scoreText;
	public static int lives;
	public static TextMesh livesText;

	public static GameObject menuboard;
	public static GameObject gameOver;
	private TextMesh gameOverText;
	
	public static GameObject nextLevel;
	private TextMesh nextLevelText;
	
	//------------------------------------------------------
	// Common
	//-----------------------------------------------------
	
	//-------------------
	// Initialize
	//-------------------
	public virtual void Start()
	{
		iPhoneKeyboard.autorotateToPortrait = false;
		iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
		iPhoneKeyboard.autorotateToLandscapeLeft = false;
		iPhoneKeyboard.autorotateToLandscapeRight = false;
		
		sting = GameObject.Find("Sting");
		smoke = GameObject.Find("Smoke");
		cat = GameObject.Find("Cat");
		catSprite = (PackedSprite) GameObject.Find("Cat").GetComponent(typeof(PackedSprite));
		
		scoreText = (TextMesh) GameObject.Find("Scoreboard/ScoreText").GetComponent(typeof(TextMesh));
		livesText = (TextMesh) GameObject.Find("Scoreboard/LivesText").GetComponent(typeof(TextMesh));
		
		score = 0;
		level = 1;
		lives = 3;
		
		menuboard = GameObject.Find("Menuboard");
		gameOver = GameObject.Find("GameOverText");
		gameOverText = (TextMesh) gameOver.GetComponent(typeof(TextMesh));
		gameOverText.text = "Game Over" + "\n" + "Please try again";
		// Both messages are prepared now and stay hidden until their state shows them.
		gameOver.active = false;

		nextLevel = GameObject.Find("NextLevelText");
		nextLevelText = (TextMesh) nextLevel.GetComponent(typeof(TextMesh));
		nextLevelText.text = "Congratulations" + "\n" + "Please press OK" + "\n" + "to play next level";
		nextLevel.active = false;
		
		BeeLevelboard.levelboardState = "VISIBLEBEGIN";
		
		// ResetLevel acts only from SUCCESS or GAMEOVER, so the state is set to GAMEOVER first to
		// let the opening swarm spawn.
		gameState = "GAMEOVER";
		ResetLevel();
	}

	//-------------------
	// Check loop controler
	//-------------------	
	public virtual void Update()
	{
		// PLAY state
		if(gameState == "PLAY") {
			UpdateScoreboard();
			CheckInput();
			ShotSting();
		}

		// GAMEOVER state
		if(gameState == "GAMEOVERBEGIN") {
			gameOver.active = true;
			
			// The menuboard is placed at y -200 and springs up by 200, ending at y 0; the OK
			// button reverses this.
			Vector3 vec = menuboard.transform.position;
			vec.y = -200;
			menuboard.transform.position = vec;
			
			iTween.MoveBy(menuboard, iTween.Hash("y", 200, "time", 1, "easetype", iTween.EaseType.spring));
			gameState = "GAMEOVER";
		}
		
		// SUCCESS state
		if(gameState == "SUCCESSBEGIN") {
			level = level + 1;
			BeeLevelboard.levelboardState = "VISIBLEBEGIN";
			
			gameState = "SUCCESS";
			// The old queen is removed before ResetLevel makes a new one, so only one Queen(Clone)
			// exists at a time.
			Destroy(GameObject.Find("Queen(Clone)"));
			ResetLevel();
	    }
	}	
	
	//-------------------
	// Check input
	//-------------------
	public virtual void CheckInput() {
		Vector3 pos;

		// Reverse acceleration
		float horizontal = Input.acceleration.y;
		if (horizontal > 0.1f) {
			if(!isCatWalking) {
				catSprite.PlayAnim("Walk");
				isCatWalking = true;
			}	
			if(cat.transform.position.x > -80) {
				pos = cat.transform.position;
				pos.x = cat.transform.position.x - horizontal*180*Time.deltaTime;
				cat.transform.position = pos;
			}

			// A single step can overshoot, so the position is clamped to -80 afterwards; the other
			// direction clamps at 80 the same way.
			if(cat.transform.position.x < -80) {
				pos = cat.transform.position;
				pos.x = -80;
				cat.transform.position = pos;
			}
		}

		if (horizontal < -0.1f) {
			if(!isCatWalking) {
				catSprite.PlayAnim("Walk");
				isCatWalking = true;
			}	
			if(cat.transform.position.x < 80) {
				pos = cat.transform.position;
				pos.x = cat.transform.position.x - horizontal*180*Time.deltaTime;
				cat.transform.position = pos;
			}

			if(cat.transform.position.x > 80) {
				pos = cat.transform.position;
				pos.x = 80;
				cat.transform.position = pos;
			}
		}

		// Inside the ±0.1 dead zone the walk animation stops. isCatWalking keeps PlayAnim and
		// StopAnim from being called every frame.
		if (horizontal > -0.1 && horizontal < 0.1 && isCatWalking) {
			isCatWalking = false;
			catSprite.StopAnim();
		}

		// A touch anywhere on the screen fires smoke.
		if (BeeGameLoop.touchX != -1) ShotSmoke();
	}
	
	//-------------------
	// Update scoreboard
	//-------------------
	public virtual void UpdateScoreboard() {
		// Pads the score to six digits: 300 has length 3 and becomes 000300. With points added
		// only in 100s and 500s, length 1 means a score of 0, written as 000000. Lengths above 6
		// are left as they are.
		scoreText.text = "" + score;
		int len = scoreText.text.Length;
		
	    // Set the score to the position of the scoreboard
		switch(len) {
			case 1:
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
				scoreText.text = "" + score;
			  break;			  
			default:
		      break;
	    }
	}

	//-------------------
	// BeeGame functions
	//-------------------	

	public virtual void ShotSting() {
		// Instantiate a sting object
		GameObject bee = null;
		GameObject thisSting = null;
		
		// At most one sting is in flight. A new one starts only after BeeSting or a collision
		// destroys the last one.
		if(!GameObject.Find("Sting(Clone)")) {
			// Picks a random live bee. Integer Random.Range excludes its upper bound, so the index
			// runs from 1 to numBees.
			bee = GameObject.Find("Bee" + Random.Range(1, BeeGameLoop.numBees + 1));
			thisSting = (GameObject) Instantiate(sting, new Vector3(bee.transform.position.x, bee.transform.position.y, -3), Quaternion.identity);
			// Falls at 100 units per second toward y -500, and BeeSting destroys it once it passes
			// below -200.
			iTween.MoveTo(thisSting, iTween.Hash("y", -500, "speed", 100, "easetype", iTween.EaseType.linear));
		}	
	}
		
	public virtual void ShotSmoke() {
		// Instantiate a smoke object
		GameObject thisSmoke = null;

		// Only one smoke exists at a time, spawned 25 units above the cat.
		if(!GameObject.Find("Smoke(Clone)")) {
		    thisSmoke = (GameObject) Instantiate(smoke, new Vector3(cat.transform.position.x, cat.transform.position.y + 25, -2), Quaternion.identity);
			// Sets the y of the clone's ConstantForce so the smoke accelerates upward; BeeSmoke
			// removes it above y 60.
			ConstantForce force = (ConstantForce) thisSmoke.GetComponent(typeof(ConstantForce));
			Vector3 forceVec = force.force;
			forceVec.y = 500;
			force.force = forceVec;
		}
	}
	
	/// <summary>
	/// iTween sends this callback to the object named Main Camera when a bee finishes its fly-in.
	/// PLAY starts only after all 30 have arrived.
	/// </summary>
	public virtual void OnBeesInStartPosition() {
		numBeesInStartPosition = numBeesInStartPosition + 1;
		if(numBeesInStartPosition == 30) {
			gameState = "PLAY";
		}
		
	}

	public static void ResetLevel() {	
		// Prevents a second swarm from spawning. It relies on numBees being 0 here, so the new
		// bees are named Bee1..Bee30.
		if(gameState == "SUCCESS" || gameState == "GAMEOVER") {
			GameObject temp = null;
			GameObject main = null;

			main = GameObject.Find("Main Camera");
			for(int i=1; i<31; i++) {
				// Clones the template object named Bee and attaches BeeBee to each clone.
				temp = (GameObject) Instantiate(GameObject.Find("Bee"), new Vector3(-24.17f, 51.93f, -3), Quaternion.identity);
				numBees = numBees + 1;
				temp.transform.name = "Bee" + numBees;
				temp.AddComponent("BeeBee");
			}

			// Places three rows of ten at y 45, 35 and 25, spaced 15 apart. The first and last
			// rows span x -100 to 35, and the middle row is shifted 5 left, spanning -105 to 30.
			// Each bee flies in at a random speed, so they arrive in any order.
			for(int i=1; i<11; i++) {
				temp = GameObject.Find("Bee"+i);
				iTween.MoveTo(temp, iTween.Hash("x", -115 + i * 15, "y", 45, "speed", Random.Range(50, 100), "easetype", iTween.EaseType.linear, "oncomplete", "OnBeesInStartPosition", "oncompletetarget", main.gameObject));
			}
			for(int i=11; i<21; i++) {
				temp = GameObject.Find("Bee"+i);
				iTween.MoveTo(temp, iTween.Hash("x", -120 + (i-10) * 15, "y", 35, "speed", Random.Range(50, 100), "easetype", iTween.EaseType.linear, "oncomplete", "OnBeesInStartPosition", "oncompletetarget", main.gameObject));
			}
			for(int i=21; i<31; i++) {
				temp = GameObject.Find("Bee"+i);
				iTween.MoveTo(temp, iTween.Hash("x", -115 + (i-20) * 15, "y", 25, "speed", Random.Range(50, 100), "easetype", iTween.EaseType.linear, "oncomplete", "OnBeesInStartPosition", "oncompletetarget", main.gameObject));
			}
			
			// Make a new queen each level
			temp =  (GameObject) Instantiate(GameObject.Find("Queen"), new Vector3(160, 55, -3), Quaternion.identity);
			temp.AddComponent("BeeQueen");
			
			// Blocks further resets and leaves the bees idle until OnBeesInStartPosition reports
			// all 30.
			gameState = "LEVELRESETED";
		}
	}
}
