/*
 * On release, toggles MIMainLoop.pageNum between 1 and 2; any other value is left as is.
 */
using UnityEngine;

public class MINextPageButton : MonoBehaviour {
	
	public void OnMouseDown()
	{			
	} 
	public void OnMouseUp()
	{		
		switch(MIMainLoop.pageNum)
		{
			case 1:
				MIMainLoop.pageNum = 2;	
				break;
			case 2:
				MIMainLoop.pageNum = 1;	
				break;
		}	
	}
	public void OnMouseCancel()
	{		
	}
}
