using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The level's game flow, on GameStatus: set-up by the options, the countdown, the clock, pause and escape,
// and the end of each game mode on the score screen.
[Serializable]
public class gameTimer : MonoBehaviour
{
	public GUISkin mySkin;
	public Cubemap myCubeMap;
	public GameObject[] teleports;
	public GameObject[] powerups;
	public GameObject[] obstacles;
	public Texture2D imageKeys;

	public void Start()
	{
		GameManager.can_start = false;
		bool bonuses = GameManager.opt_gamebonus && GameManager.gameMode != "speed" && GameManager.gameMode != "1to21";
		List<GameObject> found = Carriers(typeof(wp_Bonus_100p));
		found.AddRange(Carriers(typeof(wp_Bonus_500p)));
		found.AddRange(Carriers(typeof(wp_Bonus_5000p)));
		foreach (GameObject bonus in found)
			bonus.SetActiveRecursively(bonuses);
		if (GameManager.gameMode == "bonus")
			GameManager.num_bonuses = (int)Math.Ceiling(found.Count * 0.8f);
		List<GameObject> bubbles = Carriers(typeof(wp_1to41));
		if (GameManager.gameMode == "1to21")
		{
			for (int i = bubbles.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				Vector3 p = bubbles[i].transform.position;
				bubbles[i].transform.position = bubbles[j].transform.position;
				bubbles[j].transform.position = p;
			}
		}
		else
			foreach (GameObject bubble in bubbles)
				bubble.SetActiveRecursively(false);
		foreach (GameObject powerup in powerups)
			powerup.SetActiveRecursively(GameManager.opt_gamepowerups);
		foreach (GameObject obstacle in obstacles)
			obstacle.SetActiveRecursively(GameManager.opt_gameadd);
	}

	List<GameObject> Carriers(Type type)
	{
		List<GameObject> carriers = new List<GameObject>();
		foreach (Component c in FindObjectsOfType(type))
			carriers.Add(c.gameObject);
		return carriers;
	}

	public void Update()
	{
		if (Input.GetKeyDown("p") && GameManager.can_start)
		{
			GameManager.pausing = !GameManager.pausing;
			Time.timeScale = GameManager.pausing ? 0f : 1f;
		}
		if (Input.GetKeyDown("escape"))
		{
			GameManager.pausing = false;
			Time.timeScale = 1f;
			if (GameManager.gameMode == "crazy")
				EndGame();
			else
			{
				GameManager.can_start = false;
				GameManager.gameRunning = false;
				Application.LoadLevel("_Title");
			}
			return;
		}
		if (!GameManager.can_start)
		{
			if (GameManager.countdowntogo > 0f)
			{
				GameManager.countdowntogo -= Time.deltaTime;
				if (GameManager.countdowntogo <= 0f)
				{
					GameManager.countdowntogo = 0f;
					GameManager.can_start = true;
				}
			}
			return;
		}
		if (GameManager.pausing)
			return;
		if (GameManager.gameMode == "timed")
		{
			GameManager.gameTimer -= Time.deltaTime;
			if (GameManager.gameTimer <= 0f)
			{
				GameManager.gameTimer = 0f;
				EndGame();
			}
			return;
		}
		GameManager.gameTimer += Time.deltaTime;
		if ((GameManager.gameMode == "1to21" && GameManager.nextBubble > 21)
			|| (GameManager.gameMode == "Trick" && GameManager.superSpin >= 20 && GameManager.hangTime >= 30 && GameManager.hangTimeA >= 20 && GameManager.hangTimeI >= 10 && GameManager.Wheelie >= 10)
			|| (GameManager.gameMode == "speed" && GameManager.speedScore >= 1000000)
			|| (GameManager.gameMode == "bonus" && GameManager.num_bonuses <= 0))
			EndGame();
	}

	public void EndGame()
	{
		GameManager.can_start = false;
		Application.LoadLevel("_Demo");
	}

	public void OnGUI()
	{
		GUI.skin = mySkin;
		if (!GameManager.can_start && GameManager.countdowntogo > 0f)
			GUI.Label(new Rect(Screen.width / 2 - 50, Screen.height / 2 - 50, 100, 100), ((int)GameManager.countdowntogo + 1).ToString(), "countdown");
		if (GameManager.pausing)
		{
			GUI.Label(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 25, 200, 50), "PAUSED", "countdown");
			GUI.DrawTexture(new Rect(Screen.width / 2 + 110, Screen.height / 2 - 250, 320, 500), imageKeys);
		}
	}

	public void spawnTeleports()
	{
		foreach (GameObject teleport in teleports)
			teleport.SetActiveRecursively(true);
		GameManager.numTeleports = teleports.Length;
	}
}
