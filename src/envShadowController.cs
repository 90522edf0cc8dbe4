/*
 * Sets this renderer's shadow flags from the night-time and environment-shadow options at start.
 * On low-spec it switches every material to the built-in "Diffuse" shader. If night-time is on but
 * the hardware lacks shadow support, it changes each material's blue channel.
 */
using System;
[Serializable]
public class envShadowController : UnityEngine.MonoBehaviour
{
	public void  Start (){
		// Night-time optimisation overrides the environment-shadows option, and only this branch
		// turns receiveShadows off.
		if (GameManager.opt_nighttimeoptimum && GameManager.opt_nighttime != 0){
			renderer.castShadows = false;
			renderer.receiveShadows = false;
		}else			if (GameManager.opt_environmentshadows){
				renderer.castShadows = true;
			}else{
				renderer.castShadows = false;
			}
		if (GameManager.opt_lowspec){
			for (var a = 0; a < renderer.materials.Length; a ++){
				renderer.materials[a].shader = UnityEngine.Shader.Find("Diffuse") ;
			}
		}
		if (GameManager.opt_nighttime != 0 && !UnityEngine.SystemInfo.supportsShadows){
			for (var z = 0; z < renderer.materials.Length; z ++){
				// Color is a struct, so it is read, edited and written back. Only blue is set, to
				// 0.3, and red, green and alpha keep their values.
				var color = renderer.materials[z].color;
				color.b = 0.3f;
				renderer.materials[z].color = color ;
			}
		}
	}
	
	public void  Main (){
	}
	
}
