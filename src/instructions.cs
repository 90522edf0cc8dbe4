/*
 * Leaves the menu for the _Instructions scene on click. Unless GameManager.opt_gameoptions is set,
 * it yields the result of versionGUI's doFader("OUT") and then loads that scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Instructions : MonoBehaviour
{
	private GameObject versionG;
	public void Start()
	{
		versionG = GameObject.Find("versionGUI");
	}
	public IEnumerator OnMouseUp()
	{
		if (GameManager.opt_gameoptions)
		{
		}
		else
		{
			yield return ((versionGUI)versionG.GetComponent("versionGUI")).doFader("OUT");
			Application.LoadLevel("_Instructions");
		}
		yield break;
	}
	public void Main()
	{
	}
}
