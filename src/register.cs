/*
 * Runs a game-activation dialog whose screen OnGUI picks each frame from status. Screen 0 takes a
 * serial and, after local length checks, starts validateSerial. That coroutine posts the serial, a
 * game id and the dash-stripped SetupHS.SetUpTheHS value to a license server. A reply of at most
 * one character is parsed into status and switches screens; a longer reply is handled as a user id
 * and can load the "_Title" scene. Screens 2 and 3 collect a highscore name or full personal
 * details and start validateRegistration; the remaining screens show an error with a Quit button.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class register : MonoBehaviour
{
	public GUISkin mySkin;
	
	private string first_name = string.Empty;
	
	private string last_name = string.Empty;
	
	private string email = string.Empty;
	
	private string password = string.Empty;
	
	private string nickname = string.Empty;
	
	private string serial = string.Empty;
	
	private string licensename = string.Empty;
	
	/// <summary>
	/// Selects the screen: 0 serial entry, 2 highscore name, 3 personal details, and 1, 4, 5 or 99
	/// error screens whose only control is Quit. It changes only from server status replies or the
	/// mismatch branch in validateSerial.
	/// </summary>
	private int status = 0;
	
	/// <summary>
	/// Counts Validate presses. Presses one to four validate, the fifth shows the out-of-attempts
	/// message, and from the next frame the serial box and button are replaced by Quit.
	/// </summary>
	private int num_tries = 0;
	
	/// <summary>
	/// Shown beneath each form; it is cleared on every Validate press and at the start of each
	/// request coroutine.
	/// </summary>
	private string message = string.Empty;
	
	public void  Awake (){
		// Loaded before any OnGUI runs, so validateSerial can compare a server reply against the
		// stored id.
		GameManager.userid = PlayerPrefs.GetString("userid") ;
	}
	
	public void  OnGUI (){
		GUI.skin = mySkin;
		if (status == 0){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Register Your Game", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("Thank you for purchasing StuntMANIApro", "labelC");
			GUILayout.Label("To play this game, you will be required to activate it. This only happens the first time you try to play it on a computer.", "labelC");
			GUILayout.Label("Please ensure you are not behind a password protected proxy server or firewall, and that you do not have any 3rd party internet blocking programs running.", "labelC");
			GUILayout.Label("Please type in or copy & paste the serial number you received when you purchased this game in the box below.", "labelC");
			GUILayout.BeginVertical("Box");
			// At five tries the serial field is no longer drawn, but the box around it still is.
			if (num_tries < 5){
				GUILayout.BeginHorizontal();
				GUILayout.Label("Serial Number");
				serial = GUILayout.TextField(serial, new GUILayoutOption[]{GUILayout.Width(260), GUILayout.Height(20)}) ;
				// GUI.changed is true when the field was edited this frame. Stripping spaces lets
				// a pasted "ABCD EFGH…" serial still reach the 32-character check.
				if (GUI.changed){
					serial = serial.Replace(" ", string.Empty) ;
				}
				GUILayout.EndHorizontal();
			}
			GUILayout.EndVertical();
			GUILayout.Label(message, "messagelbl");
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (num_tries < 5){
				// Drawn with an absolute Rect outside the layout area, just below the
				// 300-pixel-high window.
				if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Validate Serial Number")){
					num_tries ++;
					message = string.Empty;
					// The increment comes first, so the fifth press gets here with num_tries equal
					// to 5 and is refused.
					if (num_tries < 5){
						var noErrors = true;
						if (serial.Length == 0){
							message = "Please enter your Serial Number!";
							noErrors = false;
						}
						else if (serial.Length != 32){
							message = "Invalid Serial Number... please try again!";
							noErrors = false;
						}
						if (noErrors){
							// Each accepted press starts its own request coroutine and uses up one
							// try.
							StartCoroutine(validateSerial());
						}
					}else{
						message = "Sorry, you have run out of attempts!";
					}
				}
			}else if (GUI.Button(new Rect(Screen.width / 2 - 50, Screen.height - 60, 100, 30), "Quit")){
				Application.Quit();
			}
		}else if (status == 1){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Authentication Problem!", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("We have encountered a problem when trying to authenticating your License. Your serial number is possible corrupt.", "labelC");
			GUILayout.Label(message, "messagelbl");
			GUILayout.Label("If you believe this is incorrect, please email us at SUPPORT@STUDIO.EXAMPLE.", "labelC");
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Quit")){
				Application.Quit();
			}
		}else if (status == 2){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Your License Details", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("Thanks, your serial number is valid and it seems you have a spare license available that you can use to activate this game.", "labelC");
			GUILayout.Label("Please enter the name you would like to use for the HighScores ladder below.", "labelC");
			GUILayout.BeginVertical("Box");
			GUILayout.BeginHorizontal();
			GUILayout.Label("Highscore Name");
			nickname = GUILayout.TextField(nickname, new GUILayoutOption[]{GUILayout.Width(150), GUILayout.Height(20)}) ;
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Add New License")){
				var msg = string.Empty;
				// This screen checks only the highscore name; the personal fields stay empty
				// strings when validateRegistration posts them.
				if (nickname.Length < 1){
					msg = msg + " Highscore Name, " ;
				}
				if (msg != string.Empty){
					// Removes the trailing ", ", so " Highscore Name, " becomes " Highscore Name."
					// and the message reads "Please enter your  Highscore Name."
					msg = msg.Substring(0, msg.Length - 2) + "." ;
					message = "Please enter your " + msg ;
				}else{
					StartCoroutine(validateRegistration());
				}
			}
		}else if (status == 3){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Your License Details", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("Please enter your personal details below to finalise the registration process.", "labelC");
			GUILayout.Label("Please make sure your email address is correct or we will not be able to notify you about future updates for this game.", "labelC");
			GUILayout.BeginVertical("Box");
			GUILayout.BeginHorizontal();
			GUILayout.Label("First Name", new GUILayoutOption[]{GUILayout.Width(100)});
			first_name = GUILayout.TextField(first_name, new GUILayoutOption[]{GUILayout.Width(120), GUILayout.Height(20)}) ;
			GUILayout.Label("   ");
			GUILayout.Label("Last Name", new GUILayoutOption[]{GUILayout.Width(100)});
			last_name = GUILayout.TextField(last_name, new GUILayoutOption[]{GUILayout.Width(120), GUILayout.Height(20)}) ;
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Email Address", new GUILayoutOption[]{GUILayout.Width(100)});
			email = GUILayout.TextField(email, new GUILayoutOption[]{GUILayout.Width(120), GUILayout.Height(20)}) ;
			GUILayout.Label("   ");
			GUILayout.Label("Password", new GUILayoutOption[]{GUILayout.Width(100)});
			password = GUILayout.TextField(password, new GUILayoutOption[]{GUILayout.Width(120), GUILayout.Height(20)}) ;
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Highscore Name", new GUILayoutOption[]{GUILayout.Width(100)});
			nickname = GUILayout.TextField(nickname, new GUILayoutOption[]{GUILayout.Width(120), GUILayout.Height(20)}) ;
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("Box");
			GUILayout.BeginHorizontal();
			GUILayout.Label("Serial Number: " + serial, "labelc");
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.Label(message, "messagelbl");
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Register")){
				var msg = string.Empty;
				if (first_name.Length < 1){
					msg = msg + "First Name, " ;
				}
				if (last_name.Length < 1){
					msg = msg + " Last Name, " ;
				}
				if (email.Length < 1){
					msg = msg + "Email Address, " ;
				}
				if (password.Length < 1){
					msg = msg + "Password, " ;
				}
				if (nickname.Length < 1){
					msg = msg + " Highscore Name, " ;
				}
				if (msg != string.Empty){
					// Example: with first name and email empty, msg is "First Name, Email Address,
					// ", which trims to "First Name, Email Address.".
					msg = msg.Substring(0, msg.Length - 2) + "." ;
					message = "Please enter your " + msg ;
				}else{
					StartCoroutine(validateRegistration());
				}
			}
		}else if (status == 4){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Activate Game", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("We are sorry but there are no free licenses available for that Serial Number.", "messagelbl");
			GUILayout.Label("If you believe this is incorrect, please email us at SUPPORT@STUDIO.EXAMPLE.", "labelC");
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Quit")){
				Application.Quit();
			}
		}else if (status == 5){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Authentication Problem!", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("Our license server says this Serial has been BLACKLISTED.", "labelC");
			GUILayout.Label(message, "messagelbl");
			GUILayout.Label("If you believe this is incorrect, please email us at SUPPORT@STUDIO.EXAMPLE.", "labelC");
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Quit")){
				Application.Quit();
			}
		}else if (status == 99){
			GUILayout.BeginArea(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 150, 400, 300), "Authentication Problem!", "window");
			GUILayout.BeginVertical();
			GUILayout.Label("We have encountered a problem when trying to authenticating your License.", "labelC");
			GUILayout.Label(message, "messagelbl");
			GUILayout.Label("If you believe this is incorrect, please email us at SUPPORT@STUDIO.EXAMPLE.", "labelC");
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (GUI.Button(new Rect(Screen.width / 2 - 75, Screen.height / 2 + 100, 150, 30), "Quit")){
				Application.Quit();
			}
		}
	}
	
	public IEnumerator validateSerial (){
		message = string.Empty;
		// The call goes through the UnityScript runtime because the static type isn't known here.
		// It calls Replace by name on the value SetupHS.SetUpTheHS returns, removing every '-'.
		var mymac = UnityRuntimeServices.Invoke(SetupHS.SetUpTheHS(), "Replace", new object[]{"-", string.Empty}, typeof(MonoBehaviour));
		var url = "http://licensing.studio.example/register/validateserial.ashx";
		var form = new WWWForm();
		form.AddField("txtSerial", serial);
		form.AddField("txtGameId", 2);
		// Also late-bound, because mymac is typed as object.
		UnityRuntimeServices.Invoke(form, "AddField", new object[]{"txtMac", mymac}, typeof(MonoBehaviour));
		var www = new WWW(url, form);
		// Yielding the WWW suspends the coroutine until the request finishes, while OnGUI keeps
		// drawing the current screen.
		yield return www;
		// A network error is only logged; status and message stay as they were, so the serial
		// screen remains while tries are left.
		if (www.error != null){
			Debug.Log(www.error);
		}else if (www.data.Length > 1){
			// Replies longer than one character are treated as a user id.
			Debug.Log("Data received");
			if (www.data != GameManager.userid){
				// A new id is kept only if DHS.GetMac returns nonzero for it and a fresh
				// SetUpTheHS value. In that case it replaces the id in GameManager and PlayerPrefs
				// before the title scene loads.
				if (DHS.GetMac(www.data, SetupHS.SetUpTheHS(), string.Empty) != 0){
					GameManager.userid = www.data;
					PlayerPrefs.SetString("userid", GameManager.userid) ;
					Application.LoadLevel("_Title");
				}else{
					// The mismatch screen's only control is Quit.
					status = 99;
					message = "Error: Your license information doesnt match. Please login to your account on the Quamelin Website and reset your license. \n\nYou will need the email address and the password you chose when you purchased or registered your game the first time.";
				}
			}else{
				// The reply equals the stored id, so only the serial is saved under "iWoz", and
				// only when it differs.
				if (serial != GameManager.iWoz){
					PlayerPrefs.SetString("iWoz", serial) ;
					GameManager.iWoz = serial;
				}
				Application.LoadLevel("_Title");
			}
		}else{
			// Replies of at most one character become the next screen; for example "2" opens the
			// highscore-name screen and "4" the no-licences screen.
			status = UnityBuiltins.parseInt(www.data) ;
			Debug.Log(RuntimeServices.op_Addition("Lic Status: ", status));
		}
		form = null;
		www = null;
	}
	
	/// <summary>
	/// Posts the same serial, game id and mymac fields as validateSerial, plus the player's
	/// details, to the registration endpoint.
	/// </summary>
	public IEnumerator validateRegistration (){
		message = string.Empty;
		var mymac = UnityRuntimeServices.Invoke(SetupHS.SetUpTheHS(), "Replace", new object[]{"-", string.Empty}, typeof(MonoBehaviour));
		var url = "http://licensing.studio.example/register/register.ashx";
		var form = new WWWForm();
		form.AddField("txtSerial", serial);
		form.AddField("txtGameId", 2);
		UnityRuntimeServices.Invoke(form, "AddField", new object[]{"txtMac", mymac}, typeof(MonoBehaviour));
		form.AddField("txtFirstName", first_name);
		form.AddField("txtLastName", last_name);
		form.AddField("txtEmail", email);
		form.AddField("txtPassword", password);
		form.AddField("txtPlayerName", nickname);
		var www = new WWW(url, form);
		yield return www;
		if (www.error != null){
			Debug.Log(www.error);
		}else if (www.data.Length > 1){
			// Only a reply exactly 47 characters long is accepted. It is stored as the user id in
			// PlayerPrefs and GameManager, together with the nickname and serial, before the title
			// scene loads.
			if (www.data.Length == 47){
				PlayerPrefs.SetString("userid", www.data) ;
				PlayerPrefs.SetString("name", nickname) ;
				PlayerPrefs.SetString("iWoz", serial) ;
				GameManager.iWoz = serial;
				GameManager.uname = nickname;
				GameManager.userid = www.data;
				Application.LoadLevel("_Title");
			}else{
				// Any other multi-character reply is only logged and leaves the current screen
				// showing.
				Debug.Log(RuntimeServices.op_Addition("Got Back: ", www.data));
			}
		}else{
			// As in validateSerial, a short reply is parsed into status and switches the screen
			// OnGUI draws.
			status = UnityBuiltins.parseInt(www.data) ;
			Debug.Log(RuntimeServices.op_Addition("Reg Status: ", status));
		}
		form = null;
		www = null;
	}
	
	public void  Main (){
	}
	
}
