/*
 * Spins the object about z at 31 degrees per second, each physics step.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Platform_01 : MonoBehaviour{
	public Platform_01(){}
	public void FixedUpdate (){
		this.transform.Rotate(new Vector3(0, 0, 1) * UnityEngine.Time.deltaTime * 31);
	}
	public void Main(){}
}
