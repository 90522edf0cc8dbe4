/*
 * Draws a fixed 800 by 500 instructions screen with Unity's immediate-mode GUI: a controls picture
 * on the left, a tabbed text panel on the right, and a row of two buttons underneath. Start
 * launches a coroutine that fades a full-screen black box away, and the Back To Menu button
 * launches the reverse fade, which loads the title scene once the box is fully opaque. The fader
 * field is the state they share: the coroutine changes it each frame, and OnGUI reads it as the
 * overlay's alpha, drawing the overlay last so it covers everything. On small screens the layout
 * is shrunk through GUI.matrix; on larger ones it is centred inside a group.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class instructionsGUI : MonoBehaviour {
	
	/// <summary>
	/// Assigned to GUI.skin at the top of every OnGUI call, so the named styles used below
	/// ("labeloptions", "labelheader", "SM_BOX_SMALL", "black") are looked up in this skin.
	/// </summary>
	public GUISkin mySkin;
	
	/// <summary>
	/// Alpha of the black overlay: 1 hides the screen completely and 0 or less draws nothing. It
	/// starts at 1, so the screen opens covered until the fade-in has run.
	/// </summary>
	private float fader = 1.0f;
	/// <summary>
	/// Set on the first Back To Menu click and never cleared, so further clicks cannot start a
	/// second fade-out coroutine.
	/// </summary>
	private bool fadingOut = false;
	
	/// <summary>
	/// A single scroll offset shared by the scroll views of tabs 0, 2 and 4. A tab therefore opens
	/// at whatever offset the previously viewed scrolling tab was left at.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;
	private int scrollHeight = Screen.height;
	
	private string txtOverview = string.Empty;
	private string txtGamemodes = string.Empty;
	private string txtSupport = string.Empty;
	private string txtNews = string.Empty;
	
	/// <summary>
	/// Fixed width for the wide text label drawn in the support tab.
	/// </summary>
	private int txtWidth = 500;
	
	
	/// <summary>
	/// Index of the selected main tab, fed back into GUILayout.Toolbar each call so the selection
	/// persists between frames.
	/// </summary>
	private int toolbarInt = 0;
	/// <summary>
	/// Selected game-mode sub-tab. It is kept when another main tab is chosen, so returning to Game
	/// Modes shows the same mode.
	/// </summary>
	private int gameModesInt = 0;
	
	/// <summary>
	/// Five captions, whose indices 0 to 4 match the cases of the switch in OnGUI.
	/// </summary>
	private string[] toolbarStrings = new string[] {"Overview", "Game Modes", "Powerups", "Playing Hints", "Game Options"};
	/// <summary>
	/// The "\n" in each caption splits the button text over two lines. The sub-toolbar is drawn 44
	/// pixels high so both lines fit.
	/// </summary>
	private string[] gameModes = new string[] {"Go\nCrazy","Timed\nGames","Bubble\nBonus","Trick\nMaster","Air Speed\nFreak","Bonus\nRound Up"};
	
	
	/// <summary>
	/// Button text indexed by controlsNum. Each entry names the view a click will switch to: while
	/// controlsNum is 0 the keyboard picture is shown and the button offers the gamepad.
	/// </summary>
	private string[] controls = new string[] {"Show GamePad Controls", "Show Keyboard Controls"};
	/// <summary>
	/// 0 shows imageKeys and 1 shows imageGamepad. Only the toggle button changes it, cycling 0, 1,
	/// 0.
	/// </summary>
	private int controlsNum = 0;

	public Texture2D imageKeys;
	public Texture2D imageGamepad;

	/// <summary>
	/// Powerup icons drawn at 64 by 64 beside their descriptions in the powerups tab. p_Slider is
	/// the icon shown for MEGA DRIFT.
	/// </summary>
	public Texture2D p_Gravity;
	public Texture2D p_Superjump;
	public Texture2D p_Nitro;
	public Texture2D p_Mirror;
	public Texture2D p_Teleport;
	public Texture2D p_Slider;
	
	/// <summary>
	/// Starts the fade-in so the screen appears out of black instead of popping in.
	/// </summary>
	public void Start () {
		StartCoroutine(doFader("IN"));
	}
	
	/// <summary>
	/// "IN" ramps fader down from 1 and "OUT" ramps it up from 0, both at 2 units per second, so
	/// each fade takes about half a second. At 60 fps each step is about 0.033, which is roughly 30
	/// frames. Any other string does nothing. Because the loop stops only after crossing the limit,
	/// fader can end slightly past it, for example at -0.02. OnGUI tolerates that because it draws
	/// the overlay only while fader is above 0.
	/// </summary>
	public IEnumerator doFader(string dir) {
		if(dir == "IN") {
			fader = 1.0f;
			while(fader > 0) {
				fader -= Time.deltaTime * 2;
				// Yielding null resumes the loop on the next frame, so the fade advances once per
				// frame by that frame's deltaTime.
				yield return null;
			}
		} else if(dir == "OUT") {
			// Starts from fully clear whatever value fader held before, then darkens toward 1.
			fader = 0.0f;
			while(fader < 1) {
				fader += Time.deltaTime * 2;
				yield return null;
			}
			// Loads the scene named "_title" only after the overlay has reached full opacity, so
			// the scene change happens behind a black screen.
			Application.LoadLevel("_title");
		}
	}
	
	/// <summary>
	/// Unity may call this several times per frame, once for the layout event and once for the
	/// repaint. The whole layout must therefore be rebuilt the same way on every call, and every
	/// Begin call must be matched by its End call on every path through the switch.
	/// </summary>
	public void OnGUI () {
		GUI.skin = mySkin;
		
		// Keeps the unscaled matrix so the fade overlay can be drawn over the real screen after
		// any scaling applied below.
		Matrix4x4 svMat = GUI.matrix;
		float ratioA = 1;
		float ratioB = 1;
		
		// The scale factors are fixed, not worked out from the screen size. A width under 800
		// gives 640/800 = 0.8, and a height under 500 gives 480/500 = 0.96. For example, a 700 by
		// 600 screen draws the 800 by 500 layout at 640 by 500 from the top-left corner, with no
		// centring group.
		if(Screen.width < 800 || Screen.height < 500) {
			if(Screen.width < 800)
				ratioA = 640 / 800F;
			if(Screen.height < 500)
				ratioB = 480 / 500F;
			Vector3 position = new Vector3(0, 0, 0);
			Quaternion rotation = Quaternion.Euler(0, 0, 0);
			Vector3 scale = new Vector3 (ratioA, ratioB, 1.0f);
			Matrix4x4 matrix = Matrix4x4.TRS(position, rotation, scale);
			
			GUI.matrix = matrix;
		}
		
		
		// Centres the 800 by 500 panel only when both sides are large enough. On a 1024 by 768
		// screen the group starts at (112, 134), using integer division.
		if(Screen.width > 799 && Screen.height > 499)
			GUI.BeginGroup(new Rect((Screen.width / 2) - 400, (Screen.height / 2) - 250, 800, 500));
		
		// The outer row is pinned to 800 by 500: a 320-wide picture on the left, with the
		// right-hand column taking the remainder.
		GUILayout.BeginHorizontal(GUILayout.Width(800), GUILayout.Height(500));
	
		
		if(controlsNum == 0)
			GUILayout.Label(imageKeys, GUILayout.Width(320), GUILayout.Height(500));
		else if(controlsNum == 1)
			GUILayout.Label(imageGamepad, GUILayout.Width(320), GUILayout.Height(500));	
		
		GUILayout.BeginVertical();
		GUILayout.Space(20);
		// Toolbar returns the clicked index, or the one passed in when nothing was clicked, and
		// that value selects the case below.
		toolbarInt = GUILayout.Toolbar (toolbarInt, toolbarStrings, GUILayout.Height(30));
		// Content box 405 high. With the 20-pixel top space, the 30-pixel toolbar and the 30-pixel
		// button row, the right column stays inside the 500-pixel row.
		GUILayout.BeginVertical("SM_BOX_SMALL", GUILayout.Height(405));
		// Each case opens and closes its own vertical groups and scroll views, so the layout stack
		// is balanced again before the shared EndVertical that follows.
		switch(toolbarInt) {
		case 0:
			GUILayout.BeginVertical();
			// The scroll view lets this long text run past the 405-pixel box.
			scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			GUILayout.Label("Welcome to the StuntMANIA!jnr instructions", "labeloptions");
			GUILayout.Label("StuntMANIA!pro is a very easy game to play and a fun and challenging game to master.\nIt will thoroughly entertain you with it’s many game play modes and free form style.");
			
			GUILayout.Space(10);
			// Reads the static version string from GameManager, so the heading changes with it.
			GUILayout.Label("What’s new in StuntMANIA!pro v"+GameManager.version+" ?", "labeloptions");
			GUILayout.Label("- Completely redesigned in-game interface.", "labelheader");
			GUILayout.Label("Less clutter and clearer statistics.");
			GUILayout.Label("- New SAND BOX level", "labelheader");
			GUILayout.Label("Now you can play in the sand box just like you did when you were a child.");
			GUILayout.Label("- New MEGA DRIFT powerup", "labelheader");
			GUILayout.Label("You can already use your arrow keys mid air to alter your car's direction. Now collect the MEGA DRIFT powerup to really get some mid air drift action happening.");
			GUILayout.Label("- New Car - STRIKER", "labelheader");
			GUILayout.Label("A fun to drive, futuristic buggy style car along the lines of Buzz.");
			GUILayout.Label("- Completely reworked TELEPORT system.", "labelheader");
			GUILayout.Label("Collect the new TELEPORT powerup, and use the new in-level teleport network to instantly transport your car to random locations around the level.");
			GUILayout.Label("- Completely revamped in-game GUI.", "labelheader");
			GUILayout.Label("- Extended Construction City Level.", "labelheader");
			GUILayout.Label("- Extended Boxed In Level.", "labelheader");
			GUILayout.Label("- Extended Egyptian Sands Level.", "labelheader");
			GUILayout.Label("- Extended Luna Base Level.", "labelheader");
			GUILayout.Label("- Additional HARD TO REACH areas to find in all levels.", "labelheader");
			GUILayout.Label("- Turn your headlights OFF/ON in night time mode with the L key.", "labelheader");
			GUILayout.Label("- Change Rear Vision Mirror position (Left, Centre, Right, Off)", "labelheader");
			GUILayout.Label("- Many performance optimisations.", "labelheader");
			GUILayout.Label("- General fixes and maintenance.", "labelheader");
			// Extra paragraphs are shown only when the static GameManager.JNR flag is true.
			if(GameManager.JNR) {
				GUILayout.Space(10);
				GUILayout.Label("What’s in pro that's not in Jnr?", "labeloptions");
				GUILayout.Label("StunMANIA!pro has 11 amazing levels to explore and preform crazy stunts in. It also has 9 awesome cars to choose from, each with differing driving styles due to the nature of their design.");
				GUILayout.Label("StunMANIA!pro has cool driving obsatcles that you can turn on in the Games Options screen, like crates and witches' hats for you to drive into, push around and use to help you achieve mega stunts!");
			}
			
			GUILayout.Space(10);
			GUILayout.Label("Controlling Your Cars", "labeloptions");
			GUILayout.Label("The cars in StuntMANIA can be controlled with your keyboard and/or a GamePad. The controls for the keyboard are visible on the left of this screen. You can see the GamePad controls buy clicking on the [SHOW GAMEPAD CONTROLS] button below.");
			GUILayout.Label("We have tried to make StuntMANIA compatible with as many GamePads as we could get our hands on, but recommend the Logitech range of GamePads to ensure full compatibility.");
			GUILayout.Label("You can view the keyboard controls at any stage during your level by Pausing your game with the P key.");
			
			// Closes the scroll view, then the vertical group, in the reverse order they were
			// opened.
			GUILayout.EndScrollView();
			GUILayout.Space(10);
			GUILayout.EndVertical();
    	break;
		case 1:
			GUILayout.BeginVertical();
			
			// Second toolbar nested inside the Game Modes tab. Its index picks which description
			// is drawn below.
			gameModesInt = GUILayout.Toolbar (gameModesInt, gameModes, GUILayout.Height(44));
			// These descriptions are plain labels without a scroll view, so each has to fit inside
			// the 405-pixel box.
			switch(gameModesInt) {
				case 0:
					GUILayout.Label("Just Go Crazy", "labeloptions");
					GUILayout.Label("Your aim in Just Go Crazy is to have fun, muck around, explore each level, try new tricks and well... just go crazy!\n\nThere is no specific goal in the game play mode... each level is just an open playing field, so you can explore and play.\n\nYou will earn scores in this game play mode by performing stunts and tricks, collecting bonuses and powerups etc., that will be saved on the high scores server, and your ranks will reflect what you achieve in this mode, so try to accumulate as high a score as possible if you are rank conscious.\n\nTo finish this game play mode, simply hit ESC to go to the high scores list.");
				break;
				case 1:
					GUILayout.Label("Timed Games", "labeloptions");
					GUILayout.Label("Timed Games are just like Go Crazy games, but you get to select a limited time to play for.\n\nYou have the choice of playing for 60, 120, 180 and 360 seconds and your main aim is to achieve the highest score you can in the limited time you choose to play for.\n\nYou can press ESC at any time during the game to go back to the main menu.");
				break;
				case 2:
					GUILayout.Label("Bubble Bonus", "labeloptions");
					GUILayout.Label("Your aim in Bubble Bonus is to drive around and collect the 21 numbered bonuses in the correct order as quick as you can.\n\nFor each bonus collected in the correct order you gain points, for each incorrect bonus you lose points. The placement of each bonus is random for each game, but you have a blue arrow on top of your car that will always point to the next bubble!\n\nYou must collect all 21 bubbles to finish the game. You can press ESC at any time during the game to go back to the main menu.");
				break;
				case 3:
					GUILayout.Label("Trick Master", "labeloptions");
					GUILayout.Label("Your aim in Trick Master is to become the ultimate trick master!\n\nTo pass this challenge you must perform 20 SuperSpins, 30 Hangtimes, 10 Awesome Hangtimes and 5 Insane Hangtimes as quick as possible.\n\nYour score is based on how quickly you can complete the range of tricks.\n\nYou must perform all tricks to finish the game. You can press ESC at any time during the game to go back to the main menu.");
				break;
				case 4:
					GUILayout.Label("Air Speed Freak", "labeloptions");
					GUILayout.Label("Your aim of Air Speed Freak is to earn 1,000,000 points as quickly as possible. You accomplish this by traveling as fast as you can while you are airborne!\n\nDrive off ramps, jumps, hills and platforms as fast as you can and watch your air time score go up. The faster you are traveling in the air, the quicker your score goes up. Use your power-ups to help you achieve the most airtime.\n\nYou must reach 1,000,000 to finish the game. You can press ESC at any time during the game to go back to the main menu.");
				break;
				case 5:
					GUILayout.Label("Bonus Roundup", "labeloptions");
					GUILayout.Label("Your aim in Bonus Roundup is to collect 80% in total of all of the green, yellow and pink bonuses in each level as quickly as possible. This sounds easier than it is though, because we have made sure that some bonuses in every level are fairly hard to get to.\n\nYou will really need to practice how to jump and fly through the air as far and high as you can if you are going to get the harder ones. Some bonuses are also only possible to get to via the Teleport Powerup.\n\nYou will be shown how many bonuses in total you need to collect to finish the game. You can press ESC at any time during the game to go back to the main menu.");
				break;
			}
			GUILayout.EndVertical();
		break;
		case 2:
			// Here the scroll view wraps the vertical group, the opposite nesting to tab 0, so
			// EndVertical comes before EndScrollView.
			scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			
			GUILayout.BeginVertical();
			
			// Each powerup row places the icon on the left and a vertical stack of title and
			// description on the right.
			GUILayout.BeginHorizontal();
			GUILayout.Label(p_Gravity, GUILayout.Width(64), GUILayout.Height(64));
			GUILayout.BeginVertical();
			GUILayout.Label("GRAVITY", "labelheader");
			GUILayout.Label("Collect this powerup and then use your [ and ] keys to adjust gravity! Turning gravity down will give you more airtime and allow you to perform more spectacular tricks! As you adjust the gravity with the [ and ] keys, you will see the gravity icon change to indicate how much gravity is being applied.");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(p_Mirror, GUILayout.Width(64), GUILayout.Height(64));
			GUILayout.BeginVertical();
			GUILayout.Label("MIRROR", "labelheader");
			GUILayout.Label("Instantly rotate your cars direction 180 degrees... great for bonus pickups and getting out of the tricky corners and locations!");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(p_Nitro, GUILayout.Width(64), GUILayout.Height(64));
			GUILayout.BeginVertical();
			GUILayout.Label("NITRO", "labelheader");
			GUILayout.Label("Increase your speed for a limited time to gain extra lift off ramps and jumps. Your Nitro ability automatically replenishes over time so you never run out. Watch the nitro icon to see how much nitro you have.");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(p_Superjump, GUILayout.Width(64), GUILayout.Height(64));
			GUILayout.BeginVertical();
			GUILayout.Label("SUPERJUMP", "labelheader");
			GUILayout.Label("Greatly increase your stunt car's jumping height to give you more airtime and further reach when jumping off ramps. Use this powerup with the Gravity and Nitro Powerups to travel huge distances through the air.");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(p_Teleport, GUILayout.Width(64), GUILayout.Height(64));
			GUILayout.BeginVertical();
			GUILayout.Label("TELEPORT", "labelheader");
			GUILayout.Label("Instantly teleport to the most difficult part of each level. You only get three Teleports, so use them wisely. Be careful how fast you are traveling when you teleport as you may not land where you expect!");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.BeginHorizontal();
			GUILayout.Label(p_Slider, GUILayout.Width(64), GUILayout.Height(64));
			GUILayout.BeginVertical();
			GUILayout.Label("MEGA DRIFT", "labelheader");
			GUILayout.Label("Increase your mid air drift by collecting this new powerup. Ideal for getting your car to those tricky to get to places.");
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			
			GUILayout.EndVertical();
			
			GUILayout.EndScrollView();
			
		break;
		case 3:
			// No scroll view, so this text has to fit the box as it is.
			GUILayout.BeginVertical();
			
			GUILayout.Label("How do I earn higher scores?", "labeloptions");
			GUILayout.Label("There are many ways of earning scores in StuntMANIA!pro. Collecting bonuses is an obvious way, but you can also perform tricks by spinning your car as fast as you can and staying airborne as long as you can.\n\nSpin my car? Yes, your spinout score will accumulate faster when your car is spinning faster, so you are encouraged to slam your car into things, jump off things and experiment a lot, but most importantly, just have fun!");
			GUILayout.Label("You can also control your car's spin while mid-air using the SHIFT + ARROW keys. When you hold down your SHIFT key, you will see an arrow key help guide pop up at the bottom of your screen.");
			GUILayout.Label("While you are on the ground, holding the SHIFT key and the UP ARROW key will make your car perform a wheelie. See if you can make your wheels glow whle doing wheelies!");
			
			GUILayout.Label("Ay hidden and bonus stuff to find?", "labeloptions");
			GUILayout.Label("Of course! There are some additional ways of earning bonus points that we want you to find for yourself. They are worth a lot of points and some but not all can be performed in most levels.");

			GUILayout.EndVertical();
		break;
		case 4:
			GUILayout.BeginVertical();
			
			// Drawn above the scroll view, so this introduction stays in place while the option
			// list scrolls.
			GUILayout.Label("The Game Options offer you a large range of tweak-ability in game visuals that may make the game look better when turned on. Please keep in mind that turning some of these settings on may also dramatically decrease performance of the game if your computer is not fast enough to use them.");
			scrollPosition = GUILayout.BeginScrollView(scrollPosition);
			
				GUILayout.Label("Steering Sensitivity", "labelheader");
				GUILayout.Label("Increasing the steering sensitivity will make your vehicle turn sharper and faster.");
				
				GUILayout.Label("Steering Return", "labelheader");
				GUILayout.Label("Increasing this option will make your vehicle straighten back up faster and snappier.");
				
				GUILayout.Label("Sound Settings", "labelheader");
				GUILayout.Label("Allows you to change between hearing just music, just sound, music and sound or no sound at all.");
				
				GUILayout.Label("Master Volume", "labelheader");
				GUILayout.Label("Change the volume of sound in game.");
				
				GUILayout.Label("Turn Off Car Bump Sound", "labelheader");
				GUILayout.Label("This will stop the bouncing sound you hear when the car goes over a bump or crashes into something.");
				
				GUILayout.Label("Turn Off Car Break Sound", "labelheader");
				GUILayout.Label("This will stop the break sound you hear when you push the Break key.");
				
				GUILayout.Label("Turn Off Car Engine Sound", "labelheader");
				GUILayout.Label("This will stop the engine sound your car makes.");
				
				GUILayout.Label("Rear View Mirror", "labelheader");
				GUILayout.Label("Turning this option on will display a little window which will allow you to see behind you.");
				
				GUILayout.Label("FPS Counter", "labelheader");
				GUILayout.Label("This will show you how many frames per second your graphics card is achieving. If it falls below 40 frames per second try turning OFF some of these options:\nReal Shadows, Camera Motionblur, Camera Glow, Rear View Mirror.");
				
				GUILayout.Label("Car Visual FX", "labelheader");
				GUILayout.Label("This will allow you to turn on/of the Visual FX & Particles on the Car, like the yellow trails.");
				
				GUILayout.Label("Car Exhaust Lights", "labelheader");
				GUILayout.Label("This will allow you to turn on/of the exhaust lights from the cars. The exhaust lights take a lot of CPU power to have on.");
				
				GUILayout.Label("Include Bonuses", "labelheader");
				GUILayout.Label("Turn the bonuses on/off in your games.");
				
				GUILayout.Label("Include Bonus Lights", "labelheader");
				GUILayout.Label("Turning this on will make the Bonuses light up your level. This can be expensive on the CPU.");
				
				GUILayout.Label("Include Powerups", "labelheader");
				GUILayout.Label("Turn the Powerups on/off in your games.");
				
				GUILayout.Label("Include Driving Obstacles", "labelheader");
				GUILayout.Label("Includes obstacles like crates and witches' hats in levels that you can drive into and push around.");
				
				GUILayout.Label("Default Camera View", "labelheader");
				GUILayout.Label("Selects the starting camera view when you start a game.");
				
				GUILayout.Label("Camera Rotation Dampening", "labelheader");
				GUILayout.Label("Selects whether to snap the main camera back quickly behind the car (dampening off) or keep the camera fairly loose as it travels around you (On - Default way the camera usually works).");
				
				GUILayout.Label("Use Real Shadows", "labelheader");
				GUILayout.Label("This option will turn on Real Shadow Calculation in your games, but at an extreme hit to performance. Be careful turning this on.");
				
				GUILayout.Label("Environment Casts Shadows", "labelheader");
				GUILayout.Label("This option will turn will the objects in each level to cats Real Shadows. This looks great, but it adds an extreme hit to performance. Be careful turning this on.");
				
				GUILayout.Label("Camera Motionblur", "labelheader");
				GUILayout.Label("This option adds a nice motionblur effect. Turning this option on may cause the game to perform slower.");
				
				GUILayout.Label("Scaling Motionblur", "labelheader");
				GUILayout.Label("This option adds a better looking MotionBlur, giving you more sense of speed. Yes, this will tax your CPU, so be careful when turning on.");
				
				GUILayout.Label("Camera Glow", "labelheader");
				GUILayout.Label("Turning this option on gives a nice glow effect. This option may also cause the game to perform slower.");
				
				GUILayout.Label("Optimum Night Time Visuals", "labelheader");
				GUILayout.Label("Turning this option on will set your game to look the best when playing in Night Time Modes.");
				
				GUILayout.Label("Low Quality Lights", "labelheader");
				GUILayout.Label("Will lower the visual quality of the lights in each level, but will improve speed performance in game.");
				
				GUILayout.Label("Force Low Quality", "labelheader");
				GUILayout.Label("Turning this option on will force all Higher Quality settings off to improve performance on older hardware. This will over-ride your other settings.");
				
				GUILayout.Label("Save Scores on S3 Server", "labelheader");
				GUILayout.Label("Turning this option on will save your scores to Quamelin’s global server, allowing you to compare your rank to other players around the world. You must have an active internet connection at the time of saving for this option to work. If this option is off, your scoreswill not be saved.");
				
				GUILayout.Label("High Score name", "labelheader");
				GUILayout.Label("This is where you can change your name on the High Score ladder. When you change your name, all of your scores on the ladder will be updated.");
				
				GUILayout.Label("Show In-Game Help Windows", "labelheader");
				GUILayout.Label("Turning this off will stop the help windows from showing during your game. Alternately, you can turn each of them off as they pop up.");
			
			GUILayout.EndScrollView();
			
			GUILayout.Space(10);
			GUILayout.EndVertical();
		break;
		case 5:
			GUILayout.BeginVertical();
			GUILayout.Label("System Details", "labeloptions");
			GUILayout.Label("Graphics Vendor:\t"+SystemInfo.graphicsDeviceVendor, "labeloptions");
			GUILayout.Label("Graphics Device:\t\t"+SystemInfo.graphicsDeviceName, "labeloptions");
			GUILayout.Label("Graphics Version:\t"+SystemInfo.graphicsDeviceVersion, "labeloptions");
			GUILayout.Label("Graphics Memory:\t"+SystemInfo.graphicsMemorySize+"mb", "labeloptions");
			
			GUILayout.Label("\nQuamelin Games Support Server", "labeloptions");
			GUILayout.Label(txtNews, GUILayout.Width(txtWidth));
			GUILayout.EndVertical();
		break;
		}
		// Closes the "SM_BOX_SMALL" box opened before the switch.
		GUILayout.EndVertical();
		
		GUILayout.BeginHorizontal();
		// Each click advances controlsNum, and the check below wraps 2 back to 0, so the picture
		// and the button text alternate.
		if (GUILayout.Button (controls[controlsNum], GUILayout.Height(30))) {
			controlsNum++;
			if(controlsNum > 1)
				controlsNum = 0;
		}
		GUILayout.FlexibleSpace();
		// The Button call comes first in the condition, so the button is still drawn after fading
		// starts. Only the first click starts the fade-out coroutine.
		if (GUILayout.Button ("Back To Menu", GUILayout.Height(30)) && !fadingOut) {
			fadingOut = true;
			StartCoroutine(doFader("OUT"));
		}
		
		GUILayout.EndHorizontal();
		// Closes the right-hand column opened before the toolbar.
		GUILayout.EndVertical();
		GUILayout.Space(5);
		GUILayout.EndHorizontal();
		
		// Uses the same test as the BeginGroup above, so the group is closed only when it was
		// opened.
		if(Screen.width > 799 && Screen.height > 499)
			GUI.EndGroup();

		// Skipped once the fade-in has run to 0 or below. While it runs, the saved matrix is
		// restored so the overlay covers the real screen regardless of any scaling.
		if(fader > 0.0f) {
			GUI.matrix = svMat;
			Color col;
			col = GUI.color;
			// Only the alpha channel is changed, so the "black" style's own colour is tinted by
			// fader's transparency.
			col.a = fader;
			GUI.color = col;
			// Full-screen box with no text, drawn after the layout so it lies on top of every
			// control.
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
		}
	}
}
