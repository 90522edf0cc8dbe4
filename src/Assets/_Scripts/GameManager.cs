/*
 * Holds the game's shared settings and run state as static fields, saves the options through
 * PlayerPrefs, plays the background music, and draws the options screen with its fade overlay.
 * Awake registers the instance, keeps it alive across scene loads and reads the stored
 * preferences. When low-spec mode is off, Awake also forces reduced visuals on graphics hardware
 * that matches a fixed list. Start applies the volume and sound mode, picks the music track and
 * loads the title scene. While opt_gameoptions is true, OnGUI draws the options panel and writes
 * slider and toggle results straight into the statics; saving writes them out and starts doFader,
 * which fades to black, closes the panel, unpauses and fades back.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour
{
	public GUISkin mySkin;
	/// <summary>
	/// Set in Awake to the GameManager that woke most recently. The music and sound calls below go
	/// through it, so they need Awake to have run first.
	/// </summary>
	public static  GameManager instance;
	/// <summary>
	/// Captions for the mirror toolbar. The selected index is stored in opt_mirror, so 0 is Off and
	/// 3 is Right, and reordering these would change the meaning of values already saved.
	/// </summary>
	private string[] revmirror_pos = new string[] {
		"Off",
		"Left",
		"Mid",
		"Right"
	};
	/// <summary>
	/// Lower-cased once, when the object is built, so the substring checks in Awake match whatever
	/// the case of the reported names.
	/// </summary>
	private string gfxCard = SystemInfo.graphicsDeviceName.ToLower();
	private string gfxVendor = SystemInfo.graphicsDeviceVendor.ToLower();
	/// <summary>
	/// Object whose attached audio source plays the background music. Awake keeps it across scene
	/// loads together with this object.
	/// </summary>
	public Transform audioclip;
	/// <summary>
	/// music_track_change picks these clips for opt_music values 1 to 4, in order.
	/// </summary>
	public AudioClip Track1;
	public AudioClip Track2;
	public AudioClip Track3;
	public AudioClip Track4;

	public static bool   JNR               = true;
	public static string version           = "3.0.5";
	public static bool   firstCrazy        = true;
	public static bool   firstTimed        = true;
	public static bool   firstBubble       = true;
	public static bool   firstTrick        = true;
	public static bool   firstAir          = true;
	public static bool   firstBonus        = true;
	public static bool   firstNitro        = true;
	public static bool   firstGravity      = true;
	public static bool   firstMirror       = true;
	public static bool   firstSuperjump    = true;
	public static bool   firstTeleport     = true;
	public static bool   firstSlider       = true;
	public static bool   firstHints        = true;
	public static bool   showNitro         = false;
	public static bool   showGravity       = false;
	public static bool   showMirror        = false;
	public static bool   showSuperjump     = false;
	public static bool   showTeleport      = false;
	public static bool   showSlider        = false;
	public static bool   showMessages      = true;
	/// <summary>
	/// Opacity of the full-screen black overlay drawn at the end of OnGUI, where 0 means no overlay
	/// and 1 means fully black. doFader animates it.
	/// </summary>
	public static float  fader             = 0f;
	public static string fps               = "FPS: 200";
	public static bool   hardtoreach       = false;
	public static int    hardtoreach_num   = 0;
	public static int    outofarena_num    = 0;
	public static bool   pausing           = false;
	public static int    highscore         = 0;
	public static int    rotScore          = 0;
	public static int    bonScore          = 0;
	public static int    bubbleScore       = 0;
	public static int    bubbleCount       = 0;
	public static int    nextBubble        = 0;
	public static int    num_bonuses       = 0;
	public static float  genScore          = 0;
	public static int    speedScore        = 0;
	public static bool   colliding         = false;
	public static bool   jumping           = false;
	public static bool   resetting         = false;
	public static bool   mirroring         = false;
	public static bool   teleporting       = false;
	public static bool   teleportingCam    = false;
	public static string gameMode          = "crazy";
	public static string uname             = string.Empty;
	public static string userid            = string.Empty;
	public static string iWoz              = string.Empty;
	public static float  gameTime          = 60f;
	public static float  gameTimer         = 0f;
	public static float  countdowntogo     = 3f;
	public static bool   isAdvertising     = true;
	public static bool   gameRunning       = false;
	public static float  speedoRPM         = 0f;
	public static int    camcolliding      = 0;
	public static float  opt_sensitivity   = 2.5f;
	public static float  opt_gravity       = 4.0f;
	public static bool   opt_fps           = false;
	public static bool   opt_saving        = false;
	/// <summary>
	/// Selected track number. The arrow buttons in OnGUI keep it within 1 to 4 and save it as soon
	/// as it changes.
	/// </summary>
	public static int    opt_music         = 1;
	/// <summary>
	/// Sound mode: 0 is off, 1 is effects only, 2 is music only and 3 is both, matching the labels
	/// in OnGUI. can_sfx and can_music decode it, and it is saved as soon as it changes.
	/// </summary>
	public static int    opt_sound         = 3;
	public static float  opt_volume        = 1f;
	/// <summary>
	/// Index into revmirror_pos chosen by the toolbar. When no value is stored, Awake sets it to 2.
	/// </summary>
	public static int    opt_mirror        = 0;
	public static bool   opt_speedo        = true;
	public static bool   opt_realshadows   = false;
	public static bool   opt_environmentshadows = false;
	public static bool   opt_motionblur    = true;
	public static bool   opt_motionblurscale    = false;
	public static bool   opt_bloom         = false;
	public static bool   opt_gameadd       = true;
	public static bool   opt_bumpsound     = true;
	public static bool   opt_breaksound    = true;
	public static bool   opt_enginesound   = false;
	public static bool   opt_gamebonus     = true;
	public static bool   opt_gamepowerups  = true;
	public static bool   opt_forcelights   = false;
	/// <summary>
	/// Awake replaces this initializer with the stored value, which defaults to false, before the
	/// hardware check may set it again.
	/// </summary>
	public static bool   opt_lowspec       = true;
	public static bool   opt_bonuslights   = true;
	public static bool   opt_nighttimeoptimum = true;
	public static bool   opt_caroptions    = false;
	/// <summary>
	/// While this is true, OnGUI draws the options screen. doFader clears it once the fade-out
	/// finishes.
	/// </summary>
	public static bool   opt_gameoptions   = false;
	public static int    opt_nighttime     = 0;
	/// <summary>
	/// Default camera index, from 1 to 4. When OnGUI shows the panel, it resets any other value to
	/// 1.
	/// </summary>
	public static int    opt_def_camera    = 1;
	public static bool   opt_camerarotdampening    = true;
	public static bool   opt_carfx         = true;
	public static bool   opt_carfxexhaust  = false;
	public static float  turnSense         = 3f;
	public static float  turnRestore       = 3f;
	public static float  nitro             = 1.0f;
	public static float  nitroTime         = 50f;
	public static bool   nitroEnabled      = false;
	public static bool   mirrorEnabled     = false;
	public static bool   superjumpEnabled  = false;
	public static bool   teleportEnabled   = false;
	public static bool   gravityEnabled    = false;
	public static bool   sliderEnabled     = false;
	public static int    numTeleports      = 0;
	public static int    wheelsoff         = 0;
	public static int    hangTime          = 0;
	public static int    hangTimeA         = 0;
	public static int    hangTimeI         = 0;
	public static int    twoWheel          = 0;
	public static int    oneWheel          = 0;
	public static int    Wheelie           = 0;
	public static int    filterHS          = 1;
	public static int    filterGS          = 1;
	public static int    filterC           = 1;
	public static int    filterL           = 1;
	public static int    filterNumber      = 0;
	public static int    car_choice        = 1;
	public static int    env_choice        = 1;
	public static Quaternion car_spin      = Quaternion.identity;
	public static int    bon100            = 0;
	public static int    bon500            = 0;
	public static int    bon5000           = 0;
	public static int    superSpin         = 0;
	public static string last_trig         = string.Empty;
	public static bool   can_start         = false;
	public static bool   flying            = false;
	public static bool   scores_saved      = true;

	public virtual void Awake()
	{
		// Registers this object for static access before anything reads the settings.
		// DontDestroyOnLoad on the component keeps its whole GameObject, and the music object is
		// kept separately so playback survives the title load in Start.
		GameManager.instance = this;
		DontDestroyOnLoad(this);
		DontDestroyOnLoad(audioclip);
		// Each value is read with a fallback: either the field's current value, where that is
		// passed in, or a literal. On a first run with no saved keys, the literal decides, not the
		// field initializer; for example, filterHS starts at 1 but becomes 0.
		GameManager.gameMode      = PlayerPrefs.GetString("gameMode", GameManager.gameMode);
		GameManager.filterHS      = PlayerPrefs.GetInt("filterHS", 0);
		GameManager.filterGS      = PlayerPrefs.GetInt("filterGS", 0);
		GameManager.filterC       = PlayerPrefs.GetInt("filterC", 0);
		GameManager.filterL       = PlayerPrefs.GetInt("filterL", 0);
		// Booleans are stored as integers, so any non-zero stored value reads as true. The SAVE
		// button writes them back as 1 or 0.
		GameManager.firstCrazy    = PlayerPrefs.GetInt("firstCrazy", 1) != 0;
		GameManager.firstTimed    = PlayerPrefs.GetInt("firstTimed", 1) != 0;
		GameManager.firstBubble   = PlayerPrefs.GetInt("firstBubble", 1) != 0;
		GameManager.firstTrick    = PlayerPrefs.GetInt("firstTrick", 1) != 0;
		GameManager.firstAir      = PlayerPrefs.GetInt("firstAir", 1) != 0;
		GameManager.firstBubble   = PlayerPrefs.GetInt("firstBubble", 1) != 0;
		GameManager.firstGravity  = PlayerPrefs.GetInt("firstGravity", 1) != 0;
		GameManager.firstMirror   = PlayerPrefs.GetInt("firstMirror", 1) != 0;
		GameManager.firstNitro    = PlayerPrefs.GetInt("firstNitro", 1) != 0;
		GameManager.firstSuperjump = PlayerPrefs.GetInt("firstSuperjump", 1) != 0;
		GameManager.firstTeleport = PlayerPrefs.GetInt("firstTeleport", 1) != 0;
		GameManager.firstSlider   = PlayerPrefs.GetInt("firstSlider", 1) != 0;
		GameManager.showMessages  = PlayerPrefs.GetInt("showMessages", 1) != 0;
		GameManager.car_choice    = PlayerPrefs.GetInt("car_choice", GameManager.car_choice);
		GameManager.env_choice    = PlayerPrefs.GetInt("env_choice", GameManager.env_choice);
		GameManager.opt_sensitivity = PlayerPrefs.GetFloat("opt_sensitivity", GameManager.opt_sensitivity);
		GameManager.opt_gravity   = PlayerPrefs.GetFloat("opt_gravity", GameManager.opt_gravity);
		GameManager.opt_def_camera = PlayerPrefs.GetInt("opt_def_camera", GameManager.opt_def_camera);
		GameManager.opt_fps       = PlayerPrefs.GetInt("opt_fps", 1) != 0;
		GameManager.opt_speedo    = PlayerPrefs.GetInt("opt_speedo", 1) != 0;
		GameManager.opt_saving    = PlayerPrefs.GetInt("opt_saving", 1) != 0;
		GameManager.opt_sound     = PlayerPrefs.GetInt("opt_sound", GameManager.opt_sound);
		GameManager.opt_volume    = PlayerPrefs.GetFloat("opt_volume", GameManager.opt_volume);
		GameManager.opt_music     = PlayerPrefs.GetInt("opt_music", GameManager.opt_music);
		GameManager.opt_bumpsound = PlayerPrefs.GetInt("opt_bumpsound", 0) != 0;
		GameManager.opt_breaksound = PlayerPrefs.GetInt("opt_breaksound", 0) != 0;
		GameManager.opt_enginesound = PlayerPrefs.GetInt("opt_enginesound", 0) != 0;
		GameManager.opt_mirror    = PlayerPrefs.GetInt("opt_mirror", 2);
		GameManager.opt_bloom     = PlayerPrefs.GetInt("opt_bloom", 0) != 0;
		GameManager.opt_gameadd   = PlayerPrefs.GetInt("opt_gameadd", 0) != 0;
		GameManager.opt_gamebonus = PlayerPrefs.GetInt("opt_gamebonus", 1) != 0;
		GameManager.opt_gamepowerups = PlayerPrefs.GetInt("opt_gamepowerups", 1) != 0;
		GameManager.opt_forcelights = PlayerPrefs.GetInt("opt_forcelights", 0) != 0;
		GameManager.opt_lowspec   = PlayerPrefs.GetInt("opt_lowspec", 0) != 0;
		GameManager.opt_bonuslights = PlayerPrefs.GetInt("opt_bonuslights", 0) != 0;
		GameManager.opt_motionblur = PlayerPrefs.GetInt("opt_motionblur", 0) != 0;
		GameManager.opt_motionblurscale = PlayerPrefs.GetInt("opt_motionblurscale", 0) != 0;
		GameManager.opt_realshadows = PlayerPrefs.GetInt("opt_realshadows", 0) != 0;
		GameManager.opt_environmentshadows = PlayerPrefs.GetInt("opt_environmentshadows", 0) != 0;
		GameManager.opt_nighttime = PlayerPrefs.GetInt("opt_nighttime", GameManager.opt_nighttime);
		GameManager.opt_nighttimeoptimum = PlayerPrefs.GetInt("opt_nighttimeoptimum", 1) != 0;
		GameManager.opt_camerarotdampening = PlayerPrefs.GetInt("opt_camerarotdampening", 1) != 0;
		GameManager.opt_carfx      = PlayerPrefs.GetInt("opt_carfx", 1) != 0;
		GameManager.opt_carfxexhaust = PlayerPrefs.GetInt("opt_carfxexhaust", 0) != 0;
		// The hardware check runs only when low-spec mode is not already on, so a saved true is
		// kept as it is.
		if (!GameManager.opt_lowspec)
		{
			// Matches the vendor name against one substring or one exact name. It also matches the
			// card name when it holds a family word together with one of the listed model numbers;
			// the family word alone does not match.
			if (this.gfxVendor.Contains("intel")
				|| this.gfxVendor == "sis"
				|| (this.gfxCard.Contains("geforce")
					&& (this.gfxCard.Contains("5200")
						|| this.gfxCard.Contains("5500")
						|| this.gfxCard.Contains("6100")))
				|| (this.gfxCard.Contains("radeon")
					&& (this.gfxCard.Contains("7500")
						|| this.gfxCard.Contains("8500")
						|| this.gfxCard.Contains("9200")
						|| this.gfxCard.Contains("9500"))))
			{
				// Turns off the costlier effects and enables the optimum night setting. These
				// changes stay in memory only until the SAVE button writes them out.
				GameManager.opt_lowspec = true;
				GameManager.opt_bonuslights = false;
				GameManager.opt_motionblurscale = false;
				GameManager.opt_nighttimeoptimum = true;
				GameManager.opt_realshadows = false;
				GameManager.opt_environmentshadows = false;
				GameManager.opt_bloom = false;
			}
		}
	}

	public virtual void Start()
	{
		// Applies the stored volume before any playback starts.
		this.audioclip.audio.volume = GameManager.opt_volume;
		// setSound runs before the track is chosen, and music_track_change then assigns the clip
		// and starts it if the mode allows music. The title scene loads last, and this object
		// survives the load because of Awake.
		this.setSound();
		this.music_track_change();
		Application.LoadLevel("_Title");
	}

	public virtual void OnGUI()
	{
		// The skin is set on every GUI pass so that the named styles used below, such as SM_BOX
		// and SM_TOGGLE, resolve.
		GUI.skin = this.mySkin;
		// Shows the current resolution in the bottom-right corner, but only in the editor.
		if (Application.isEditor)
		{
			GUI.Label(new Rect(Screen.width - 60, Screen.height - 48, 60, 24), Screen.width+"x"+Screen.height);
		}
		// Saved so the fade overlay at the end can draw with the unscaled matrix and cover the
		// whole screen.
		Matrix4x4 _matrix = GUI.matrix;
		int width = 800;
		int height = 600;
		float scale_w = 1f;
		float scale_h = 1f;
		if (GameManager.opt_gameoptions)
		{
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "opt_background");
			width = 800;
			height = 600;
			scale_w = 1f;
			scale_h = 1f;
			// The panel is laid out for 800 by 600. On a smaller screen, each dimension that is
			// too short is scaled by 0.8 instead. A 700 by 768 screen gets 0.8 across and 1 down,
			// and 800 times 0.8 gives 640 pixels, which fit.
			if (Screen.width < 800 || Screen.height < 600)
			{
				if (Screen.width < 800)
				{
					width = 640;
					scale_w = (float)640 / (float)800;
				}
				if (Screen.height < 600)
				{
					height = 480;
					scale_h = (float)480 / (float)600;
				}
				Vector3 position = new Vector3(0f, 0f, 0f);
				Quaternion rotation = Quaternion.Euler(0, 0, 0);
				Vector3 scale = new Vector3(scale_w, scale_h, 1f);
				Matrix4x4 matrix = Matrix4x4.TRS(position, rotation, scale);
				GUI.matrix = matrix;
			}
			// The panel is centred in a group only when the screen is at least 800 by 600; at 1024
			// by 768 the group starts at 112, 84. The same test guards EndGroup below, so the two
			// conditions must stay identical or the groups go unbalanced.
			if (Screen.width > 799 && Screen.height > 599)
			{
				GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 600));
			}
			// The layout always asks for 800 by 600 and relies on the matrix set above to shrink
			// it on small screens.
			GUILayout.BeginVertical(GUILayout.Width(800), GUILayout.Height(600));
			GUILayout.Space(5);
			GUILayout.BeginHorizontal();
			GUILayout.Space(5);
			GUILayout.BeginVertical("SM_BOX", GUILayout.Width(790), GUILayout.Height(590));
			GUILayout.Label("StuntMANIA Game Options", "labeloptions");
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical(GUILayout.Width(250));
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Steering Controls", "labeloptions");
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Steering Sensitivity", "labelC");
			GUILayout.BeginHorizontal();
			GUILayout.Label("Low");
			// Slider results are written straight into the statics on every pass, so they take
			// effect at once, but only the SAVE button stores them.
			GameManager.opt_sensitivity = GUILayout.HorizontalSlider(GameManager.opt_sensitivity, 0.2f, 6f, GUILayout.Width(100));
			GUILayout.Label("High", "labelR");
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Steering Return", "labelC");
			GUILayout.BeginHorizontal();
			GUILayout.Label("Slow");
			GameManager.opt_gravity = GUILayout.HorizontalSlider(GameManager.opt_gravity, 0.1f, 8.0f, GUILayout.Width(100));
			GUILayout.Label("Fast", "labelR");
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Music & Sound Controls", "labeloptions");
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Sound Settings", "labelC");
			GUILayout.BeginHorizontal();
			// Steps the sound mode down with wrap-around, so 0 goes to 3, then saves the mode and
			// applies it through setSound.
			if (GUILayout.Button(" ", "Left_Arrow", GUILayout.Width(12), GUILayout.Height(20)))
			{
				GameManager.opt_sound = GameManager.opt_sound - 1;
				if (GameManager.opt_sound < 0)
				{
					GameManager.opt_sound = 3;
				}
				PlayerPrefs.SetInt("opt_sound", GameManager.opt_sound);
				this.setSound();
			}
			// A value outside 0 to 3 shows no label here.
			switch (GameManager.opt_sound)
			{
				case 0:
				{
					GUILayout.Label("Sound Off", "labelC");
					break;
				}
				case 1:
				{
					GUILayout.Label("Just SFX", "labelC");
					break;
				}
				case 2:
				{
					GUILayout.Label("Just Music", "labelC");
					break;
				}
				case 3:
				{
					GUILayout.Label("Music & SFX", "labelC");
					break;
				}
			}
			// Steps the sound mode up with wrap-around, so 3 goes to 0.
			if (GUILayout.Button(" ", "Right_Arrow", GUILayout.Width(12), GUILayout.Height(20)))
			{
				GameManager.opt_sound = GameManager.opt_sound + 1;
				if (GameManager.opt_sound > 3)
				{
					GameManager.opt_sound = 0;
				}
				PlayerPrefs.SetInt("opt_sound", GameManager.opt_sound);
				this.setSound();
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Music Selection", "labelC");
			GUILayout.BeginHorizontal();
			// Decrements first, then wraps: from track 1 the value drops to 0, fails the range
			// test and becomes 4. The new track is saved and applied at once.
			if (GUILayout.Button(" ", "Left_Arrow", GUILayout.Width(12), GUILayout.Height(20)))
			{
				if (--GameManager.opt_music < 1)
				{
					GameManager.opt_music = 4;
				}
				PlayerPrefs.SetInt("opt_music", GameManager.opt_music);
				GameManager.instance.music_track_change();
			}
			switch (GameManager.opt_music)
			{
				case 1:
				{
					GUILayout.Label("Track #1", "labelC");
					break;
				}
				case 2:
				{
					GUILayout.Label("Track #2", "labelC");
					break;
				}
				case 3:
				{
					GUILayout.Label("Track #3", "labelC");
					break;
				}
				case 4:
				{
					GUILayout.Label("Track #4", "labelC");
					break;
				}
			}
			if (GUILayout.Button(" ", "Right_Arrow", GUILayout.Width(12), GUILayout.Height(20)))
			{
				if (++GameManager.opt_music > 4)
				{
					GameManager.opt_music = 1;
				}
				PlayerPrefs.SetInt("opt_music", GameManager.opt_music);
				GameManager.instance.music_track_change();
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Music Volume", "labelC");
			GUILayout.BeginHorizontal();
			GUILayout.Label("Low");
			// The volume reaches the music source on every pass, so changes are heard while the
			// slider is dragged.
			GameManager.opt_volume = GUILayout.HorizontalSlider(GameManager.opt_volume, 0f, 1f, GUILayout.Width(100));
			this.audioclip.audio.volume = GameManager.opt_volume;
			GUILayout.Label("High", "labelR");
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL", GUILayout.Height(30));
			// These toggles are worded as "turn off", so true means the sound is off.
			GameManager.opt_bumpsound = GUILayout.Toggle(GameManager.opt_bumpsound, "Turn Off Car Bump Sound", "SM_TOGGLE", GUILayout.Width(170));
			GameManager.opt_breaksound = GUILayout.Toggle(GameManager.opt_breaksound, "Turn Off Car Break Sound", "SM_TOGGLE", GUILayout.Width(170));
			GameManager.opt_enginesound = GUILayout.Toggle(GameManager.opt_enginesound, "Turn Off Car Engine Sound", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.BeginVertical(GUILayout.Width(250));
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Game Display Options", "labeloptions");
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Interface Options", "labelC");
			GUILayout.BeginHorizontal();
			GUILayout.Label("Mirror");
			// Toolbar returns the clicked index, from 0 to 3, matching revmirror_pos.
			GameManager.opt_mirror = GUILayout.Toolbar(GameManager.opt_mirror, revmirror_pos, GUILayout.Width(190));
			GUILayout.EndHorizontal();
			GameManager.opt_speedo = GUILayout.Toggle(GameManager.opt_speedo, "Speedo", "SM_TOGGLE", GUILayout.Width(170));
			GameManager.opt_fps = GUILayout.Toggle(GameManager.opt_fps, "FPS Counter", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Car Visuals", "labelC");
			GameManager.opt_carfx = GUILayout.Toggle(GameManager.opt_carfx, "Car Visual FX", "SM_TOGGLE", GUILayout.Width(170));
			GameManager.opt_carfxexhaust = GUILayout.Toggle(GameManager.opt_carfxexhaust, "Car Exhaust Lights (CPU expensive)", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("General Stuff", "labelC");
			GameManager.opt_gamebonus = GUILayout.Toggle(GameManager.opt_gamebonus, "Include Bonuses", "SM_TOGGLE", GUILayout.Width(170));
			// Bonus lights are offered only while bonuses are on. Hiding the toggle leaves the
			// stored value unchanged.
			if (GameManager.opt_gamebonus)
			{
				GameManager.opt_bonuslights = GUILayout.Toggle(GameManager.opt_bonuslights, "Bonus Lights (Slower Performance)", "SM_TOGGLE", GUILayout.Width(170));
			}
			GameManager.opt_gamepowerups = GUILayout.Toggle(GameManager.opt_gamepowerups, "Include Powerups", "SM_TOGGLE", GUILayout.Width(170));
			GameManager.opt_gameadd = GUILayout.Toggle(GameManager.opt_gameadd, "Include Driving Obstacles", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Default Camera View", "labelC");
			GUILayout.BeginHorizontal();
			// Wraps 1 down to 4 and saves the camera choice at once.
			if (GUILayout.Button(" ", "Left_Arrow", GUILayout.Width(12), GUILayout.Height(20)))
			{
				GameManager.opt_def_camera = GameManager.opt_def_camera - 1;
				if (GameManager.opt_def_camera < 1)
				{
					GameManager.opt_def_camera = 4;
				}
				PlayerPrefs.SetInt("opt_def_camera", GameManager.opt_def_camera);
				this.setSound();
			}
			switch (GameManager.opt_def_camera)
			{
				case 1:
				{
					GUILayout.Label("Normal Dynamic", "labelC");
					break;
				}
				case 2:
				{
					GUILayout.Label("Top Dynamic", "labelC");
					break;
				}
				case 3:
				{
					GUILayout.Label("Car Point Of View (POV)", "labelC");
					break;
				}
				case 4:
				{
					GUILayout.Label("Locked Behind Car", "labelC");
					break;
				}
				
				// Any out-of-range value, such as an unexpected stored number, is shown as the
				// first view and reset to 1 here.
				default:
				{
					GUILayout.Label("Normal Dynamic", "labelC");
					GameManager.opt_def_camera = 1;
					break;
				}
			}
			if (GUILayout.Button(" ", "Right_Arrow", GUILayout.Width(12), GUILayout.Height(20)))
			{
				GameManager.opt_def_camera = GameManager.opt_def_camera + 1;
				if (GameManager.opt_def_camera > 4)
				{
					GameManager.opt_def_camera = 1;
				}
				PlayerPrefs.SetInt("opt_def_camera", GameManager.opt_def_camera);
				this.setSound();
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Turning Camera Rotation Dampening off will give you a snappier camera but may jitter on older computers.", "labelC");
			GUILayout.BeginHorizontal();
			GameManager.opt_camerarotdampening = GUILayout.Toggle(GameManager.opt_camerarotdampening, "Use Camera Rotation Dampening", "SM_TOGGLE", GUILayout.Width(190));
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.BeginVertical(GUILayout.Width(265));
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Game Visual Quality", "labeloptions");
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Real shadows will reduce performance", "labelC");
			GameManager.opt_realshadows = GUILayout.Toggle(GameManager.opt_realshadows, "Use Real Shadows", "SM_TOGGLE", GUILayout.Width(170));
			// The environment shadow choice is offered only while real shadows are on. Otherwise
			// the label shows instead, and opt_environmentshadows keeps its last value.
			if (GameManager.opt_realshadows)
			{
				GameManager.opt_environmentshadows = GUILayout.Toggle(GameManager.opt_environmentshadows, "Environment Casts Shadows", "SM_TOGGLE", GUILayout.Width(170));
			}
			else
			{
				GUILayout.Label("No Environment Shadows", GUILayout.MaxHeight(15));
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GameManager.opt_motionblur = GUILayout.Toggle(GameManager.opt_motionblur, "Camera Motionblur (CPU Expensive)", "SM_TOGGLE", GUILayout.Width(170));
			if (GameManager.opt_motionblur)
			{
				GameManager.opt_motionblurscale = GUILayout.Toggle(GameManager.opt_motionblurscale, "Scaling Motionblur (CPU Expensive)", "SM_TOGGLE", GUILayout.Width(170));
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GameManager.opt_bloom = GUILayout.Toggle(GameManager.opt_bloom, "Camera Glow (CPU Expensive)", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GameManager.opt_nighttimeoptimum = GUILayout.Toggle(GameManager.opt_nighttimeoptimum, "Optimum Night Time Visuals", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GameManager.opt_forcelights = GUILayout.Toggle(GameManager.opt_forcelights, "Low Quality Lights (Better Performance)", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GameManager.opt_lowspec = GUILayout.Toggle(GameManager.opt_lowspec, "Force Support For Old Hardware (eMac/P4)", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.BeginVertical("SM_BOX_SMALL");
			GUILayout.Label("Help System", "labeloptions");
			GUILayout.BeginVertical("SM_BOX_SMALL", GUILayout.Height(30));
			GUILayout.BeginHorizontal();
			GameManager.showMessages = GUILayout.Toggle(GameManager.showMessages, "Show In-Game help windows", "SM_TOGGLE", GUILayout.Width(170));
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.Space(5);
			GUILayout.EndHorizontal();
			GUILayout.Space(5);
			GUILayout.EndVertical();
			// Drawn with a fixed rect outside the layout. It therefore uses group coordinates when
			// the panel is centred and scaled coordinates on small screens, and it lands at the
			// panel's lower right either way.
			if (GUI.Button(new Rect(640, 550, 140, 38), "SAVE & CLOSE", "SM_BUTTON"))
			{
				// Writes every setting on the panel. opt_sound and opt_music are not written again
				// here because their arrow buttons already saved them.
				PlayerPrefs.SetFloat("opt_sensitivity", GameManager.opt_sensitivity);
				PlayerPrefs.SetFloat("opt_gravity", GameManager.opt_gravity);
				PlayerPrefs.SetFloat("opt_volume", GameManager.opt_volume);
				PlayerPrefs.SetInt("opt_def_camera", GameManager.opt_def_camera);
				PlayerPrefs.SetInt("opt_environmentshadows", (GameManager.opt_environmentshadows ? 1 : 0));
				PlayerPrefs.SetInt("opt_realshadows", (GameManager.opt_realshadows ? 1 : 0));
				PlayerPrefs.SetInt("opt_motionblur", (GameManager.opt_motionblur ? 1 : 0));
				PlayerPrefs.SetInt("opt_motionblurscale", (GameManager.opt_motionblurscale ? 1 : 0));
				PlayerPrefs.SetInt("opt_bloom", (GameManager.opt_bloom ? 1 : 0));
				PlayerPrefs.SetInt("opt_fps", (GameManager.opt_fps ? 1 : 0));
				PlayerPrefs.SetInt("opt_gameadd", (GameManager.opt_gameadd ? 1 : 0));
				PlayerPrefs.SetInt("opt_gamebonus", (GameManager.opt_gamebonus ? 1 : 0));
				PlayerPrefs.SetInt("opt_gamepowerups", (GameManager.opt_gamepowerups ? 1 : 0));
				PlayerPrefs.SetInt("opt_bonuslights", (GameManager.opt_bonuslights ? 1 : 0));
				PlayerPrefs.SetInt("opt_forcelights", (GameManager.opt_forcelights ? 1 : 0));
				PlayerPrefs.SetInt("opt_nighttimeoptimum", (GameManager.opt_nighttimeoptimum ? 1 : 0));
				PlayerPrefs.SetInt("opt_mirror", GameManager.opt_mirror);
				PlayerPrefs.SetInt("opt_saving", (GameManager.opt_saving ? 1 : 0));
				PlayerPrefs.SetInt("opt_speedo", (GameManager.opt_speedo ? 1 : 0));
				PlayerPrefs.SetInt("opt_lowspec", (GameManager.opt_lowspec ? 1 : 0));
				PlayerPrefs.SetInt("opt_bumpsound", (GameManager.opt_bumpsound ? 1 : 0));
				PlayerPrefs.SetInt("opt_breaksound", (GameManager.opt_breaksound ? 1 : 0));
				PlayerPrefs.SetInt("opt_enginesound", (GameManager.opt_enginesound ? 1 : 0));
				PlayerPrefs.SetInt("opt_camerarotdampening", (GameManager.opt_camerarotdampening ? 1 : 0));
				PlayerPrefs.SetInt("opt_carfx", (GameManager.opt_carfx ? 1 : 0));
				PlayerPrefs.SetInt("opt_carfxexhaust", (GameManager.opt_carfxexhaust ? 1 : 0));
				PlayerPrefs.SetInt("showMessages", (GameManager.showMessages ? 1 : 0));
				// Sends swap to every object tagged car_menu and to their children. When no object
				// has the tag, the loop simply does not run.
				GameObject[] objects = GameObject.FindGameObjectsWithTag("car_menu");
				int item = 0;
				for (int num = objects.Length; item < num; item++)
				{
					objects[item].BroadcastMessage("swap");
				}
				// The fade closes the panel only after the screen reaches black, so the panel
				// stays visible throughout the fade-out.
				this.StartCoroutine(this.doFader("OUT"));
			}
			if (Screen.width > 799 && Screen.height > 599)
			{
				GUI.EndGroup();
			}
		}
		// Drawn after the panel so it covers it. The matrix is restored first so the box spans the
		// real screen, and the alpha comes from fader. A small negative value left by doFader
		// fails this test and draws nothing.
		if (GameManager.fader > 0f)
		{
			GUI.matrix = _matrix;
			Color fadeColor = GUI.color;
			fadeColor.a = GameManager.fader;
			GUI.color = fadeColor;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
		}
		
	}

	/// <summary>
	/// Moves fader by 2 per second, one step per frame through yield return null, so each fade
	/// takes about half a second. Any string other than IN or OUT only waits one frame.
	/// </summary>
	public virtual IEnumerator doFader(string dir)
	{
		if (dir == "IN")
		{
			// IN starts fully black and fades to clear. The loop can stop slightly below 0, which
			// OnGUI treats as no overlay.
			GameManager.fader = 1f;
			while (GameManager.fader > 0f)
			{
				GameManager.fader -= Time.deltaTime * 2;
				yield return null;
			}
		}
		else
		{
			if (dir == "OUT")
			{
				// OUT fades to black, then, while the screen is covered, closes the options,
				// restores normal time and clears pausing. It then fades back in and pins fader to
				// 0.
				GameManager.fader = 0f;
				while (GameManager.fader < 1f)
				{
					GameManager.fader += Time.deltaTime * 2;
					yield return null;
				}
				GameManager.opt_gameoptions = false;
				Time.timeScale = 1f;
				GameManager.pausing = false;
				GameManager.fader = 1f;
				while (GameManager.fader > 0f)
				{
					GameManager.fader -= Time.deltaTime * 2;
					yield return null;
				}
				GameManager.fader = 0f;
			}
		}
		yield return null;
	}

	public virtual void music_volume(object v)
	{
		// Takes an untyped value and compares it with opt_volume through the Boo runtime, so the
		// music never plays louder than the player's setting. With opt_volume at 0.8, a request of
		// 0.5 plays at 0.5 and a request of 1.0 plays at 0.8. The value must unbox to a float for
		// the first branch.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThanOrEqual", v, GameManager.opt_volume)))
		{
			this.audioclip.audio.volume = RuntimeServices.UnboxSingle(v);
		}
		else
		{
			this.audioclip.audio.volume = GameManager.opt_volume;
		}
	}

	public virtual void music_stop()
	{
		// Stops only when the music is playing, so repeated calls change nothing.
		if (this.audioclip.audio.isPlaying)
		{
			this.audioclip.audio.Stop();
		}
	}

	public virtual void music_start()
	{
		// Plays only if the sound mode allows music and the music is not already playing, so
		// calling it again does not restart the track.
		if (this.can_music() && !this.audioclip.audio.isPlaying)
		{
			this.audioclip.audio.Play();
		}
	}

	public virtual void music_track_change()
	{
		// Selects the clip for opt_music, and values outside 1 to 4 keep the current clip. It then
		// calls music_start, which respects the sound mode.
		switch (GameManager.opt_music)
		{
			case 1:
			{
				this.audioclip.audio.clip = this.Track1;
				break;
			}
			case 2:
			{
				this.audioclip.audio.clip = this.Track2;
				break;
			}
			case 3:
			{
				this.audioclip.audio.clip = this.Track3;
				break;
			}
			case 4:
			{
				this.audioclip.audio.clip = this.Track4;
				break;
			}
		}
		this.music_start();
	}

	public virtual void OnApplicationQuit()
	{
		this.audioclip.audio.Stop();
	}

	public virtual void setSound()
	{
		// Modes 0 and 1 have no music, so the music is stopped; modes 2 and 3 start it. The calls
		// go through instance, so they reach the object registered in Awake.
		if (GameManager.opt_sound < 2)
		{
			GameManager.instance.music_stop();
		}
		else
		{
			GameManager.instance.music_start();
		}
	}

	public virtual bool can_sfx()
	{
		// True for modes 1 and 3, the two modes that include effects.
		if (GameManager.opt_sound == 1
			|| GameManager.opt_sound == 3)
		{
			return true;
		}
		return false;
	}

	public virtual bool can_music()
	{
		// True for modes 2 and 3, the two modes that include music.
		if (GameManager.opt_sound > 1)
		{
			return true;
		}
		return false;
	}
		
}
