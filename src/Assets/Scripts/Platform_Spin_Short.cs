/*
 * Replays the object's animation after random pauses unless it is still playing.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Platform_Spin_Short : MonoBehaviour{
	

	
	public IEnumerator move_platform(){
		while(true) {
    	// Integer Random.Range excludes its maximum, so waits are 1 to 7 seconds.
    	yield return new WaitForSeconds(Random.Range(1,8));
    	if(!animation.isPlaying)
       	animation.Play();
		}

	}

	public IEnumerator Main(){
		yield return StartCoroutine("move_platform");
	}
}
