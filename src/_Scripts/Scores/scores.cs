/*
 * When clicked while GameManager.opt_gameoptions is false, waits for the versionGUI fade-out
 * coroutine to finish, then loads the _Demo scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scores : MonoBehaviour {
	
	private GameObject versionG;
	public void Start() {
		versionG = GameObject.Find("versionGUI");
	}
		
	public IEnumerator OnMouseUp()
	{	
		if(!GameManager.opt_gameoptions) {
			yield return ((versionGUI)versionG.GetComponent("versionGUI")).doFader("OUT");

			Application.LoadLevel("_Demo");
		}
		
		yield break;
	}
}
