using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// The title: the menu with its two sub-menus, the car, level and day/night choosers with their previews,
	// the version line and the website links.
	static void Title()
	{
		Add<versionGUI>(Make("versionGUI")).mySkin = Skin("StuntManiaSkin");
		Make("audioAdjuster", null, typeof(audioAdjuster));
		Make("websitelogin", null, typeof(GUIText), typeof(LoadWebsiteLogin));
		Add<cubeMapList>(Make("cubeMapList")).cubeMaps = Enumerable.Range(1, 11).Select(i => new Cubemap("cubemap" + i)).ToArray();

		// The menu, a column of GUITexture buttons; the timed and challenge items wait off screen to fly in.
		Type start = typeof(Start_Button);
		var menu = new (string name, Type script)[] {
			("menu_crazy", start), ("menu_timed", typeof(menu_Timed_Change_Out)), ("menu_challenge", typeof(menu_Challenge_Change_Out)),
			("menu_inst", typeof(Instructions)), ("menu_scores", typeof(scores)), ("menu_opt", typeof(options)),
			("menu_about", typeof(LoadWebsite)), ("menu_quit", typeof(quitscreen)),
			("menu_timed_60", start), ("menu_timed_120", start), ("menu_timed_180", start), ("menu_timed_360", start),
			("menu_timed_back", typeof(menu_Timed_Change_In)),
			("menu_challenge_bubblebonus", start), ("menu_challenge_trick", start), ("menu_challenge_speed", start),
			("menu_challenge_bonus", start), ("menu_challenge_back", typeof(menu_Challenge_Change_In)) };
		var items = new Dictionary<string, Transform>();
		var flyers = new List<Component>();
		for (int i = 0; i < menu.Length; i++)
		{
			GameObject item = HoverButton(menu[i].name, 0.1f, 0.8f - 0.07f * (i < 8 ? i : i < 13 ? i - 8 : i - 13));
			Component script = item.AddComponent(menu[i].script);
			if (menu[i].script.Name.StartsWith("menu_")) flyers.Add(script);
			items[menu[i].name.Replace("_", "")] = item.transform;
		}
		// The sub-menu scripts' fields name the items: menuTimed60 is menu_timed_60, menuChallenge1to50 the bubble bonus.
		foreach (Component flyer in flyers)
			foreach (FieldInfo f in flyer.GetType().GetFields())
				if (f.FieldType == typeof(Transform)) f.SetValue(flyer, items[f.Name.ToLower().Replace("1to50", "bubblebonus")]);

		// The nine menu cars: spinning, reflecting the chosen level, their lights lit at night.
		GameObject[] cars = Enumerable.Range(1, 9).Select(i =>
		{
			GameObject car = Make("menu_car" + i, null, typeof(MeshRenderer), typeof(menu_carSpin), typeof(swapCubeMap));
			car.tag = "car_menu";
			car.renderer.material = new Material("car" + i);
			swapMatNight lights = Add<swapMatNight>(Make("lights", car.transform, typeof(MeshRenderer)));
			lights.day = new Material("lights_day");
			lights.night = new Material("lights_night");
			FillNumbered(Add<swapCubeMapMenu>(Make("chrome", car.transform, typeof(MeshRenderer))), "cube", 10, n => new Material("cube" + n));
			return car;
		}).ToArray();
		GUITexture carGui = Button("car_gui", null, 0.5f, 0.2f).guiTexture;
		foreach (GameObject arrow in Arrows("car", 0.2f))
		{
			change_car chooser = Add<change_car>(arrow);
			chooser.car_gui = carGui;
			FillNumbered(chooser, "car", 9, n => Tex("car" + n));
			FillNumbered(chooser, "carGO", 9, n => cars[n - 1]);
		}

		// Day or night.
		GUITexture timeGui = Button("time_time", null, 0.5f, 0.05f).guiTexture;
		GameObject[] timeArrows = Arrows("time", 0.05f);
		Transform[] times = { timeGui.transform, timeArrows[0].transform, timeArrows[1].transform };
		foreach (GameObject arrow in timeArrows)
		{
			change_time chooser = Add<change_time>(arrow);
			chooser.car1 = Tex("day");
			chooser.car2 = Tex("night");
			chooser.car_gui = timeGui;
			FillNamed(chooser, times);
		}

		// The level: a spinning backdrop and a light for each of the eleven levels, and the skyboxes.
		Transform backdrop = Make("backdrop", null, typeof(menu_envSpin)).transform;
		GameObject[] backs = Enumerable.Range(1, 11).Select(i => Make("back" + i, backdrop)).ToArray();
		Light[] lights = Enumerable.Range(1, 11).Select(i => Add<Light>(Make("light" + i))).ToArray();
		GUITexture envGui = Button("env_gui", null, 0.5f, 0.12f).guiTexture;
		foreach (GameObject arrow in Arrows("env", 0.12f))
		{
			change_env_model chooser = Add<change_env_model>(arrow);
			chooser.env_gui = envGui;
			chooser.sboxDay = new Material("skybox_day");
			chooser.sboxNight = new Material("skybox_night");
			FillNumbered(chooser, "env", 11, n => Tex("env" + n));
			FillNumbered(chooser, "back", 11, n => backs[n - 1]);
			FillNumbered(chooser, "light", 11, n => lights[n - 1]);
			FillNumbered(chooser, "carGO", 9, n => cars[n - 1]);
			FillNamed(chooser, times);
		}
		// The older flat level chooser (ten levels, a picture for each) beside it: env_flat/env_left, env_flat/env_right.
		Transform flat = Make("env_flat").transform;
		GUITexture backGui = Button("env_back", flat, 0.5f, 0.5f).guiTexture;
		foreach (GameObject arrow in Arrows("env", 0.5f, flat))
		{
			change_env chooser = Add<change_env>(arrow);
			chooser.env_gui = envGui;
			chooser.back_gui = backGui;
			FillNumbered(chooser, "env", 10, n => Tex("env" + n));
			FillNumbered(chooser, "back", 10, n => Tex("back" + n));
			FillNumbered(chooser, "carGO", 9, n => cars[n - 1]);
			FillNamed(chooser, times);
		}
	}

	// A GUITexture button that shows its hover texture while the mouse is over it.
	static GameObject HoverButton(string name, float x, float y, Transform parent = null)
	{
		GameObject b = Button(name, parent, x, y);
		Add<buttonHover>(b).hover = Tex(name + "_over");
		return b;
	}

	// A chooser's two arrows, PREFIX_left and PREFIX_right, either side of its picture.
	static GameObject[] Arrows(string prefix, float y, Transform parent = null)
	{
		return new[] { HoverButton(prefix + "_left", 0.4f, y, parent), HoverButton(prefix + "_right", 0.6f, y, parent) };
	}

	// Sets a script's numbered fields prefix1 … prefixN.
	static void FillNumbered(object script, string prefix, int n, Func<int, object> value)
	{
		for (int i = 1; i <= n; i++) Set(script, (prefix + i, value(i)));
	}

	// Sets a script's fields named like the objects (time_time, time_left, time_right).
	static void FillNamed(object script, params Transform[] objects)
	{
		foreach (Transform t in objects) Set(script, (t.name, (object)t));
	}
}
