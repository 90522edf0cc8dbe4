/*
 * Shows one of ten environment choices as a pair of textures, env_gui for the preview and back_gui
 * for the background. The pair is picked by the shared GameManager.env_choice value, which runs
 * from 1 to 10. Start applies the stored choice. A click on env_left or env_right steps the choice
 * down or up with wraparound, applies the new pair, sends "swap" to whichever car objects are
 * active and saves the choice in PlayerPrefs. Clicks do nothing while GameManager.opt_gameoptions
 * is true.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class change_env : MonoBehaviour
{
	/// <summary>
	/// envN and backN form the pair shown when env_choice equals N.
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
	public GUITexture env_gui;
	public Texture2D back1;
	public Texture2D back2;
	public Texture2D back3;
	public Texture2D back4;
	public Texture2D back5;
	public Texture2D back6;
	public Texture2D back7;
	public Texture2D back8;
	public Texture2D back9;
	public Texture2D back10;
	public GUITexture back_gui;
	public Transform time_time;
	public Transform time_left;
	public Transform time_right;
	/// <summary>
	/// Car objects checked on each click; only the active ones receive "swap".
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
	public void Start()
	{
		// No car is hidden or shown here, so a value outside 1 to 10 leaves both textures as they
		// were.
		int env_index = GameManager.env_choice;
		if (env_index == 1)
		{
			env_gui.texture = env1;
			back_gui.texture = back1;
		}
		else if (env_index == 2)
		{
			env_gui.texture = env2;
			back_gui.texture = back2;
		}
		else if (env_index == 3)
		{
			env_gui.texture = env3;
			back_gui.texture = back3;
		}
		else if (env_index == 4)
		{
			env_gui.texture = env4;
			back_gui.texture = back4;
		}
		else if (env_index == 5)
		{
			env_gui.texture = env5;
			back_gui.texture = back5;
		}
		else if (env_index == 6)
		{
			env_gui.texture = env6;
			back_gui.texture = back6;
		}
		else if (env_index == 7)
		{
			env_gui.texture = env7;
			back_gui.texture = back7;
		}
		else if (env_index == 8)
		{
			env_gui.texture = env8;
			back_gui.texture = back8;
		}
		else if (env_index == 9)
		{
			env_gui.texture = env9;
			back_gui.texture = back9;
		}
		else if (env_index == 10)
		{
			env_gui.texture = env10;
			back_gui.texture = back10;
		}
	}
	public void OnMouseUp()
	{
		int env_index = 0;
		if (GameManager.opt_gameoptions)
		{
		}
		else
		{
			// Any other object name leaves env_choice unchanged, though it is still reapplied and
			// saved below.
			if ((guiTexture.name == "env_left"))
			{
				GameManager.env_choice = GameManager.env_choice - 1;
			}
			if ((guiTexture.name == "env_right"))
			{
				GameManager.env_choice = GameManager.env_choice + 1;
			}
			// Wraparound example: from 1, env_left gives 0, which becomes 10; from 10, env_right
			// gives 11, which becomes 1.
			if (GameManager.env_choice < 1)
			{
				GameManager.env_choice = 10;
			}
			if (GameManager.env_choice > 10)
			{
				GameManager.env_choice = 1;
			}
			env_index = GameManager.env_choice;
			if (env_index == 1)
			{
				env_gui.texture = env1;
				back_gui.texture = back1;
			}
			else if (env_index == 2)
			{
				env_gui.texture = env2;
				back_gui.texture = back2;
			}
			else if (env_index == 3)
			{
				env_gui.texture = env3;
				back_gui.texture = back3;
			}
			else if (env_index == 4)
			{
				env_gui.texture = env4;
				back_gui.texture = back4;
			}
			else if (env_index == 5)
			{
				env_gui.texture = env5;
				back_gui.texture = back5;
			}
			else if (env_index == 6)
			{
				env_gui.texture = env6;
				back_gui.texture = back6;
			}
			else if (env_index == 7)
			{
				env_gui.texture = env7;
				back_gui.texture = back7;
			}
			else if (env_index == 8)
			{
				env_gui.texture = env8;
				back_gui.texture = back8;
			}
			else if (env_index == 9)
			{
				env_gui.texture = env9;
				back_gui.texture = back9;
			}
			else if (env_index == 10)
			{
				env_gui.texture = env10;
				back_gui.texture = back10;
			}
			// No car is switched on or off here. Each car that is active gets the message, so
			// several would be notified if several were active.
			if (carGO1.active)
			{
				carGO1.BroadcastMessage("swap");
			}
			if (carGO2.active)
			{
				carGO2.BroadcastMessage("swap");
			}
			if (carGO3.active)
			{
				carGO3.BroadcastMessage("swap");
			}
			if (carGO4.active)
			{
				carGO4.BroadcastMessage("swap");
			}
			if (carGO5.active)
			{
				carGO5.BroadcastMessage("swap");
			}
			if (carGO6.active)
			{
				carGO6.BroadcastMessage("swap");
			}
			if (carGO7.active)
			{
				carGO7.BroadcastMessage("swap");
			}
			if (carGO8.active)
			{
				carGO8.BroadcastMessage("swap");
			}
			if (carGO9.active)
			{
				carGO9.BroadcastMessage("swap");
			}
			// Saved under its own PlayerPrefs key, env_choice, separate from car_choice.
			PlayerPrefs.SetInt("env_choice", GameManager.env_choice);
		}
	}
	public void Main()
	{
	}
}
