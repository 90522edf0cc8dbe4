/*
 * On start, sets this object's reflection: a plain diffuse shader in low-spec mode, otherwise a
 * cubemap taken from a scene list or from the game status object.
 */
using UnityEngine;

[System.Serializable]
public class swapCubeMap : MonoBehaviour {
	
	
	public void Start()
	{
		swap();
	}
	
	public void swap()
	{
			if(GameManager.opt_lowspec)
			{
				renderer.material.shader=Shader.Find("Diffuse");
			}
			else if(Application.loadedLevelName.IndexOf("itle") > -1)
			{
				cubeMapList cmL= (cubeMapList)GameObject.Find("cubeMapList").GetComponent("cubeMapList");
				// The environment choice is one-based, so choice 1 reads list entry 0.
				renderer.material.SetTexture("_Cube", cmL.cubeMaps[GameManager.env_choice-1]);
				
			}
			else
			{
				
				gameTimer gTimer = (gameTimer)GameObject.Find("GameStatus").GetComponent("gameTimer");
				renderer.material.SetTexture("_Cube", gTimer.myCubeMap);
			}
	}
}
