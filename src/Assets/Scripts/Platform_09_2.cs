/*
 * Moves this heavy rigidbody endlessly between two local positions, easing x and y with Lerp once
 * per fixed step, with a growing smoothTime that is reset before each leg acting as a speed-up
 * factor.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Platform_09_2 : MonoBehaviour{
	
	private float smoothTime;
	
	public void Awake(){
		// A huge mass means other rigidbodies barely push it; this needs a Rigidbody component on
		// the object.
		rigidbody.mass=10000000;
	}
	
	
	public Platform_09_2(){
		smoothTime=0.01f;
	}
	
	public IEnumerator move_platform(){
		while(true) {
		while( transform.localPosition.x> 4.479f*-1) {
    		
    		transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, (4.48f* -1),Time.deltaTime*smoothTime), transform.localPosition.y, transform.localPosition.z);;
    		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 22.17f,Time.deltaTime*smoothTime), transform.localPosition.z);;
     		
    		smoothTime=smoothTime+Time.deltaTime;
    		yield return new WaitForFixedUpdate();
		   }
		   smoothTime=0.01f;
		   
		   // Exit thresholds sit just short of each target because Lerp never quite reaches its
		   // target, so each leg ends once x passes them.
		   while( transform.localPosition.x< 0.339f) {
    		
    		transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, 0.34f,Time.deltaTime*smoothTime), transform.localPosition.y, transform.localPosition.z);
    		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 26.99f,Time.deltaTime*smoothTime), transform.localPosition.z);
     		
    		smoothTime=smoothTime+Time.deltaTime;
    		yield return new WaitForFixedUpdate();
		   }
		  
		   smoothTime=0.01f;
		}
	}
	
	
	
	
	public IEnumerator Main(){
		yield return StartCoroutine("move_platform");
	}
}
