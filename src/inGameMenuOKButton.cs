/*
 * Handles the in-game OK press: on success moves to the next level, on game over restarts from
 * level 1, and in every case resets the level and enters the level-start state.
 */
using UnityEngine;

public class inGameMenuOKButton : MonoBehaviour {
	
	public void OnMouseDown()
	{			
	} 
	public void OnMouseUp()
	{		
		if(GameLoop.gameState == "SUCCESS")
		{			
			GameLoop.level++;

			//Show level count
			Levelboard.levelboardState = "VISIBLEBEGIN";		
			
			//Show poster
			GameLoop.gameState = "LEVELSTARTBEGIN";		
		}
		
		// The success branch has already changed gameState, so both branches never run on one
		// press.
		if(GameLoop.gameState == "GAMEOVER")
		{
			GameLoop.level = 1;
			GameLoop.score = 0;
			GameLoop.lives = 3;
			GameLoop.livesText.text = string.Empty + GameLoop.lives;
		
			//Show level count
			Levelboard.levelboardState = "VISIBLEBEGIN";		
		}
		
		GameLoop.ResetLevel();		
		GameLoop.youHaveFailed.active = false;
		GameLoop.nextLevel.active = false;
		// Set after ResetLevel, so any state it leaves is overwritten.
		GameLoop.gameState = "LEVELSTARTBEGIN";
	}
	public void OnMouseCancel()
	{		
	}
}
