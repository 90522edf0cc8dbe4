/*
 * Spins the object about positive z at 20 degrees per second each physics step.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Platform_03 : MonoBehaviour{
	public Platform_03(){}
	public void FixedUpdate (){
		this.transform.Rotate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * 20);
	}
	public void Main(){}
}
