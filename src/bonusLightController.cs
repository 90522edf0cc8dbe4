/*
 * At scene start, shows this object only when bonus lights are enabled and low-spec mode is off.
 */
using System;
[Serializable]
public class bonusLightController : UnityEngine.MonoBehaviour
{
	public void  Start (){
		if (GameManager.opt_lowspec){
			gameObject.active = false;
		}else if (GameManager.opt_bonuslights){
			gameObject.active = true;
		}else{
			gameObject.active = false;
		}
	}
	
	public void  Main (){
	}
	
}
