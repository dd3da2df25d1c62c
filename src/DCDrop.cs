using UnityEngine;

/// <summary>
/// Drops one of coconut, banana or rock from the monkey at a time; the static fly flags are shared
/// with DCGameLoop, which clears them on level reset.
/// </summary>
public class DCDrop : MonoBehaviour {
	private GameObject coconut;
	public static bool isCoconutFly;
	private GameObject banana;
	public static bool isBananaFly;
	private GameObject rock;
	public static bool isRockFly;	
	private PackedSprite monkey;

	public void Start ()
	{
		coconut = GameObject.Find ("Coconut");
		banana = GameObject.Find ("Banana");
		rock = GameObject.Find ("Rock");
		monkey = (PackedSprite)GameObject.Find ("Monkey").GetComponent(typeof(PackedSprite));		
		
		//Set all to not fly
		isCoconutFly = false;
		isBananaFly = false;
		isRockFly = false;
	} 
	
	public void Update ()
	{
		int x;			
					
		if(DCGameLoop.gameState == "PLAY")
		{
			// A new drop starts only when nothing is in the air, so at most one object falls at
			// any moment.
			if(!isCoconutFly && !isBananaFly && !isRockFly)
			{
				//Play drop anim
				monkey.PlayAnim ("Drop");
				
				//Random from 0..2
				var numRandom = Random.Range (0, 3);	
									
				// Random.Range with ints excludes the upper bound, so each of the three cases is
				// equally likely.
				switch (numRandom)		
				{
					case 0:
						//Set the object to where the monkey is
						coconut.transform.position = new Vector3 (-59.97f,47.58f,-4);
						coconut.active = true;
						
						//Random from -120..140
						x = Random.Range (-120, 140);						
						//Animate the coconut to fall to the ground
						iTween.MoveTo(coconut, iTween.Hash(
						"x", x, "y", -90, "speed", 65 + DCGameLoop.level  * 25,"easetype", iTween.EaseType.linear,
						"oncomplete", "OnCoconutHitTheGround", "oncompletetarget", Camera.main.gameObject));			
						// Set after starting the tween so this frame's check above is not repeated
						// until the landing callback clears it.
						isCoconutFly = true;
						break;						

					case 1:
						//Set the object to where the monkey is
						banana.transform.position = new Vector3 (-60.14f,47.26f,-4);
						banana.active = true;
						
						//Random from -120..140
						x = Random.Range (-120, 140);						
						//Animate the banana to fall to the ground
						iTween.MoveTo(banana, iTween.Hash(
						"x", x, "y", -90, "speed", 65 + DCGameLoop.level  * 25,"easetype", iTween.EaseType.linear,
						"oncomplete", "OnBananaHitTheGround", "oncompletetarget", Camera.main.gameObject));			
						isBananaFly = true;
						break;
					
					case 2:
						//Set the object to where the monkey is
						rock.transform.position = new Vector3 (-60.3f,46.23f,-4);
						rock.active = true;
						
						//Random from -120..140
						x = Random.Range (-120, 140);						
						//Animate the rock to fall to the ground
						iTween.MoveTo(rock, iTween.Hash(
						"x", x, "y", -90, "speed", 65 + DCGameLoop.level  * 25,"easetype", iTween.EaseType.linear,
						"oncomplete", "OnRockHitTheGround", "oncompletetarget", Camera.main.gameObject));			
						isRockFly = true;
						break;
				}			
			}
			
			//If coconut is flying
			if(isCoconutFly) coconut.transform.Rotate( 0, 0, 400 * Time.deltaTime);	
			if(isBananaFly) banana.transform.Rotate( 0, 0, 400 * Time.deltaTime);
			if(isRockFly) rock.transform.Rotate( 0, 0, 400 * Time.deltaTime);
		}
	} 

	public void OnCoconutHitTheGround ()
	{		
		isCoconutFly = false;
		coconut.active = false;	
		
		// A missed coconut costs one counter point; at zero DCGameLoop takes a life.
		DCGameLoop.numCoconutCounter--;
	}

	public void OnBananaHitTheGround ()
	{		
		isBananaFly = false;
		banana.active = false;		

		// Bananas share the coconut counter, so a missed banana costs the same as a missed
		// coconut.
		DCGameLoop.numCoconutCounter--;
	}
	
	public void OnRockHitTheGround ()
	{
		// A rock that reaches the ground was dodged, so it is worth 100 points.
		DCGameLoop.score = DCGameLoop.score + 100;
		isRockFly = false;
		rock.active = false;
	}	
}
