/*
 * Turns the object 25 degrees a second about its own up axis, keeping the rotation in
 * GameManager.car_spin.
 */
using System;
using UnityEngine;

[Serializable]
public class menu_carSpin : MonoBehaviour {
	
	void Update() {
		transform.rotation = GameManager.car_spin;
		transform.Rotate(Vector3.up * Time.deltaTime * 25f);
		GameManager.car_spin = transform.rotation;
	}
}
