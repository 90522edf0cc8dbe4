/*
 * Works like the four-wheel setup but with three wheel colliders: on Start, each of them stops
 * colliding with this object's collider.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class CarWheelColliderSetupTrike : MonoBehaviour
{
	public Collider w_FL;
	public Collider w_FR;
	public Collider w_M;
	public void Start()
	{
		Physics.IgnoreCollision(w_FL.collider, collider);
		Physics.IgnoreCollision(w_FR.collider, collider);
		Physics.IgnoreCollision(w_M.collider, collider);
	}
	public void Main()
	{
	}
}
