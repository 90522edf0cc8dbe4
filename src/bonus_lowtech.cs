/*
 * Shows or hides this object at start, depending on the low-spec option and on whether its name
 * contains "icon", "LOW" or "box". Names containing "LOW" are shown only in low-spec mode; "icon"
 * and "box" names are shown only outside it.
 */
using System;
[Serializable]
public class bonus_lowtech : UnityEngine.MonoBehaviour
{
	public void  Start (){
		if (GameManager.opt_lowspec){
			if (GetComponent("Transform").name.IndexOf("icon") > -1){
				gameObject.active = false;
			}
			if (GetComponent("Transform").name.IndexOf("LOW") > -1){
				gameObject.active = true;
			}
			// Checked after "LOW", so a name containing both "LOW" and "box" ends up hidden in
			// low-spec mode. A name matching none of the three keeps its current state.
			if (GetComponent("Transform").name.IndexOf("box") > -1){
				gameObject.active = false;
			}
		}else{
			if (GetComponent("Transform").name.IndexOf("icon") > -1){
				gameObject.active = true;
			}
			if (GetComponent("Transform").name.IndexOf("LOW") > -1){
				gameObject.active = false;
			}
			if (GetComponent("Transform").name.IndexOf("box") > -1){
				gameObject.active = true;
			}
		}
	}
	
	public void  Main (){
	}
	
}
