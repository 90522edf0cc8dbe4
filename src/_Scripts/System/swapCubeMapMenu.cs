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
		var toof=GameManager.env_choice;
		
		if(toof== 1)
			renderer.material= cube1;
		else if(toof== 2)
			renderer.material= cube2;
		else if(toof== 3)
			renderer.material= cube3;
		else if(toof== 4)
			renderer.material= cube4;
		else if(toof== 5)
			renderer.material= cube5;
		else if(toof== 6)
			renderer.material= cube6;
		else if(toof== 7)
			renderer.material= cube7;
		else if(toof== 8)
			renderer.material= cube8;
		else if(toof== 9)
			renderer.material= cube9;
		else if(toof== 10)
			renderer.material= cube10;
	
		
		if(GameManager.opt_lowspec)
		{
			renderer.material.shader=Shader.Find("Diffuse");
		}
	
	}
}
