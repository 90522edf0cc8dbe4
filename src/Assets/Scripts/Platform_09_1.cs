/*
 * Moves the object endlessly between two local positions, easing x and y together with Lerp once
 * per fixed step. smoothTime scales each step's Lerp fraction, grows every step so the motion
 * speeds up, and is reset before each leg.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Platform_09_1 : MonoBehaviour{
	
	private float smoothTime;
	
		
	public Platform_09_1(){
		smoothTime=0.01f;
	}
	
	public IEnumerator move_platform(){
		while(true) {
		// The target -2.752 lies just past the exit threshold so that x, which Lerp only
		// approaches, can cross it; y may stop short of 30.
		while( transform.localPosition.x> 2.75f*-1) {
    		
    		transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, (2.752f* -1),Time.deltaTime*smoothTime), transform.localPosition.y, transform.localPosition.z);;
    		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 30,Time.deltaTime*smoothTime), transform.localPosition.z);;
     		
    		smoothTime=smoothTime+Time.deltaTime;
    		yield return new WaitForFixedUpdate();
		   }
		   smoothTime=0.01f;
		   
		   while( transform.localPosition.x< 0.03f*-1) {
    		
    		transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, (0.029f* -1),Time.deltaTime*smoothTime), transform.localPosition.y, transform.localPosition.z);
    		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 32.572f,Time.deltaTime*smoothTime), transform.localPosition.z);
     		
    		smoothTime=smoothTime+Time.deltaTime;
    		yield return new WaitForFixedUpdate();
		   }
		  
		   smoothTime=0.01f;
		}
	}
	
	
	
	
	/// <summary>
	/// Runs move_platform, which never ends.
	/// </summary>
	public IEnumerator Main(){
		yield return StartCoroutine("move_platform");
	}
}
