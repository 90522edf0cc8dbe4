/*
 * Keeps a child graphic aligned with another wheel's transform, slightly offset along z, and
 * briefly emits wheel particles each time the global wheelie counter rises.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Wheel_Truck_Middle : MonoBehaviour
{
	public Transform wheel_to_match;
	private Transform graphic;
    /// <summary>
    /// Last seen GameManager.Wheelie; starting at 0, any increase triggers one particle burst.
    /// </summary>
    private int oldWheelie= 0;	
	public void  Update (){
		
		graphic.localPosition = wheel_to_match.transform.localPosition;
		Vector3 localPos = graphic.localPosition;
		localPos.z =   wheel_to_match.transform.localPosition.z+ 0.05f;
		graphic.localPosition = localPos;
		graphic.transform.rotation =  wheel_to_match.transform.rotation;
		
		if (GameManager.Wheelie > oldWheelie)
		{
			oldWheelie= GameManager.Wheelie;
			StartCoroutine(wheelieParticles());
		}		
	}
	
	public IEnumerator wheelieParticles ()
	{
				graphic.Find("CarPartiles_Wheels").particleEmitter.emit=true;
				yield return new WaitForSeconds(0.4f);
				graphic.Find("CarPartiles_Wheels").particleEmitter.emit=false;
		yield return null;
	}
	
	
	public void  Main (){
			// graphic is assigned only here, so Update needs Main to have run first.
			graphic = transform.FindChild("Graphic");
		}
}
