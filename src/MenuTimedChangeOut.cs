/*
 * On a mouse release, slides the main menu items off to the left and then slides the timed-mode
 * items in to where they were placed in the scene. Awake records each item's starting local x and
 * parks the timed-mode items at x = -2. fly_out then runs two per-frame loops that move items
 * through SetLocalX. The shared GameManager.flying flag stays set for the whole animation, and
 * OnMouseUp checks it so a second click cannot start an overlapping run.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class menu_Timed_Change_Out : MonoBehaviour {

	public Transform menuChallenge;
	public Transform menuTimed;
	public Transform menuCrazy;
	public Transform menuInst;
	public Transform menuScores;
	public Transform menuAbout;
	public Transform menuQuit;
	public Transform menuOpt;
	public Transform menuTimed60;
	public Transform menuTimed120;
	public Transform menuTimed180;
	public Transform menuTimed360;
	public Transform menuTimedBack;

	private float menuChallenge_x = 0f;
	private float menuTimed_x = 0f;
	private float menuCrazy_x = 0f;
	private float menuInst_x = 0f;
	private float menuScores_x = 0f;
	private float menuAbout_x = 0f;
	private float menuQuit_x = 0f;
	private float menuOpt_x = 0f;
	/// <summary>
	/// Slide-in targets for the timed-mode items, read before Awake moves those items away.
	/// </summary>
	private float menuTimed60_x = 0f;
	private float menuTimed120_x = 0f;
	private float menuTimed180_x = 0f;
	private float menuTimed360_x = 0f;
	private float menuTimedBack_x = 0f;
	
	void Awake () {
		menuChallenge_x = menuChallenge.transform.localPosition.x;
		menuTimed_x = menuTimed.transform.localPosition.x;
		menuCrazy_x = menuCrazy.transform.localPosition.x;
		menuInst_x = menuInst.transform.localPosition.x;
		menuScores_x = menuScores.transform.localPosition.x;
		menuAbout_x = menuAbout.transform.localPosition.x;
		menuQuit_x = menuQuit.transform.localPosition.x;
		menuOpt_x = menuOpt.transform.localPosition.x;
		menuTimed60_x = menuTimed60.transform.localPosition.x;
		menuTimed120_x = menuTimed120.transform.localPosition.x;
		menuTimed180_x = menuTimed180.transform.localPosition.x;
		menuTimed360_x = menuTimed360.transform.localPosition.x;
		menuTimedBack_x = menuTimedBack.transform.localPosition.x;

		// All x values are read above before anything moves, so the stored targets are the scene
		// positions and not -2.
		SetLocalX(menuTimed60.transform, 2f*-1);
		SetLocalX(menuTimed120.transform, 2f*-1);
		SetLocalX(menuTimed180.transform, 2f*-1);
		SetLocalX(menuTimed360.transform, 2f*-1);
		SetLocalX(menuTimedBack.transform, 2f*-1);
	}
	
	void OnMouseUp () {
		// Ignored while options are open or a slide is running; fly_out sets flying before its
		// first yield, so clicks in the same frame are also blocked.
		if(!GameManager.opt_gameoptions && !GameManager.flying) StartCoroutine(fly_out());
	}
	
	public IEnumerator fly_out () {
		GameManager.flying = true;
		// Each frame eases the main items toward -3. Only menuOpt is tested, and the loop ends
		// once it passes -1, so no item reaches -3. Example at 60 fps: deltaTime*2 is about 0.033,
		// so x = 0 becomes -0.1 after one frame.
		while(menuOpt.transform.localPosition.x > 1f*-1) {
			SetLocalX(menuOpt.transform, Mathf.Lerp(menuOpt.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuScores.transform, Mathf.Lerp(menuScores.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuInst.transform, Mathf.Lerp(menuInst.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuChallenge.transform, Mathf.Lerp(menuChallenge.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuTimed.transform, Mathf.Lerp(menuTimed.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuCrazy.transform, Mathf.Lerp(menuCrazy.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuAbout.transform, Mathf.Lerp(menuAbout.transform.localPosition.x, 3f*-1, Time.deltaTime*2));
			SetLocalX(menuQuit.transform, Mathf.Lerp(menuQuit.transform.localPosition.x, 3f*-1, Time.deltaTime*2));

			yield return null;
		}
		
		// Lerp closes a fixed fraction of the gap each frame and never lands exactly, so the 0.001
		// margin is what ends this loop. Example at 60 fps: deltaTime*8 is about 0.133, so -2
		// moving toward 0 becomes about -1.73.
		while(menuTimed60.transform.localPosition.x < menuTimed60_x - 0.001f) {
			SetLocalX(menuTimed60.transform, Mathf.Lerp(menuTimed60.transform.localPosition.x, menuTimed60_x, Time.deltaTime*8));
			SetLocalX(menuTimed120.transform, Mathf.Lerp(menuTimed120.transform.localPosition.x, menuTimed120_x, Time.deltaTime*8));
			SetLocalX(menuTimed180.transform, Mathf.Lerp(menuTimed180.transform.localPosition.x, menuTimed180_x, Time.deltaTime*8));
			SetLocalX(menuTimed360.transform, Mathf.Lerp(menuTimed360.transform.localPosition.x, menuTimed360_x, Time.deltaTime*8));
			SetLocalX(menuTimedBack.transform, Mathf.Lerp(menuTimedBack.transform.localPosition.x, menuTimedBack_x, Time.deltaTime*8));

			// Snaps all five items to their exact targets together; the loop test then fails
			// because x equals the target.
			if(menuTimed60.transform.localPosition.x > menuTimed60_x - 0.001f) {
				SetLocalX(menuTimed60.transform, menuTimed60_x);
				SetLocalX(menuTimed120.transform, menuTimed120_x);
				SetLocalX(menuTimed180.transform, menuTimed180_x);
				SetLocalX(menuTimed360.transform, menuTimed360_x);
				SetLocalX(menuTimedBack.transform, menuTimedBack_x);
			}
			yield return null;
		}
		// Clearing the flag lets OnMouseUp start a slide again.
		GameManager.flying = false;
	}

	/// <summary>
	/// localPosition returns a Vector3 value, so x is changed on a copy and the whole vector is
	/// written back.
	/// </summary>
	static void SetLocalX (Transform target, float x) {
		Vector3 pos = target.localPosition;
		pos.x = x;
		target.localPosition = pos;
	}
}
