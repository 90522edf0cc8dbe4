/*
 * Shows one of eleven environments, chosen by the shared integer GameManager.env_choice, and lets
 * arrow buttons step through them. Start and OnMouseUp use the same steps: switch off every
 * background object and light, then for the chosen number set the preview texture, turn on the
 * matching background and light, and pick the skybox. OnMouseUp also changes the number first,
 * wrapping it within 1 to 11. Afterwards it sends a swap message to each active car object and
 * stores the choice in PlayerPrefs.
 */
using System;
using UnityEngine;
using Boo;

[Serializable]
public class change_env_model : MonoBehaviour {
	/// <summary>
	/// The eleven env textures, back objects and lights are paired by their number, so env3, back3
	/// and light3 all belong to choice 3; all three sets and both switches must grow together.
	/// </summary>
	public Texture2D env1;
	public Texture2D env2;
	public Texture2D env3;
	public Texture2D env4;
	public Texture2D env5;
	public Texture2D env6;
	public Texture2D env7;
	public Texture2D env8;
	public Texture2D env9;
	public Texture2D env10;
	public Texture2D env11;
	public GUITexture env_gui;
	public GameObject back1;
	public GameObject back2;
	public GameObject back3;
	public GameObject back4;
	public GameObject back5;
	public GameObject back6;
	public GameObject back7;
	public GameObject back8;
	public GameObject back9;
	public GameObject back10;
	public GameObject back11;
	public Light light1;
	public Light light2;
	public Light light3;
	public Light light4;
	public Light light5;
	public Light light6;
	public Light light7;
	public Light light8;
	public Light light9;
	public Light light10;
	public Light light11;
	/// <summary>
	/// sboxDay is used for every choice except 10, which gets sboxNight.
	/// </summary>
	public Material sboxDay;
	public Material sboxNight;
	public Transform time_time;
	public Transform time_left;
	public Transform time_right;
	/// <summary>
	/// Each of these car objects that is active when the choice changes gets a swap message.
	/// </summary>
	public GameObject carGO1;
	public GameObject carGO2;
	public GameObject carGO3;
	public GameObject carGO4;
	public GameObject carGO5;
	public GameObject carGO6;
	public GameObject carGO7;
	public GameObject carGO8;
	public GameObject carGO9;
	
