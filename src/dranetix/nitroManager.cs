/*
 * Spends and refills the shared GameManager.nitroTime gauge every frame and shows the matching
 * gauge image.
 */
using UnityEngine;
[System.Serializable]
public class nitroManager : MonoBehaviour {

	public Texture2D[] nitro;
	
	void Start () {
		GameManager.nitroEnabled=false;                
	}
	
	void Update () {
		if (GameManager.nitroEnabled) {
			if (GameManager.nitroTime>0.0f) {
				if (Input.GetButton("nitro")) {
					// Holding the button drains 20 units per second at boost 2.5. Released, the
					// gauge refills at 2 per second, or at 1 once empty, adding only while it is
					// below 50.
					GameManager.nitroTime -= Time.deltaTime*20;
					GameManager.nitro=2.5f;
				} else {
					if (GameManager.nitroTime<50.0f) GameManager.nitroTime += Time.deltaTime*2;
					GameManager.nitro=1.0f;
				}       
			} else {
				if (GameManager.nitroTime<50.0f) GameManager.nitroTime += Time.deltaTime;
				GameManager.nitro=1.0f;
			}
			// The whole part of the gauge picks the frame, so 12.7 shows nitro[12].
			var v = (int)GameManager.nitroTime;
			if (v<0) v += nitro.Length;
			transform.guiTexture.texture = nitro[v];
		}
	}
}
