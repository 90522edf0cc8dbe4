/*
 * Shows car1 or car2 on car_gui depending on GameManager.opt_nighttime, first at Start and again
 * after each click. Clicking the GUITexture named "time_left" or "time_right" steps that value
 * down or up, wraps it within 0..1, redraws and saves it, unless GameManager.opt_gameoptions is
 * set.
 */
using System;
using UnityEngine;
using Boo;

[Serializable]
public class change_time : MonoBehaviour {
	public Texture2D car1;
	public Texture2D car2;
	public GUITexture car_gui;
	public Transform time_time;
	public Transform time_left;
	public Transform time_right;
	
	// Use this for initialization
	public void  Start (){
	
	int selected_TIME = GameManager.opt_nighttime;
	switch( selected_TIME ) {
	case 0: 
		car_gui.texture = car1;
		break;
	case 1:
		car_gui.texture = car2;
		break;
	}
	}
	
	
	public void  OnMouseUp (){
	if (!GameManager.opt_gameoptions){
	if (this.guiTexture.name == "time_left"){
	GameManager.opt_nighttime--;
		
	}
	
	if (this.guiTexture.name == "time_right"){
	GameManager.opt_nighttime++;
	
	}
	
	
	// Wraps both ways: 0 stepped down gives -1 and becomes 1, and 1 stepped up gives 2 and becomes
	// 0.
	if (GameManager.opt_nighttime < 0){GameManager.opt_nighttime = 1;}
	if (GameManager.opt_nighttime > 1){GameManager.opt_nighttime = 0;}

	
	int selected_TIME = GameManager.opt_nighttime;
	switch( selected_TIME ) {
	case 0: 
		car_gui.texture = car1;
		break;
	case 1:
		car_gui.texture = car2;
		break;
	}
	
	

	
	// Saves the choice under the "opt_nighttime" key so it outlasts the session.
	PlayerPrefs.SetInt("opt_nighttime", GameManager.opt_nighttime);
	}
	}
}