	// Use this for initialization
	public void  Start (){
	// Everything is switched off first so that only the chosen background and light are on
	// afterwards; a choice outside 1 to 11 matches no case, so all stay off and the preview
	// texture and skybox are left as they were.
	back1.SetActiveRecursively(false);
	back2.SetActiveRecursively(false);
	back3.SetActiveRecursively(false);
	back4.SetActiveRecursively(false);
	back5.SetActiveRecursively(false);
	back6.SetActiveRecursively(false);
	back7.SetActiveRecursively(false);
	back8.SetActiveRecursively(false);
	back9.SetActiveRecursively(false);
	back10.SetActiveRecursively(false);
	back11.SetActiveRecursively(false);
	
	light1.enabled = false;
	light2.enabled = false;
	light3.enabled = false;
	light4.enabled = false;
	light5.enabled = false;
	light6.enabled = false;
	light7.enabled = false;
	light8.enabled = false;
	light9.enabled = false;
	light10.enabled = false;
	light11.enabled = false;

	
	
	
	int selected_ENV = GameManager.env_choice;
	switch( selected_ENV ) {
	case 1: 
		env_gui.texture = env1;
		back1.SetActiveRecursively(true);
		light1.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 2:
		env_gui.texture = env2;
		back2.SetActiveRecursively(true);
		light2.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 3:
		env_gui.texture = env3;
		back3.SetActiveRecursively(true);
		light3.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 4:
		env_gui.texture = env4;
		back4.SetActiveRecursively(true);
		light4.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 5:
		env_gui.texture = env5;
		back5.SetActiveRecursively(true);
		light5.enabled = true;;
		RenderSettings.skybox = sboxDay;
		break;
	case 6:
		env_gui.texture = env6;
		back6.SetActiveRecursively(true);
		light6.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 7:
		env_gui.texture = env7;
		back7.SetActiveRecursively(true);
		light7.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 8:
		env_gui.texture = env8;
		back8.SetActiveRecursively(true);
		light8.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 9:
		env_gui.texture = env9;
		back9.SetActiveRecursively(true);
		light9.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 10:
		env_gui.texture = env10;
		back10.SetActiveRecursively(true);
		light10.enabled = true;
		// Choice 10 is the only case that uses the night skybox.
		RenderSettings.skybox = sboxNight;
		break;
	case 11:
		env_gui.texture = env11;
		back11.SetActiveRecursively(true);
		light11.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	
	
	}
	}
	
	
	public void  OnMouseUp (){
	// Clicks do nothing at all while GameManager.opt_gameoptions is set.
	if (!GameManager.opt_gameoptions){
	// Both arrow buttons use this script, and the name of its own guiTexture sets the direction;
	// any other name leaves the choice unchanged but still runs the refresh, broadcast and save
	// below.
	if (this.guiTexture.name == "env_left"){
	GameManager.env_choice--;
	}
	
	if (this.guiTexture.name == "env_right"){
	GameManager.env_choice++;
	}
	
	
	// The choice wraps around: stepping left from 1 gives 0, which becomes 11, and stepping right
	// from 11 gives 12, which becomes 1.
	if (GameManager.env_choice < 1){GameManager.env_choice = 11;}
	if (GameManager.env_choice > 11){GameManager.env_choice = 1;}
	
	
	
	
	
	// The reset and selection here match Start, so the scene shows the new choice right away.
	back1.SetActiveRecursively(false);
	back2.SetActiveRecursively(false);
	back3.SetActiveRecursively(false);
	back4.SetActiveRecursively(false);
	back5.SetActiveRecursively(false);
	back6.SetActiveRecursively(false);
	back7.SetActiveRecursively(false);
	back8.SetActiveRecursively(false);
	back9.SetActiveRecursively(false);
	back10.SetActiveRecursively(false);
	back11.SetActiveRecursively(false);
	
	light1.enabled =false;
	light2.enabled =false;
	light3.enabled =false;
	light4.enabled =false;
	light5.enabled =false;
	light6.enabled =false;
	light7.enabled =false;
	light8.enabled =false;
	light9.enabled =false;
	light10.enabled =false;
	light11.enabled =false;
	

	
	
	int selected_ENV = GameManager.env_choice;
	switch( selected_ENV ) {
	case 1: 
		env_gui.texture = env1;
		back1.SetActiveRecursively(true);
		light1.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 2:
		env_gui.texture = env2;
		back2.SetActiveRecursively(true);
		light2.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 3:
		env_gui.texture = env3;
		back3.SetActiveRecursively(true);
		light3.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 4:
		env_gui.texture = env4;
		back4.SetActiveRecursively(true);
		light4.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 5:
		env_gui.texture = env5;
		back5.SetActiveRecursively(true);
		light5.enabled = true;;
		RenderSettings.skybox = sboxDay;
		break;
	case 6:
		env_gui.texture = env6;
		back6.SetActiveRecursively(true);
		light6.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 7:
		env_gui.texture = env7;
		back7.SetActiveRecursively(true);
		light7.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 8:
		env_gui.texture = env8;
		back8.SetActiveRecursively(true);
		light8.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 9:
		env_gui.texture = env9;
		back9.SetActiveRecursively(true);
		light9.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	case 10:
		env_gui.texture = env10;
		back10.SetActiveRecursively(true);
		light10.enabled = true;
		RenderSettings.skybox = sboxNight;
		break;
	case 11:
		env_gui.texture = env11;
		back11.SetActiveRecursively(true);
		light11.enabled = true;
		RenderSettings.skybox = sboxDay;
		break;
	
	
	}
	
	// The swap message goes to the car object and its children; inactive cars are skipped.
	if (carGO1.active == true){ carGO1.BroadcastMessage("swap");}
	if (carGO2.active == true){ carGO2.BroadcastMessage("swap");}
	if (carGO3.active == true){ carGO3.BroadcastMessage("swap");}
	if (carGO4.active == true){ carGO4.BroadcastMessage("swap");}
	if (carGO5.active == true){ carGO5.BroadcastMessage("swap");}
	if (carGO6.active == true){ carGO6.BroadcastMessage("swap");}
	if (carGO7.active == true){ carGO7.BroadcastMessage("swap");}
	if (carGO8.active == true){ carGO8.BroadcastMessage("swap");}
	if (carGO9.active == true){ carGO9.BroadcastMessage("swap");}

	
	// The wrapped choice is stored in PlayerPrefs under the key env_choice.
	PlayerPrefs.SetInt("env_choice", GameManager.env_choice);
	}
	}
}
