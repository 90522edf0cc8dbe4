/*
 * Runs a once-per-frame loop that toggles global listener volume when the ToggleSound button is
 * released: any positive volume mutes, zero restores 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class audioAdjuster : MonoBehaviour
{
	
	public void  Start (){
		StartCoroutine(VolToggle());
	}
	
	public IEnumerator VolToggle (){
		while (true) {
			yield return 0;
			if (Input.GetButtonUp("ToggleSound"))
				if (AudioListener.volume>0)
					AudioListener.volume = 0;
				else
					AudioListener.volume= 1;
		}
	}
	
	public void  Main (){
	}
}
