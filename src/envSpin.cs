/*
 * Turns the object slowly, 2 degrees a second, about its own up axis.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_envSpin : MonoBehaviour {
	void Update () {
		transform.Rotate(Vector3.up * Time.deltaTime * 2f);
	}
}
