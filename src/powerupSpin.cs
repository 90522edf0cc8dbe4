/*
 * Turns the object 80 degrees a second about its own up axis.
 */
using System;
using UnityEngine;

[Serializable]
public class powerup_spin : MonoBehaviour {
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime * 80f);
	}
}
