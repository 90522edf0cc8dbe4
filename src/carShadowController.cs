/*
 * Sets this renderer's shadow casting and receiving from the game options when the object starts.
 */
using System;
[Serializable]
public class carShadowController : UnityEngine.MonoBehaviour
{
	public void  Start (){
		// The night-time optimisation turns off both shadow flags, but only when the night-time
		// option is nonzero.
		if (GameManager.opt_nighttimeoptimum && GameManager.opt_nighttime != 0){
			renderer.receiveShadows = false;
			renderer.castShadows = false;
		}else if (GameManager.opt_realshadows){
			renderer.castShadows = true;
			// Receiving shadows additionally requires environment shadows.
			if (GameManager.opt_environmentshadows){
				renderer.receiveShadows = true;
			}else{
				renderer.receiveShadows = false;
			}
		}else{
			renderer.castShadows = false;
			renderer.receiveShadows = false;
		}
	}
	
	public void  Main (){
	}
	
}
