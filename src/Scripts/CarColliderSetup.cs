/*
 * At start, stops physics collisions between this object's collider and the collider of the object
 * named camera_Main.
 */
using System;
using UnityEngine;

[Serializable]
public class CarColliderSetup : MonoBehaviour {
	public void Start () {
		var camMain = GameObject.Find("camera_Main");
		// Find returns null when no active object has that name, so this check guards the collider
		// access.
		if (camMain) Physics.IgnoreCollision(camMain.collider, collider);
		else Debug.Log("camMain Not Found Yet!");
	}
	
	public void Main () {}
}
