/*
 * Destroys its object once the emitter has exceeded 400 particles and then dropped below 10.
 */
using UnityEngine;

[System.Serializable]
public class bonus_particles : MonoBehaviour
{
	private bool  done = false;
	
	public void  Update (){
		if (transform.particleEmitter.particleCount>400)
			done=true;
			
		if (transform.particleEmitter.particleCount<10 && done)
			Destroy(transform.gameObject);
	}
	
	public void  Main (){}
}
