/*
 * Loads _Title when the stored userid passes DHS.GetMac against the hardware address from SetupHS;
 * otherwise, including an empty userid, it loads _Register.
 */
using UnityEngine;

[System.Serializable]
public class CheckHS : MonoBehaviour {
	public static void DoCheckHS()
	{
		var mycode = PlayerPrefs.GetString("userid");
		// GetMac uses only the length of this string.
		var sc="[mac]";

		if(mycode != string.Empty)
		{
			if(DHS.GetMac(mycode,SetupHS.SetUpTheHS(),sc)!=0)
				Application.LoadLevel("_Title");
			else
			{
				Debug.Log("get mac busted");
				Application.LoadLevel("_Register");
			}
		}
		else
		{	
			Debug.Log("ah oh");
			Application.LoadLevel("_Register");
		}
	
	}
}
