/*
 * At start, activates this object and all its children only for a nonzero night-time option, then
 * forces per-vertex lighting when forced lights are on.
 */
using System;
[Serializable]
public class nighttimeController : UnityEngine.MonoBehaviour
{
	public void  Start (){
		if (GameManager.opt_nighttime != 0){
			transform.gameObject.SetActiveRecursively( true );
		}else{
			transform.gameObject.SetActiveRecursively( false );
		}
		if (GameManager.opt_forcelights){
			light.renderMode = UnityEngine.LightRenderMode.ForceVertex;
		}
	}
	
	public void  Main (){
	}
	
}
