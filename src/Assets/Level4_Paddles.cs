/*
 * Any trigger entry plays the root animation and raises the paddles flag, which Level4_Collider
 * consumes and clears.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using System;

[Serializable]
public class Level4_Paddles : MonoBehaviour{

	public bool  paddles;
	public Level4_Paddles(){
		this.paddles = false;	}
	public void OnTriggerEnter (UnityEngine.Collider other){
		this.transform.root.animation.Play();
		this.paddles = true;
	}
	public void Main(){}
}
