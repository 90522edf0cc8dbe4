using UnityEngine;

[System.Serializable]
public class swapMatNight : MonoBehaviour {
	public Material day;
		public Material night;
	
		public  void Start()
	{
		swap();
	}
	public void swap()
	{
	var toof=GameManager.opt_nighttime;
		
		if(toof == 0)
			renderer.material= day;
		else if(toof == 1)
			renderer.material= night;
		else
			renderer.material= day;
	
	}
}
