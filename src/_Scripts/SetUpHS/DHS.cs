/*
 * Checks a dash-separated registration code against a hardware address by decoding the code into
 * characters and comparing the result with the address after its dashes are removed. Rev and Rpad
 * are string helpers.
 */
using UnityEngine;

[System.Serializable]
public class DHS : MonoBehaviour {

		public static int GetMac(object ser, object ma, object email) {

		var savedger = ser.ToString().Length;
		var namel = email.ToString().Length;
		
		var ma2 = (ma.ToString().Replace("-", ""));
		
		// Codes shorter than 46 or longer than 61 characters fail before any parsing.
		if ((savedger<46) || (savedger >61))
			return 0;
		else
		{
			var carr="";
			string[] arr;
			arr = ser.ToString().Split("-"[0]);
			
			for (var i = 0; i < arr.Length; i++)
			{
				// Each group is reversed, parsed and reduced by the length of the third argument;
				// for example "501" gives 105, and 105 minus 5 gives 'd'.
				var m10 = int.Parse((Rev(arr[i])));
				carr+=(System.Convert.ToChar(m10-namel));
			}
			
			var thisone="";
			string revc;
			// This needs at least 12 decoded characters; the first two six-character halves are
			// swapped and then reversed as a whole.
			thisone=carr.Substring(6,6)+carr.Substring(0,6);

			revc=Rev(thisone);
			
			if (revc==ma2)
				return 1;
				else
				return 0;
		}


		
		}
		
		
		
		public static string Rev(object txtt)
	{
		string ret="";
	for (var i=txtt.ToString().Length-1; i>=0; i--)
	{
		ret+=txtt.ToString().Substring(i,1);


	}
	return ret;
	}
	
		public static string Rpad(object txtt, object numm)
	{
		string ret="";
		var txtlen=txtt.ToString().Length;
		var mex=System.Convert.ToInt32(numm)-txtlen;
		
		for(var i=0; i<mex; i++)
			ret+="0";
		
		ret+=txtt;
		
		return ret;
	}
}
