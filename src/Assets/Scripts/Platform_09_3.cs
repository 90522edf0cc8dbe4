/*
 * Moves the object endlessly between two local positions, easing x and y with Lerp once per fixed
 * step; smoothTime scales the Lerp fraction, grows each step and is reset before each leg.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Platform_09_3 : MonoBehaviour{
	
	private float smoothTime;
	
		
	public Platform_09_3(){
		smoothTime=0.01f;
	}
	
	public IEnumerator move_platform(){
		while(true) {
		while( transform.localPosition.x> 1.319f*-1) {
    		
    		transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, (1.32f* -1),Time.deltaTime*smoothTime), transform.localPosition.y, transform.localPosition.z);;
    		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 9.278f,Time.deltaTime*smoothTime), transform.localPosition.z);;
     		
    		// Growing by half of deltaTime makes this platform speed up more slowly; at deltaTime
    		// 0.02 the fraction rises from 0.0002 to 0.0004 after one step.
    		smoothTime=smoothTime+Time.deltaTime/2;
    		yield return new WaitForFixedUpdate();
		   }
		   smoothTime=0.01f;
		   
		   // The leg ends on x alone, so y may stop short of 27.76.
		   while( transform.localPosition.x< 17.26f) {
    		
    		transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x,17.27f,Time.deltaTime*smoothTime), transform.localPosition.y, transform.localPosition.z);
    		transform.localPosition = new Vector3(transform.localPosition.x, Mathf.Lerp(transform.localPosition.y, 27.76f,Time.deltaTime*smoothTime), transform.localPosition.z);
     		
    		smoothTime=smoothTime+Time.deltaTime/2;
    		yield return new WaitForFixedUpdate();
		   }
		  
		   smoothTime=0.01f;
		}
	}
	
	
	
	
	
	public IEnumerator Main(){
		yield return StartCoroutine("move_platform");
	}
}
