/*
 * Turns the object 10 degrees a second, negatively, about its own x axis.
 */
using System;
using UnityEngine;

[Serializable]
public class teleport_Spin_Arrows : MonoBehaviour {
	
	void Update () {
		transform.Rotate(Time.deltaTime*-1*10, 0f, 0f);
	}
}
