/*
 * Swaps the object's GUI texture between two images as the mouse enters and leaves it.
 */
using UnityEngine;

[System.Serializable]
public class ButtonStates : MonoBehaviour {
	public Texture normal;
	public Texture over;
	
	public void OnMouseEnter()
	{
		guiTexture.texture=over;
	}
	
	public void OnMouseExit()
	{
		guiTexture.texture=normal;
	}
}
