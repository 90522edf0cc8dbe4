/*
 * Draws a speedometer HUD in the bottom-right corner, with an optional nitro overlay, an fps
 * readout and a full-screen fade, all driven by static GameManager state. Start builds a shrinking
 * GUI matrix for small screens, Update toggles the speedo option and samples the needle value, and
 * OnGUI draws using both.
 */
using UnityEngine;

[ExecuteInEditMode]
[System.Serializable]
public class speedoManager : MonoBehaviour {

	public GUISkin mySkin;
	Matrix4x4 tMatrix;
	Matrix4x4 tMatrixNormal;
	public Texture2D[] speedo;
	public Texture2D[] nitro;
	float dX=1.0f;
	int f=0;
	void Start () {
		if (Screen.width<1024) {
			// For an 800-pixel-wide screen, dX becomes 0.78125; screens at least 1024 wide keep dX
			// at 1 and use no matrix.
			dX=(float)Screen.width/1024.0f;
			var translationVector = new Vector3(0, 0, 0);
			var quaternion = Quaternion.Euler(0, 0, 0); // apparently you need to convert euler angles to a quaternion to rotate stuff
			var scalingVector = new Vector3(dX, dX, 1);
			var scalingVectorNormal = new Vector3(1,1,1);
			tMatrix = Matrix4x4.TRS(translationVector, quaternion, scalingVector);
		}
	}

	void Update () {
		if ((Input.GetButtonDown("Speedo"))&&(!GameManager.nitroEnabled)) {
			GameManager.opt_speedo=!GameManager.opt_speedo;
			if (GameManager.opt_speedo) {
				PlayerPrefs.SetInt("opt_speedo", 1);
			} else {
				PlayerPrefs.SetInt("opt_speedo", 0);
			}
		}
		// f holds the RPM magnitude clamped to 0–100.
		f=(int)Mathf.Clamp(Mathf.Abs(GameManager.speedoRPM), 0.0f, 100.0f);
	}

	void OnGUI () {
		GUI.skin=mySkin;
		if (!GameManager.pausing) {
			if (dX<1) {
				GUI.matrix=tMatrix;
			}
			if ((GameManager.opt_speedo)||(GameManager.nitroEnabled)||((GameManager.gameMode!="timed")&&(GameManager.gameMode!="crazy"))) {
				// Dividing by dX undoes the matrix scaling, so these rects still reach the real
				// bottom-right corner.
				GUI.Label(new Rect(Screen.width/dX-190, Screen.height/dX-83, 200, 30),f.ToString().PadLeft(3, '0'), "interface_values_big");
				if (GameManager.opt_fps) GUI.Label(new Rect(Screen.width/dX-190, Screen.height/dX-60, 200, 30),GameManager.fps, "interface_values_small");
				// Integer division maps f 0–100 to frames 0–50, so speedo needs 51 textures.
				GUI.DrawTexture(new Rect(Screen.width/dX-200, Screen.height/dX-200, 200, 200), speedo[(int)Mathf.Round(f/2)]);
				if (GameManager.nitroEnabled) {
					var nitroIndex = (int)GameManager.nitroTime;
					// A negative nitro time counts back from the end of the nitro frames.
					if (nitroIndex<0) nitroIndex += nitro.Length;
					GUI.DrawTexture(new Rect(Screen.width/dX-200, Screen.height/dX-200, 200, 200), nitro[nitroIndex]);
				}
			}
			if (GameManager.fader>0.0f) {
				var color = GUI.color;
				color.a = GameManager.fader;
				GUI.color = color;
                GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
			}
		}
	}
}
