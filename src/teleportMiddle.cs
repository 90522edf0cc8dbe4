/*
 * Turns the object 60 degrees a second about its own x axis.
 */
using System;
using UnityEngine;

[Serializable]
public class teleport_Spin_MIddle : MonoBehaviour {
	void Update () {
		transform.Rotate(Time.deltaTime*60, 0f, 0f);
	}
}
