/*
 * Holds one static key shared by all fields, naming which field may currently receive typing.
 */
using UnityEngine;

[System.Serializable]
public class Typing : MonoBehaviour {
	 static public string whichField=string.Empty;
	 
		public static void  GotTypingFocus(object which)
		{
		
			whichField=(string)which;
		}
		
	/// <summary>
	/// Returns true only when the caller's key equals the stored focus key.
	/// </summary>
	public static bool  CanIType(object me)
	{
			if(object.Equals(me, whichField))
				return true;
			else
				return false;
		
	}
	
	public static void ClearTypingFocus()
	{
		whichField=null;
	}
}
