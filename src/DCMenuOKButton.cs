/*
 * Handles the OK press on the menu board: advances or fully resets the run depending on the game
 * state, then DCGameLoop.ResetLevel hides the board and resumes play.
 */
using UnityEngine;

public class DCMenuOKButton : MonoBehaviour {
	
	public void OnMouseDown()
	{			
	} 
	public void OnMouseUp()
	{		
		if(DCGameLoop.gameState == "SUCCESS")
		{			
			DCGameLoop.level++;

			//Show level count
			DCLevelboard.levelboardState = "VISIBLEBEGIN";		
		}
		
		if(DCGameLoop.gameState == "GAMEOVER")
		{
			DCGameLoop.level = 1;
			DCGameLoop.score = 0;
			DCGameLoop.lives = 3;
			DCGameLoop.livesText.text = string.Empty + DCGameLoop.lives;
		
			//Show level count
			DCLevelboard.levelboardState = "VISIBLEBEGIN";		
		}
		
		DCGameLoop.ResetLevel();	
	}
	public void OnMouseCancel()
	{		
	}
}
