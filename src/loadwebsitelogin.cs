/*
 * At start, fetches the server's version string and shows a download prompt in this object's
 * guiText when it differs from GameManager.version. A click opens the login page unless
 * GameManager.opt_gameoptions is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class LoadWebsiteLogin : MonoBehaviour
{
	public IEnumerator Start()
	{
		WWW www = new WWW("http://games.maker.example/checkversion.asp?game=2");
		yield return www;
		if (www.error != null)
		{
			guiText.text = string.Empty;
		}
		else
		{
			// A reply of "N/A" counts as a match and also clears the label; so does a request
			// error.
			if (www.data == GameManager.version || www.data == "N/A")
			{
				guiText.text = string.Empty;
			}
			else
			{
				guiText.text = "New version available - Click here to download";
			}
		}
		www = null;
		yield break;
	}
	public void OnMouseDown()
	{
		if (!GameManager.opt_gameoptions)
		{
			Application.OpenURL("http://games.maker.example/login.aspx");
		}
	}
	public void Main()
	{
	}
}
