/*
 * On click, hands typing focus to the field named by who, clears the "Click here to enter" prompt
 * if it is present, and swaps the two textbox textures so the clicked box shows as active.
 */
using UnityEngine;

[System.Serializable]
public class SetFocusAndType : MonoBehaviour {
	
	public string who=string.Empty;
	public string message=string.Empty;
	public Transform textbox_mine ;
	public Transform textbox_other ;
	public Texture2D text_box_on;
	public Texture2D text_box_off;

	private bool startTyping=false;
	public void OnMouseDown()
	{
		
		Typing.GotTypingFocus(who);
		
		if(guiText.text.IndexOf("Click here to enter ") > -1)
			guiText.text=string.Empty;

		textbox_mine.guiTexture.texture=text_box_on;
		textbox_other.guiTexture.texture=text_box_off;

	}
}
