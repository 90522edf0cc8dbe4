/*
 * Handles a mouse release by sliding the challenge submenu items off to the left and then easing
 * the main menu items back to their starting x positions. Awake must run first, because it records
 * those home positions. GameManager.flying serves as a shared busy flag: it is set for as long as
 * the coroutine runs, and OnMouseUp starts nothing while it or opt_gameoptions is true. All
 * movement changes only local x and is scaled by frame time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class menu_Challenge_Change_In : MonoBehaviour
{
	public Transform menuChallenge;

	public Transform menuTimed;

	public Transform menuCrazy;

	public Transform menuInst;

	public Transform menuScores;

	public Transform menuAbout;

	public Transform menuQuit;

	public Transform menuOpt;

	public Transform menuChallenge1to50;

	public Transform menuChallengeTrick;

	public Transform menuChallengeBack;

	public Transform menuChallengeBonus;

	public Transform menuChallengeSpeed;

	/// <summary>
	/// Home x positions, read in Awake; the second phase of fly_back returns the main items to
	/// these values.
	/// </summary>
	private float menuChallenge_x;

	private float menuTimed_x;

	private float menuCrazy_x;

	private float menuInst_x;

	private float menuScores_x;

	private float menuAbout_x;

	private float menuQuit_x;

	private float menuOpt_x;

	private float menuChallenge1to50_x;

	private float menuChallengeTrick_x;

	private float menuChallengeBack_x;

	private float menuChallengeBonus_x;

	private float menuChallengeSpeed_x;

	public menu_Challenge_Change_In()
	{
		menuChallenge_x = 0f;
		menuTimed_x = 0f;
		menuCrazy_x = 0f;
		menuInst_x = 0f;
		menuScores_x = 0f;
		menuAbout_x = 0f;
		menuQuit_x = 0f;
		menuOpt_x = 0f;
		menuChallenge1to50_x = 0f;
		menuChallengeTrick_x = 0f;
		menuChallengeBack_x = 0f;
		menuChallengeBonus_x = 0f;
		menuChallengeSpeed_x = 0f;
	}

	public void Awake()
	{
		menuChallenge_x = menuChallenge.transform.localPosition.x;
		menuTimed_x = menuTimed.transform.localPosition.x;
		menuCrazy_x = menuCrazy.transform.localPosition.x;
		menuInst_x = menuInst.transform.localPosition.x;
		menuScores_x = menuScores.transform.localPosition.x;
		menuAbout_x = menuAbout.transform.localPosition.x;
		menuQuit_x = menuQuit.transform.localPosition.x;
		menuOpt_x = menuOpt.transform.localPosition.x;
		menuChallenge1to50_x = menuChallenge1to50.transform.localPosition.x;
		menuChallengeTrick_x = menuChallengeTrick.transform.localPosition.x;
		menuChallengeSpeed_x = menuChallengeSpeed.transform.localPosition.x;
		menuChallengeBonus_x = menuChallengeBonus.transform.localPosition.x;
		menuChallengeBack_x = menuChallengeBack.transform.localPosition.x;
	}

	public void OnMouseUp()
	{
		// Starting only when flying is false keeps two animations from running over each other.
		if (!GameManager.opt_gameoptions && !GameManager.flying)
		{
			StartCoroutine(fly_back());
		}
	}

	/// <summary>
	/// Copies the position, replaces only x and writes it back, so y and z stay unchanged.
	/// </summary>
	private static void SetX(Transform item, float x)
	{
		Vector3 pos = item.transform.localPosition;
		pos.x = x;
		item.transform.localPosition = pos;
	}

	/// <summary>
	/// Each call moves the item by deltaTime*speed of the remaining gap; at 60 fps with speed 8
	/// that is about 0.133 of the distance per frame.
	/// </summary>
	private static void LerpX(Transform item, float target, float speed)
	{
		SetX(item, Mathf.Lerp(item.transform.localPosition.x, target, Time.deltaTime * speed));
	}

	public System.Collections.IEnumerator fly_back()
	{
		GameManager.flying = true;
		// Only the first item is tested, so all five stop easing once it passes -1, before they
		// reach -3.
		while (menuChallenge1to50.transform.localPosition.x > -1f)
		{
			LerpX(menuChallenge1to50, -3f, 2f);
			LerpX(menuChallengeTrick, -3f, 2f);
			LerpX(menuChallengeSpeed, -3f, 2f);
			LerpX(menuChallengeBonus, -3f, 2f);
			LerpX(menuChallengeBack, -3f, 2f);
			yield return null;
		}
		while (menuOpt.transform.localPosition.x < menuOpt_x)
		{
			LerpX(menuOpt, menuOpt_x, 8f);
			LerpX(menuScores, menuScores_x, 8f);
			LerpX(menuInst, menuInst_x, 8f);
			LerpX(menuChallenge, menuChallenge_x, 8f);
			LerpX(menuTimed, menuTimed_x, 8f);
			LerpX(menuCrazy, menuCrazy_x, 8f);
			LerpX(menuAbout, menuAbout_x, 8f);
			LerpX(menuQuit, menuQuit_x, 8f);
			// Easing alone never quite reaches the target, so within 0.001 every main item is
			// snapped home, which ends the loop.
			if (menuOpt.transform.localPosition.x > menuOpt_x - 1f / 1000f)
			{
				SetX(menuOpt, menuOpt_x);
				SetX(menuScores, menuScores_x);
				SetX(menuInst, menuInst_x);
				SetX(menuChallenge, menuChallenge_x);
				SetX(menuTimed, menuTimed_x);
				SetX(menuCrazy, menuCrazy_x);
				SetX(menuAbout, menuAbout_x);
				SetX(menuQuit, menuQuit_x);
			}
			yield return null;
		}
		// Clearing the flag lets a later OnMouseUp start another animation.
		GameManager.flying = false;
	}

	/// <summary>
	/// Has no body, so calling it does nothing.
	/// </summary>
	public void Main()
	{
	}
}
