/*
 * On click, slides the eight main menu items off to the left and then slides the five challenge
 * submenu items in to where they started. Awake records each item's starting local x and parks the
 * submenu items at x = -2. The fly_out coroutine then runs two phases, each easing items toward a
 * target with Mathf.Lerp once per frame. It holds GameManager.flying true for the whole run, so a
 * second click cannot start another slide.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu_Challenge_Change_Out : MonoBehaviour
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
	public Transform menuChallengeBonus;
	public Transform menuChallengeSpeed;
	public Transform menuChallengeBack;

	/// <summary>
	/// Starting local x of each item, captured in Awake before anything is moved.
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

	public void Awake()
	{
		menuChallenge_x = menuChallenge.localPosition.x;
		menuTimed_x = menuTimed.localPosition.x;
		menuCrazy_x = menuCrazy.localPosition.x;
		menuInst_x = menuInst.localPosition.x;
		menuScores_x = menuScores.localPosition.x;
		menuAbout_x = menuAbout.localPosition.x;
		menuQuit_x = menuQuit.localPosition.x;
		menuOpt_x = menuOpt.localPosition.x;
		menuChallenge1to50_x = menuChallenge1to50.localPosition.x;
		menuChallengeTrick_x = menuChallengeTrick.localPosition.x;
		menuChallengeBack_x = menuChallengeBack.localPosition.x;
		menuChallengeBonus_x = menuChallengeBonus.localPosition.x;
		menuChallengeSpeed_x = menuChallengeSpeed.localPosition.x;

		SetX(menuChallenge1to50, -2f);
		SetX(menuChallengeTrick, -2f);
		SetX(menuChallengeSpeed, -2f);
		SetX(menuChallengeBonus, -2f);
		SetX(menuChallengeBack, -2f);
	}

	public void OnMouseUp()
	{
		// Ignored while the options screen is open or while any slide is already running.
		if (!GameManager.opt_gameoptions && !GameManager.flying)
		{
			StartCoroutine(fly_out());
		}
	}

	public IEnumerator fly_out()
	{
		GameManager.flying = true;

		// Phase one moves each item 2*deltaTime of its remaining gap toward -3 each frame, so at
		// 60 fps the step is about 0.033. The phase ends when menuOpt passes -1 instead of waiting
		// for the slow tail near -3. Only menuOpt's position decides when it ends.
		while (menuOpt.localPosition.x > -1f)
		{
			float step = Time.deltaTime * 2;
			LerpX(menuOpt, -3f, step);
			LerpX(menuScores, -3f, step);
			LerpX(menuInst, -3f, step);
			LerpX(menuChallenge, -3f, step);
			LerpX(menuTimed, -3f, step);
			LerpX(menuCrazy, -3f, step);
			LerpX(menuAbout, -3f, step);
			LerpX(menuQuit, -3f, step);
			yield return null;
		}

		// Phase two eases four times faster. Lerp only closes a fraction of the gap, so the check
		// below snaps all five items to their targets once 1to50 is within 0.001. That snap is
		// what makes this loop condition false.
		while (menuChallenge1to50.localPosition.x < menuChallenge1to50_x)
		{
			float step = Time.deltaTime * 8;
			LerpX(menuChallenge1to50, menuChallenge1to50_x, step);
			LerpX(menuChallengeTrick, menuChallengeTrick_x, step);
			LerpX(menuChallengeSpeed, menuChallengeSpeed_x, step);
			LerpX(menuChallengeBonus, menuChallengeBonus_x, step);
			LerpX(menuChallengeBack, menuChallengeBack_x, step);

			if (menuChallenge1to50.localPosition.x > menuChallenge1to50_x - 0.001f)
			{
				SetX(menuChallenge1to50, menuChallenge1to50_x);
				SetX(menuChallengeTrick, menuChallengeTrick_x);
				SetX(menuChallengeSpeed, menuChallengeSpeed_x);
				SetX(menuChallengeBonus, menuChallengeBonus_x);
				SetX(menuChallengeBack, menuChallengeBack_x);
			}
			yield return null;
		}

		// Cleared only after both phases finish, which lets the next click through.
		GameManager.flying = false;
	}

	private static void LerpX(Transform item, float target, float step)
	{
		SetX(item, Mathf.Lerp(item.localPosition.x, target, step));
	}

	/// <summary>
	/// localPosition returns a Vector3 value, so x is changed on a local copy and the whole vector
	/// is assigned back.
	/// </summary>
	private static void SetX(Transform item, float x)
	{
		Vector3 position = item.localPosition;
		position.x = x;
		item.localPosition = position;
	}

	public void Main()
	{
	}
}
