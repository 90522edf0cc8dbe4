/*
 * On a click, unless the game options are open, runs versionGUI's fade-out and then loads the
 * _Quit scene.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[Serializable]
public class quitscreen : MonoBehaviour {
	private GameObject versionG;
	
	void Start () {
		versionG = GameObject.Find("versionGUI");
	}

	public IEnumerator OnMouseUp() {
		if(!GameManager.opt_gameoptions) {
			yield return ((versionGUI)versionG.GetComponent("versionGUI")).doFader("OUT");
			Application.LoadLevel("_Quit");
		}
	}
}
