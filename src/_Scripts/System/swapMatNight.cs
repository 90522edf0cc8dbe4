/*
 * Uses the night material when the night-time option is 1, and the day material for any other
 * value.
 */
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
	var nightTime=GameManager.opt_nighttime;
		
		if(nightTime == 0)
			renderer.material= day;
		else if(nightTime == 1)
			renderer.material= night;
		else
			renderer.material= day;
	
	}
}
