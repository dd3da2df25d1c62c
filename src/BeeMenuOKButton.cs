/*
 * On release, closes the menuboard and starts the next round. After a win it raises the level and
 * hides the next-level text; after game over it restores level 1, score 0 and three lives. Both
 * paths slide the board from y 0 down to -200, request the level banner and then call ResetLevel.
 */
using UnityEngine;

public class BeeMenuOKButton : MonoBehaviour {
	public virtual void OnMouseDown() {
	}
	
	public virtual void OnMouseUp() {
		Vector3 vec;
		
		if(BeeGameLoop.gameState == "SUCCESS") {
			BeeGameLoop.level = BeeGameLoop.level + 1;
			
			vec = BeeGameLoop.menuboard.transform.position;
			vec.y = 0;
			BeeGameLoop.menuboard.transform.position = vec;

			iTween.MoveBy(BeeGameLoop.menuboard, iTween.Hash("y", -200, "time", 1, "easetype", iTween.EaseType.spring));
			BeeGameLoop.nextLevel.active = false;
			BeeLevelboard.levelboardState = "VISIBLEBEGIN";
		}
		
		if(BeeGameLoop.gameState == "GAMEOVER") {
			BeeGameLoop.level = 1;
			BeeGameLoop.score = 0;
			BeeGameLoop.lives = 3;
			BeeGameLoop.livesText.text = "" + BeeGameLoop.lives;
			
			vec = BeeGameLoop.menuboard.transform.position;
			vec.y = 0;
			BeeGameLoop.menuboard.transform.position = vec;			

			iTween.MoveBy(BeeGameLoop.menuboard, iTween.Hash("y", -200, "time", 1, "easetype", iTween.EaseType.spring));
			BeeGameLoop.gameOver.active = false;
			BeeLevelboard.levelboardState = "VISIBLEBEGIN";
		}
		
		BeeGameLoop.ResetLevel();
	}
		
	public virtual void OnMouseCancel() {
	}	
}
