/*
 * Slides the object along local z between about -22.1 and 0, easing with a Lerp whose fraction
 * grows every fixed step, and pauses three seconds at each end before smoothTime is reset for the
 * next leg.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Platform_10 : MonoBehaviour{
	
	private float smoothTime;
	
		
	public Platform_10(){
		smoothTime=0.01f;
	}
	
	public IEnumerator move_platform(){
		while(true) {
		while( transform.localPosition.z> 22.09f*-1) {
    		
    		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Mathf.Lerp(transform.localPosition.z, (22.1f* -1),Time.deltaTime*smoothTime));;
     		
    		smoothTime=smoothTime+Time.deltaTime;
    		yield return new WaitForFixedUpdate();
		   }
		   
		   yield return new WaitForSeconds(3);
		   smoothTime=0.01f;
		   
		   // The target 0.01 lies just past 0 so that z, which Lerp only approaches, can end the
		   // leg.
		   while( transform.localPosition.z< 0) {
    		
    		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, Mathf.Lerp(transform.localPosition.z,0.01f,Time.deltaTime*smoothTime));
     		
    		smoothTime=smoothTime+Time.deltaTime;
    		yield return new WaitForFixedUpdate();
		   }
		  
		  yield return new WaitForSeconds(3);
		   smoothTime=0.01f;
		}
	}
	
	
	
	
	public IEnumerator Main(){
		yield return StartCoroutine("move_platform");
	}
}
