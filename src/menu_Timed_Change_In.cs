/*
 * Slides the timed-mode sub-items (60, 120, 180, 360 and back) off to the left, then slides the
 * main menu items back to the x positions they had when the object awoke. Awake records those home
 * positions once. OnMouseUp starts the fly_back coroutine, which runs the two slides in sequence,
 * one step per frame. The static GameManager.flying flag is set for the whole animation and
 * checked before starting, so clicks during a slide are ignored; GameManager.opt_gameoptions being
 * set also blocks the click. Only x changes, and each item keeps its y and z.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menu_Timed_Change_In : MonoBehaviour {
	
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
	/// <summary>
	/// Home x positions that serve as targets for the return slide; y and z are not stored because
	/// only x is animated.
	/// </summary>
	private float menuChallenge_x;
	private float menuTimed_x;
	private float menuCrazy_x;
	private float menuInst_x;
	private float menuScores_x;
	private float menuAbout_x;
	private float menuQuit_x;
	private float menuOpt_x;
	private float menuTimed60_x;
	private float menuTimed120_x;
	private float menuTimed180_x;
	private float menuTimed360_x;
	private float menuTimedBack_x;
	
	/// <summary>
	/// Awake runs before any click can be handled, so these values are the positions the items have
	/// in the scene at load, before any slide moves them.
	/// </summary>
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
		menuTimed60_x = menuTimed60.transform.localPosition.x;
		menuTimed120_x = menuTimed120.transform.localPosition.x;
		menuTimed180_x = menuTimed180.transform.localPosition.x;
		menuTimed360_x = menuTimed360.transform.localPosition.x;
		menuTimedBack_x = menuTimedBack.transform.localPosition.x;
	}
	
	public void OnMouseUp()
	{
		// Both static flags must be false; checking flying keeps a second fly_back from starting
		// while one is already moving the items.
		if (!GameManager.opt_gameoptions && !GameManager.flying) StartCoroutine(fly_back());
	}
	
	public IEnumerator fly_back()
	{
		// This is set before the first yield, so a click on the very next frame already sees it.
		GameManager.flying = true;
		
		// fly timed60,timed120,timed180,timed360 and timedback off to the left
		while(menuTimed60.transform.localPosition.x > 1*-1)
		{
			// Lerp with t = deltaTime*2 closes that share of the remaining gap each frame. At 60
			// fps t is about 0.033, so an item at x = 0 moves to about -0.1. The approach toward
			// -3 keeps slowing and never arrives, so the loop stops once menuTimed60 passes -1,
			// which takes a finite number of frames. The other four items move at the same rate
			// but are not checked.
			float temp_x_cords = Mathf.Lerp(menuTimed60.transform.localPosition.x, 3*-1, Time.deltaTime * 2);
			Vector3 v = menuTimed60.transform.localPosition;
			v.x = temp_x_cords;
			menuTimed60.transform.localPosition = v;
			
			float temp_x_cords120 = Mathf.Lerp(menuTimed120.transform.localPosition.x, 3*-1, Time.deltaTime * 2);
			Vector3 v120 = menuTimed120.transform.localPosition;
			v120.x = temp_x_cords120;
			menuTimed120.transform.localPosition = v120;
			
			float temp_x_cords180 = Mathf.Lerp(menuTimed180.transform.localPosition.x, 3*-1, Time.deltaTime * 2);
			Vector3 v180 = menuTimed180.transform.localPosition;
			v180.x = temp_x_cords180;
			menuTimed180.transform.localPosition = v180;
			
			float temp_x_cords360 = Mathf.Lerp(menuTimed360.transform.localPosition.x, 3*-1, Time.deltaTime * 2);
			Vector3 v360 = menuTimed360.transform.localPosition;
			v360.x = temp_x_cords360;
			menuTimed360.transform.localPosition = v360;
			
			float temp_x_cordsback = Mathf.Lerp(menuTimedBack.transform.localPosition.x, 3*-1, Time.deltaTime * 2);
			Vector3 vback = menuTimedBack.transform.localPosition;
			vback.x = temp_x_cordsback;
			menuTimedBack.transform.localPosition = vback;
			
			// Yielding null resumes the coroutine on the next frame, so each iteration is one
			// rendered step.
			yield return null;
		}
		
		
		// fly the other menu items back to their original positions
		while(menuOpt.transform.localPosition.x < menuOpt_x)
		{
			// The rate t = deltaTime*8 (about 0.133 at 60 fps) is four times that of the first
			// slide, cutting a gap of 2 to about 1.73 in one frame.
			float temp_x_cords = Mathf.Lerp(menuOpt.transform.localPosition.x, menuOpt_x, Time.deltaTime * 8);
			Vector3 v = menuOpt.transform.localPosition;
			v.x = temp_x_cords;
			menuOpt.transform.localPosition = v;
			
			float temp_x_scores = Mathf.Lerp(menuScores.transform.localPosition.x, menuScores_x, Time.deltaTime * 8);
			Vector3 v1 = menuScores.transform.localPosition;
			v1.x = temp_x_scores;
			menuScores.transform.localPosition = v1;
			
			float temp_x_inst = Mathf.Lerp(menuInst.transform.localPosition.x, menuInst_x, Time.deltaTime * 8);
			Vector3 v2 = menuInst.transform.localPosition;
			v2.x = temp_x_inst;
			menuInst.transform.localPosition = v2;
			
			float temp_x_chal = Mathf.Lerp(menuChallenge.transform.localPosition.x, menuChallenge_x, Time.deltaTime * 8);
			Vector3 v3 = menuChallenge.transform.localPosition;
			v3.x = temp_x_chal;
			menuChallenge.transform.localPosition = v3;
			
			
			float temp_x_timed = Mathf.Lerp(menuTimed.transform.localPosition.x, menuTimed_x, Time.deltaTime * 8);
			Vector3 v4 = menuTimed.transform.localPosition;
			v4.x = temp_x_timed;
			menuTimed.transform.localPosition = v4;
			
			
			float temp_x_crazy = Mathf.Lerp(menuCrazy.transform.localPosition.x, menuCrazy_x, Time.deltaTime * 8);
			Vector3 v5 = menuCrazy.transform.localPosition;
			v5.x = temp_x_crazy;
			menuCrazy.transform.localPosition = v5;
			
			
			float temp_x_about = Mathf.Lerp(menuAbout.transform.localPosition.x, menuAbout_x, Time.deltaTime * 8);
			Vector3 v6 = menuAbout.transform.localPosition;
			v6.x = temp_x_about;
			menuAbout.transform.localPosition = v6;
			
			float temp_x_quit = Mathf.Lerp(menuQuit.transform.localPosition.x, menuQuit_x, Time.deltaTime * 8);
			Vector3 v7 = menuQuit.transform.localPosition;
			v7.x = temp_x_quit;
			menuQuit.transform.localPosition = v7;
			
			
			
			// make sure that the other menu items are set to the correct position (it should be there already, but make sure)
			if (menuOpt.transform.localPosition.x > menuOpt_x - 0.001f)
			{
				// Once menuOpt is within 0.001 of its target, all eight items are set to their
				// exact home x. menuOpt then equals menuOpt_x, the while test fails, and the loop
				// ends after this frame's yield.
				Vector3 vopt = menuOpt.transform.localPosition;
				vopt.x = menuOpt_x;
				menuOpt.transform.localPosition = vopt;
				
				Vector3 vscores = menuScores.transform.localPosition;
				vscores.x = menuScores_x;
				menuScores.transform.localPosition = vscores;
				
				Vector3 vinst = menuInst.transform.localPosition;
				vinst.x = menuInst_x;
				menuInst.transform.localPosition = vinst;
				
				Vector3 vchal = menuChallenge.transform.localPosition;
				vchal.x = menuChallenge_x;
				menuChallenge.transform.localPosition = vchal;
			
				Vector3 vtimed = menuTimed.transform.localPosition;
				vtimed.x = menuTimed_x;
				menuTimed.transform.localPosition = vtimed;
				
				Vector3 vcrazy = menuCrazy.transform.localPosition;
				vcrazy.x = menuCrazy_x;
				menuCrazy.transform.localPosition = vcrazy;
				
				Vector3 vabout = menuAbout.transform.localPosition;
				vabout.x = menuAbout_x;
				menuAbout.transform.localPosition = vabout;
				
				Vector3 vquit = menuQuit.transform.localPosition;
				vquit.x = menuQuit_x;
				menuQuit.transform.localPosition = vquit;
			}
			
			yield return null;
		}
		
		// The flag is cleared only after both slides finish, which lets clicks start a new slide
		// again.
		GameManager.flying = false;
	}
}
