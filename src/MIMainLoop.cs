/*
 * Shows one of two pages of fixed text on the Instructions text mesh, chosen by the static pageNum
 * that the next-page button toggles; Update rewrites the text every frame, so a change to pageNum
 * shows on the next frame.
 */
using UnityEngine;

public class MIMainLoop : MonoBehaviour {

	private GameObject instructions;
	private TextMesh instructionsText;
	
	public static int pageNum;
	
	public void Start ()
	{
		instructions = GameObject.Find ("Instructions");
		instructionsText = (TextMesh)instructions.GetComponent(typeof(TextMesh));		
		
		// Each scene start opens on the first page, even if pageNum held another value from
		// earlier.
		pageNum = 1;
	}
	
	public void Update ()
	{
		// Values other than 1 or 2 leave whatever text was last set.
		switch(pageNum)
		{
			// Page one: a title page with author, rights notice and publisher details.
			case 1:
				instructionsText.text = "Painless Pre-Algebra" +
				"\n\nBy Jane Doe" +
				"\n\n© Copyright 2011 by Dalnotec's Educational Series, Inc." + 
				"\n\nAll rights reserved." +
				"\nNo part of this work may be reproduced or distributed in any form or by" + 
				"\nany means without the written permission of the copyright owner." +
				"\n\nAll inquiries should be addressed to:" +  
				"\nDalnotec's Educational Series" +  
				"\n100 Main Street" +  
				"\nSpringfield, ST 00000" +  
				"\nwww.publisher.example" +  
				"\n\nISBN (Print Edition): 978-0-7641-4588-9" +  
				"\ndISBN: 978-0-7641-9966-0";
				break;

			// Page two: leading blank lines push the filler body text below the top of the mesh.
			case 2:
				instructionsText.text = "\n\n\n\n" +
				"Lorem ipsum dolor sit amet, consectetur adipiscing elit. Nam dictum" +  
				"\nscelerisque nibh, vel auctor metus scelerisque id. Nam quis felis vel" +  
				"\nlibero bibendum sollicitudin. Integer pellentesque, tortor vitae tincidunt" +  
				"\nvestibulum, nisl enim dictum tortor, tristique suscipit diam magna in lacus." +  
				"\nUt blandit tincidunt orci quis blandit. Mauris vel pharetra ante. Mauris" +  
				"\nconsequat vestibulum volutpat. Donec pulvinar dapibus mauris, ac" +  
				"\ndapibus eros mollis congue. Ut lobortis est nec lacus eleifend at tempor" +
				"\nenim faucibus. Nullam ligula nibh, accumsan in auctor et, adipiscing ac" +  
				"\nlorem. Donec nec magna nec justo tempor vestibulum. ";
				break;				
		}
	}
}
