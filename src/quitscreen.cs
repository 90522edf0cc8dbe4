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
			yield return UnityRuntimeServices.Invoke(versionG.GetComponent("versionGUI"), "doFader", new object[] { "OUT" }, typeof(MonoBehaviour));
			Application.LoadLevel("_Quit");
		}
	}
}
