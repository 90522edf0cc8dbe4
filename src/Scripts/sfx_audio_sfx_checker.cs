/*
 * On Awake, with an AudioSource present and effects allowed, plays it if idle, otherwise stops it.
 */
using UnityEngine;

[System.Serializable]
public class audio_sfx_checker : MonoBehaviour
{

	public void  Awake (){

		
		   if (audio && GameManager.instance.can_sfx()){
				if(!audio.isPlaying)	
					audio.Play();
				else if (audio.isPlaying)
					audio.Stop();
			}
		
	}
	
			

	public void  Main (){
	}
}
