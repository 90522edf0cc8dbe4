/*
 * Runs the results screen shown after a race. It turns the finished game's counters from
 * GameManager into a total score, posts that score to a remote scores server when auto-saving is
 * on, and then fetches a paged high-score list and a rank text from the same server. OnGUI draws
 * both lists, a stat sheet for the last game, and buttons that cycle the filters. Each filter
 * change resets the page offset, stores the choice in PlayerPrefs where it applies, and re-runs
 * GetScores. Network work runs in coroutines that set flags such as readyPage, posting and
 * scorePostError, and OnGUI reads those flags on every frame.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class score_manager : MonoBehaviour
{
	/// <summary>
	/// Skin applied at the start of each OnGUI pass; the named styles used below ("opt_background",
	/// "window", "labelc", "black") must exist in it.
	/// </summary>
	public GUISkin mySkin;

	/// <summary>
	/// Rank text returned by GetRanks, or a connection message when the request fails.
	/// </summary>
	private string myRank = string.Empty;

	/// <summary>
	/// First '@' field of the GetScores reply, shown unchanged in the high-score box.
	/// </summary>
	private string myScore = string.Empty;

	/// <summary>
	/// Multi-line, fixed-width stat sheet built in Start, or a placeholder when genScore is below
	/// 1.
	/// </summary>
	private string myStat = string.Empty;

	/// <summary>
	/// When true, OnGUI replaces the whole screen with the error panel until Continue is pressed.
	/// </summary>
	private bool scorePostError = false;

	private string scores_txt = "My Scores";

	private string game_txt = "Crazy Games";

	private int cars = 0;

	private string cars_txt = "All Cars";

	private int env = 1;

	private string env_txt = "All Levels";

	private int tim = 0;

	private string tim_txt = "All Times";

	/// <summary>
	/// Values from the second and third '@' fields of the score reply; Next is enabled only while
	/// cur &lt; recs.
	/// </summary>
	private int cur = 0;

	private int recs = 0;

	/// <summary>
	/// False while GetScores is waiting, which greys out the filter and paging buttons.
	/// </summary>
	private bool readyPage = false;

	/// <summary>
	/// True while the manual Save Score post runs, which hides that button so it cannot be pressed
	/// twice.
	/// </summary>
	private bool posting = false;

	private bool fadingOut = false;

	/// <summary>
	/// Game time sent with the posted score as an integer; Start sets it per mode before any post.
	/// </summary>
	private float tm = 0.0f;

	/// <summary>
	/// Alpha of the black overlay drawn over everything: 1 is fully black and 0 is invisible.
	/// </summary>
	private float fader = 1f;

	/// <summary>
	/// Chooses the initial game-type filter (filterGS) from the mode just played so the list opens
	/// on matching scores, and stores it in PlayerPrefs. Value 2 ("All Timed Games") is never
	/// chosen here; it is reached only through the button. A timed game whose length is not 60,
	/// 120, 180 or 360 leaves filterGS unchanged.
	/// </summary>
	public virtual void Awake()
	{
		if (GameManager.gameMode == "crazy")
		{
			GameManager.filterGS = 1;
			PlayerPrefs.SetInt("filterGS", 1);
		}
		else
		{
			if (GameManager.gameMode == "timed")
			{
				float myGameTime = GameManager.gameTime;
				if (myGameTime == 60)
				{
					GameManager.filterGS = 3;
					PlayerPrefs.SetInt("filterGS", 3);
				}
				else if (myGameTime == 120)
				{
					GameManager.filterGS = 4;
					PlayerPrefs.SetInt("filterGS", 4);
				}
				else if (myGameTime == 180)
				{
					GameManager.filterGS = 5;
					PlayerPrefs.SetInt("filterGS", 5);
				}
				else if (myGameTime == 360)
				{
					GameManager.filterGS = 6;
					PlayerPrefs.SetInt("filterGS", 6);
				}
			}
			else
			{
				if (GameManager.gameMode == "1to21")
				{
					GameManager.filterGS = 7;
					PlayerPrefs.SetInt("filterGS", 7);
				}
				else
				{
					if (GameManager.gameMode == "Trick")
					{
						GameManager.filterGS = 8;
						PlayerPrefs.SetInt("filterGS", 8);
					}
					else
					{
						if (GameManager.gameMode == "speed")
						{
							GameManager.filterGS = 9;
							PlayerPrefs.SetInt("filterGS", 9);
						}
						else
						{
							if (GameManager.gameMode == "bonus")
							{
								GameManager.filterGS = 10;
								PlayerPrefs.SetInt("filterGS", 10);
							}
						}
					}
				}
			}
		}
		// Level and car filters go back to "all" in memory only; their stored PlayerPrefs values
		// are left as they were.
		GameManager.filterL = 0;
		GameManager.filterC = 0;
	}

	/// <summary>
	/// Runs once when the scene starts. The score is computed only if a game was running, and that
	/// flag is cleared first so the score is not computed again. The auto-post is awaited before
	/// the rank and score requests start, so a just-saved score can appear in them.
	/// </summary>
	public virtual System.Collections.IEnumerator Start()
	{
		if (GameManager.gameRunning)
		{
			GameManager.gameRunning = false;
			if (GameManager.gameMode == "timed")
			{
				// Timed multiplier for spin and bonus points: 60s gives (420-60)/60 = 6, 120s
				// gives 5, 180s gives 4, and 360s gives 1. Shorter games weigh tricks more.
				float myTime = (420 - GameManager.gameTime) / 60;
				// The shared tail is weighted counts: each hang time is 100, awesome 500, insane
				// 2500, and each super spin or wheelie 250.
				GameManager.genScore = (GameManager.rotScore * myTime + GameManager.bonScore * myTime + GameManager.hangTime * 100 + GameManager.hangTimeA * 500 + GameManager.hangTimeI * 2500 + GameManager.superSpin * 250 + GameManager.Wheelie * 250);
				tm = GameManager.gameTime;
			}
			else
			{
				if (GameManager.gameMode == "crazy")
				{
					GameManager.genScore = (GameManager.rotScore + GameManager.bonScore + GameManager.hangTime * 100 + GameManager.hangTimeA * 500 + GameManager.hangTimeI * 2500 + GameManager.superSpin * 250 + GameManager.Wheelie * 250);
					tm = GameManager.gameTimer;
				}
				else
				{
					if (GameManager.gameMode == "1to21")
					{
						// Bubble points scale inversely with elapsed time; for example,
						// bubbleScore 300 and gameTimer 30 gives 300*10/30 = 100.
						GameManager.genScore = ((int)(GameManager.bubbleScore * 10 / GameManager.gameTimer) + (GameManager.rotScore + GameManager.bonScore + GameManager.hangTime * 100 + GameManager.hangTimeA * 500 + GameManager.hangTimeI * 2500 + GameManager.superSpin * 250 + GameManager.Wheelie * 250));
						tm = GameManager.gameTimer;
					}
					else
					{
						if (GameManager.gameMode == "Trick")
						{
							// Faster completion scores higher; for example, gameTimer 100 gives
							// 5000000/100 = 50000 before the trick points.
							GameManager.genScore = ((int)(5000000 / GameManager.gameTimer) + (GameManager.rotScore + GameManager.bonScore + GameManager.hangTime * 100 + GameManager.hangTimeA * 500 + GameManager.hangTimeI * 2500 + GameManager.superSpin * 250 + GameManager.Wheelie * 250));
							tm = GameManager.gameTimer;
						}
						else
						{
							if (GameManager.gameMode == "speed")
							{
								GameManager.genScore = (1000000 + (GameManager.rotScore + GameManager.bonScore + GameManager.hangTime * 100 + GameManager.hangTimeA * 500 + GameManager.hangTimeI * 2500 + GameManager.superSpin * 250 + GameManager.Wheelie * 250));
								tm = GameManager.gameTimer;
							}
							else
							{
								if (GameManager.gameMode == "bonus")
								{
									// Bonus points here are divided by time and not added raw; for
									// example, bonScore 2000 over 40 seconds adds 500.
									GameManager.genScore = ((int)(GameManager.bonScore * 10 / GameManager.gameTimer) + (GameManager.rotScore + GameManager.hangTime * 100 + GameManager.hangTimeA * 500 + GameManager.hangTimeI * 2500 + GameManager.superSpin * 250 + GameManager.Wheelie * 250));
									tm = GameManager.gameTimer;
								}
							}
						}
					}
				}
			}
			// Each enabled option adds a flat 2000, up to 10000 with all five.
			if (GameManager.nitroEnabled)
			{
				GameManager.genScore += 2000;
			}
			if (GameManager.teleportEnabled)
			{
				GameManager.genScore += 2000;
			}
			if (GameManager.mirrorEnabled)
			{
				GameManager.genScore += 2000;
			}
			if (GameManager.superjumpEnabled)
			{
				GameManager.genScore += 2000;
			}
			if (GameManager.gravityEnabled)
			{
				GameManager.genScore += 2000;
			}
			// The 1to21 mode is posted even with a zero score; every other mode needs a positive
			// total.
			if (GameManager.genScore > 0 || GameManager.gameMode == "1to21")
			{
				if (GameManager.opt_saving)
				{
					yield return StartCoroutine(PostScores());
				}
			}
		}
		// Rebuilds button captions from the stored filter values, because the caption fields start
		// with fixed defaults.
		switch (GameManager.filterHS)
		{
			case 1:
			{
				scores_txt = "My Scores";
				break;
			}
			case 0:
			{
				scores_txt = "All Scores";
				break;
			}
		}
		switch (GameManager.filterC)
		{
			case 0:
			{
				cars_txt = "All Cars";
				break;
			}
			case 1:
			{
				cars_txt = "Razor";
				break;
			}
			case 2:
			{
				cars_txt = "Buzz";
				break;
			}
			case 3:
			{
				cars_txt = "Flame";
				break;
			}
			case 4:
			{
				cars_txt = "Truk";
				break;
			}
			case 5:
			{
				cars_txt = "Trike";
				break;
			}
			case 6:
			{
				cars_txt = "The General";
				break;
			}
			case 7:
			{
				cars_txt = "Hummer";
				break;
			}
			case 8:
			{
				cars_txt = "Zorg";
				break;
			}
		}
		setGameText();
		StartCoroutine(GetRanks());
		StartCoroutine(GetScores());
		// The stat sheet uses the score from this run or one left in GameManager; a total below 1
		// shows the placeholder.
		if (GameManager.genScore < 1)
		{
			myStat = "You dont have any last game stats yet";
		}
		else
		{
			string myCar = string.Empty;
			switch (GameManager.car_choice)
			{
				case 1:
				{
					myCar = "RAZOR";
					break;
				}
				case 2:
				{
					myCar = "BUZZ";
					break;
				}
				case 3:
				{
					myCar = "FLAME";
					break;
				}
				case 4:
				{
					myCar = "TRUK";
					break;
				}
				case 5:
				{
					myCar = "TRIKE";
					break;
				}
				case 6:
				{
					myCar = "THE GENERAL";
					break;
				}
				case 7:
				{
					myCar = "HUMMER";
					break;
				}
				case 8:
				{
					myCar = "ZORG";
					break;
				}
			}
			string myEnv = string.Empty;
			switch (GameManager.env_choice)
			{
				case 1:
				{
					myEnv = "TRIXTER PARK";
					break;
				}
				case 2:
				{
					myEnv = "DIRT ZONE";
					break;
				}
				case 3:
				{
					myEnv = "CONSTRUCTION CITY";
					break;
				}
				case 4:
				{
					myEnv = "PINBALL HEAVEN";
					break;
				}
				case 5:
				{
					myEnv = "BOXED IN";
					break;
				}
				case 6:
				{
					myEnv = "CLEAN YOUR ROOM";
					break;
				}
				case 7:
				{
					myEnv = "CASTLE KEEP";
					break;
				}
				case 8:
				{
					myEnv = "EGYPTIAN SANDS";
					break;
				}
				case 9:
				{
					myEnv = "ORIENTAL EXPRESS";
					break;
				}
				case 10:
				{
					myEnv = "LUNAR BASE";
					break;
				}
			}
			// Timed games append their length, for example "TIMED 120".
			string myGame = GameManager.gameMode.ToUpper();
			if ((myGame) == "TIMED")
			{
				myGame = (myGame) + (" " + GameManager.gameTime);
			}
			// The labels are padded to the same width and the numbers are zero-padded, so columns
			// line up when the skin's font is fixed-width. For example, rotScore 1234 shows as
			// "0001234"; PadLeft never truncates longer values.
			myStat = ("Car:           " + myCar.PadRight(10, ' ')) + "\n";
			myStat = (myStat) + (("Level:         " + myEnv.PadRight(22, ' ')) + "\n");
			myStat = (myStat) + (("Game Type:     " + myGame.PadRight(10, ' ')) + "\n");
			myStat = (myStat) + (("Spin Score:    " + GameManager.rotScore.ToString().PadLeft(7, '0')) + "\n");
			myStat = (myStat) + (("Bonuses Score: " + GameManager.bonScore.ToString().PadLeft(7, '0')) + "\n");
			// Misc is whatever the total holds beyond raw spin and bonus. That includes the option
			// bonuses, the hang/spin/wheelie weights, and in timed mode the extra multiplier on
			// spin and bonus points.
			myStat = (myStat) + (("Misc Score:    " + (GameManager.genScore - GameManager.bonScore - GameManager.rotScore).ToString().PadLeft(7, '0')) + "\n");
			myStat = (myStat) + (("TOTAL Score:   " + GameManager.genScore.ToString().PadLeft(7, '0')) + "\n\n");
			myStat = (myStat) + (("HangTimes:     " + GameManager.hangTime.ToString().PadLeft(3, '0')) + "   SuperSpins:    " + GameManager.superSpin.ToString().PadLeft(3, '0') + "\n");
			myStat = (myStat) + (("Awesome HT:    " + GameManager.hangTimeA.ToString().PadLeft(3, '0')) + "   Wheelies:      " + GameManager.Wheelie.ToString().PadLeft(3, '0') + "\n");
			myStat = (myStat) + (("Insane HT:     " + GameManager.hangTimeI.ToString().PadLeft(3, '0')) + "\n");
		}
		StartCoroutine(doFader("IN"));
	}

	/// <summary>
	/// Moves fader at 2 units per second, so a fade takes about half a second. "IN" reveals the
	/// screen. "OUT" blacks it out and then loads the "_title" scene. Any other value does nothing.
	/// </summary>
	public virtual System.Collections.IEnumerator doFader(string dir)
	{
		if (dir == "IN")
		{
			fader = 1f;
			while (fader > 0f)
			{
				fader -= Time.deltaTime * 2;
				yield return null;
			}
		}
		else
		{
			if (dir == "OUT")
			{
				fader = 0f;
				while (fader < 1f)
				{
					fader += Time.deltaTime * 2;
					yield return null;
				}
				Application.LoadLevel("_title");
			}
		}
	}

	/// <summary>
	/// Immediate-mode GUI, rebuilt every frame. The layout is drawn for an 800x600 area.
	/// </summary>
	public virtual void OnGUI()
	{
		// Saved so the fade overlay can be drawn unscaled over the full screen after any scaling
		// applied below.
		Matrix4x4 matOrg = GUI.matrix;
		if (!scorePostError)
		{
			GUI.skin = mySkin;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "opt_background");
			int resX;
			int resY;
			float preScaleX;
			float preScaleY;
			resX = 800;
			resY = 600;
			preScaleX = 1f;
			preScaleY = 1f;
			// Each axis is handled on its own. A screen narrower than 800 is scaled horizontally
			// by 640/800 = 0.8, and one shorter than 600 vertically by 480/600 = 0.8.
			if (Screen.width < resX || Screen.height < resY)
			{
				if (Screen.width < resX)
				{
					resX = 640;
					preScaleX = 640 / 800f;
				}
				if (Screen.height < resY)
				{
					resY = 480;
					preScaleY = 480 / 600f;
				}
				Vector3 myOffset = new Vector3(0f, 0f, 0f);
				Quaternion myRotation = Quaternion.Euler(0, 0, 0);
				Vector3 myScaling = new Vector3(preScaleX, preScaleY, 1f);
				Matrix4x4 newView = Matrix4x4.TRS(myOffset, myRotation, myScaling);
				GUI.matrix = newView;
			}
			// Centres the 800x600 layout only when the screen is at least that large; otherwise it
			// draws from the top-left.
			if (Screen.width > 799 && Screen.height > 599)
			{
				GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 600));
			}
			GUILayout.BeginArea(new Rect(0, 0, 800, 190), "Personal Game Stats", "window");
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical("Box", GUILayout.Width(325), GUILayout.Height(165));
			GUILayout.Label(myRank);
			GUILayout.EndVertical();
			GUILayout.BeginVertical("Box", GUILayout.Width(325), GUILayout.Height(165));
			GUILayout.Label(myStat);
			GUILayout.EndVertical();
			GUILayout.BeginVertical("Box", GUILayout.Width(130), GUILayout.Height(165));
			// Filter buttons stay disabled until the current score request has finished.
			if (readyPage)
			{
				GUI.enabled = true;
			}
			else
			{
				GUI.enabled = false;
			}
			if (GUILayout.Button(scores_txt, GUILayout.Height(24)))
			{
				// Toggles between 1 ("My Scores") and 0 ("All Scores").
				GameManager.filterHS += 1;
				if (GameManager.filterHS > 1)
				{
					GameManager.filterHS = 0;
				}
				switch (GameManager.filterHS)
				{
					case 0:
					{
						scores_txt = "All Scores";
						break;
					}
					case 1:
					{
						scores_txt = "My Scores";
						break;
					}
				}
				// A new filter starts again at the first page (offset 0).
				GameManager.filterNumber = 0;
				StartCoroutine(GetScores());
				PlayerPrefs.SetInt("filterHS", GameManager.filterHS);
			}
			if (GUILayout.Button(game_txt, GUILayout.Height(24)))
			{
				// Cycles 1 through 10, the same values setGameText maps to captions.
				GameManager.filterGS += 1;
				if (GameManager.filterGS > 10)
				{
					GameManager.filterGS = 1;
				}
				setGameText();
				GameManager.filterNumber = 0;
				StartCoroutine(GetScores());
				PlayerPrefs.SetInt("filterGS", GameManager.filterGS);
			}
			if (GUILayout.Button(cars_txt, GUILayout.Height(24)))
			{
				// Cycles 0 through 8, where 0 is all cars.
				GameManager.filterC += 1;
				if (GameManager.filterC > 8)
				{
					GameManager.filterC = 0;
				}
				switch (GameManager.filterC)
				{
					case 0:
					{
						cars_txt = "All Cars";
						break;
					}
					case 1:
					{
						cars_txt = "Razor";
						break;
					}
					case 2:
					{
						cars_txt = "Buzz";
						break;
					}
					case 3:
					{
						cars_txt = "Flame";
						break;
					}
					case 4:
					{
						cars_txt = "Truk";
						break;
					}
					case 5:
					{
						cars_txt = "Trike";
						break;
					}
					case 6:
					{
						cars_txt = "The General";
						break;
					}
					case 7:
					{
						cars_txt = "Hummer";
						break;
					}
					case 8:
					{
						cars_txt = "Zorg";
						break;
					}
				}
				GameManager.filterNumber = 0;
				StartCoroutine(GetScores());
				PlayerPrefs.SetInt("filterC", GameManager.filterC);
			}
			if (GUILayout.Button(env_txt, GUILayout.Height(24)))
			{
				// Cycles 0 through 10, where 0 is all levels.
				GameManager.filterL += 1;
				if (GameManager.filterL > 10)
				{
					GameManager.filterL = 0;
				}
				switch (GameManager.filterL)
				{
					case 0:
					{
						env_txt = "All Levels";
						break;
					}
					case 1:
					{
						env_txt = "Trixter Park";
						break;
					}
					case 2:
					{
						env_txt = "Dirt Zone";
						break;
					}
					case 3:
					{
						env_txt = "Construction City";
						break;
					}
					case 4:
					{
						env_txt = "Pinball Heaven";
						break;
					}
					case 5:
					{
						env_txt = "Boxed In";
						break;
					}
					case 6:
					{
						env_txt = "Clean Your Room";
						break;
					}
					case 7:
					{
						env_txt = "Castle Keep";
						break;
					}
					case 8:
					{
						env_txt = "Egyptian Sands";
						break;
					}
					case 9:
					{
						env_txt = "Oriental Express";
						break;
					}
					case 10:
					{
						env_txt = "Luna Base";
						break;
					}
				}
				GameManager.filterNumber = 0;
				StartCoroutine(GetScores());
				PlayerPrefs.SetInt("filterL", GameManager.filterL);
			}
			if (GUILayout.Button(tim_txt, GUILayout.Height(24)))
			{
				// The time-of-day filter cycles 0 through 2. It lives only in this component and
				// is not stored in PlayerPrefs.
				tim += 1;
				if (tim > 2)
				{
					tim = 0;
				}
				switch (tim)
				{
					case 0:
					{
						tim_txt = "All Times";
						break;
					}
					case 1:
					{
						tim_txt = "Day Time";
						break;
					}
					case 2:
					{
						tim_txt = "Night Time";
						break;
					}
				}
				GameManager.filterNumber = 0;
				StartCoroutine(GetScores());
			}
			GUI.enabled = true;
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			GUILayout.BeginArea(new Rect(0, 195, 800, 375), "High Score List", "window");
			GUILayout.BeginVertical("Box", GUILayout.Height(350));
			GUILayout.Label(myScore);
			GUILayout.EndVertical();
			GUILayout.EndArea();
			if (readyPage)
			{
				GUI.enabled = true;
			}
			else
			{
				GUI.enabled = false;
			}
			// Previous is usable only when the page offset is past the first page.
			if (readyPage && GameManager.filterNumber > 0)
			{
				GUI.enabled = true;
			}
			else
			{
				GUI.enabled = false;
			}
			if (GUI.Button(new Rect(0, 570, 100, 30), "Previous"))
			{
				// Pages are 20 entries; the offset is sent as the num parameter.
				GameManager.filterNumber -= 20;
				StartCoroutine(GetScores());
			}
			if (readyPage && cur < recs)
			{
				GUI.enabled = true;
			}
			else
			{
				GUI.enabled = false;
			}
			if (GUI.Button(new Rect(105, 570, 100, 30), "Next"))
			{
				GameManager.filterNumber += 20;
				StartCoroutine(GetScores());
			}
			GUI.enabled = true;
			// fadingOut guards against starting a second fade-out. Setting scores_saved hides Save
			// Score during the fade.
			if (GUI.Button(new Rect(700, 570, 100, 30), "Back To Menu") && !fadingOut)
			{
				fadingOut = true;
				GameManager.scores_saved = true;
				StartCoroutine(doFader("OUT"));
			}
			// The manual save appears only when auto-saving is off, no post is running, nothing
			// has been saved yet, and the score is positive.
			if (!posting && !GameManager.opt_saving && !GameManager.scores_saved && GameManager.genScore > 0)
			{
				if (GUI.Button(new Rect(550, 570, 100, 30), "Save Score"))
				{
					StartCoroutine(saveScore());
				}
			}
			if (Screen.width > 799 && Screen.height > 599)
			{
				GUI.EndGroup();
			}
		}
		else
		{
			// Error panel shown after a failed post; Continue returns to the normal view without
			// retrying.
			GUI.skin = mySkin;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "opt_background");
			GUI.BeginGroup(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 200));
			GUILayout.BeginVertical("Box", GUILayout.Width(300), GUILayout.Height(200));
			GUILayout.Space(10);
			GUILayout.Label("There was an error saving your score.\n\nThere is a problem connecting to the\nQuamelin scores server.\n\nPlease check your internet connection.", "labelc");
			GUILayout.Space(10);
			GUILayout.BeginHorizontal();
			GUILayout.Space(90);
			if (GUILayout.Button("Continue", GUILayout.Width(100), GUILayout.Height(24)))
			{
				scorePostError = false;
			}
			GUILayout.Space(90);
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUI.EndGroup();
		}
		// Drawn last with the original matrix and fader as alpha, so the black box covers the
		// whole screen whatever scaling was applied.
		if (fader > 0f)
		{
			GUI.matrix = matOrg;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, fader);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "black");
		}
	}

	/// <summary>
	/// Maps filterGS 1..10 to the game-type caption; other values leave the caption as it was.
	/// </summary>
	public virtual void setGameText()
	{
		switch (GameManager.filterGS)
		{
			case 1:
			{
				game_txt = "Crazy Games";
				break;
			}
			case 2:
			{
				game_txt = "All Timed Games";
				break;
			}
			case 3:
			{
				game_txt = "Timed - 60sec";
				break;
			}
			case 4:
			{
				game_txt = "Timed - 120sec";
				break;
			}
			case 5:
			{
				game_txt = "Timed - 180sec";
				break;
			}
			case 6:
			{
				game_txt = "Timed - 360sec";
				break;
			}
			case 7:
			{
				game_txt = "Bubble Bonus";
				break;
			}
			case 8:
			{
				game_txt = "Trick Master";
				break;
			}
			case 9:
			{
				game_txt = "Speed Freak";
				break;
			}
			case 10:
			{
				game_txt = "Bonus Roundup";
				break;
			}
		}
	}

	/// <summary>
	/// Manual save path: it marks posting, waits for the post, then reloads the list so the new
	/// score can show.
	/// </summary>
	public virtual System.Collections.IEnumerator saveScore()
	{
		posting = true;
		yield return StartCoroutine(PostScores());
		posting = false;
		StartCoroutine(GetScores());
	}

	/// <summary>
	/// Posts the last game's counters and flags as a form to the scores server. The gameMode field
	/// carries the escaped mode and the user id joined by "_". Option flags are sent as 1 or 0. The
	/// save counts as successful only when the reply body is exactly "ok"; any other reply raises
	/// the error panel.
	/// </summary>
	public virtual System.Collections.IEnumerator PostScores()
	{
	    string url = "http://games.quamelin.example/stuntmania/post_score_25.asp";
		WWWForm form = new WWWForm();
		form.AddField("score", (int)GameManager.genScore);
		form.AddField("rscore", GameManager.rotScore);
		form.AddField("bscore", GameManager.bonScore);
		form.AddField("car", GameManager.car_choice);
		form.AddField("env", GameManager.env_choice);
		form.AddField("ht", GameManager.hangTime);
		form.AddField("htA", GameManager.hangTimeA);
		form.AddField("htI", GameManager.hangTimeI);
		form.AddField("wheelies", GameManager.Wheelie);
		form.AddField("outofarena", GameManager.outofarena_num);
		form.AddField("hardtoreach", GameManager.hardtoreach_num);
		form.AddField("b100", GameManager.bon100);
		form.AddField("b500", GameManager.bon500);
		form.AddField("b5000", GameManager.bon5000);
		form.AddField("ss", GameManager.superSpin);
		form.AddField("gameTime", (int)tm);
		form.AddField("name", GameManager.uname);
		form.AddField("gameMode", WWW.EscapeURL(GameManager.gameMode) + "_" + GameManager.userid);
		form.AddField("bubbles", GameManager.bubbleCount);
		form.AddField("nighttime", GameManager.opt_nighttime);
		if (GameManager.nitroEnabled)
		{
			form.AddField("bNitro", 1);
		}
		else
		{
			form.AddField("bNitro", 0);
		}
		if (GameManager.teleportEnabled)
		{
			form.AddField("bTeleport", 1);
		}
		else
		{
			form.AddField("bTeleport", 0);
		}
		if (GameManager.superjumpEnabled)
		{
			form.AddField("bSuperjump", 1);
		}
		else
		{
			form.AddField("bSuperjump", 0);
		}
		if (GameManager.mirrorEnabled)
		{
			form.AddField("bMirror", 1);
		}
		else
		{
			form.AddField("bMirror", 0);
		}
		if (GameManager.gravityEnabled)
		{
			form.AddField("bGravity", 1);
		}
		else
		{
			form.AddField("bGravity", 0);
		}
		WWW www;
		www = new WWW(url, form);
		yield return www;
		if (www.data != "ok")
		{
			scorePostError = true;
		}
		else
		{
			scorePostError = false;
			GameManager.scores_saved = true;
		}
		yield break;
	}

	/// <summary>
	/// Fetches one page of scores using the URL from WhichScores. The reply is URL-unescaped and
	/// split on '@': field 0 is the display text, field 1 is cur and field 2 is recs. For example,
	/// "...@20@57" gives cur 20 and recs 57, which enables Next.
	/// </summary>
	public virtual System.Collections.IEnumerator GetScores()
	{
		myScore = "Loading scores, please wait...\n";
		readyPage = false;
		WWW www;
		www = null;
		string str;
		str = string.Empty;
		string[] retVal;
		retVal = null;
		www = new WWW(WhichScores());
		yield return www;
		// A transport error or any "ERROR" in the body shows the connection message and keeps the
		// earlier cur and recs.
		if (www.error != null || www.data.IndexOf("ERROR") > -1)
		{
			myScore = "Unable to connect to the scores server";
		}
		else
		{
			str = WWW.UnEscapeURL(www.data);
			retVal = str.Split('@');
			myScore = retVal[0];
			cur = int.Parse(retVal[1]);
			recs = int.Parse(retVal[2]);
		}
		// Set on success and on failure, so the buttons become usable again either way.
		readyPage = true;
		www = null;
		yield break;
	}

	/// <summary>
	/// Builds the score query from the current game, car, level, offset and time filters. The
	/// stored userid parameter is added only when filterHS is nonzero, the "My Scores" setting.
	/// </summary>
	public virtual string WhichScores()
	{
		if (GameManager.filterHS != 0)
		{
			return "http://games.quamelin.example/stuntmania/get_score_25.asp?gm=" + GameManager.filterGS + "&car=" + GameManager.filterC + "&level=" + GameManager.filterL + "&num=" + GameManager.filterNumber + "&userid=" + WWW.EscapeURL(PlayerPrefs.GetString("userid")) + "&tim=" + tim;
		}
		else
		{
			return "http://games.quamelin.example/stuntmania/get_score_25.asp?gm=" + GameManager.filterGS + "&car=" + GameManager.filterC + "&level=" + GameManager.filterL + "&num=" + GameManager.filterNumber + "&tim=" + tim;
		}
	}

	/// <summary>
	/// Requests the rank text for the current game filter and stored user id. Only Start calls
	/// this, so the rank reflects filterGS as it was when the scene opened.
	/// </summary>
	public virtual System.Collections.IEnumerator GetRanks()
	{
		WWW www;
		www = null;
		www = new WWW("http://games.quamelin.example/stuntmania/get_rank_25.asp?gm=" + GameManager.filterGS + "&userid=" + WWW.EscapeURL(PlayerPrefs.GetString("userid")));
		yield return www;
		// Uses the same failure test as GetScores: a transport error, or "ERROR" anywhere in the
		// reply.
		if (www.error != null || www.data.IndexOf("ERROR") > -1)
		{
			myRank = "Unable to connect to the scores server";
		}
		else
		{
			myRank = WWW.UnEscapeURL(www.data);
		}
		www = null;
		yield break;
	}
}
