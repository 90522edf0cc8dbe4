/*
 * Keeps a power-up icon hidden off the right edge until something activates it, then slides it in,
 * fades it toward half opacity and removes this script.
 */
using UnityEngine;
[System.Serializable]
public class powerupManager : MonoBehaviour {
	void Start () {
		transform.gameObject.SetActiveRecursively(false);
		var position = transform.position;
		position.x = 1.1f;
		transform.position = position;
		var color = transform.guiTexture.color;
		color.a = 0.0f;
		transform.guiTexture.color = color;
	}
	
	void Update () {
		if (transform.gameObject.active) {
			if (transform.position.x>0.055f) {
				// Lerp only approaches 0.05, so the 0.055 threshold is what ends the slide.
				// Destroy(this) removes just this component and leaves the icon on screen.
				var newX = Mathf.Lerp(transform.position.x, 0.05f, Time.deltaTime*5.0f);
				var position = transform.position;
				position.x = newX;
				transform.position = position;
				var newAlpha = Mathf.Lerp(transform.guiTexture.color.a, 0.5f, Time.deltaTime*2.5f);
				var color = transform.guiTexture.color;
				color.a = newAlpha;
				transform.guiTexture.color = color;
			} else {
				Destroy(this);
			}
		}
	}
}
