/*
 * Turns this object and its children off when real shadows or low-spec mode is on. Otherwise it
 * turns them on if render textures are supported.
 */
using System;
[Serializable]
public class fakeShadowController : UnityEngine.MonoBehaviour
{
	public void  Start (){
		if (GameManager.opt_realshadows){
			gameObject.SetActiveRecursively( false );
		}else if (GameManager.opt_lowspec){
			gameObject.SetActiveRecursively( false );
		}else if (UnityEngine.SystemInfo.supportsRenderTextures){
			gameObject.SetActiveRecursively( true );
		}
	}
	
	public void  Main (){
	}
	
}
