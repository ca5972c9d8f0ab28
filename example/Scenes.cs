// The scenes, built in code as the engine's editor would have saved them: objects, names, tags, components and
// Inspector values that the scripts look up, with blank placeholder art (materials, textures and clips named only).
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds every scene from code. While a build runs, Engine.Load collects the scripts being added
/// and sends them Awake only after the build returns, so each field assigned right after
/// AddComponent is already set when the script wakes.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Registration order is the build order: splash is index 0, which Program.Start loads
		// first, splash2 is 1, MenuScene is 2, MainMenu is 3, and the levels "1" to "20" take
		// indices 4 to 23.
		Engine.AddScene("splash", () =>
		{
			Make("splash").AddComponent<splash>().txtr = new Texture("splash_logo");
			Settings(null);
		});
		Engine.AddScene("splash2", () =>
		{
			Make("splash2").AddComponent<splash2>().txtr = new Texture("splash2_logo");
			Settings(null);
		});
		Engine.AddScene("MenuScene", () =>
		{
			var screen = Make("splash_screen").AddComponent<SplashScreen>();
			screen.fadeOutTexture = new Texture2D("blank");
			screen.LevelToLoad = "MainMenu";
			Settings(null);
		});
		Engine.AddScene("MainMenu", Menu);
		for (int n = 1; n <= 20; n++)
		{
			// A for loop has one variable for all its passes, so lambdas that captured n would all
			// see 21 once the loop ends, and every level scene would build level 21; the copy
			// gives each lambda its own number.
			int level = n;
			// The scene name is the level number as text, the same string the restart icon loads.
			Engine.AddScene(n.ToString(), () => Level(level));
		}
	}

	/// <summary>
	/// Coordinates default to the origin and the tag to "Untagged", so Make("x") gives a bare
	/// object at (0, 0, 0).
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>A clickable object: a box collider of the given size, a renderer and a sound source.</summary>
	static GameObject Solid(string name, float x, float y, float z, float sx, float sy, float sz, string tag = "Untagged") =>
		Body(Make(name, x, y, z, tag), sx, sy, sz);

	/// <summary>
	/// Also used on prefabs from Engine.Prefab, which stay out of the scene; the material takes the
	/// object's name, which is what Show reports for it.
	/// </summary>
	static GameObject Body(GameObject o, float sx, float sy, float sz)
	{
		o.AddComponent<Collider>().size = new Vector3(sx, sy, sz);
		o.AddComponent<Renderer>().material = new Material(o.name);
		o.AddComponent<AudioSource>();
		return o;
	}

	/// <summary>
	/// Every placeholder clip is one second long.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip(name, 1);

	static Material[] Materials(params string[] names) => names.Select(n => new Material(n)).ToArray();

	/// <summary>
	/// The source starts playing during the build, so the music is already marked playing before
	/// any script wakes.
	/// </summary>
	static GameObject Music(string name, string clip)
	{
		var music = Make(name);
		music.AddComponent<AudioSource>().clip = Clip(clip);
		music.audio.Play();
		return music;
	}

	/// <summary>The object that every scene has: sound settings, volume and the fade.</summary>
	static void Settings(GameObject music)
	{
		// loadSettings gets the music object even when it is null.
		var settings = Make("settings");
		settings.AddComponent<loadSettings>().background = music;
		// The splash scenes pass null and get only loadSettings; a scene with music also gets the
		// sound control and the black fade.
		if (music == null) return;
		settings.AddComponent<AudioControll>();
		settings.AddComponent<FadeIg>().fadeOutTexture = new Texture2D("black");
	}

	static void Menu()
	{
		// The camera at z -10 looks along +z, so the menu objects at z 0 sit ten units in front of
		// it.
		var cam = Make("Main Camera", 0, 0, -10);
		cam.AddComponent<Camera>();
		Settings(Music("menu_music", "menu_theme"));
		// The main page's buttons stand in a column at x 0; each back button sits at its own
		// page's x, with options at -100, about at -50 and levels at 50, where the rest of each
		// page is built below.
		var buttons = new (string name, float x, float y)[]
		{
			("NewGame", 0, 3), ("Levels", 0, 1.5f), ("Options", 0, 0), ("About", 0, -1.5f), ("Quit", 0, -3),
			("Back_options", -100, -4), ("Back_about", -50, -4), ("Back_levels", 50, -4),
		};
		foreach (var b in buttons)
		{
			var menu = Solid(b.name, b.x, b.y, 0, 4, 1, 0.2f).AddComponent<MainMenu>();
			menu.isNewGame = b.name == "NewGame";
			menu.isLevels = b.name == "Levels";
			menu.isOptions = b.name == "Options";
			menu.isAbout = b.name == "About";
			menu.isQuit = b.name == "Quit";
			// One flag covers all three back buttons through their shared prefix.
			menu.isBack = b.name.StartsWith("Back");
			// Element 0 carries the button's own name and element 1 the same name with "_hover".
			menu.materials = Materials(b.name, b.name + "_hover");
			menu.Cam = cam;
			menu.myClip = Clip("menu_hover");
		}
		for (int n = 1; n <= 20; n++)
		{
			// The levels form five columns and four rows through integer division: level 1 lands
			// at (45, 3); level 7 at (47.5, 1), since 6 % 5 is 1 and 6 / 5 is 1; and level 20 at
			// (55, -3).
			var entry = Solid("Level" + n, 50 + ((n - 1) % 5 - 2) * 2.5f, 3 - (n - 1) / 5 * 2, 0, 2, 1.5f, 0.2f);
			var selector = entry.AddComponent<LevelSelector>();
			selector.LevelNumber = n;
			selector.icons = Materials("level", "level_hover", "level_locked");
			selector.Cam = cam;
			selector.myClip = Clip("level_hover");
			entry.AddComponent<LevelLimiter>().LevelNumber = n;
		}
		var bar = Make("volume_bar", -100, 1, 0);
		var knob = Solid("volume_knob", -97, 1, 0, 0.5f, 1, 0.2f);
		// The knob at x -97 is three units right of the bar at -100, the same distance as the
		// slider's maxX of 3.
		knob.transform.parent = bar.transform;
		var slider = knob.AddComponent<VolumeSlider>();
		slider.minX = -3;
		slider.maxX = 3;
		Make("options_saver", -100, 0, 0).AddComponent<OptionsSaver>();
		Solid("sound_button", -102, -1, 0, 3, 1, 0.2f).AddComponent<OptionsButton>().isSound = true;
		Solid("fullscreen_button", -98, -1, 0, 3, 1, 0.2f).AddComponent<OptionsButton>().isFullscreen = true;
		// Each tuple gives a button's size and x, so the buttons are named resolution_1024x768 at
		// x -102 and resolution_720x540 at x -98, below the sound and fullscreen buttons at the
		// same x values.
		foreach (var (width, height, x) in new[] { (1024, 768, -102), (720, 540, -98) })
		{
			var resolution = Solid("resolution_" + width + "x" + height, x, -2.5f, 0, 3, 1, 0.2f).AddComponent<OptionsButton>();
			resolution.isResolution = true;
			resolution.width = width;
			resolution.height = height;
		}
		var link = Solid("pellavio", -50, 0, 0, 4, 1, 0.2f).AddComponent<pellavio>();
		link.materials = Materials("pellavio", "pellavio_hover");
		link.myClip = Clip("menu_hover");
	}

	/// <summary>One level: the catapult and its controls, the blocks, the extras and the texts.</summary>
	static void Level(int n)
	{
		var cam = Make("Main Camera", 30, 5, 1.5f, "cam");
		// A yaw of -90 degrees turns the camera's forward axis from +z to -x, so from x 30 it
		// looks back at the level built along x 0.
		cam.transform.rotation = Quaternion.Euler(0, -90, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<cam>().gSkin = new GUISkin();
		cam.AddComponent<cam_zoom>();
		var music = Music("music", "level_theme");
		music.AddComponent<Jukebox>();
		Settings(music);

		var levelGame = Make("game").AddComponent<game>();
		levelGame.CurrLevel = n;
		// Three balls, matching the three ball_icon objects made at the end of the level.
		levelGame.ballsPerLevel = 3;
		levelGame.gSkin = new GUISkin();
		levelGame.helpImg = new Texture2D("help");
		levelGame.kamera = cam;
		levelGame.JukeGO = music;
		levelGame.LevelWonClip = Clip("level_won");
		levelGame.LevelFailedClip = Clip("level_failed");

		Transform effect = Engine.Prefab("effect").transform;
		// The ball is a prefab: Body gives it a collider, a renderer and a sound source, and its
		// Rigidbody starts asleep until a force, a contact or turning kinematic off wakes it.
		var ball = Body(Engine.Prefab("ball"), 1, 1, 1);
		ball.tag = "ball";
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<TrailRenderer>();
		var ballScript = ball.AddComponent<ball>();
		ballScript.explosionPrefab = effect;
		ballScript.DropClip = Clip("drop");

		Make("ballstart", 0, 3, 0);
		Solid("catapult_stop", 0, 5, 4, 0.2f, 0.2f, 0.2f);
		var limiter = Solid("limiter", 0, 1, -6, 1, 2, 1, "limit");
		var arm = Solid("scoop", 0, 1, 0, 1, 3, 1, "scoop").AddComponent<scoop>();
		arm.ball = ball;
		arm.limiter = limiter;
		arm.ball_effect = effect;
		arm.kamera = cam;
		arm.CatapultClip = Clip("catapult");
		arm.MyClip = Clip("aim_click");
		arm.icons = Materials("scoop", "scoop_hover");
		arm.gSkin = new GUISkin();
		var body = Solid("catapult", 0, 0, -3.5f, 1, 1.5f, 2).AddComponent<fire>();
		body.mCam = cam.transform;
		body.kamera = cam;
		body.CatapultClip = Clip("catapult");

		// Every public aim_slider field whose name starts with Slider must end in a number,
		// optionally led by m, or float.Parse throws during the build; Slider10 gives a z of -1
		// and Sliderm25 gives -4.5.
		var aimSlider = Solid("aim_slider", 0, -6, -2, 0.5f, 0.5f, 0.5f, "aimSlider").AddComponent<aim_slider>();
		aimSlider.MinLimit = -5;
		aimSlider.MaxLimit = 4;
		// Each step's z from its angle in the field name (Sliderm25 is -25): 0.5 apart, Slider0 at -2.
		foreach (var step in typeof(aim_slider).GetFields().Where(f => f.Name.StartsWith("Slider")))
			step.SetValue(aimSlider, -2 + float.Parse(step.Name.Substring(6).Replace('m', '-')) / 10);
		aimSlider.mCam = cam.transform;
		aimSlider.MyClip = Clip("slider");
		var force = Solid("force_slider", 2, -9, -2, 1, 0.5f, 0.5f, "slider").AddComponent<ForceSlider>();
		force.MinLimit = 0;
		force.Slider20 = 1;
		force.Slider30 = 2;
		force.Slider40 = 3;
		force.MaxLimit = 4;
		force.mCam = cam.transform;
		force.MyClip = Clip("slider");
		Make("aim", 0, 6, 2).AddComponent<aim>();

		Solid("terrain", 0, -1, 10, 1, 1, 40, "Terrain");
		// The wall count grows by one every five levels: integer division gives 3 walls for levels
		// 1 to 5 and 6 walls for levels 16 to 20, stacked at heights 0.5, 1.5 and up on z 12.
		for (int k = 1; k <= 3 + (n - 1) / 5; k++)
		{
			var block = Solid("wall" + k, 0, k - 0.5f, 12, 1, 1, 1, "wall");
			block.AddComponent<Rigidbody>();
			var w = block.AddComponent<wall>();
			w.Points = 100;
			w.bounce1 = Clip("bounce1"); w.bounce2 = Clip("bounce2"); w.bounce3 = Clip("bounce3"); w.bounce4 = Clip("bounce4");
			w.bounce5 = Clip("bounce5"); w.bounce6 = Clip("bounce6"); w.bounce7 = Clip("bounce7"); w.bounce8 = Clip("bounce8");
			w.EffectPrefab = effect;
			w.DropSound = Clip("drop");
			// Only the bottom wall also carries a ScoreManager, which shares that wall's clips and
			// effect.
			if (k > 1) continue;
			var keeper = block.AddComponent<ScoreManager>();
			keeper.isWall = true;
			keeper.Points = 100;
			keeper.bounce1 = w.bounce1; keeper.bounce2 = w.bounce2; keeper.bounce3 = w.bounce3; keeper.bounce4 = w.bounce4;
			keeper.bounce5 = w.bounce5; keeper.bounce6 = w.bounce6; keeper.bounce7 = w.bounce7; keeper.bounce8 = w.bounce8;
			keeper.EffectPrefab = effect;
			keeper.DropSound = w.DropSound;
		}

		var pickup = Solid("pickup", 0, 8, 10, 1, 1, 1, "pickup");
		pickup.audio.clip = Clip("collect");
		var pick = pickup.AddComponent<PickUp>();
		pick.Points = 50;
		// collectSound is the same clip object as the pickup's own source clip.
		pick.collectSound = pickup.audio.clip;
		pick.EffectPrefab = effect;
		var star = Solid("star", 0, 8, 14, 1, 1, 1, "pickup");
		star.audio.clip = Clip("collect");
		var starKeeper = star.AddComponent<ScoreManager>();
		starKeeper.isPickup = true;
		starKeeper.Points = 30;
		starKeeper.collectSound = star.audio.clip;
		starKeeper.EffectPrefab = effect;
		starKeeper.DropSound = Clip("drop");
		var simple = Solid("simple_ball", 0, 2, 16, 1, 1, 1, "simple_ball");
		// With gravity off, the body keeps its velocity once woken instead of falling.
		simple.AddComponent<Rigidbody>().useGravity = false;
		var simpleScript = simple.AddComponent<simple_ball>();
		simpleScript.Points = 10;
		simpleScript.EffectPrefab = effect;
		simpleScript.DropSound = Clip("drop");

		Balloons(n);
		var tilt = Trampoline("trampoline", "Trampoline", 6, effect).AddComponent<trampoline_aim>();
		tilt.mCam = cam.transform;
		tilt.MyClip = Clip("slider");
		var tilt2 = Trampoline("trampoline2", "Trampoline2", 8, effect).AddComponent<trampoline_aim2>();
		tilt2.mCam = cam.transform;
		tilt2.MyClip = Clip("slider");

		// Each character plays its first clip after the build, because AddClip makes the first
		// clip the default and Engine.Load plays every default clip; the dancing character, for
		// example, plays "dance".
		Character<dan_end_level>("dan", -10, "idle", "happy", "next_time");
		Character<drew_end_level>("drew", -12, "idle", "happy", "next_time");
		Character<drew_dancing>("drew_dancing", -14, "dance");
		Character<drew_sitting>("drew_sitting", -16, "sitting");
		Character<windmill>("windmill", 25, "idle");
		Character<buterfly>("buterfly", 5, "buterfly");
		Character<flag>("flag", 20, "ambiant").mySpeed = 0.8f;
		var cloud = Make("cloud", 0, 15, 45);
		cloud.transform.rotation = Quaternion.Euler(0, 90, 0);
		cloud.AddComponent<clouds>().speed = 2;

		// C# evaluates the Sign call before the right side, so the sign object exists by the time
		// Text looks it up by name; the script and its TextMesh end up on that one object.
		Sign<score_sign>("score").LevelNumber_text = Text("score");
		Sign<ball_left_in_basket>("balls_left").BallsLeft_text = Text("balls_left");
		Sign<level_number_sign>("level_number").LevelNumber_text = Text("level_number");
		Sign<forms_left_sign>("forms_left").FormLeft_text = Text("forms_left");
		Sign<catapult_strength_show>("strength").cat_strength_text = Text("strength");
		Sign<aim_number_angle>("angle").aim_angle_text = Text("angle");
		// The icons get indices 0 to 2 and stand one unit apart at z -10, -9 and -8.
		for (int i = 0; i < 3; i++) Make("ball_icon" + i, 0, 18, -10 + i).AddComponent<ball_basket>().ball_index = i;
		Solid("menu_icon", 0, 20, -18, 1, 2, 2).AddComponent<go_to_main_menu>().icons = Materials("menu_icon", "menu_icon_hover");
		// Restarting loads the scene named after this level's number, the name Register gave each
		// level.
		Solid("restart_icon", 0, 20, -15, 1, 2, 2).AddComponent<level_load_on_click>().LevelToLoad = n.ToString();
		Make("file_test").AddComponent<WriteReadFile>().filePath = "testWrite.txt";
	}

	/// <summary>
	/// Appends "_sign" to the name, the same suffix Text searches for.
	/// </summary>
	static T Sign<T>(string name) where T : Component => Make(name + "_sign").AddComponent<T>();

	static TextMesh Text(string name) => GameObject.Find(name + "_sign").AddComponent<TextMesh>();

	static void Balloons(int n)
	{
		var basket = Body(Engine.Prefab("basket"), 1, 1, 1);
		basket.AddComponent<Rigidbody>().useGravity = false;
		basket.AddComponent<TrailRenderer>();
		var balloon = Solid("baloon", 0, 10, -5, 1, 2, 1, "baloon");
		// Odd levels get one pair of balloon scripts and even levels the other; level 20, being
		// even, also gets the drifting balloon.
		if (n % 2 == 1)
		{
			basket.AddComponent<baloonScript>();
			balloon.AddComponent<baloon>().baloon_box = basket;
		}
		else
		{
			basket.AddComponent<baloonScriptO>();
			balloon.AddComponent<baloonO>().baloon_box = basket;
		}
		// The marker is parented to the balloon, so killing the balloon in Engine also removes the
		// marker.
		Make("box_place", 0, 8, -5).transform.parent = balloon.transform;

		var greenBasket = Body(Engine.Prefab("green_basket"), 1, 1, 1);
		greenBasket.AddComponent<Rigidbody>().useGravity = false;
		greenBasket.AddComponent<TrailRenderer>();
		greenBasket.AddComponent<baloon2Script>();
		var green = Solid("green_baloon", 0, 12, -2, 1, 2, 1, "baloon");
		green.AddComponent<baloon_zeleni>().baloon_box_Z = greenBasket;
		Make("box_place2", 0, 10, -2).transform.parent = green.transform;
		if (n == 20) Make("baloon_drift", 0, 14, -8).AddComponent<balon_move>();
	}

	static GameObject Trampoline(string name, string tag, float z, Transform effect)
	{
		// The tag is passed in, so the two trampolines differ by "Trampoline" and "Trampoline2".
		var trampoline = Solid(name, 0, 0, z, 1, 0.5f, 2, tag);
		var bounce = trampoline.AddComponent<Trambuline>();
		bounce.EffectPrefab = effect;
		bounce.BounceClip = Clip("bounce");
		return trampoline;
	}

	static T Character<T>(string name, float z, params string[] clips) where T : Component
	{
		// Unlike a Solid, a character has no collider, so the mouse raycast passes through it.
		var character = Make(name, 0, 0, z);
		character.AddComponent<Renderer>().material = new Material(name);
		var animation = character.AddComponent<Animation>();
		foreach (string clip in clips) animation.AddClip(new AnimationClip(clip, 1), clip);
		var pose = Make(name + "_pose", 0, 1, z + 1);
		var script = character.AddComponent<T>();
		// Only a script with a public field named GetPosition gets the pose object, placed one
		// unit up and one ahead; for other scripts GetField returns null and the assignment is
		// skipped.
		typeof(T).GetField("GetPosition")?.SetValue(script, pose);
		return script;
	}
}
