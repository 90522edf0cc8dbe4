/*
 * Draws one power-up help window per frame through OnGUI. The show flags are checked in a fixed
 * order, and only the first one that is set is drawn. Window's result is written back to that
 * flag, so clicking either button clears it and the next pending window appears on a later frame.
 * The second button also clears the matching first-pick-up flag and stores 0 under its PlayerPrefs
 * key.
 */
using System;
using Boo.Lang;
using UnityEngine;

// The help window a power-up shows on its first pick-up, one at a time, while the in-game help windows are on.
// "OK" closes it; "Don't show again" also stops it for later games.
[System.Serializable]
public class menu_Notifications : MonoBehaviour
{
	public GUISkin mySkin;

	public menu_Notifications()
	{
	}

	void OnGUI()
	{
		// Pending flags are left untouched here, so their windows appear once showMessages is true
		// again.
		if (!GameManager.showMessages) return;
		GUI.skin = mySkin;
		if (GameManager.showNitro)
			GameManager.showNitro = Window("NITRO", "Hold the nitro button for extra speed and more lift off ramps and jumps. Your nitro refills over time: watch the nitro gauge to see how much you have.", "firstNitro", ref GameManager.firstNitro);
		else if (GameManager.showGravity)
			GameManager.showGravity = Window("GRAVITY", "Use your [ and ] keys to adjust gravity. Less gravity gives you more airtime for more spectacular tricks; the gravity icon shows how much is applied.", "firstGravity", ref GameManager.firstGravity);
		else if (GameManager.showMirror)
			GameManager.showMirror = Window("MIRROR", "Press the mirror button to turn your car round 180 degrees instantly. Great for bonus pickups and getting out of tricky corners!", "firstMirror", ref GameManager.firstMirror);
		else if (GameManager.showSuperjump)
			GameManager.showSuperjump = Window("SUPERJUMP", "Your jumps now go much higher, for more airtime and further reach off ramps. Use it with Gravity and Nitro to travel huge distances through the air.", "firstSuperjump", ref GameManager.firstSuperjump);
		else if (GameManager.showTeleport)
			GameManager.showTeleport = Window("TELEPORT", "The teleports are open: drive into one to jump instantly to another part of the level. Mind your speed, you may not land where you expect!", "firstTeleport", ref GameManager.firstTeleport);
		else if (GameManager.showSlider)
			GameManager.showSlider = Window("MEGA DRIFT", "Your mid air drift is much stronger now: use your arrow keys in the air to reach those tricky places.", "firstSlider", ref GameManager.firstSlider);
	}

	// Draws the window; false once it is closed.
	bool Window(string title, string text, string key, ref bool first)
	{
		// A 400x220 area centred on the screen, using integer division; at 1280x720 its top-left
		// corner is (440, 250).
		GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 110, 400, 220), title, "SM_BOX");
		GUILayout.Label(text, "labelC");
		GUILayout.BeginHorizontal();
		// GUILayout.Button returns true only in the frame the click happens.
		bool ok = GUILayout.Button("OK", "SM_BUTTON");
		bool never = GUILayout.Button("Don't show again", "SM_BUTTON");
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		// first is passed by ref, so this clears the GameManager field directly.
		if (never)
		{
			first = false;
			PlayerPrefs.SetInt(key, 0);
		}
		return !ok && !never;
	}
}
