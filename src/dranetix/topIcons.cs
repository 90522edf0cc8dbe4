/*
 * Switches the top bar to its no-bonus texture and hides the three bonus icons when bonuses are
 * off or the game mode is speed or 1to21.
 */
using UnityEngine;
[System.Serializable]
public class topIcons : MonoBehaviour {

	public Texture2D top_noBonus;

	void Start () {
		if ((!GameManager.opt_gamebonus)||(GameManager.gameMode=="speed")||(GameManager.gameMode=="1to21")) {
			guiTexture.texture=top_noBonus;
			transform.Find("bon100").gameObject.active=false;
			transform.Find("bon500").gameObject.active=false;
			transform.Find("bon5000").gameObject.active=false;
		}
	}
}
