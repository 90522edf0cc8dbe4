// Playing a level, as a player would: a game started from the title's menu, driven with the keys, through the
// stand-in level's pick-ups, HUD, camera and moving parts, to its end on the score screen.
using System;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static GameObject Find(string name) { return GameObject.Find(name); }
	static Transform Car { get { return Find("car").transform; } }
	static SmoothFollow Follow { get { return Find("camera_Main").GetComponent<SmoothFollow>(); } }

	// Clicks a title menu item, then waits out the fade, the level load and the countdown.
	void Play(string item = "menu_crazy") { Run("click " + item, "wait 4"); }
	// Moves the car up into the air after a short drive (so its body is awake), heading on.
	void Lift(float height) { Run("hold up", "wait 0.5", "release up"); Car.position = new Vector3(0, height, Car.position.z); }
	// Runs frames until the game reaches a state, for at most some seconds.
	void Until(Func<bool> reached, float seconds = 10f)
	{
		for (int i = 0; i < seconds / Time.frame && !reached(); i++) Run("frames 1");
		Assert.True(reached());
	}

	[Fact]
	public void StartEachMode_FromTheTitle_ResetsStatsSetsModeLoadsLevel1_CountsDown_ThenTheCarAnswers()
	{
		var modes = new (string item, string mode, float timer)[] {
			("menu_crazy", "crazy", 0), ("menu_timed_60", "timed", 60), ("menu_timed_120", "timed", 120),
			("menu_timed_180", "timed", 180), ("menu_timed_360", "timed", 360), ("menu_challenge_bubblebonus", "1to21", 0),
			("menu_challenge_trick", "Trick", 0), ("menu_challenge_speed", "speed", 0), ("menu_challenge_bonus", "bonus", 0) };
		foreach (var m in modes)
		{
			ResetStatics();
			Boot();
			GameManager.bonScore = GameManager.hangTime = 7;
			Run("click " + m.item, "frames 40");
			Assert.Equal("_Level1", Application.loadedLevelName);
			Assert.Equal(m.mode, GameManager.gameMode);
			Assert.Equal(m.timer, GameManager.gameTimer);
			Assert.Equal(0, GameManager.bonScore + GameManager.hangTime);
			Assert.False(GameManager.can_start);
			Assert.Contains("Label \"3\" [countdown]", Screen());
		}
		Run("wait 2", "hold up", "wait 0.5");
		Assert.Equal(0f, Car.position.z);
		Run("wait 1.5");
		Assert.True(GameManager.can_start);
		Assert.True(Car.position.z > 0.5f);

		ResetStatics();
		Boot();
		Run("click time_right", "click menu_crazy", "frames 40");
		Assert.Equal("_Level1_Night", Application.loadedLevelName);
	}

	[Fact]
	public void GameFlow_TimedClockCountsDownPausesAndEndsOnTheScoreScreenWithItsScore()
	{
		Boot();
		Play("menu_timed_60");
		Assert.InRange(GameManager.gameTimer, 59f, 60f);
		Run("hold up", "wait 2.5");
		int bonus = GameManager.bonScore;
		Assert.True(bonus > 0);
		Run("press p", "frames 1");
		Assert.Contains("Label \"PAUSED\" [countdown]\n  Texture \"imageKeys\"", Screen());
		float clock = GameManager.gameTimer;
		Run("wait 1");
		Assert.Equal(clock, GameManager.gameTimer);
		Assert.Equal(0f, Time.timeScale);
		Run("press p", "wait 1");
		Assert.True(GameManager.gameTimer < clock);
		Assert.DoesNotContain("imageKeys", Screen());
		GameManager.gameTimer = 0.5f;
		Run("wait 1");
		Assert.Equal("_Demo", Application.loadedLevelName);
		Assert.Equal(0f, GameManager.gameTimer);
		Assert.True(GameManager.bonScore >= bonus);
		Assert.True(GameManager.genScore >= GameManager.bonScore * 6f);   // timed 60: (bonuses + spins) × 6 and the tricks
	}

	[Fact]
	public void GameEnds_EachChallengeAtItsTarget_NotBefore()
	{
		var ends = new (string item, Action nearly, Action reach)[] {
			("menu_challenge_trick", () => { GameManager.superSpin = 20; GameManager.hangTime = 30; GameManager.hangTimeA = 20; GameManager.hangTimeI = 10; GameManager.Wheelie = 9; }, () => GameManager.Wheelie = 10),
			("menu_challenge_speed", () => GameManager.speedScore = 999999, () => GameManager.speedScore = 1000000),
			("menu_challenge_bonus", () => GameManager.num_bonuses = 1, () => GameManager.num_bonuses = 0),
			("menu_challenge_bubblebonus", () => GameManager.nextBubble = 21, () => GameManager.nextBubble = 22) };
		foreach (var end in ends)
		{
			ResetStatics();
			Boot();
			Play(end.item);
			end.nearly();
			Run("frames 5");
			Assert.Equal("_Level1", Application.loadedLevelName);
			end.reach();
			Run("frames 2");
			Assert.Equal("_Demo", Application.loadedLevelName);
			Assert.False(GameManager.can_start);
		}
	}

	[Fact]
	public void Escape_EndsCrazyToTheScores_LeavesOtherModesToTheTitle()
	{
		Boot();
		Play("menu_crazy");
		Run("press escape", "frames 2");
		Assert.Equal("_Demo", Application.loadedLevelName);
		ResetStatics();
		Boot();
		Play("menu_challenge_speed");
		Run("press escape", "frames 2");
		Assert.Equal("_Title", Application.loadedLevelName);
		Assert.False(GameManager.gameRunning);
	}

	[Fact]
	public void LevelSetUp_BonusesPowerUpsObstaclesBubblesAndTeleports_FollowOptionsAndMode()
	{
		Boot();
		Play();
		Assert.NotNull(Find("bonus_5000p"));
		Assert.NotNull(Find("bonus_nitro"));
		Assert.Null(Find("crate"));          // driving obstacles are off unless chosen
		Assert.Null(Find("1"));
		Assert.Null(Find("myTeleport_0"));
		Assert.Equal(0, GameManager.num_bonuses);

		ResetStatics();
		Boot();
		GameManager.opt_gamebonus = GameManager.opt_gamepowerups = false;
		GameManager.opt_gameadd = true;
		Play();
		Assert.Null(Find("bonus_100p"));
		Assert.Null(Find("bonus_gravity"));
		Assert.NotNull(Find("crate"));

		ResetStatics();
		Boot();
		Play("menu_challenge_bonus");
		Assert.Equal(3, GameManager.num_bonuses);   // 80% of 3, rounded up

		foreach (string challenge in new[] { "menu_challenge_speed", "menu_challenge_bubblebonus" })
		{
			ResetStatics();
			Boot();
			Play(challenge);
			Assert.Null(Find("bonus_500p"));
		}
		Assert.NotNull(Find("21"));
	}

	[Fact]
	public void LevelSetUp_LowSpecShadowAndNightControllers_AndSoundSetUp()
	{
		Boot();
		GameManager.opt_lowspec = true;
		GameManager.opt_sound = 2;
		Play();
		Assert.NotNull(Find("dome_Solid"));
		Assert.Null(Find("dome"));
		Assert.NotNull(Find("bonus_100p/LOW"));
		Assert.Null(Find("bonus_100p/icon"));
		Assert.Null(Find("bonus_100p/light"));
		Assert.Null(Find("car/shadow"));
		Assert.Equal("Diffuse", Find("Level1").renderer.material.shader.name);
		Assert.Equal("Diffuse", Find("car/body").renderer.material.shader.name);
		Assert.Equal("silence", Find("Platform_Spin_Long").audio.clip.name);
		Assert.False(Find("ambience").audio.isPlaying);

		ResetStatics();
		Boot();
		GameManager.opt_realshadows = GameManager.opt_environmentshadows = GameManager.opt_bonuslights = true;
		Play();
		Assert.Equal(LightShadows.Soft, Find("sun").light.shadows);
		Assert.True(Find("car/body").renderer.castShadows);
		Assert.True(Find("Level1").renderer.castShadows);
		Assert.Null(Find("car/shadow"));
		Assert.NotNull(Find("bonus_100p/light"));
		Assert.Equal("level1_cube", Find("car/body").renderer.material.GetTexture("_Cube").name);
		Assert.Equal("spinner", Find("Platform_Spin_Long").audio.clip.name);
		Assert.True(Find("ambience").audio.isPlaying);
		Assert.Null(Find("nightLight_0"));
		Assert.Null(Find("car/headlightL"));

		ResetStatics();
		Boot();
		Run("click time_right");
		Play();
		Assert.NotNull(Find("nightLight_0"));
		Assert.NotNull(Find("car/headlightL"));
		Assert.False(Find("Level1").renderer.castShadows);
		Assert.Equal("sky_night", Find("sky").renderer.material.name);
	}

	[Fact]
	public void Drive_UpMovesAlongTheHeadingWithTheSpeedo_SteerTurns_BrakeStops()
	{
		Boot();
		Play();
		Run("hold up", "wait 2");
		Assert.True(Car.position.z > 8f);
		Assert.InRange(Car.position.x, -0.1f, 0.1f);
		Assert.True(GameManager.speedoRPM > 8f);
		Assert.Contains("Label \"" + ((int)GameManager.speedoRPM).ToString("000") + "\" [interface_values_big]", Screen());
		Run("hold right", "wait 1");
		Assert.InRange(Car.eulerAngles.y, 10f, 120f);
		Run("release right", "release up", "hold brake", "wait 1.5");
		Assert.True(Car.rigidbody.velocity.magnitude < 1f);

		Run("release brake", "wait 1");
		Car.rigidbody.velocity = new Vector3(4, 0, 0);
		Car.eulerAngles = Vector3.zero;
		Run("frames 10");
		Assert.InRange(Car.rigidbody.velocity.x, 0f, 0.76f);    // a sideways slide is held by the wheels' side friction and damping
	}

	[Fact]
	public void Drive_JumpResetMirrorHeadlightsAirTurnAndWheelie()
	{
		Boot();
		Run("click time_right");
		Play();
		Run("press jump", "wait 0.3");
		Assert.True(Car.position.y > 1f);
		Run("wait 2");

		Car.eulerAngles = new Vector3(0, 30, 150);
		Run("wait 1", "press reset", "frames 1");
		Assert.InRange(Car.eulerAngles.z, -0.01f, 0.01f);
		Assert.Equal(30f, Car.eulerAngles.y, 1);

		Run("wait 1.5", "press mirror", "frames 2");
		Assert.Equal(30f, Car.eulerAngles.y, 1);   // not without its power-up
		GameManager.mirrorEnabled = true;
		Run("press mirror", "frames 2");
		Assert.Equal(210f, Car.eulerAngles.y, 1);

		Run("press Headlights", "frames 2");
		Assert.Null(Find("car/headlightL"));
		Run("press Headlights", "frames 2");
		Assert.NotNull(Find("car/headlightR"));

		Lift(40);
		float heading = Car.eulerAngles.y;
		Run("hold left shift", "hold right", "wait 0.5");
		Assert.Contains("Box \"\" [flip]", Screen());
		Assert.True(Mathf.Abs(Mathf.Repeat(Car.eulerAngles.y - heading + 180f, 360f) - 180f) > 10f);
		Run("release right", "release left shift", "wait 4", "press reset", "wait 1", "hold left shift", "hold up", "wait 1.5");
		Assert.True(GameManager.Wheelie >= 1);
	}

	[Fact]
	public void OtherCars_TheTrikeAndTheTruckDriveToo()
	{
		foreach (int choice in new[] { 5, 4 })
		{
			ResetStatics();
			Boot();
			GameManager.car_choice = choice;
			GameManager.opt_motionblur = GameManager.opt_motionblurscale = true;
			Run("load _Level1", "wait 3.2");
			GameObject first = Find("bonus_100p");
			GameObject again = (GameObject)UnityEngine.Object.Instantiate(first, first.transform.position + new Vector3(0, 0, 1.5f), Quaternion.identity);
			again.name = first.name;   // the same bonus just behind: within half a second it is not scored, so it stays
			Run("hold up", "wait 2");
			Assert.True(first == null && again != null);
			Assert.Equal(choice == 5, Car.GetComponent<CarTrike>() != null);
			Assert.True(Car.position.z > 8f);
			Assert.True(GameManager.speedoRPM > 8f);
			Assert.InRange(Car.position.z - Follow.transform.position.z, 2f, 8f);    // the camera follows, its view widened by the speed
			Assert.True(Camera.main.fieldOfView > 72f);
			Run("hold right", "wait 1");
			Assert.InRange(Car.eulerAngles.y, 5f, 120f);
		}
		Assert.Equal(Find("car/wheelBL/Graphic").transform.localPosition.y, Find("car/wheelML/Graphic").transform.localPosition.y, 3);
	}

	[Fact]
	public void Tricks_HangTimesSuperSpinAndAirSpeed()
	{
		Boot();
		Play();
		Lift(120);
		Run("hold left shift", "hold left", "wait 1.5");
		Assert.True(GameManager.superSpin >= 1);
		Assert.True(GameManager.rotScore > 0);
		Assert.Contains("GUITexture superspinout", Screen());
		Run("release left", "release left shift", "wait 0.5");
		Assert.Equal(1, GameManager.hangTime);
		Assert.Equal(0, GameManager.hangTimeA);
		Run("wait 1.2");
		Assert.Equal(1, GameManager.hangTimeA);
		Run("wait 1.2");
		Assert.Equal(1, GameManager.hangTimeI);

		ResetStatics();
		Boot();
		Play("menu_challenge_speed");
		Run("hold up", "wait 1.5");
		Assert.Equal(0, GameManager.speedScore);
		Car.position += new Vector3(0, 5, 0);
		Run("wait 0.5");
		Assert.True(GameManager.speedScore > 100);
		Assert.Contains("Label \"" + GameManager.speedScore.ToString("000000") + "\" [interface_values_bigger]", Screen());
	}

	[Fact]
	public void PickUps_TheRowAhead_ScoresCountsPowerUpsIconsHelpAndTeleport()
	{
		Boot();
		Play();
		Run("hold up");
		Until(() => GameManager.nitroEnabled);
		Assert.Equal(new[] { 1, 1, 2, 1 }, new[] { GameManager.bon100, GameManager.bon500, GameManager.bon5000, GameManager.hardtoreach_num });
		Assert.Equal(100 + 500 + 5000 + 5000 + 20000 + 2500, GameManager.bonScore);
		foreach (string gone in new[] { "bonus_100p", "bonus_500p", "bonus_5000p", "Lantern", "hardarea", "bonus_nitro" })
			Assert.Null(Find(gone));
		Assert.True(GameManager.nitroEnabled);
		Run("frames 1");
		Assert.Contains("Area \"NITRO\" [SM_BOX]", Screen());
		Until(() => Math.Abs(Car.position.x) > 20f);   // into myTeleport_0 and out of another
		Assert.True(GameManager.mirrorEnabled && GameManager.superjumpEnabled && GameManager.gravityEnabled && GameManager.sliderEnabled && GameManager.teleportEnabled);
		foreach (string icon in new[] { "p_nitro", "p_mirror", "p_superjump", "p_gravity_0", "p_slider", "p_teleport" })
			Assert.Contains("Texture \"" + icon + "\"", Screen());
		object nitroIcon = typeof(powerup_manager).GetField("pNitroMover", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(UnityEngine.Object.FindObjectOfType(typeof(powerup_manager)));
		Assert.Equal(UnityEngine.Screen.height - 65, nitroIcon);   // the first icon slides all the way into the first slot
		Assert.Equal(3, GameManager.numTeleports);
		Assert.True(GameManager.showNitro);
		Run("button OK", "frames 2");
		Assert.False(GameManager.showNitro);
		Assert.True(GameManager.firstNitro);
		Assert.Contains("Area \"GRAVITY\" [SM_BOX]", Screen());
	}

	[Fact]
	public void HelpWindows_DontShowAgainIsKeptForTheNextRun_NoneWhenHelpIsOff()
	{
		Boot();
		Play();
		Run("hold up");
		Until(() => GameManager.showNitro);
		Run("button Don't show again", "frames 1");
		Assert.False(GameManager.showNitro || GameManager.firstNitro);
		Assert.Equal(0, PlayerPrefs.GetInt("firstNitro", 1));

		ResetStatics();
		Boot();
		Play();
		Run("hold up");
		Until(() => GameManager.nitroEnabled);
		Assert.False(GameManager.showNitro);

		GameManager.showMessages = false;
		Until(() => GameManager.showMirror);
		Assert.DoesNotContain("Area \"", Screen());
	}

	[Fact]
	public void Bubbles_OutOfOrderCosts500AndShowsTheError_InOrderGives1000AndTheArrowTurnsToTheNext()
	{
		Boot();
		Play("menu_challenge_bubblebonus");
		Car.position = Find("2").transform.position;
		Run("frames 2");
		Assert.Equal(-500, GameManager.bubbleScore);
		Assert.Contains("GUITexture collectedError", Screen());
		Run("wait 1");
		Car.position = Find("1").transform.position;
		Run("frames 2");
		Assert.Equal(500, GameManager.bubbleScore);
		Assert.Equal(1, GameManager.bubbleCount);
		Assert.Equal(2, GameManager.nextBubble);
		Assert.Null(Find("1"));
		Transform arrow = Find("car/arrow").transform;
		Vector3 toNext = (Find("2").transform.position - arrow.position).normalized;
		Assert.True(Vector3.Dot(arrow.forward, toNext) > 0.99f);
	}

	[Fact]
	public void PowerUpControls_NitroDrainsWhileHeldAndRefills_GravityWithinThreeSteps()
	{
		Boot();
		Play();
		GameManager.nitroEnabled = GameManager.gravityEnabled = true;
		Run("hold nitro", "wait 1");
		Assert.Equal(2.5f, GameManager.nitro);
		Assert.InRange(GameManager.nitroTime, 39f, 41f);
		Assert.Contains("Texture \"nitro_" + (int)GameManager.nitroTime + "\"", Screen());
		Run("release nitro", "wait 1");
		Assert.Equal(1f, GameManager.nitro);
		Assert.InRange(GameManager.nitroTime, 41f, 43f);
		Run("hold nitro", "wait 5");
		Assert.Equal(0f, GameManager.nitroTime);
		Assert.Equal(1f, GameManager.nitro);    // an empty meter gives no boost, however long the button is held

		for (int i = 0; i < 4; i++) Run("press [", "frames 2");
		Assert.Equal(-6.81f, Physics.gravity.y, 3);
		Assert.Contains("Texture \"p_gravity_3\"", Screen());
		for (int i = 0; i < 4; i++) Run("press Gravity Up", "frames 2");
		Assert.Equal(-9.81f, Physics.gravity.y, 3);
	}

	[Fact]
	public void Hud_PanelsPerMode_SpeedoToggle_Fps_TopIcons_Mirror()
	{
		Boot();
		GameManager.opt_mirror = 0;
		Play();
		string hud = Screen();
		Assert.Contains("Texture \"gui_top_on\"", hud);
		Assert.Contains("Label \"FPS: 50\" [interface_values_small]", hud);
		Assert.Contains("Texture \"speedo_0\"", hud);
		Assert.DoesNotContain("mirror_rt", hud);
		Assert.Contains("GUITexture bon100", hud);
		Run("press Speedo", "frames 2");
		Assert.DoesNotContain("speedo_", Screen());
		Assert.Equal(0, PlayerPrefs.GetInt("opt_speedo", 1));
		GameManager.opt_fps = false;
		GameManager.opt_mirror = 3;
		Run("press Speedo", "frames 2");
		Assert.Contains("Texture \"speedo_0\"", Screen());
		Assert.DoesNotContain("FPS:", Screen());
		Assert.Contains("Texture \"mirror_rt\"", Screen());

		ResetStatics();
		Boot();
		GameManager.opt_gamebonus = false;
		Play("menu_challenge_trick");
		hud = Screen();
		Assert.Contains("Texture \"gui_trickmaster\"", hud);
		Assert.Contains("Texture \"gui_top_off\"", hud);
		Assert.Contains("GUITexture topIcons: top_noBonus", hud);
		Assert.DoesNotContain("GUITexture bon100", hud);
		Assert.Contains("Texture \"speedo_0\"", hud);    // the challenges always show the speedo
	}

	[Fact]
	public void Camera_FollowsBehind_ViewsByKey_JoystickButtonCycles()
	{
		Boot();
		Play();
		Run("hold up", "wait 2");
		Assert.Equal(1, Follow.cam);
		Vector3 behind = Car.position - Follow.transform.position;
		Assert.True(behind.z > 2f && behind.y < 0f);
		Run("release up", "hold brake", "wait 1");
		Run("press 2", "wait 1");
		Assert.True(Follow.transform.position.y > Car.position.y + 5f);
		Run("press 3", "frames 2");
		Assert.Equal(Find("car/camPOV").transform.position, Follow.transform.position);
		Run("press 4", "wait 1");
		Assert.Equal(4, Follow.cam);
		Assert.True(Vector3.Distance(Follow.transform.position, Find("car/camLOCK").transform.position) < 1f);
		Run("press joystick button 4", "frames 2");
		Assert.Equal(1, Follow.cam);
		Run("press joystick button 4", "frames 2");
		Assert.Equal(2, Follow.cam);
		Run("press 1", "frames 2");
		Assert.Equal(1, Follow.cam);
	}

	[Fact]
	public void MovingParts_APlatformMovesAndReturns_ThePaddlesLaunchTheCar()
	{
		Boot();
		Play();
		Transform platform = Find("Platform_04").transform;
		Assert.True(platform.localPosition.z < -9f);
		Run("wait 7.3");
		Assert.InRange(platform.localPosition.z, -0.02f, 0.02f);

		Car.position = new Vector3(60, 0.37f, 24);
		Run("hold up", "wait 2");
		Assert.True(Car.position.y > 2f);
		Assert.True(Car.rigidbody.velocity.z < 0f);
	}
}
