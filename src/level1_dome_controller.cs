/*
 * Swaps dome variants by name at start. An object whose name contains "Solid" is active only in
 * low-spec mode, and every other object is active only outside it.
 */
using System;
[Serializable]
public class level1_dome_controller : UnityEngine.MonoBehaviour
{
	public void  Start (){
		if (GameManager.opt_lowspec){
			if (GetComponent("Transform").name.IndexOf("Solid") > -1){
				gameObject.active = true;
			}else{
				gameObject.active = false;
			}
		}else{
			if (GetComponent("Transform").name.IndexOf("Solid") > -1){
				gameObject.active = false;
			}else{
				gameObject.active = true;
			}
		}
	}
	
	public void  Main (){
	}
	
}
