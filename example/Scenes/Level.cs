using System;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// The one stand-in level for _Level1 … _Level10 (and _Night): flat ground named Level… on the wheels' layer,
	// the car facing +z with a row of pick-ups ahead, the bubbles, teleports, one of each moving part aside,
	// the HUD and the environment scripts.
	static void Level(int level, bool night)
	{
		GameObject ground = Box("Level" + level, null, 0, -0.5f, 0, 400, 1, 400);
		ground.layer = 16;
		Add<envShadowController>(ground);
		Look(ground, "ground");
		Add<lightShadowController>(At(Make("sun", null, typeof(Light)), 0, 50, 0));
		GameObject sky = Look(Make("sky"), "sky_day");
		swapMatNight swapSky = Add<swapMatNight>(sky);
		swapSky.day = sky.renderer.material;
		swapSky.night = new Material("sky_night");
		foreach (string dome in new[] { "dome", "dome_Solid" }) Add<level1_dome_controller>(Look(Make(dome), dome));
		Add<audio_sfx_checker>(Sound(Make("ambience"), "ambience", 30f, true).gameObject);

		// Game status: flow, HUD panels, speedo, power-up icons, fps and help windows.
		GUISkin skin = Skin("StuntManiaSkin");
		GameObject status = Make("GameStatus");
		gameTimer timer = Add<gameTimer>(status);
		timer.imageKeys = Tex("imageKeys");
		timer.mySkin = skin;
		timer.myCubeMap = new Cubemap("level" + level + "_cube");
		Scoring scoring = Add<Scoring>(status);
		scoring.mySkin = skin;
		scoring.guiTOPon = Tex("gui_top_on"); scoring.guiTOPoff = Tex("gui_top_off");
		scoring.guiTrickMaster = Tex("gui_trickmaster"); scoring.guiAirSpeed = Tex("gui_airspeed");
		scoring.guiBonusRoundup = Tex("gui_bonusroundup"); scoring.guiBubbleBonus = Tex("gui_bubblebonus");
		speedoManager speedo = Add<speedoManager>(status);
		speedo.mySkin = skin;
		speedo.speedo = Texs("speedo_", 51);
		speedo.nitro = Texs("nitro_", 51);
		powerup_manager powerups = Add<powerup_manager>(status);
		powerups.mySkin = skin;
		powerups.pSuperspin = Tex("p_superjump"); powerups.pMirror = Tex("p_mirror"); powerups.pNitro = Tex("p_nitro");
		powerups.pTeleport = Tex("p_teleport"); powerups.pSlider = Tex("p_slider"); powerups.pGravity = Texs("p_gravity_", 4);
		Add<fps>(status);
		Add<menu_Notifications>(status).mySkin = skin;

		// Particle prefabs the car sends off on pick-ups.
		ParticleEmitter teleportParticles = Particles("teleport_particles", 200, typeof(bonus_particles_teleport));
		ParticleEmitter[] colours = new ParticleEmitter[5];
		string[] colourNames = { "pink", "green", "yellow", "blue", "red" };
		for (int i = 0; i < 5; i++) colours[i] = Particles(colourNames[i] + "_particles", 500, typeof(bonus_particles));

		// The car, the camera that follows it, and the rig the trike steers by.
		GameObject car = Car(skin, timer, teleportParticles, colours);
		GameObject camera = At(Make("camera_Main", null, typeof(Camera), typeof(SphereCollider), typeof(MotionBlur)), 0, 2, -4);
		camera.tag = "MainCamera";
		Add<Rigidbody>(camera).useGravity = false;
		SmoothFollow follow = Add<SmoothFollow>(camera);
		follow.target = car.transform;
		follow.targetCam = car.transform.Find("camTARGET");
		follow.targetLock = car.transform.Find("camLOCK");
		follow.targetPOV = car.transform.Find("camPOV");
		follow.carLogic = car.GetComponent<Car>();
		if (follow.carLogic) follow.carLogic.camMAIN = follow;
		Add<carFollow>(At(Make("carFollow"), 0, 1.4f, -3.5f));

		// HUD pictures the car shows and the top icons.
		foreach (string name in new[] { "superspinout", "trickmaster", "collectedError" }) Button(name).guiTexture.enabled = false;
		GameObject icons = Button("topIcons");
		Add<topIcons>(icons).top_noBonus = Tex("top_noBonus");
		foreach (string name in new[] { "bon100", "bon500", "bon5000" }) Button(name, icons.transform);

		// In front of the start along the car's heading: bonuses, a lantern, a hard area, the power-ups, a teleport.
		float z = 8;
		foreach (Type marker in new[] { typeof(wp_Bonus_100p), typeof(wp_Bonus_500p), typeof(wp_Bonus_5000p) })
		{
			GameObject bonus = Box("bonus_" + marker.Name.Substring(9), null, 0, 1, z += 4, 2, 2, 2, true);
			bonus.AddComponent(marker);
			Add<bonus_lowtech>(Look(Make("icon", bonus.transform), "bonus_icon"));
			Add<bonus_lowtech>(Look(Make("LOW", bonus.transform), "bonus_low"));
			Add<bonusLightController>(Make("light", bonus.transform, typeof(Light)));
		}
		Box("Lantern", null, 0, 1, z += 4, 2, 2, 2, true);
		Add<HardArea>(Box("hardarea", null, 0, 1, z += 4, 2, 2, 2, true));
		string[] kinds = { "nitro", "mirror", "jump", "gravity", "slider", "teleport" };
		timer.powerups = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			GameObject powerup = timer.powerups[i] = Box("bonus_" + kinds[i], null, 0, 1, z += 4, 2, 2, 2, true);
			Add<powerup_spin>(powerup);
			Add<bonus_lowtech>(Look(Make("box", powerup.transform), "powerup_" + kinds[i]));
		}
		timer.teleports = new GameObject[3];
		Vector3[] spots = { new Vector3(0, 0.4f, z + 8), new Vector3(-30, 0.4f, 0), new Vector3(30, 0.4f, -30) };
		for (int i = 0; i < 3; i++)
		{
			GameObject teleport = timer.teleports[i] = Box("myTeleport_" + i, null, spots[i].x, spots[i].y, spots[i].z, 4, 3, 4, true);
			((BoxCollider)teleport.collider).center = new Vector3(0, 1, 0);
			Add<teleport_Spin_MIddle>(Look(Make("middle", teleport.transform), "teleport_middle"));
			Add<teleport_Spin_Arrows>(Look(Make("arrows", teleport.transform), "teleport_arrows"));
			teleport.SetActiveRecursively(false);
		}

		// The 21 bubbles of the 1to21 challenge, in a row beside the start.
		for (int i = 1; i <= 21; i++)
		{
			GameObject bubble = At(Make(i.ToString(), null, typeof(wp_1to41)), -8, 1, 4 * i);
			SphereCollider sphere = Add<SphereCollider>(Make("sphere_bubble", bubble.transform));
			sphere.radius = 1f;
			sphere.isTrigger = true;
		}

		// Driving obstacles beside the row.
		GameObject crate = Box("crate", null, 6, 0.5f, 12, 1, 1, 1);
		GameObject tyre = At(Make("tyre", null, typeof(SphereCollider), typeof(WheelAI)), 6, 0.5f, 20);
		timer.obstacles = new[] { crate, tyre };
		foreach (GameObject o in timer.obstacles) Add<Rigidbody>(o);

		MovingParts();
		if (night)
			for (int i = 0; i < 4; i++)
				Add<lightShadowController>(Add<nighttimeController>(At(Make("nightLight_" + i, null, typeof(Light)), 4, 5, 12 * i)).gameObject);
	}

	// One of each moving part, off to the side (x 40…90), each in a holder: their scripts move them in local space.
	static void MovingParts()
	{
		Type[] parts = { typeof(Platform_01), typeof(Platform_02), typeof(Platform_03), typeof(Platform_04), typeof(Platform_05),
			typeof(Platform_06), typeof(Platform_07), typeof(Platform_08), typeof(Platform_09_1), typeof(Platform_09_2),
			typeof(Platform_09_3), typeof(Platform_10), typeof(Platform_Spin_Long), typeof(Platform_Spin_Short) };
		for (int i = 0; i < parts.Length; i++)
		{
			GameObject holder = At(Make(parts[i].Name + "_holder"), 40 + 4 * i, 0, i == 4 ? -60 : 0);
			GameObject part = Box(parts[i].Name, holder.transform, 0, 0, 0, 3, 0.5f, 3);
			part.layer = 17;
			if (parts[i] == typeof(Platform_09_2)) Add<Rigidbody>(part).isKinematic = true;
			if (parts[i].Name.StartsWith("Platform_Spin"))
			{
				Add<Animation>(part).length = 2f;
				Add<audioSpinnerSetup>(Sound(part, "spinner", 2f, true).gameObject);
				part.GetComponent<audioSpinnerSetup>().spinner = part.audio.clip;
				part.GetComponent<audioSpinnerSetup>().silence = Clip("silence");
			}
			part.AddComponent(parts[i]);
		}
		// The paddles: a trigger arms them, the paddle launches what hits it; the punch sets itself in its place.
		GameObject paddles = At(Make("Level4_Paddles", null, typeof(Animation)), 60, 0, 30);
		Level4_Paddles arm = Add<Level4_Paddles>(Box("paddles", paddles.transform, 0, 1, 0, 4, 2, 2, true));
		Add<Level4_Collider>(Box("paddle", paddles.transform, 0, 1, 3, 4, 2, 1)).padd = arm;
		Add<Level4_Punch>(Box("pnch", paddles.transform, 0, 1, 10, 2, 2, 2, true));
	}

	static GameObject Car(GUISkin skin, gameTimer timer, ParticleEmitter teleportParticles, ParticleEmitter[] colours)
	{
		bool trike = GameManager.car_choice == 5;
		GameObject car = At(Make("car"), 0, 0.37f, 0);
		Rigidbody body = Add<Rigidbody>(car);
		body.mass = 4f;
		body.angularDrag = 1f;
		BoxCollider hull = Add<BoxCollider>(car);
		hull.center = new Vector3(0, 0.35f, 0);
		hull.size = new Vector3(1.4f, 0.4f, 2.6f);
		Add<CarColliderSetup>(car);
		GameObject look = Look(Make("body", car.transform), "car" + GameManager.car_choice);
		Add<carShadowController>(look);
		Add<swapCubeMap>(look);
		Add<fakeShadowController>(Make("shadow", car.transform));
		GameObject mirror = Make("Mirror", car.transform, typeof(Camera));
		mapCamera map = Add<mapCamera>(mirror);
		map.mapRT = new RenderTexture("mirror_rt");
		map.alpha = Tex("mirror_alpha"); map.overlay = Tex("mirror_overlay"); map.back = Tex("mirror_back");

		string[] wheels = trike ? new[] { "wheelFL", "wheelFR", "wheelM" } : new[] { "wheelFL", "wheelFR", "wheelBL", "wheelBR" };
		Transform[] w = new Transform[wheels.Length];
		TrailRenderer[] trails = new TrailRenderer[wheels.Length];
		for (int i = 0; i < wheels.Length; i++)
		{
			float x = wheels[i] == "wheelM" ? 0 : i % 2 == 0 ? -0.7f : 0.7f, wz = i < 2 ? 1.1f : -1.1f;
			w[i] = At(Make(wheels[i], car.transform, typeof(SphereCollider)), x, 0, wz).transform;
			((SphereCollider)w[i].collider).radius = 0.2f;
			trails[i] = Add<TrailRenderer>(WheelGraphic(w[i]));
			Set(trike ? (MonoBehaviour)Add<WheelTrike>(w[i].gameObject) : Add<Wheel>(w[i].gameObject), ("wheelRadius", 0.3f), ("suspensionRange", 0.3f),
				("suspensionForce", 25f), ("suspensionDamp", 6f), ("compressionFrictionFactor", 0f), ("frictionSmoothing", 0.1f),
				("sidewaysFriction", 10f), ("sidewaysDamp", 2f), ("sidewaysSlipVelocity", 10f), ("sidewaysSlipForce", 100f), ("sidewaysSlipFriction", 10f), ("sidewaysStiffnessFactor", 0f),
				("forwardFriction", 10f), ("forwardSlipVelocity", 10f), ("forwardSlipForce", 100f), ("forwardSlipFriction", 10f), ("forwardStiffnessFactor", 0f));
		}
		if (trike)
		{
			CarWheelColliderSetupTrike setup = Add<CarWheelColliderSetupTrike>(car);
			setup.w_FL = w[0].collider; setup.w_FR = w[1].collider; setup.w_M = w[2].collider;
		}
		else
		{
			CarWheelColliderSetup setup = Add<CarWheelColliderSetup>(car);
			setup.w_FL = w[0].collider; setup.w_FR = w[1].collider; setup.w_BL = w[2].collider; setup.w_BR = w[3].collider;
		}
		if (GameManager.car_choice == 4)
			for (int i = 2; i < 4; i++)
			{
				GameObject middle = At(Make(wheels[i].Replace('B', 'M'), car.transform), w[i].localPosition.x, 0, 0);
				Add<Wheel_Truck_Middle>(middle).wheel_to_match = w[i].Find("Graphic");
				WheelGraphic(middle.transform);
			}

		Func<string, float, float, float, Transform> point = (name, x, y, z) => At(Make(name, car.transform), x, y, z).transform;
		Func<string, Transform> sound = name => Sound(Make(name, car.transform), name, name == "audio_engine" ? 5f : 1.5f, name == "audio_engine").transform;
		MonoBehaviour logic = trike ? (MonoBehaviour)Add<CarTrike>(car) : Add<Car>(car);
		Set(logic, ("mySkin", skin), ("teleport_particle", teleportParticles), ("pink_particles", colours[0]), ("green_particles", colours[1]),
			("yellow_particles", colours[2]), ("blue_particles", colours[3]), ("red_particles", colours[4]),
			("exhaust_l", Emitter("exhaust_l", car.transform, true)), ("exhaust_r", Emitter("exhaust_r", car.transform, true)),
			("exlight_l", Make("exlight_l", car.transform, typeof(Light)).light), ("exlight_r", Make("exlight_r", car.transform, typeof(Light)).light),
			("ss_particles", Emitter("ss_particles", car.transform, false)), ("arrow", Look(point("arrow", 0, 1.2f, 0).gameObject, "arrow")),
			("audio_engine", sound("audio_engine")), ("audio_spinout", sound("audio_spinout")), ("audio_hangtime", sound("audio_hangtime")),
			("audio_brakes", sound("audio_brakes")), ("bump", sound("bump")), ("audioBonus", sound("audioBonus")),
			("hangTime", Clip("hangtime")), ("hangTimeA", Clip("hangtime_awesome")), ("hangTimeI", Clip("hangtime_insane")), ("teleportAudio", Clip("teleport")),
			("camPOV", point("camPOV", 0, 1, 0.3f)), ("camLOCK", point("camLOCK", 0, 2, -5)), ("camTARGET", point("camTARGET", 0, 0.5f, 0)),
			("com_wheelie", point("com_wheelie", 0, 0, -1.3f)),
			("frontWheelSteering", true), (trike ? "frontWheelDrive" : "rearWheelDrive", true),
			("minSteeringAngle", 10f), ("maxSteeringAngle", 30f), ("highSpeed", 25f), ("motorMass", 1f), ("motorDrag", 1f),
			("maxAcceleration", 15f), ("maxMotorSpeed", 25f), ("minTorque", 150f), ("maxTorque", 300f));
		for (int i = 0; i < wheels.Length; i++) Set(logic, (wheels[i], w[i]), (wheels[i] + "_trail", trails[i]));
		if (!trike)
		{
			Set(logic, ("gTimer", timer));
			for (int i = 0; i < 2; i++)
			{
				string name = i == 0 ? "headlightL" : "headlightR";
				GameObject lamp = At(Make(name, car.transform, typeof(Light)), i == 0 ? -0.5f : 0.5f, 0.4f, 1.3f);
				Add<nighttimeController>(lamp);
				Set(logic, (name, lamp));
			}
		}
		return car;
	}

	// The wheel's look: a Graphic child with the wheelie particles; the suspension places it.
	static GameObject WheelGraphic(Transform wheel)
	{
		GameObject graphic = Look(Make("Graphic", wheel), "wheel");
		Emitter("CarPartiles_Wheels", graphic.transform, false);
		return graphic;
	}

	// Sets public fields by name, for the scripts that share them (Car and CarTrike, Wheel and WheelTrike).
	static void Set(object o, params (string, object)[] fields)
	{
		foreach ((string, object) f in fields) o.GetType().GetField(f.Item1).SetValue(o, f.Item2);
	}

	static GameObject Box(string name, Transform parent, float x, float y, float z, float sx, float sy, float sz, bool trigger = false)
	{
		GameObject go = At(Make(name, parent), x, y, z);
		BoxCollider box = Add<BoxCollider>(go);
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return go;
	}
	static GameObject Look(GameObject go, string material)
	{
		Add<MeshRenderer>(go).material = new Material(material);
		return go;
	}
	static ParticleEmitter Emitter(string name, Transform parent, bool emit)
	{
		ParticleEmitter e = Add<ParticleEmitter>(Make(name, parent));
		e.emit = emit;
		return e;
	}
	static ParticleEmitter Particles(string name, float burst, Type script)
	{
		ParticleEmitter e = Add<ParticleEmitter>(Prefab(name, script));
		e.oneShot = true;
		e.maxEmission = e.minEmission = burst;
		return e;
	}
	static Texture2D[] Texs(string prefix, int n)
	{
		Texture2D[] t = new Texture2D[n];
		for (int i = 0; i < n; i++) t[i] = Tex(prefix + i);
		return t;
	}
}
