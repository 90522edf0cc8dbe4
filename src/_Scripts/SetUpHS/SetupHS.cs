/*
 * Returns the machine's hardware address as text, parsed from command output. On macOS it comes
 * from the en0 ether line of ifconfig, on Windows players from the first PhysicalAddress in
 * ipconfig /all, and on other platforms the result is null. CheckHS passes the result to
 * DHS.GetMac.
 */
using UnityEngine;

[System.Serializable]
public class SetupHS : MonoBehaviour {
	
	
	public static object SetUpTheHS()
	{
		object macCmd=null;
		string checkMac;
		
		string[] macArr;
		
		var checkMacStr="";
		
		var index=99;

		
		string thisy;
		object realMac=null;
		var hst="";
		int isis;
		
		if(Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor) 
		{
			macCmd=HSQuery.shell("ifconfig","en0 ether"); 

			macArr = macCmd.ToString().Split("\n"[0]);
			
			for (var i=0; i < macArr.Length; i++)
			{
				if(macArr[i].IndexOf("ether") > -1)
					index=i;
			}
			
			checkMacStr=macArr[index].Trim();
			checkMac=checkMacStr.Replace(":", "-");	
			// Skipping 6 characters drops the "ether " label, which leaves only the address.
			thisy=checkMac.Substring(6);
			realMac=thisy;
		}
		else if(Application.platform == RuntimePlatform.WindowsPlayer) 
		{
			var isfull=Screen.fullScreen;
			var hres=Screen.height;
			var wres=Screen.width;
			
			macCmd=HSQuery.shell("ipconfig","/all");

			thisy=macCmd.ToString().Replace(" ", "");
			thisy=thisy.Replace("\t", "");
			
			// Removing spaces, tabs and dots turns the label into "PhysicalAddress:" followed
			// directly by the address.
			thisy=thisy.Replace(".", "");
			
			hst=thisy;
			
			isis = hst.IndexOf("PhysicalAddress");
			// "PhysicalAddress" is 15 characters and the colon adds 1, so the offset is 16; the 17
			// characters taken after it hold six two-digit groups and five dashes.
			isis+=13+3;
			hst=hst.Substring(isis,17);
			
			if(isfull)
					Screen.SetResolution(wres,hres,true); 
					
			realMac=hst;
		}
			
		return realMac;
	}

}
