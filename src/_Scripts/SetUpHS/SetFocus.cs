/*
 * Clicking a text box gives typing focus to this box's key, clears its placeholder prompt, and
 * highlights it while dimming the other box.
 */
using UnityEngine;

[System.Serializable]
public class SetFocus : MonoBehaviour {
	
	public string who=string.Empty;
	public Transform textbox_mine ;
	public Transform textbox_other ;
	public Texture2D text_box_on;
	public Texture2D text_box_off;
	
	public Transform textbox;
	
	
	public void OnMouseDown()
	{
		Typing.GotTypingFocus(who);

		if(textbox.guiText.text.IndexOf("Click here to enter ") > -1)
			textbox.guiText.text=string.Empty;

		textbox_mine.guiTexture.texture=text_box_on;
		textbox_other.guiTexture.texture=text_box_off;
	}
}
