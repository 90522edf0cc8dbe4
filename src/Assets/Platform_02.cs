/*
 * Spins the object about z the opposite way at 17 degrees per second, each physics step.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Platform_02 : MonoBehaviour{
	public Platform_02(){}
	public void FixedUpdate (){
		this.transform.Rotate(new Vector3(0, 0, -1) * UnityEngine.Time.deltaTime * 17);
	}
	public void Main(){}
}
