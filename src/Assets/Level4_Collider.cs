/*
 * Launches a body hitting this collider once per arming: while the linked Level4_Paddles flag is
 * set, it gets z velocity -20 and y velocity 10.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Level4_Collider : MonoBehaviour{

	public Level4_Paddles  padd;
	public Level4_Collider(){}
	public void OnCollisionEnter (UnityEngine.Collision collision){
		if (padd.paddles) {
			int force = -20;
			Vector3 velocity = collision.transform.root.rigidbody.velocity;
			velocity.z = force;
			collision.transform.root.rigidbody.velocity = velocity;
			int launch = 10;
			// Re-reading velocity keeps the z change just applied when y is set.
			velocity = collision.transform.root.rigidbody.velocity;
			velocity.y = launch;
			collision.transform.root.rigidbody.velocity = velocity;
				// Clearing the flag stops later hits from launching until the paddles are
				// triggered again.
				padd.paddles = false;
		}
	}
	public void Main(){}
}
