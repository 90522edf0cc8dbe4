/*
 * Shows one of nine car objects and its preview texture, picked by the shared
 * GameManager.car_choice value, which runs from 1 to 9. Start hides every car, then shows the
 * chosen one and sets car_gui's texture. A click on an object named car_left or car_right steps
 * the choice down or up with wraparound. It then repeats the hide-then-show step, sends "swap" to
 * the shown car's hierarchy and stores the choice in PlayerPrefs. Clicks are ignored while
 * GameManager.opt_gameoptions is true.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class change_car : MonoBehaviour
{
	/// <summary>
	/// carN is the texture shown when car_choice equals N.
	/// </summary>
	public Texture2D car1;
	public Texture2D car2;
	public Texture2D car3;
	public Texture2D car4;
	public Texture2D car5;
	public Texture2D car6;
	public Texture2D car7;
	public Texture2D car8;
	public Texture2D car9;
	/// <summary>
	/// carGON pairs with carN and is the one object left active when car_choice equals N.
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
	public GUITexture car_gui;
	public void Start()
	{
		carGO1.SetActiveRecursively(false);
		carGO2.SetActiveRecursively(false);
		carGO3.SetActiveRecursively(false);
		carGO4.SetActiveRecursively(false);
		carGO5.SetActiveRecursively(false);
		carGO6.SetActiveRecursively(false);
		carGO7.SetActiveRecursively(false);
		carGO8.SetActiveRecursively(false);
		carGO9.SetActiveRecursively(false);
		// A value outside 1 to 9 matches no branch, so all nine cars stay hidden and the texture
		// keeps its previous value.
		int car_index = GameManager.car_choice;
		if (car_index == 1)
		{
			car_gui.texture = car1;
			carGO1.SetActiveRecursively(true);
		}
		else if (car_index == 2)
		{
			car_gui.texture = car2;
			carGO2.SetActiveRecursively(true);
		}
		else if (car_index == 3)
		{
			car_gui.texture = car3;
			carGO3.SetActiveRecursively(true);
		}
		else if (car_index == 4)
		{
			car_gui.texture = car4;
			carGO4.SetActiveRecursively(true);
		}
		else if (car_index == 5)
		{
			car_gui.texture = car5;
			carGO5.SetActiveRecursively(true);
		}
		else if (car_index == 6)
		{
			car_gui.texture = car6;
			carGO6.SetActiveRecursively(true);
		}
		else if (car_index == 7)
		{
			car_gui.texture = car7;
			carGO7.SetActiveRecursively(true);
		}
		else if (car_index == 8)
		{
			car_gui.texture = car8;
			carGO8.SetActiveRecursively(true);
		}
		else if (car_index == 9)
		{
			car_gui.texture = car9;
			carGO9.SetActiveRecursively(true);
		}
	}
	public void OnMouseUp()
	{
		int car_index = 0;
		if (GameManager.opt_gameoptions)
		{
		}
		else
		{
			// The name of this object's own GUITexture sets the direction. Any other name leaves
			// the choice unchanged, but it is still reapplied and saved below.
			if ((guiTexture.name == "car_left"))
			{
				GameManager.car_choice = GameManager.car_choice - 1;
			}
			if ((guiTexture.name == "car_right"))
			{
				GameManager.car_choice = GameManager.car_choice + 1;
			}
			// Wraparound example: from 1, car_left gives 0, which becomes 9; from 9, car_right
			// gives 10, which becomes 1.
			if (GameManager.car_choice < 1)
			{
				GameManager.car_choice = 9;
			}
			if (GameManager.car_choice > 9)
			{
				GameManager.car_choice = 1;
			}
			// After the wrap the choice is always in 1 to 9, so hiding everything first leaves
			// exactly one car active once the matching branch runs.
			carGO1.SetActiveRecursively(false);
			carGO2.SetActiveRecursively(false);
			carGO3.SetActiveRecursively(false);
			carGO4.SetActiveRecursively(false);
			carGO5.SetActiveRecursively(false);
			carGO6.SetActiveRecursively(false);
			carGO7.SetActiveRecursively(false);
			carGO8.SetActiveRecursively(false);
			carGO9.SetActiveRecursively(false);
			car_index = GameManager.car_choice;
			if (car_index == 1)
			{
				car_gui.texture = car1;
				carGO1.SetActiveRecursively(true);
				// The message is sent after activation, so it reaches the newly shown car's
				// components.
				carGO1.BroadcastMessage("swap");
			}
			else if (car_index == 2)
			{
				car_gui.texture = car2;
				carGO2.SetActiveRecursively(true);
				carGO2.BroadcastMessage("swap");
			}
			else if (car_index == 3)
			{
				car_gui.texture = car3;
				carGO3.SetActiveRecursively(true);
				carGO3.BroadcastMessage("swap");
			}
			else if (car_index == 4)
			{
				car_gui.texture = car4;
				carGO4.SetActiveRecursively(true);
				carGO4.BroadcastMessage("swap");
			}
			else if (car_index == 5)
			{
				car_gui.texture = car5;
				carGO5.SetActiveRecursively(true);
				carGO5.BroadcastMessage("swap");
			}
			else if (car_index == 6)
			{
				car_gui.texture = car6;
				carGO6.SetActiveRecursively(true);
				carGO6.BroadcastMessage("swap");
			}
			else if (car_index == 7)
			{
				car_gui.texture = car7;
				carGO7.SetActiveRecursively(true);
				carGO7.BroadcastMessage("swap");
			}
			else if (car_index == 8)
			{
				car_gui.texture = car8;
				carGO8.SetActiveRecursively(true);
				carGO8.BroadcastMessage("swap");
			}
			else if (car_index == 9)
			{
				car_gui.texture = car9;
				carGO9.SetActiveRecursively(true);
				carGO9.BroadcastMessage("swap");
			}
			// Stores the wrapped choice in PlayerPrefs under the key car_choice.
			PlayerPrefs.SetInt("car_choice", GameManager.car_choice);
		}
	}
	public void Main()
	{
	}
}
