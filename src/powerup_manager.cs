/*
 * Slides power-up icons down from just above the screen as each GameManager power-up flag turns
 * on, and runs the nitro meter and gravity steps for those power-ups. Start builds a queue of
 * screen slots. Update gives each newly enabled icon the next slot once, eases icons toward their
 * slots and reads input. OnGUI draws every icon that has left its -70 start.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class powerup_manager : MonoBehaviour {
	
	public GUISkin mySkin;
	public Texture2D pSuperspin;
	public Texture2D pMirror;
	public Texture2D pNitro;
	public Texture2D pTeleport;
	public Texture2D pSlider;
	public Texture2D[] pGravity;
	/// <summary>
	/// Target y values taken from the front by Shift, so the first power-up enabled gets the lowest
	/// slot.
	/// </summary>
	private UnityScript.Lang.Array yPositions = new UnityScript.Lang.Array();

	/// <summary>
	/// Current y of each icon; -70 is just above the screen, and OnGUI hides any icon still there.
	/// </summary>
	private int pSuperspinMover = -70;
	private int pMirrorMover = -70;
	private int pNitroMover = -70;
	private int pTeleportMover = -70;
	private int pGravityMover = -70;
	private int pSliderMover = -70;

	/// <summary>
	/// Stays -70 until the power-up is enabled, so the matching mover never advances before then.
	/// </summary>
	private int pSuperspinMoveto = -70;
	private int pMirrorMoveto = -70;
	private int pNitroMoveto = -70;
	private int pTeleportMoveto = -70;
	private int pGravityMoveto = -70;
	private int pSliderMoveto = -70;

	private bool pSuperspinDone = false;
	private bool pMirrorDone = false;
	private bool pNitroDone = false;
	private bool pTeleportDone = false;
	private bool pGravityDone = false;
	private bool pSliderDone = false;

	/// <summary>
	/// Count of gravity steps, kept from 0 to 3; it also indexes pGravity, so that array needs at
	/// least four textures.
	/// </summary>
	private int gravity_num = 0;

	void Start () {
		// Eight slots 65 pixels apart upward from the bottom; on a 720 pixel screen they run 655,
		// 590, down to 200.
		for(int i=1; i<9; i++)
			yPositions.Add(	Screen.height - 65*i	);
	}

	void Update () {
		if(GameManager.superjumpEnabled && !pSuperspinDone) {
			pSuperspinMover = -70;
			pSuperspinMoveto = (int)yPositions.Shift();
			pSuperspinDone = true;
		}
		if(GameManager.mirrorEnabled && !pMirrorDone) {
			pMirrorMover = -70;
			pMirrorMoveto = (int)yPositions.Shift();
			pMirrorDone = true;
		}
		if(GameManager.teleportEnabled && !pTeleportDone) {
			pTeleportMover = -70;
			pTeleportMoveto = (int)yPositions.Shift();
			pTeleportDone = true;
		}
		if(GameManager.gravityEnabled && !pGravityDone) {
			pGravityMover = -70;
			pGravityMoveto = (int)yPositions.Shift();
			pGravityDone = true;
		}
		if(GameManager.nitroEnabled && !pNitroDone) {
			pNitroMover = -70;
			pNitroMoveto = (int)yPositions.Shift();
			pNitroDone = true;
		}
		if(GameManager.sliderEnabled && !pSliderDone) {
			pSliderMover = -70;
			pSliderMoveto = (int)yPositions.Shift();
			pSliderDone = true;
		}
		
		// Each icon closes a deltaTime*6 share of the gap, and rounding up keeps it advancing. For
		// example, from -70 toward 655 at deltaTime 0.02 it moves to -70 + 0.12*725 = 17.
		if(pSuperspinMover < pSuperspinMoveto) pSuperspinMover = Mathf.CeilToInt(Mathf.Lerp(pSuperspinMover, pSuperspinMoveto, Time.deltaTime*6));
		if(pMirrorMover < pMirrorMoveto) pMirrorMover = Mathf.CeilToInt(Mathf.Lerp(pMirrorMover, pMirrorMoveto, Time.deltaTime*6));
		if(pNitroMover < pNitroMoveto) pNitroMover = Mathf.CeilToInt(Mathf.Lerp(pNitroMover, pNitroMoveto, Time.deltaTime*6));
		if(pTeleportMover < pTeleportMoveto) pTeleportMover = Mathf.CeilToInt(Mathf.Lerp(pTeleportMover, pTeleportMoveto, Time.deltaTime*6));
		if(pGravityMover < pGravityMoveto) pGravityMover = Mathf.CeilToInt(Mathf.Lerp(pGravityMover, pGravityMoveto, Time.deltaTime*6));
		if(pSliderMover < pSliderMoveto) pSliderMover = Mathf.CeilToInt(Mathf.Lerp(pSliderMover, pSliderMoveto, Time.deltaTime*6));

// nitro
		if(GameManager.nitroTime > -1f && GameManager.nitroEnabled) {
			if(Input.GetButton("nitro")) {
				GameManager.nitroTime -= Time.deltaTime*10;
				GameManager.nitro = GameManager.nitroTime > 0f ? 2.5f : 1f;
				if(GameManager.nitroTime < 0f) GameManager.nitroTime = 0f;
			} else {
				if(GameManager.nitroTime < 50f) GameManager.nitroTime += Time.deltaTime*2;
				if(GameManager.nitroTime > 50f) GameManager.nitroTime = 50f;
				GameManager.nitro = 1f;
			}
		}

// gravity
		if(GameManager.gravityEnabled) {
			// Each step shifts Physics.gravity.y by one unit, and gravity_num stops it after three
			// steps from the start value.
			if (Input.GetKeyDown(KeyCode.LeftBracket)||Input.GetButtonDown("Gravity Down")) {
				if(gravity_num < 3) {
					gravity_num++;
					float newG = Physics.gravity.y + 1f;
					Vector3 myNewG = Physics.gravity;
					myNewG.y = newG;
					Physics.gravity = myNewG;
				}
			}
			if (Input.GetKeyDown(KeyCode.RightBracket)||Input.GetButtonDown("Gravity Up")) {
				if(gravity_num > 0) {
					gravity_num--;
					float newG1 = Physics.gravity.y - 1f;
					Vector3 myNewG1 = Physics.gravity;
					myNewG1.y = newG1;
					Physics.gravity = myNewG1;
				}
			}
		}
	}
	
	void OnGUI() {
		GUI.skin = mySkin;
// super spin
		if(pSuperspinMover > -70) GUI.DrawTexture(new Rect(-40, pSuperspinMover, 112, 60), pSuperspin);
// mirror
		if(pMirrorMover > -70) GUI.DrawTexture(new Rect(-40, pMirrorMover, 112, 60), pMirror);
// nitro
		if(pNitroMover > -70) GUI.DrawTexture(new Rect(-40, pNitroMover, 112, 60), pNitro);
// teleport
		if(pTeleportMover > -70) GUI.DrawTexture(new Rect(-40, pTeleportMover, 112, 60), pTeleport);
// gravity
		if(pGravityMover > -70) GUI.DrawTexture(new Rect(-40, pGravityMover, 112, 60), pGravity[gravity_num]);
// slider
		if(pSliderMover > -70) GUI.DrawTexture(new Rect(-40, pSliderMover, 112, 60), pSlider);
	}
}
