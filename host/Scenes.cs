using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code from blank placeholder objects (engine scenes are not
/// written here): every object, component and child that the scripts look up, with the names,
/// tags and child order they expect. Buttons lie in a screen plane at y 1000, each at its own x,
/// so that a click there meets only that button; the world lies round y 0, the bike facing +z.
/// </summary>
public static class Scenes
{
	public const int FirstMission = 3, Missions = 10;
	static bool registered;
	static int slot;
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static readonly Material grey = new Material("grey");

	/// <summary>Where a script's field names differ from the object they mean.</summary>
	static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
	{
		{ "cam", "MainCamera" }, { "uicamera", "MainCamera" }, { "mainCamera", "MainCamera" },
		{ "racepad", "accel" }, { "accl", "accel" }, { "brakepad", "brake" }, { "cashbg", "cashbar" },
		{ "bike", "Bike" }, { "bike1", "Bike" }, { "hero", "Bike" }, { "fbb", "feedback" },
		{ "backBtn", "back" }, { "Loading", "loading" }, { "controls", "controllers" }, { "timeText", "timer" },
	};

	public static void Register()
	{
		if (registered)
			return;
		registered = true;
		EngineLoop.AddScene("MainMenu", MainMenu);
		EngineLoop.AddScene("VehicleSelection", VehicleSelection);
		EngineLoop.AddScene("LevelSelection", LevelSelection);
		for (int i = 1; i <= Missions; i++)
			EngineLoop.AddScene("Level" + i, Mission);
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent?.transform;
		g.SetActive(active);
		return g;
	}

	static GameObject At(this GameObject g, float x, float y, float z)
	{
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	static GameObject Box(this GameObject g, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Button(string name, GameObject parent = null) => Obj(name, parent).At(1000 + 10 * slot++, 1000, 0).Box(4, 4, 1);

	static T Add<T>(GameObject g, bool enabled = true) where T : Component, new()
	{
		T c = g.AddComponent<T>();
		if (c is Behaviour b)
			b.enabled = enabled;
		return c;
	}

	static GameObject Prefab(string name) => prefabs[name] = EngineLoop.MakePrefab(new GameObject(name));

	static GameObject Camera()
	{
		GameObject cam = Obj("MainCamera", tag: "MainCamera").At(0, 4, -10);
		cam.AddComponent<UnityEngine.Camera>();
		return cam;
	}

	/// <summary>Sets fields by name, as the inspector would; a name the script lacks is passed over.</summary>
	static void Set(Component c, params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2)
			c.GetType().GetField((string)pairs[i])?.SetValue(c, pairs[i + 1]);
	}

	/// <summary>
	/// Fills each empty public field of a script with the scene object (or prefab) of the field's
	/// name, or of its alias, taking the component of the field's type; sounds get a clip of that
	/// name and materials the grey one.
	/// </summary>
	static void Wire(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null)
				continue;
			if (f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Material))
			{
				f.SetValue(c, f.FieldType == typeof(Material) ? grey : new AudioClip(f.Name));
				continue;
			}
			GameObject g = EngineLoop.Find(f.Name, false);
			if (g == null && aliases.TryGetValue(f.Name, out string alias))
				g = EngineLoop.Find(alias, false);
			if (g == null)
				prefabs.TryGetValue(f.Name, out g);
			if (g == null)
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue(c, g);
			else if (typeof(Component).IsAssignableFrom(f.FieldType))
				f.SetValue(c, typeof(GameObject).GetMethod("GetComponent", Type.EmptyTypes).MakeGenericMethod(f.FieldType).Invoke(g, null));
		}
	}

	static void Begin()
	{
		slot = 0;
		prefabs.Clear();
	}

	static void MainMenu()
	{
		Begin();
		Camera();
		foreach (string name in new[] { "play", "moreapps", "feedback", "exit" })
			Button(name).AddComponent<SpriteRenderer>();
		Add<MoreAppsButton>(EngineLoop.Find("moreapps", false));
		Add<FacebookButton>(EngineLoop.Find("feedback", false));
		GameObject dialog = Obj("dialogexit", active: false);
		Button("yes", dialog);
		Button("no", dialog);
		Wire(Add<mainmenu>(Obj("menu")));
	}

	static void VehicleSelection()
	{
		Begin();
		Camera();
		foreach (string name in new[] { "left", "right", "select" })
			Button(name);
		foreach (string name in new[] { "textLocked", "prizeObj", "cashbar", "bike1" })
			Obj(name);
		Add<TextMesh>(Obj("prices"));
		Add<TextMesh>(Obj("totalSCore"));
		Wire(Add<excavatorselectionscript>(Obj("selection")));
	}

	static void LevelSelection()
	{
		Begin();
		Camera();
		var levels = new GameObject[Missions];
		for (int i = 0; i < Missions; i++)
		{
			levels[i] = Button(EngineLoop.SceneName(FirstMission + i));
			levels[i].GetComponent<BoxCollider>().enabled = false;
			levels[i].AddComponent<SpriteRenderer>();
		}
		Button("back");
		Obj("loading", active: false);
		GameObject picker = Obj("levelpicker");
		picker.AddComponent<AudioSource>();
		LevelSelection selection = Add<global::LevelSelection>(picker);
		selection.levels = levels;
		Wire(selection);
	}

	/// <summary>The ten missions share one scene; LevelStart and the other scripts pick by build index.</summary>
	static void Mission()
	{
		Begin();
		GameObject cam = Camera();

		// Screen: the start panel, the touch controls, the HUD, the dialogs and the heroes.
		Button("LSB", Obj("MD"));
		Obj("loading", active: false);
		GameObject controllers = Obj("controllers");
		Obj("pause", controllers);
		foreach (string name in new[] { "accel", "brake", "left", "right" })
			Add<Image>(Obj(name, controllers), false);
		Obj("bikemeter", controllers);
		Obj("pausebg");
		Add<TextMesh>(Obj("tmcash", Obj("cashbar", active: false)));
		GameObject health = Obj("healthbar", active: false);
		for (int i = 1; i <= 10; i++)
			Add<Renderer>(Obj("life" + i, health)).material = new Material("life");
		Add<TextMesh>(Obj("target", Obj("targetbar", active: false)));
		Obj("bullet", active: false);
		Add<TextMesh>(Obj("timer"));
		Add<TextMesh>(Obj("winText"));
		Obj("allBG", active: false);
		Add<TextMesh>(Obj("timesuccess", Dialog("success", "main", "next")));
		Add<TextMesh>(Obj("timefail", Dialog("failed", "main", "Restart")));
		Dialog("timesup", "main", "Restart");
		Dialog("gameover", "main", "Restart");
		Dialog("paused", "main", "Resume", "Restart");
		foreach (string name in new[] { "spiderman", "superman", "krrish" })
			Obj(name, active: false);

		// The bike and its gun; the missile prefab carries its own fireController for the hits.
		GameObject bike = Obj("Bike", active: false, tag: "Player").Box(2, 2, 3);
		bike.AddComponent<Rigidbody>();
		GameObject gun = Obj("gun", bike).At(0, 1, 2);
		gun.AddComponent<AudioSource>();
		Add<BulletFire>(gun).firesound = new AudioClip("fire");
		GameObject missile = Prefab("missile").Box(1, 1, 3, true);
		Set(Add<fireController>(missile), "effect", Prefab("impact"), "effect3", Prefab("explosion"), "theNewMaterial", grey);
		missile.AddComponent<BulletForward>();
		Set(Add<fireController>(gun), "Missile", missile, "bulletPos", gun.transform);

		// Enemies e1-e6 in a row 40 ahead, 30 apart: out of their 15 range until the bike comes near.
		GameObject enemyMissile = Prefab("enemyMissile").Box(1, 1, 2, true);
		enemyMissile.AddComponent<BulletForwardEnemy>();
		Prefab("hit");
		Type[] attacks = { typeof(EnemyAttack), typeof(EnemyAttack2), typeof(EnemyAttack3), typeof(EnemyAttack4), typeof(EnemyAttack5), typeof(EnemyAttack6) };
		Type[] fires = { typeof(EnemyFireController), typeof(EnemyFireController2), typeof(EnemyFireController3), typeof(EnemyFireController4), typeof(EnemyFireController5), typeof(EnemyFireController6) };
		for (int k = 0; k < 6; k++)
		{
			GameObject e = Obj("e" + (k + 1), active: false, tag: "Enemy").At(30 * k, 0, 40).Box(2, 2, 2, true);
			e.AddComponent<AudioSource>();
			GameObject body = Obj("body", e);
			for (int p = 1; p <= 3; p++)
				Add<Renderer>(Obj("part" + p, body)).material = new Material("armour");
			GameObject enemyGun = Obj("gun", e).At(30 * k, 1, 40);
			Set(e.AddComponent(attacks[k]), "hero", bike, "gun", enemyGun, "enemy", e, "enemyfiresound", new AudioClip("enemyfire"));
			Set(e.AddComponent(fires[k]), "Missile", enemyMissile, "effect", prefabs["hit"], "bulletPos", enemyGun.transform);
		}

		// The race: four rivals drive at the finish from the left of the bike; DesOn lies before it.
		GameObject endpoint = Obj("endpoint", active: false).At(-20, 0, 310);
		Obj("destinationCube", tag: "destinationCube").At(-20, 0, 300).Box(80, 20, 2, true);
		Obj("DesOn").At(-20, 0, 250).Box(80, 20, 2, true);
		for (int r = 1; r <= 4; r++)
		{
			GameObject rival = Obj("rival" + r).At(-10 - 10 * r, 0, 0).Box(2, 2, 3);
			Add<CharterScript>(rival).speed = 8f;
			Set(Add<enemyCollisionDetector>(rival), "enemy" + r, true, "endpoint", endpoint);
			// The wheel paths enemystop1-4 walk: 0/0, 0/1, 0/2/0 and 4.
			GameObject chassis = Obj("chassis", rival);
			Add<rotationtires>(Obj("wheel", chassis));
			Add<rotationtires>(Obj("wheel", chassis));
			Add<rotationtires>(Obj("wheel", Obj("axle", chassis)));
			for (int i = 1; i <= 3; i++)
				Obj("part" + i, rival);
			Add<rotationtires>(Obj("wheel", rival));
		}
		Obj("building", tag: "Buildings").At(-100, 0, 60).Box(10, 10, 4);

		// The service bays to the right, each with the reference the car is snapped to.
		string[] bays = { "Parking1", "Parking2", "Parking3", "Parking4", "Parking5", "Doors", "Parking6", "Parking7" };
		string[] refs = { "parkingRef", "ParkingRef1", "parkingRef2", "parkingref3", "parkingref4", null, "parkingref5", "parkingref6" };
		for (int i = 0; i < bays.Length; i++)
		{
			Obj(bays[i]).At(300 + 40 * i, 0, 0).Box(6, 6, 6, true);
			if (refs[i] != null)
				Obj(refs[i]).At(300 + 40 * i, 0, 20);
		}
		foreach (string name in new[] { "mechanic", "bonat", "board", "tire1", "tire2", "door1", "door2" })
			Add<Animation>(Obj(name), false);
		Add<CharterScript>(EngineLoop.Find("mechanic", false), false);
		Add<rotationtires>(Obj("rotation1"), false);
		Add<rotationtires>(Obj("rotation2"), false);
		foreach (string name in new[] { "colliders", "smoke", "dumycar", "waterfall", "waterfall2" })
			Obj(name, active: false);
		foreach (string name in new[] { "dcar", "arrow", "destination" })
			Obj(name);
		Obj("carCamera").AddComponent<UnityEngine.Camera>();

		// The opening's actors and effects.
		foreach (string name in new[] { "p1", "p2", "p3" })
		{
			GameObject actor = Obj(name, active: false).At(0, 0, 15);
			Add<AudioSource>(actor, false);
			Add<CharterScript>(actor, false);
			actor.AddComponent<Animation>();
		}
		foreach (string name in new[] { "girlfake", "malefake" })
		{
			GameObject actor = Obj(name).At(0, 0, 25);
			Add<AudioSource>(actor, false);
			actor.AddComponent<Animation>();
		}
		GameObject fake = Obj("e1fake").At(10, 0, 5);
		Add<AudioSource>(fake, false);
		Add<CharterScript>(fake, false);
		for (int i = 0; i < 7; i++)
			Add<rotationtires>(Obj("wheel" + i, fake), false);
		Add<CharterScript>(Obj("e2fake").At(15, 0, 5), false);
		foreach (string name in new[] { "blastpos", "blastpos2", "blastpos3" })
			Obj(name).At(0, 0, 20);
		Obj("blastsound", active: false);
		Obj("fireblast", active: false);
		Prefab("blast");
		Prefab("blast2");
		GameObject music = Obj("music");
		music.AddComponent<AudioSource>().clip = new AudioClip("music") { length = 30f };
		music.AddComponent<AudioLooper>();
		Obj("excavator").AddComponent<rotationexcavator>();

		// The main camera's scripts, wired last so that every object they name exists.
		foreach (Component c in new Component[] { Add<GameDialogs>(cam), Add<HealthController>(cam), Add<LevelStart>(cam), Add<TimeController>(cam, false) })
			Wire(c);
		Add<BikeCamera>(cam, false).target = bike.transform;
		Set(Add<CameraScript>(cam), "target1", EngineLoop.Find("p1", false).transform, "target2", fake.transform, "target3", EngineLoop.Find("p2", false).transform);
		foreach (Component c in new Component[] { Add<bikeRacing>(bike), Add<RadarSystem>(bike), Add<Detection2>(bike) })
			Wire(c);
	}

	static GameObject Dialog(string name, params string[] buttons)
	{
		GameObject dialog = Obj(name, active: false);
		foreach (string button in buttons)
			Button(button, dialog);
		return dialog;
	}
}
