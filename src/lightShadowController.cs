/*
 * At start, gives this light soft shadows only when real shadows are on, and forces per-vertex
 * rendering under forced lights or low-spec mode.
 */
using System;
[Serializable]
public class lightShadowController : UnityEngine.MonoBehaviour
{
	public void  Start (){
		if (GameManager.opt_realshadows){
			light.shadows = UnityEngine.LightShadows.Soft;
		}else{
			light.shadows = UnityEngine.LightShadows.None;
		}
		// When neither flag is set, the render mode is left as it was.
		if (GameManager.opt_forcelights || GameManager.opt_lowspec){
			light.renderMode = UnityEngine.LightRenderMode.ForceVertex;
		}
	}
	
	public void  Main (){
	}
	
}
