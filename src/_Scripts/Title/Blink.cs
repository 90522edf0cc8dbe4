/*
 * Acts as a blinking placeholder cursor: while textToWatch is empty, it pulses this GUIText's
 * color between color1 and color2. A key press stops the pulse. When textToWatch is empty again,
 * the text resets to "i" or "|" and pulsing resumes. FlashRed tints the text red for a given
 * number of seconds, then white.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Blink : MonoBehaviour {

	public GUIText textToWatch;
	public Color color1;
	public Color color2;
	public float speed=1.0f;
	public bool useOther=false;
	
	private bool direction=false;
	private float timer = 0.0f;
	
	private bool stopBlinking=false;
	
	public  void Start()
	{
		// Existing text means the field is already filled, so blinking starts off.
		if(textToWatch.text != string.Empty)
			stopBlinking=true;
	}
	
	public void Update()
	{
		if(!stopBlinking)
		{
			if(Input.anyKey)
			{
				stopBlinking=true;
			}
			else
			{	FadeInFadeOut();	}
		}
		else if(textToWatch.text == string.Empty)
		{
			if(useOther)
			{
				guiText.text="i";
				stopBlinking=false;
			}
			else
			{
				guiText.text="|";
				stopBlinking=false;
			}
		}
		
	}

	public IEnumerator FlashRed(object t)
	{	
		guiText.material.color=Color.red;
		yield return new WaitForSeconds( System.Convert.ToSingle(t) );
		guiText.material.color=Color.white;
		yield break;
	}
	
		
	public void FadeInFadeOut()
	{
		// timer sweeps up to 1 and back down to 0; a speed of 1 gives one second each way. Any
		// overshoot past 0 or 1 within a frame is clamped by Lerp.
		if (direction ==false)
			timer += Time.deltaTime * speed;
		else
			timer -= Time.deltaTime * speed;
		

		if (timer >= 1)
			direction = true;
			
		if (timer <= 0)
			direction = false;
		
		guiText.material.color = Color.Lerp(color1, color2, timer);
	
	}
}
