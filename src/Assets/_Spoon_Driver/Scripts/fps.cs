using System;
using UnityEngine;
using Boo;

[Serializable]
public class fps : MonoBehaviour {
	// Attach this to make a frames/second indicator.
	//
	// It calculates frames/second over each updateInterval,
	// so the display does not keep changing wildly.
	//
	// It is also fairly accurate at very low FPS counts (<10).
	// We do this not by simply counting frames per interval, but
	// by accumulating FPS for each frame. This way we end up with
	// correct overall FPS even if the interval renders something like
	// 5.5 frames.
	
	public float updateInterval = 0.5f;
	
	private float accum = 0;
	private int frames = 0;
	private float timeleft; 
	
	public void  Start (){
	timeleft = updateInterval;  
	
	}
	
	public void  Update (){
	if (!GameManager.pausing){
	timeleft -= Time.deltaTime;
	accum += Time.timeScale/Time.deltaTime;
	++frames;
	
	// Interval ended - update FPS text and start new interval
	if( timeleft <= 0.0 ){
	// display no fractional digits (f0 format)
	GameManager.fps = "FPS: " + Mathf.Clamp(accum/frames,0,200).ToString("f0");
	timeleft = updateInterval;
	accum = 0.0f;
	frames = 0;
	}
	}
	}
}
