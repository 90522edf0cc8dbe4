/*
 * On mouse down, opens the game's website in the browser unless GameManager.opt_gameoptions is
 * set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class LoadWebsite : MonoBehaviour
{
	public void OnMouseDown()
	{
		if (!GameManager.opt_gameoptions)
		{
			Application.OpenURL("http://games.maker.example/");
		}
	}
	public void Main()
	{
	}
}
