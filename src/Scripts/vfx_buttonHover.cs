/*
 * Swaps the GUI texture to hover while the mouse is over it and restores the original on exit;
 * both swaps are skipped while game options are open.
 */
using UnityEngine;

[System.Serializable]
public class buttonHover : MonoBehaviour
{
	public  Texture hover;
	private Texture norm;

	public void  Start (){
		norm = guiTexture.texture;
	}
	
	public void  OnMouseOver (){
		if (!GameManager.opt_gameoptions)
			guiTexture.texture = hover;
	}

	
	public void  OnMouseExit (){
		if (!GameManager.opt_gameoptions)	
			guiTexture.texture = norm;
	}
	
	public void  Main (){
	}
}
