/*
 * On click, fades the version display out, then turns on the options view and fades GameManager
 * and the version display back in together.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class options : MonoBehaviour {

	GameObject versionG;

	void Start () {
		versionG=GameObject.Find("versionGUI");
	}
	
	IEnumerator OnMouseUp () {
		if (!GameManager.opt_gameoptions) {
			yield return ((versionGUI)versionG.GetComponent("versionGUI")).doFader("OUT");
			GameManager.opt_gameoptions=true;
			GameManager.instance.StartCoroutine(GameManager.instance.doFader("IN"));
            StartCoroutine(((versionGUI)versionG.GetComponent("versionGUI")).doFader("IN"));
		}
        yield return null;
	}
}
