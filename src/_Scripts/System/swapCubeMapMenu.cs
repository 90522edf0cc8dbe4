/*
 * Replaces this object's material with one of ten assigned materials chosen by the environment
 * setting, then downgrades to a diffuse shader in low-spec mode.
 */
using UnityEngine;

[System.Serializable]
public class swapCubeMapMenu : MonoBehaviour {
	public Material cube1;
	public Material cube2;
	public Material cube3;
	public Material cube4;
	public Material cube5;
	public Material cube6;
	public Material cube7;
	public Material cube8;
	public Material cube9;
	public Material cube10;
	
	public  void Start()
	{
		swap();
	}
	
	public void swap()
	{
		var envChoice=GameManager.env_choice;
		
		// A choice outside 1 to 10 leaves the current material unchanged.
		if(envChoice== 1)
			renderer.material= cube1;
		else if(envChoice== 2)
			renderer.material= cube2;
		else if(envChoice== 3)
			renderer.material= cube3;
		else if(envChoice== 4)
			renderer.material= cube4;
		else if(envChoice== 5)
			renderer.material= cube5;
		else if(envChoice== 6)
			renderer.material= cube6;
		else if(envChoice== 7)
			renderer.material= cube7;
		else if(envChoice== 8)
			renderer.material= cube8;
		else if(envChoice== 9)
			renderer.material= cube9;
		else if(envChoice== 10)
			renderer.material= cube10;
	
		
		// Runs after the material swap so that the shader change applies to the newly chosen
		// material.
		if(GameManager.opt_lowspec)
		{
			renderer.material.shader=Shader.Find("Diffuse");
		}
	
	}
}
