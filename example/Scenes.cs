// The host's part: each scene built by name as the engine would load it, with its objects, components,
// the inspector's values and references. Art is blank placeholders: objects with no mesh.
using UnityEngine;
using TouchScript.Gestures;

public static class Scenes
{
	public static void Register()
	{
		// Engine.Load clears the scene, sets loadedLevelName and then calls the action stored
		// here, so a name not registered here throws from the dictionary lookup after the old
		// scene is already gone.
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["BMidway"] = BMidway;
		Engine.scenes["SelecaoPlanes"] = SelecaoPlanes;
		// Builds a scene with a single object holding a LazyLoad script.
		Engine.scenes["LevelIntermediario"] = () => Add<LazyLoad>("LazyLoad");
		Engine.scenes["Midway"] = Midway;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var go = new GameObject(name);
		// The parent is set before the position, and the stub keeps local values, so x, y and z
		// are relative to the parent. For example, GunLeft at x = -2 under a plane at (0, 100, 0)
		// sits at (-2, 100, 3) in the world.
		go.transform.parent = parent?.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Builds a new object for each call and returns only the component. The new() constraint comes
	/// from AddComponent.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component, new()
	{
		return Obj(name, parent, x, y, z).AddComponent<T>();
	}

	static TextMesh Label(string name, string text, GameObject parent = null)
	{
		var label = Add<TextMesh>(name, parent);
		// Host.Show lists every active object that has a TextMesh, so each label appears in the
		// show output, even one with empty text.
		label.gameObject.AddComponent<Renderer>();
		label.text = text;
		return label;
	}

	// A touch button: its tap, its click sound, and the text it shows, when it has one.
	static T Button<T>(string name, string text, GameObject parent = null) where T : Component, new()
	{
		// With no text there is no TextMesh, so the button is missing from the show output but can
		// still be tapped by name. The script is added last, after the TapGesture.
		// TouchManager.Press fires the events of the first Gesture component, which is that
		// TapGesture.
		var go = text == null ? Obj(name, parent) : Label(name, text, parent).gameObject;
		go.AddComponent<TapGesture>();
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	static void Set(object script, string field, object value)
	{
		// Looks up a public instance field by its name. A name with no such field makes GetField
		// return null and the call throw. A value of the wrong type throws from SetValue.
		script.GetType().GetField(field).SetValue(script, value);
	}

	static void Backdrop(GameObject fire)
	{
		var sea = Obj("Sea");
		sea.AddComponent<Renderer>();
		sea.AddComponent<WaterMove>();
		sea.AddComponent<WaterEffect>();
		Add<MoveFoward>("ShipForward", null, 0, 0, -50);
		Add<MovingAround>("ShipAround", null, 40, 0, 40).clockwise = false;
		// In the main menu this is a fresh Fire prefab. In Midway it is the same Fire prefab that
		// the mission shares.
		Add<Explosions>("BurningShip", null, -40, 0, 60).particle = fire;
	}

	static void MainMenu()
	{
		// Created first, so its Start runs before the other scripts here: Frame starts behaviours
		// in the order their objects were created.
		var menu = Add<MainMenuScr>("MainMenuScr");
		menu.titulo = Label("Title", "Missions");
		menu.score = Label("Score", "");
		Button<Mission0Selected>("Mission0Selected", "Midway").missionName = "Midway";
		var sound = Button<SoundAction>("SoundAction", "Sound OFF");
		sound.sound = sound.GetComponent<TextMesh>();
		var camera = Add<Camera>("CameraShowBizz", null, 0, 10, -20);
		// Euler(0, 90, 0) turns the camera a quarter turn about the up axis, so its forward (0, 0,
		// 1) becomes (1, 0, 0).
		camera.transform.localRotation = Quaternion.Euler(new Vector3(0, 90, 0));
		camera.gameObject.AddComponent<CameraShowBizz>();
		// Prefab takes Fire out of the scene list, so the template itself never runs and cannot be
		// found. Only copies made by Instantiate can.
		Backdrop(Engine.Prefab(Obj("Fire")));
		Add<GirarHeliceEternamente>("Propeller", null, 0, 5, 0);
		Add<testing>("testing");
	}

	static void BMidway()
	{
		var controller = Add<Controller>("Controller");
		controller.titulo = Label("Title", "Midway");
		controller.historia = Label("Story", "");
		controller.historiaShadow = Label("StoryShadow", "");
		Button<SkipAction>("SkipAction", "Skip");
		Button<backBButton>("backBButton", "Back");
		var camera = Add<SlowSmooth>("SlowSmooth", null, 0, 50, -100);
		camera.gameObject.AddComponent<Camera>();
		// The target is a plain scene object, not a prefab, so it stays in the scene and can be
		// found.
		camera.target = Obj("CameraTarget", null, 0, 10, 0).transform;
	}

	static void SelecaoPlanes()
	{
		// Before Choosing, so their Start clears `pressed` before Choosing's Start reads it.
		Button<startAction>("startAction", "Start");
		Button<backAction>("backAction", "Back");
		var follow = Add<FollowAirplane>("FollowAirplane", null, -1, 1, 4);
		follow.height = 1;
		follow.heightDamping = 2;
		follow.rotationDamping = 3;
		follow.spotLight = follow.gameObject.AddComponent<Light>();
		for (int i = 0; i < 5; i++) {
			// Five follow points at x = 0, 10, 20, 30, 40. Each has three cubes that share its
			// index, so AttackCube2, SpeedCube2 and ControlCube2 all sit at x = 2. That makes 15
			// cubes in all.
			Obj("follow" + i, null, i * 10, 0, 0);
			foreach (string rating in new[] { "Attack", "Speed", "Control" })
				Obj(rating + "Cube" + i, null, i, 0, 0).AddComponent<Renderer>();
		}
		var choosing = Add<Choosing>("Choosing");
		choosing.namePlane = Label("Name", "");
		choosing.nameSub = Label("SubName", "");
		choosing.nameShadow = Label("NameShadow", "");
		choosing.nameSubShadow = Label("SubNameShadow", "");
		choosing.attack = Label("AttackLabel", "Attack");
		choosing.speed = Label("SpeedLabel", "Speed");
		choosing.control = Label("ControlLabel", "Control");
		choosing.tituloShadow = Label("TitleShadow", "Choose your plane");
		// The camera shares its object with FollowAirplane and the spot light.
		choosing.toFollowCam = follow.gameObject.AddComponent<Camera>();
		Button<NextAction>("NextAction", "Next").choosing = choosing;
		Button<AnteriorScript>("AnteriorScript", "Previous").choosing = choosing;
	}

	static GameObject BulletPrefab(string name, bool enemy, GameObject hit)
	{
		// The Rigidbody lets Physics move each copy by its velocity every frame. It also makes
		// collider pairs that include a bullet get tested, since pairs with no rigidbody are
		// skipped.
		var bullet = Obj(name);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>();
		var script = bullet.AddComponent<Bullet>();
		script.iAmEnemy = enemy;
		script.hitParticle = hit;
		return Engine.Prefab(bullet);
	}

	static Metralhadora Gun(string name, GameObject parent, float x, GameObject bullet, GameObject hit)
	{
		// Placed 3 units ahead of the parent along its local z, with x for the side.
		var gun = Add<Metralhadora>(name, parent, x, 0, 3);
		gun.gameObject.AddComponent<AudioSource>();
		gun.projetil = bullet;
		gun.particulaExplosao = hit;
		return gun;
	}

	static void Midway()
	{
		// First, so its choice of plane comes before every Start that looks the plane up by tag.
		var config = Add<MissionConfig>("MissionConfig");
		config.missionName = "Midway";
		var light = Add<Light>("Light", null, 0, 500, 0);

		// One copy of each effect prefab is shared by the enemy and all five planes.
		GameObject smoke = Engine.Prefab(Obj("Smoke")), explosion = Engine.Prefab(Obj("Explosion"));
		GameObject hit = Engine.Prefab(Obj("Hit")), fire = Engine.Prefab(Obj("Fire"));
		// A single player bullet prefab serves all ten player guns.
		var playerBullet = BulletPrefab("PlayerBullet", false, hit);
		var enemy = Obj("Enemy");
		enemy.tag = "EnemyColider";
		// Two radius-8 colliders touch when their centres are less than 16 apart.
		enemy.AddComponent<Collider>().radius = 8;
		enemy.AddComponent<AudioSource>();
		var enemyLife = enemy.AddComponent<LifeManager>();
		enemyLife.life = 5;
		enemyLife.explosionParticle = explosion;
		// Instantiate redirects references that point into the copied hierarchy. In each spawned
		// copy, toDestroy and enemyMesh therefore point at that copy's own objects, while the
		// smoke, hit and bullet prefabs stay shared.
		enemyLife.toDestroy = enemy;
		var enemyScript = enemy.AddComponent<EnemyScirpt>();
		enemyScript.deadParticle = smoke;
		enemyScript.enemyMesh = Obj("EnemyMesh", enemy);
		var enemyGun = Gun("EnemyGun", enemy, 0, BulletPrefab("EnemyBullet", true, hit), hit);
		enemyGun.isEnemy = true;
		enemyGun.fireRate = 10;
		// Removes the enemy and, recursively, EnemyMesh and EnemyGun from the scene, so only
		// spawned copies fly.
		Engine.Prefab(enemy);

		Backdrop(fire);
		var islands = new GameObject[4];
		var ships = new GameObject[3];
		for (int i = 0; i < islands.Length; i++)
			islands[i] = Obj("Island" + i, null, -4000 + i * 2500, 0, 1500 - i * 1000);
		for (int i = 0; i < ships.Length; i++)
			ships[i] = Obj("Ship" + i, null, 600 - i * 1500, 0, 900 + i * 1200);

		string[] names = { "P51", "P47", "P40", "Spitfire", "F4U" };
		var planes = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// All five planes start active at (0, 100, 0). None of them has a Rigidbody, so
			// Physics never pairs two planes, only a plane with a bullet.
			var plane = planes[i] = Obj(names[i], null, 0, 100, 0);
			plane.AddComponent<Collider>().radius = 8;
			plane.AddComponent<AudioSource>();
			plane.AddComponent<moveairplane>();
			var life = plane.AddComponent<LifeManager>();
			life.life = 20;
			life.explosionParticle = explosion;
			// LifeManager gets the Body child rather than the plane itself.
			life.toDestroy = Obj("Body", plane);
			// The camera is a child of its plane at local (0, 3, -10). SmoothFollow also eases it
			// every LateUpdate, and the position setter turns that world position back into a
			// local one.
			var camera = Add<Camera>("Camera", plane, 0, 3, -10);
			var follow = camera.gameObject.AddComponent<SmoothFollow>();
			follow.target = plane.transform;
			var kill = plane.AddComponent<PlayerKill>();
			kill.deadParticle = smoke;
			kill.cameraOnPlayer = camera;
			kill.hasTheColider = plane;
			// The button sits under the camera, so it is active only while the camera and plane
			// are. Every plane has its own Camera and CameraChangeAction of the same name, and
			// Find returns the first active one in creation order, which is P51's while it is
			// active.
			var view = Button<CameraChangeAction>("CameraChangeAction", "Plane", camera.gameObject);
			view.Attack = view.GetComponent<TextMesh>();
			view.cameraPlane = camera;

			Gun("GunLeft", plane, -2, playerBullet, hit);
			Gun("GunRight", plane, 2, playerBullet, hit);
			Add<GirarHelice>("Propeller", plane, 0, 0, 4);
			// The cast gives both branches of the inner conditional the type Component. Plane 1
			// (P47) and plane 3 (Spitfire) get their own gear scripts, and the rest get
			// TremDePouso.
			Component gear = i == 1 ? plane.AddComponent<GearP47>() : i == 3 ? (Component)plane.AddComponent<GearSpitfire>() : plane.AddComponent<TremDePouso>();
			// Setting the fields by name lets one call serve all three gear types. Each type needs
			// a public Transform field called left and one called right.
			Set(gear, "left", Obj("LeftLeg", plane, -1, -1, 0).transform);
			Set(gear, "right", Obj("RightLeg", plane, 1, -1, 0).transform);

			var map = Add<CalculateMiniMapa>("Minimap", camera.gameObject, 4, 2, 8);
			map.heroi = plane.transform;
			map.heroiMinimap = Obj("PlayerMarker", map.gameObject).transform;
			for (int k = 0; k < 15; k++)
				Set(map, "inimigo" + k, Obj("EnemyMarker" + k, map.gameObject));

			// Placed behind; the spawner mirrors its z offset, so enemies come in ahead.
			var spawn = Add<EnemySpawn>("EnemySpawn", plane, 0, 0, -300);
			spawn.enemy = enemy;
			spawn.heroi = plane;

			foreach (var scenery in new[] { islands, ships }) {
				// Which keeper this is depends on comparing the array reference, not its contents.
				var keeper = Add<ChangeActivness>(scenery == islands ? "IslandKeeper" : "ShipKeeper", plane);
				keeper.Aircraft = plane;
				keeper.isTerrain = scenery == islands;
				keeper.maxDistance = 3000;
				for (int k = 0; k < scenery.Length; k++)
					Set(keeper, "obj" + k, scenery[k]);
			}
		}
		// These references are set after the loop but before any Start runs, because Start only
		// runs in the first Frame after the scene is built.
		config.planeP51 = planes[0];
		config.planeP47 = planes[1];
		config.planeP40 = planes[2];
		config.planeSpitfire = planes[3];
		config.planeF4U = planes[4];

		var attack = Button<AttackAction>("AttackAction", "OFF");
		attack.Attack = attack.GetComponent<TextMesh>();
		var throttle = Button<ThrottleAction>("ThrottleAction", null);
		throttle.lever = Obj("ThrottleLever", throttle.gameObject, 0, 0.1f, 0).transform;
		var gearButton = Button<GearAction>("GearAction", null);
		gearButton.lever = Obj("GearLever", gearButton.gameObject, 0, 0.1f, 0).transform;
		var menu = Button<MenuAction>("MenuAction", "Menu");
		menu.scenarioLight = light;
		// MainMenuAction and RetryAction are children of this object. While it is inactive, Find
		// skips them and Frame runs none of their scripts.
		var pause = Button<PauseMenuAction>("PauseMenuAction", "Paused");
		pause.menu = menu;
		menu.pauseMenu = pause.gameObject;
		Button<MainMenuAction>("MainMenuAction", "Main Menu", pause.gameObject).menu = menu;
		Button<RetryAction>("RetryAction", "Retry", pause.gameObject).menu = menu;
		var meter = Add<UpdateVelocimetro>("UpdateVelocimetro");
		// The speed and altitude labels are children of the meter, so they show only while it is
		// active.
		meter.texto = Label("Speed", "", meter.gameObject);
		meter.altimetro = Label("Altitude", "", meter.gameObject);
		var kills = Add<KillsCount>("KillsCount");
		kills.label = Label("KillsLabel", "Kills", kills.gameObject);
		kills.self = Label("Kills", "", kills.gameObject);
	}
}
