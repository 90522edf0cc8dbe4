/*
 * Logs each collider this object hits, with the time of the hit.
 */
using UnityEngine;

[System.Serializable]
public class WheelAI : MonoBehaviour
{
	public void  OnCollisionEnter ( Collision collision  ){
		Debug.Log("wheel hit: "+collision.collider.name +  "   "+Time.time);
	}

	public void  Main (){}
}
