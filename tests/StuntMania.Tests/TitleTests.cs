// The title side, driven as a player would: boot, the title menu, the choosers, the options, instructions, quit.
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	static float X(string name) { return GameObject.Find(name).transform.localPosition.x; }
	static AudioSource Music() { return GameManager.instance.audioclip.audio; }

	[Fact]
	public void Boot_ReadsSavedSettings_LowSpecCard_MusicBySound_ThenTitle()
	{
		PlayerPrefs.SetInt("opt_sound", 1);
		PlayerPrefs.SetInt("opt_music", 3);
		PlayerPrefs.SetInt("opt_bloom", 1);
		PlayerPrefs.SetFloat("opt_sensitivity", 5f);
		PlayerPrefs.SetInt("car_choice", 4);
		SystemInfo.graphicsDeviceVendor = "Intel Inc.";
		Boot();
		Assert.Equal("_Title", Application.loadedLevelName);
		Assert.Equal(5f, GameManager.opt_sensitivity);
		Assert.Equal(4, GameManager.car_choice);
		Assert.True(GameManager.opt_lowspec);
		Assert.False(GameManager.opt_bloom);
		Assert.Equal("Track3", Music().clip.name);
		Assert.False(Music().isPlaying);

		PlayerPrefs.SetInt("opt_sound", 2);
		ResetStatics();
		Boot();
		Assert.True(Music().isPlaying);
		Assert.False(GameManager.opt_lowspec);
		Run("press ToggleSound", "frames 3");
		Assert.Equal(0f, AudioListener.volume);
		Run("press ToggleSound", "frames 2");    // each press toggles, whichever frame it comes in
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void TitleMenu_SubMenusFlyOutAndBack_BusyClicksIgnored_HoverAndVersion()
	{
		Boot();
		Assert.Contains("Label \"StuntMANIA!jnr v3.0.5 - 2008 Quamelin Pty Ltd\" [title]", Screen());
		Run("hover menu_crazy");
		Assert.Contains("GUITexture menu_crazy: menu_crazy_over", Screen());
		Run("leave menu_crazy");
		Assert.Contains("GUITexture menu_crazy: menu_crazy ", Screen());
		Run("click menu_about");
		Assert.Contains("OpenURL http://games.maker.example/", Output());
		float car = GameObject.Find("menu_car1").transform.eulerAngles.y, backdrop = GameObject.Find("backdrop").transform.eulerAngles.y;
		Run("frames 50");
		Assert.Equal(car + 25f, GameObject.Find("menu_car1").transform.eulerAngles.y, 1);
		Assert.Equal(backdrop + 2f, GameObject.Find("backdrop").transform.eulerAngles.y, 1);

		Run("click menu_timed", "frames 5", "click menu_challenge", "frames 80");
		Assert.True(X("menu_opt") < -1 && X("menu_crazy") < -1);
		Assert.Equal(0.1f, X("menu_timed_60"), 3);
		Assert.Equal(0.1f, X("menu_timed_back"), 3);
		Assert.Equal(-2f, X("menu_challenge_trick"));
		Run("click menu_timed_back", "frames 80");
		Assert.Equal(0.1f, X("menu_opt"), 3);
		Assert.True(X("menu_timed_60") < -1);

		Run("click menu_challenge", "frames 80");
		Assert.True(X("menu_timed") < -1);
		Assert.Equal(0.1f, X("menu_challenge_bubblebonus"), 3);
		Run("click menu_challenge_back", "frames 80");
		Assert.Equal(0.1f, X("menu_timed"), 3);
		Assert.True(X("menu_challenge_back") < -1);

		Run("click menu_opt", "frames 60", "click menu_timed", "click car_right", "click menu_about", "hover menu_quit", "frames 80");
		Assert.Equal(0.1f, X("menu_timed"), 3);
		Assert.Equal(1, GameManager.car_choice);
		Assert.Equal(Output().IndexOf("OpenURL"), Output().LastIndexOf("OpenURL"));
		Assert.Contains("GUITexture menu_quit: menu_quit ", Screen());
	}

	[Fact]
	public void Choosing_CarLevelAndTime_StepWrapShowSaveAndSwapTheCars()
	{
		Boot();
		Run("click env_left");
		Assert.Equal(11, GameManager.env_choice);
		Assert.Contains("GUITexture env_gui: env11", Screen());
		Assert.True(GameObject.Find("back11").active);
		Assert.Equal("cubemap11", GameObject.Find("menu_car1").renderer.material.GetTexture("_Cube").name);
		Run("click env_left");
		Assert.Equal("skybox_night", RenderSettings.skybox.name);
		Assert.Null(GameObject.Find("back11"));
		Run("click env_flat/env_right");
		Assert.Equal(1, GameManager.env_choice);
		Assert.Contains("GUITexture env_back: back1", Screen());

		Run("click time_left");
		Assert.Equal(1, GameManager.opt_nighttime);
		Assert.Contains("GUITexture time_time: night", Screen());
		Run("click car_left");
		Assert.Equal(9, GameManager.car_choice);
		Assert.Contains("GUITexture car_gui: car9", Screen());
		Assert.Null(GameObject.Find("menu_car1"));
		Assert.Equal("lights_night", GameObject.Find("menu_car9/lights").renderer.material.name);
		Assert.Equal("cubemap1", GameObject.Find("menu_car9").renderer.material.GetTexture("_Cube").name);
		Run("click car_right", "click time_right");
		Assert.Equal(1, GameManager.car_choice);
		Assert.Equal(0, GameManager.opt_nighttime);

		Assert.Equal(1, PlayerPrefs.GetInt("car_choice"));
		Assert.Equal(1, PlayerPrefs.GetInt("env_choice"));
		Assert.Equal(0, PlayerPrefs.GetInt("opt_nighttime", -1));
	}

	[Fact]
	public void GameOptions_ChangeSaveAndClose_TitleVisible_NextBootReadsThemBack()
	{
		PlayerPrefs.SetInt("opt_def_camera", 7);
		Boot();
		Run("click menu_opt");
		for (int i = 0; i < 60 && !Screen().Contains("StuntMANIA Game Options"); i++) Run("frames 1");
		Assert.Contains("Label \"Normal Dynamic\"", Screen());  // a saved camera out of range shows as the one it becomes
		Run("frames 60");
		Run("button [Right_Arrow] 0", "frames 1");  // sound: Music & SFX → Sound Off
		Run("button [Right_Arrow] 2", "frames 1");  // camera: Normal Dynamic → Top Dynamic
		Run("slider 0 5.5", "frames 1", "slider 2 0.25", "frames 1", "button FPS Counter", "frames 1", "button Include Driving Obstacles", "frames 1");
		Assert.Contains("Label \"Sound Off\"", Screen());
		Assert.Contains("Label \"Top Dynamic\"", Screen());
		Assert.False(Music().isPlaying);
		Assert.Equal(0.25f, Music().volume);

		Run("button SAVE & CLOSE", "frames 10");
		Assert.Contains("Box \"\" [black] alpha", Screen());
		Run("frames 60");
		Assert.False(GameManager.opt_gameoptions);
		Assert.DoesNotContain("Game Options", Screen());
		Assert.DoesNotContain("[black]", Screen());
		Assert.Contains("GUITexture menu_opt", Screen());
		Assert.Equal(2, PlayerPrefs.GetInt("opt_def_camera"));

		ResetStatics();
		Boot();
		Assert.Equal(0, GameManager.opt_sound);
		Assert.Equal(2, GameManager.opt_def_camera);
		Assert.Equal(5.5f, GameManager.opt_sensitivity);
		Assert.Equal(0.25f, GameManager.opt_volume);
		Assert.False(GameManager.opt_fps);
		Assert.True(GameManager.opt_gameadd);
	}

	[Fact]
	public void Instructions_TabsAndControlsChangeTheScreen_BackToMenu()
	{
		Boot();
		Run("click menu_inst", "frames 60");
		Assert.Equal("_Instructions", Application.loadedLevelName);
		Assert.Contains("Label \"imageKeys\"", Screen());
		Assert.Contains("Welcome to the StuntMANIA!jnr instructions", Screen());
		Run("button Game Modes", "frames 1");
		Run("button Timed\\nGames", "frames 1");
		Assert.Contains("Label \"Timed Games\"", Screen());
		Run("button Powerups", "frames 1");
		Assert.Contains("Label \"GRAVITY\"", Screen());
		Assert.DoesNotContain("Timed Games", Screen());
		Run("button Show GamePad Controls", "frames 2");
		Assert.Contains("Label \"imageGamepad\"", Screen());
		Assert.Contains("Button \"Show Keyboard Controls\"", Screen());
		Run("button Back To Menu", "frames 15", "button Back To Menu", "frames 1");
		Assert.Matches(@"\[black\] alpha 0\.[5-9]", Screen());  // a second click does not restart the fade
		Run("frames 60");
		Assert.Equal("_Title", Application.loadedLevelName);
	}

	[Fact]
	public void Quit_AdvertButtons_QuitFadesOutAndEndsTheRun()
	{
		Boot();
		Run("click menu_quit", "frames 60");
		Assert.Equal("_Quit", Application.loadedLevelName);
		Run("button This game rock's!  Where can I buy it?", "frames 1");
		Assert.Contains("OpenURL http://games.example/stuntmania.aspx", Output());
		Run("button Just play the Demo", "frames 60");
		Assert.Equal("_Title", Application.loadedLevelName);
		Run("click menu_quit", "frames 60", "click quit", "frames 10");
		Assert.False(Engine.quitRequested);
		Assert.Contains("Box \"\" [black] alpha", Screen());
		Run("frames 30");
		Assert.True(Engine.quitRequested);
	}

	// GameManager's other low-spec rule: old GeForce/Radeon cards by name; low spec menus drop the reflections.
	[Fact]
	public void OldGraphicsCard_ForcesLowSpec_MenuCarsGetThePlainShader()
	{
		SystemInfo.graphicsDeviceName = "NVIDIA GeForce FX 5200";
		Boot();
		Assert.True(GameManager.opt_lowspec);
		GameObject car = GameObject.Find("menu_car1");
		Assert.Equal("Diffuse", car.renderer.material.shader.name);
		Assert.Null(car.renderer.material.GetTexture("_Cube"));
		Assert.Equal("Diffuse", GameObject.Find("menu_car1/chrome").renderer.material.shader.name);
	}
}
