/*
 * Fades the title screen in from black while fetching a remote version string, then shows a
 * download button when that string differs from the local version.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class versionGUI : MonoBehaviour {
	public GUISkin mySkin;
	private bool download=false;
	private float fader=1.0f;
	private string ver = string.Empty;
	public IEnumerator Start()
	{
		  // Start a download of the given URL
		var www =new WWW ( "http://games.example/checkversion.asp?game=2" );
		StartCoroutine_Auto( doFader("IN"));
   
		// Wait for download to complete
		yield return www;
		
		// If the request fails, the button stays hidden.
		if(www.error == null)
		{
			if (www.data == GameManager.version || www.data=="N/A")
			{	
				download=false;
			}
			else
			{
				
				download=true;
				ver=www.data;
			}
		}
		
		www=null;
		// This is set whether or not the request succeeded.
		GameManager.scores_saved=true;
		yield break;
	}
	
	public void OnGUI()
	{
		GUI.skin = mySkin;
		if(download)
		{
			if(GUI.Button(new Rect(Screen.width - 250, Screen.height - 40,250,20), "New version (v"+ver+") - Click to download","title"))
			{
				
				// While the game-options flag is set, the click does nothing.
				if(!GameManager.opt_gameoptions)
				{
					Application.OpenURL("http://games.example/login.aspx");
				}

			}
		}
        	GUI.Label(new Rect(Screen.width - 250, Screen.height - 20,250,20), "StuntMANIA!jnr v"+GameManager.version +" - 2008 Quamelin Pty Ltd","title");

		  // The black box is drawn with alpha equal to fader, so 1 is fully black and 0 skips
		  // drawing.
		  if(fader>0.0f)
			{	
				var colr = GUI.color;
				colr.a=fader;
				GUI.color=colr;
				GUI.Box(new Rect(0,0, Screen.width,Screen.height),"","black");
			}

	}
	
		public IEnumerator doFader(string dir)
	{
		if(dir == "IN")
		{
			fader=1.0f;
			while (fader > 0)
			{
				// Fader drops two units per second, so a full fade takes about half a second.
				fader-= Time.deltaTime*2;
				yield return null;
			}

			fader=0.0f;
		}
		else if(dir == "OUT")
		{
			fader =0.0f;
			while (fader < 1)
			{
				fader+= Time.deltaTime*2;
				yield return null;
			}

			fader=1.0f;
		}
		
		yield break;
	}
}
