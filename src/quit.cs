/*
 * Fades a full-screen black box away when the scene starts. When this object is clicked, it fades
 * the box back in and then quits the application.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class quit : MonoBehaviour {
	
	public GUISkin mySkin;
	private float fader;
	
	/// <summary>
	/// Starting at 1 keeps the screen black until the fade-in runs.
	/// </summary>
	public quit () {
		fader = 1f;
	}

	void Start () {
		StartCoroutine(doFader("IN"));
	}
	
	public IEnumerator doFader (string dir) {
		if(dir == "IN") {
			fader = 1f;
			// At 2 per second each fade takes about half a second.
			while(fader > 0f) {
				fader -= Time.deltaTime*2;
				yield return null;
			}
		}
		if(dir == "OUT") {
			fader = 0f;
			while(fader < 1f) {
				fader += Time.deltaTime*2;
				yield return null;
			}
			Application.Quit();
		}
	}
	
	void OnGUI() {
		GUI.skin = mySkin;
		if(fader > 0f) {
			Color myColor = GUI.color;
			myColor.a = fader;
			GUI.color = myColor;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
		}
	}
	
	void OnMouseUp() {
		StartCoroutine(doFader("OUT"));
	}
}
