// The jobs that talk to the game's servers, against the web stand-in started
// here on a free loopback port, which the WWW stand-in reaches as its proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using UnityEngine;
using WebStandIn;
using Xunit;

public class WebTests : GameTest, IDisposable
{
	const string Validate = "button Validate Serial Number";
	readonly string proxy = WWW.proxy;
	WebStandInServer server;

	// The licence code reads the MAC through `ifconfig`: the stand-in in stubs/bin comes first.
	static WebTests()
	{
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "StuntMania.sln"))) root = Path.GetDirectoryName(root);
		Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	void Serve(string version = "3.0.5")
	{
		server = new WebStandInServer(FreePort(), version);
		server.Start();
		WWW.proxy = "http://127.0.0.1:" + server.Port;
	}
	void NoServer() { WWW.proxy = "http://127.0.0.1:" + FreePort(); }

	// A score from another player, as score_manager posts it.
	static void Post(int score, int car = 1, int level = 1, int night = 0, string mode = "crazy", int time = 0)
	{
		WWWForm form = new WWWForm();
		form.AddField("score", score); form.AddField("car", car); form.AddField("env", level);
		form.AddField("nighttime", night); form.AddField("gameTime", time); form.AddField("gameMode", mode + "_other");
		new WWW("http://games.quamelin.example/stuntmania/post_score_25.asp", form);
	}

	// GameManager as a game of this mode leaves it when it ends, on its way to _Demo.
	static void Finish(string mode, float gameTime = 60f)
	{
		GameManager.gameRunning = true; GameManager.scores_saved = false; GameManager.opt_saving = true;
		GameManager.gameMode = mode; GameManager.gameTime = gameTime; GameManager.gameTimer = mode == "timed" ? 0f : 50f;
		GameManager.rotScore = 100; GameManager.bonScore = 200; GameManager.bubbleScore = 3000; GameManager.hangTime = 1;
		GameManager.nitroEnabled = true;
	}

	void Demo() { Run("load _Demo", "frames 5"); }

	[Theory]
	[InlineData("3.0.5", null)]
	[InlineData("3.1.0", "New version (v3.1.0) - Click to download")]
	[InlineData(null, null)]
	public void VersionCheckOffersOnlyANewerVersion(string newest, string offer)
	{
		if (newest == null) NoServer(); else Serve(newest);
		Boot();
		string screen = Screen();
		Assert.Equal("_Title", Application.loadedLevelName);
		Assert.Contains("Label \"StuntMANIA!jnr v3.0.5 - 2008 Quamelin Pty Ltd\"", screen);
		Assert.Contains("GUIText websitelogin: \"" + (offer == null ? "" : "New version available - Click here to download") + "\"", screen);
		if (offer == null) { Assert.DoesNotContain("New version", screen); return; }
		Run("button " + offer, "frames 1", "click websitelogin");
		Assert.Contains("OpenURL http://games.example/login.aspx", Output());
		Assert.Contains("OpenURL http://games.maker.example/login.aspx", Output());
	}

	[Fact]
	public void MenuScoresOpensTheScoreScreenAndBackToMenuReturns()
	{
		Serve();
		Post(777);
		Boot();
		Run("click menu_scores", "wait 3");
		string screen = Screen();
		Assert.Equal("_Demo", Application.loadedLevelName);
		Assert.Matches(@"1\. +777  RAZOR", screen);
		Assert.DoesNotContain("Unable to connect", screen);
		Run("button Back To Menu", "frames 15", "button Back To Menu", "frames 1");
		Assert.Matches(@"\[black\] alpha 0\.[5-9]", Screen());  // a second click does not restart the fade
		Run("wait 1");
		Assert.Equal("_Title", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("crazy", 60f, 2400, "Crazy Games")]
	[InlineData("timed", 120f, 3600, "Timed - 120sec")]
	[InlineData("1to21", 60f, 3000, "Bubble Bonus")]
	[InlineData("Trick", 60f, 102400, "Trick Master")]
	[InlineData("speed", 60f, 1002400, "Speed Freak")]
	[InlineData("bonus", 60f, 2240, "Bonus Roundup")]
	public void FinishedGameIsScoredPerModeAndPosted(string mode, float gameTime, int score, string game)
	{
		Serve();
		Boot();
		Finish(mode, gameTime);
		Demo();
		string screen = Screen();
		Assert.Contains("TOTAL Score:   " + score.ToString().PadLeft(7, '0'), screen);
		Assert.Contains("Your best rank in " + game + ": 1 of 1 (" + score + " points)", screen);
		Assert.Matches(@"1\. +" + score + "  RAZOR", screen);
		Assert.Contains("Button \"" + game + "\"", screen);
		Assert.DoesNotContain("Save Score", screen);
	}

	[Fact]
	public void WithSavingOffSaveScorePostsOnce()
	{
		Serve();
		Boot();
		Finish("crazy");
		GameManager.opt_saving = false;
		Demo();
		Assert.Contains("No scores to show", Screen());
		Run("button Save Score", "frames 5");
		string screen = Screen();
		Assert.Single(Regex.Matches(screen, @"\. +2400  RAZOR"));
		Assert.DoesNotContain("Save Score", screen);
	}

	[Fact]
	public void FailedPostShowsTheErrorWindowUntilContinue()
	{
		NoServer();
		Boot();
		Finish("crazy");
		Demo();
		Assert.Contains("There was an error saving your score.", Screen());
		Run("button Continue", "frames 2");
		string screen = Screen();
		Assert.DoesNotContain("There was an error", screen);
		Assert.Contains("Label \"Unable to connect to the scores server\"", screen);
	}

	[Fact]
	public void NextAndPreviousPageThroughTheListAndStopAtItsEnds()
	{
		Serve();
		for (int i = 1; i <= 25; i++) Post(i * 100);
		Boot();
		Demo();
		string screen = Screen();
		Assert.Contains("  20. ", screen);
		Assert.DoesNotContain("  21. ", screen);
		Assert.Contains("Button \"Previous\" (disabled)", screen);
		Run("button All Cars", "frames 1");
		Assert.Contains("Button \"Next\" (disabled)", Screen()); // while the list reloads
		Run("button Next", "frames 2");
		screen = Screen();
		Assert.Matches(@"21\. +500 ", screen);
		Assert.Matches(@"25\. +100 ", screen);
		Assert.DoesNotContain("  20. ", screen);
		Assert.Contains("Button \"Next\" (disabled)", screen);
		Run("button Previous", "frames 2");
		screen = Screen();
		Assert.Matches(@"   1\. +2500 ", screen);
		Assert.Contains("Button \"Previous\" (disabled)", screen);
	}

	// Each filter button shows its next setting and reloads the list by it (the filters add up).
	[Fact]
	public void EachFilterButtonCyclesItsLabelAndReloads()
	{
		Serve();
		for (int i = 1; i <= 6; i++) Post(i * 100, car: 1 + i % 2, level: 1 + i % 3 / 2, night: i % 4 / 3);
		Post(50, mode: "timed", time: 60);
		Boot();
		Demo();
		(string click, string label, string gone, string kept)[] steps =
		{
			("All Times", "Day Time", "NIGHT", "DAY"),
			("All Cars", "Razor", "BUZZ", "RAZOR"),
			("All Levels", "Trixter Park", "DIRT ZONE", "TRIXTER PARK"),
			("Crazy Games", "All Timed Games", "CRAZY", "TIMED 60"),
			("All Scores", "My Scores", "TIMED 60", "No scores to show"),
		};
		foreach (var step in steps)
		{
			Assert.Contains(step.gone, Screen());
			Run("button " + step.click, "frames 2");
			string screen = Screen();
			Assert.Contains("Button \"" + step.label + "\"", screen);
			Assert.DoesNotContain(step.gone, screen.Substring(screen.IndexOf("High Score List")));
			Assert.Contains(step.kept, screen);
		}
	}

	[Theory]
	[InlineData(null, "ah oh")]
	[InlineData("401-401-301-301-201-201-701-701-601-601-501-501", "get mac busted")] // saved on another machine
	public void LicenceCheckWithoutThisMachinesUseridLoadsRegister(string userid, string log)
	{
		Boot();
		if (userid != null) PlayerPrefs.SetString("userid", userid);
		CheckHS.DoCheckHS();
		Run("frames 1");
		Assert.Equal("_Register", Application.loadedLevelName);
		Assert.Contains(log, Output());
	}

	[Fact]
	public void RegisterRefusesEmptyAndWrongLengthSerialsUntilTheTriesRunOut()
	{
		Boot();
		Run("load _Register", Validate, "frames 2");
		Assert.Contains("Label \"Please enter your Serial Number!\"", Screen());
		Run("type 0 0123456789abcdef", Validate, "frames 2");
		Assert.Contains("Label \"Invalid Serial Number... please try again!\"", Screen());
		Run(Validate, "frames 1", Validate, "frames 1", Validate, "frames 2");
		string screen = Screen();
		Assert.Contains("Label \"Sorry, you have run out of attempts!\"", screen);
		Assert.DoesNotContain("TextField", screen);
		Assert.DoesNotContain("Validate", screen);
		Run("button Quit", "frames 1");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void FullSerialGoesWithThisMacToTheLicenceServerWhichRefuses()
	{
		Serve();
		Boot();
		Run("load _Register", "type 0 0123456789abcdef0123456789abcdef", Validate, "frames 2");
		Assert.Contains("Area \"Authentication Problem!\"", Screen());
		Assert.Contains("Lic Status: 1", Output());
		Assert.Matches("^([0-9a-f]{2}-){5}[0-9a-f]{2}$", (string)SetupHS.SetUpTheHS());
		Assert.Equal("", PlayerPrefs.GetString("userid"));
		Assert.Equal("_Register", Application.loadedLevelName);
	}

	[Fact]
	public void TextBoxesTakeFocusTheCaretBlinksAndTheQuitButtonLightsAndQuits()
	{
		Boot();
		Run("load _Register", "frames 2", "click textbox_name", "frames 2");
		string screen = Screen();
		Assert.Equal("name", Typing.whichField);
		Assert.Contains("GUITexture textbox_name: text_box_on", screen);
		Assert.Contains("GUITexture textbox_serial: text_box_off", screen);
		Assert.Contains("GUIText textbox_name: \"\"", screen);
		Assert.Contains("GUIText caret: \"|\"", screen);
		Material caret = GameObject.Find("caret").guiText.material;
		float alpha = caret.color.a;
		Run("frames 10");
		Assert.NotEqual(alpha, caret.color.a);
		Run("click textbox_serial");
		screen = Screen();
		Assert.Equal("serial", Typing.whichField);
		Assert.Contains("GUITexture textbox_serial: text_box_on", screen);
		Assert.Contains("GUITexture textbox_name: text_box_off", screen);
		Assert.Contains("GUIText textbox_serial: \"\"", screen);
		Run("hover button_quit");
		Assert.Contains("GUITexture button_quit: button_quit_over", Screen());
		Run("leave button_quit");
		Assert.Contains("GUITexture button_quit: button_quit ", Screen());
		Run("click button_quit");
		Assert.True(Engine.quitRequested);
	}

	public new void Dispose()
	{
		server?.Stop();
		WWW.proxy = proxy;
		base.Dispose();
	}
}
