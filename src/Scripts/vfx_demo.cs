/*
 * Shows two buttons over a black overlay that fades out on start; one button fades the overlay
 * back in and loads the title scene, the other opens a web page.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class demo : MonoBehaviour
{
	public GUISkin mySkin;
	private float fader = 1;
	
	public void  Start (){
        StartCoroutine(doFader("IN"));
	}


	public IEnumerator  doFader ( string dir  ){
		if (dir=="IN")
		{
			fader =1;
			while (fader>0){
				// A rate of 2 per second makes each fade last about half a second.
				fader = fader - Time.deltaTime*2;
				yield return null;
			}
		}
		else if (dir=="OUT")
		{
			fader=0;
			while (fader<1){
				fader = fader + Time.deltaTime*2;
				yield return null;
			}
			Application.LoadLevel("_title");
		}
	}

	public void  OnGUI (){
		GUI.skin = mySkin;
		
		if (GUI.Button(new Rect(50,Screen.height-40,170,30), "Just play the Demo", "SM_BUTTON"))
            StartCoroutine(doFader("OUT"));
    
        if (GUI.Button(new Rect(250,Screen.height-40,300,30), "This game rock's!  Where can I buy it?", "SM_BUTTON"))
			Application.OpenURL("http://games.example/stuntmania.aspx");
			
		// The overlay's opacity follows fader, and it is drawn only while fader is positive.
		if (fader > 0)
		{
			Color guiColor = GUI.color;
			guiColor.a = fader;
			GUI.color = guiColor;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
		}
	}
	
	
	public void  Main (){}
}
