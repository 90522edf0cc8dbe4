/*
 * Puts the puncher at a fixed position on start; anything entering its trigger plays the root
 * animation and gets z velocity -50, while move_puncher shifts it along local z.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Level4_Punch : MonoBehaviour{

	private bool  punching;
	public Level4_Punch(){
		this.punching = false;	}
	public void Start (){
		this.transform.position = new Vector3(26.43706f * -1, 6.104779f * -1, 52.62513f);	}
	public void OnTriggerEnter (UnityEngine.Collider other){
		this.transform.root.animation.Play();
		int force = -50;
		Vector3 velocity = other.transform.root.rigidbody.velocity;
		velocity.z = force;
		other.transform.root.rigidbody.velocity = velocity;
	}
	public void move_puncher (object m){
		Vector3 localPosition = this.transform.localPosition;
		// m is untyped, so the subtraction is resolved at run time before being unboxed to a
		// float.
		localPosition.z = RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Subtraction", this.transform.localPosition.z, m));
		this.transform.localPosition = localPosition;
	}
	public void Main(){}
}
