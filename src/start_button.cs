/*
 * Starts a game from a menu button. On click, unless GameManager.opt_gameoptions is set, it resets
 * the shared GameManager round state and the world gravity. It then picks the game mode, and for
 * timed modes the duration, from this object's name and marks the game as running. Finally it
 * yields the versionGUI fader's "OUT" result and loads a level scene chosen by env_choice and by
 * GameManager.opt_nighttime. versionG must be found in Start before any click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Start_Button : MonoBehaviour
{
	/// <summary>
	/// Set once in Start from the scene object named versionGUI and used by OnMouseUp for the fade.
	/// </summary>
	private GameObject versionG;
	public void Start()
	{
		versionG = GameObject.Find("versionGUI");
	}
	/// <summary>
	/// Returning IEnumerator lets Unity run this click handler as a coroutine, so it can yield to
	/// the fade step before loading a level.
	/// </summary>
	public IEnumerator OnMouseUp()
	{
		int env_index = 0;
		int night_env_index = 0;
		Vector3 v = default(Vector3);
		if (GameManager.opt_gameoptions)
		{
		}
		else
		{
			// Puts the GameManager scores, counters, timers and state flags back to starting
			// values so a new round does not inherit them from the previous one.
			GameManager.rotScore = 0;
			GameManager.bonScore = 0;
			GameManager.bon100 = 0;
			GameManager.bon500 = 0;
			GameManager.bon5000 = 0;
			GameManager.bubbleScore = 0;
			GameManager.bubbleCount = 0;
			GameManager.hangTime = 0;
			GameManager.hangTimeA = 0;
			GameManager.hangTimeI = 0;
			GameManager.oneWheel = 0;
			GameManager.twoWheel = 0;
			GameManager.Wheelie = 0;
			GameManager.gameTimer = 0;
			GameManager.superSpin = 0;
			GameManager.speedScore = 0;
			GameManager.pausing = false;
			GameManager.colliding = false;
			GameManager.jumping = false;
			GameManager.resetting = false;
			GameManager.teleporting = false;
			GameManager.teleportingCam = false;
			GameManager.mirroring = false;
			GameManager.wheelsoff = 0;
			GameManager.countdowntogo = 3f;
			GameManager.gameRunning = false;
			GameManager.speedoRPM = 0f;
			GameManager.camcolliding = 0;
			GameManager.nitro = 1f;
			GameManager.nitroTime = 50f;
			GameManager.nitroEnabled = false;
			GameManager.mirrorEnabled = false;
			GameManager.superjumpEnabled = false;
			GameManager.gravityEnabled = false;
			GameManager.teleportEnabled = false;
			GameManager.sliderEnabled = false;
			GameManager.can_start = false;
			GameManager.flying = false;
			GameManager.hardtoreach = false;
			GameManager.hardtoreach_num = 0;
			GameManager.num_bonuses = 0;
			GameManager.scores_saved = false;
			// Physics.gravity is a Vector3 struct, so it is copied, edited and assigned back. Only
			// y changes, to -9.81; x and z keep their values.
			v = Physics.gravity;
			v.y = 9.81f * -1;
			Physics.gravity = v;
			GameManager.camcolliding = 0;
			// The mode comes from this button's GameObject name. A name that matches none of these
			// leaves gameMode and gameTime as they were before the click.
			if (this.name == "menu_crazy")
			{
				GameManager.gameMode = "crazy";
				GameManager.gameTimer = 0;
			}
			if (this.name == "menu_challenge_bubblebonus")
			{
				GameManager.gameMode = "1to21";
				GameManager.gameTimer = 0;
			}
			if (this.name == "menu_challenge_trick")
			{
				GameManager.gameMode = "Trick";
				GameManager.gameTimer = 0;
			}
			if (this.name == "menu_challenge_speed")
			{
				GameManager.gameMode = "speed";
				GameManager.gameTimer = 0;
			}
			if (this.name == "menu_challenge_bonus")
			{
				GameManager.gameMode = "bonus";
				GameManager.gameTimer = 0;
			}
			// Timed modes start gameTimer at the chosen length; for example, menu_timed_120 sets
			// both gameTime and gameTimer to 120, while the other modes start gameTimer at 0.
			if (this.name == "menu_timed_60")
			{
				GameManager.gameMode = "timed";
				GameManager.gameTime = 60;
				GameManager.gameTimer = 60;
			}
			if (this.name == "menu_timed_120")
			{
				GameManager.gameMode = "timed";
				GameManager.gameTime = 120;
				GameManager.gameTimer = 120;
			}
			if (this.name == "menu_timed_180")
			{
				GameManager.gameMode = "timed";
				GameManager.gameTime = 180;
				GameManager.gameTimer = 180;
			}
			if (this.name == "menu_timed_360")
			{
				GameManager.gameMode = "timed";
				GameManager.gameTime = 360;
				GameManager.gameTimer = 360;
			}
			GameManager.gameRunning = true;
			yield return ((versionGUI)versionG.GetComponent("versionGUI")).doFader("OUT");
			// Both choices are set to 1 at this point, so the branches below load _Level1_Night or
			// _Level1, whatever was picked earlier.
			GameManager.env_choice = 1;
			GameManager.car_choice = 1;
			// Any nonzero opt_nighttime selects the _Night scene with the same level number.
			if (GameManager.opt_nighttime != 0)
			{
				night_env_index = GameManager.env_choice;
				if (night_env_index == 1)
				{
					Application.LoadLevel("_Level1_Night");
				}
				else if (night_env_index == 2)
				{
					Application.LoadLevel("_Level2_Night");
				}
				else if (night_env_index == 3)
				{
					Application.LoadLevel("_Level3_Night");
				}
				else if (night_env_index == 4)
				{
					Application.LoadLevel("_Level4_Night");
				}
				else if (night_env_index == 5)
				{
					Application.LoadLevel("_Level5_Night");
				}
				else if (night_env_index == 6)
				{
					Application.LoadLevel("_Level6_Night");
				}
				else if (night_env_index == 7)
				{
					Application.LoadLevel("_Level7_Night");
				}
				else if (night_env_index == 8)
				{
					Application.LoadLevel("_Level8_Night");
				}
				else if (night_env_index == 9)
				{
					Application.LoadLevel("_Level9_Night");
				}
				else if (night_env_index == 10)
				{
					Application.LoadLevel("_Level10_Night");
				}
			}
			else
			{
				// env_choice N maps to the scene _LevelN for N from 1 to 10; any other value loads
				// nothing.
				env_index = GameManager.env_choice;
				if (env_index == 1)
				{
					Application.LoadLevel("_Level1");
				}
				else if (env_index == 2)
				{
					Application.LoadLevel("_Level2");
				}
				else if (env_index == 3)
				{
					Application.LoadLevel("_Level3");
				}
				else if (env_index == 4)
				{
					Application.LoadLevel("_Level4");
				}
				else if (env_index == 5)
				{
					Application.LoadLevel("_Level5");
				}
				else if (env_index == 6)
				{
					Application.LoadLevel("_Level6");
				}
				else if (env_index == 7)
				{
					Application.LoadLevel("_Level7");
				}
				else if (env_index == 8)
				{
					Application.LoadLevel("_Level8");
				}
				else if (env_index == 9)
				{
					Application.LoadLevel("_Level9");
				}
				else if (env_index == 10)
				{
					Application.LoadLevel("_Level10");
				}
			}
		}
		yield break;
	}
	public void Main()
	{
	}
}
