// The start: does the engine's part for the game's scripts. It builds the objects each scene holds,
// runs frames, plays the player's actions read from standard input, one a line, and after each
// prints what the player would now see and what the scripts did.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Game
{
	static void Main()
	{
		// Start leaves one frame already run, so the first printout already shows what the first
		// scene's Start methods did.
		Start();
		Console.Write(Show());
		// Reads until standard input ends, and each action's result is printed right after it, so
		// the output reads as a transcript.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			// Blank lines are neither echoed nor played, and no frame runs for them.
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line);
			Do(line);
			Console.Write(Show());
		}
	}

	/// <summary>Launches the game on its first scene, at 1280x720.</summary>
	public static void Start()
	{
		// Clears objects, timers, saved values and the clock, so every call to Start begins a
		// fresh game.
		Engine.Reset();
		Screen.SetResolution(1280, 720, true, 60);
		// Set before Load, because Load calls the builder at once to create the scene's objects.
		Engine.sceneBuilder = Build;
		Engine.Load("First");
		// Scripts' Start methods run only inside a frame, so without this the first scene would
		// show objects whose scripts had not started.
		Engine.Frame();
	}

	/// <summary>Plays one of the player's actions, then runs a frame so that what it did shows.</summary>
	public static void Do(string line)
	{
		// The first word is the action and the rest are its arguments; repeated spaces give no
		// empty words.
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Find sees only active objects, so an object that exists but is inactive also counts as
		// missing for send, hit and enter.
		var target = a.Length > 1 ? GameObject.Find(a[1]) : null;
		if ((a[0] == "send" || a[0] == "hit" || a[0] == "enter") && target == null)
		{
			Console.WriteLine("no active object " + a[1]);
			return;
		}
		switch (a[0])
		{
			// Run steps frames itself, so no extra frame follows; with the fixed 0.02 s step,
			// "wait 1" runs 50 frames.
			case "wait": Engine.Run(Number(a[1])); return;
			// Click already runs one frame with the button down; the frame after the switch runs a
			// second one with it up.
			case "click": Engine.Click(Number(a[1]), Number(a[2])); break;
			case "send": target.SendMessage(a[2]); break;
			case "hit":
				// The contact sits at the target's own position, with the target's collider as
				// this side and the car's as the other, as if the car had struck it.
				var contact = new ContactPoint { point = target.transform.position, thisCollider = target.GetComponent<Collider>(), otherCollider = Body() };
				// The speed becomes the negative x of the relative velocity: "hit wall 8" gives
				// (-8, 0, 0).
				target.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(-Number(a[2]), 0, 0), contacts = new[] { contact } });
				break;
			case "enter": target.SendMessage("OnTriggerEnter", Body()); break;
			// An unset Amount reads as 0, so "money 500" on a fresh game saves 500; a negative
			// amount takes money away.
			case "money": PlayerPrefs.SetInt(gameEnum.Amount, PlayerPrefs.GetInt(gameEnum.Amount) + int.Parse(a[1])); break;
			// The new scene is built at once, and the frame that follows runs its scripts' Start
			// methods.
			case "load": Engine.Load(a[1]); break;
			// An unknown action prints the list of actions and runs no frame.
			default: Console.WriteLine("actions: wait SECONDS, click X Y, send OBJECT METHOD, hit OBJECT SPEED, enter OBJECT, money AMOUNT, load SCENE"); return;
		}
		// The frame runs Update and OnGUI, so the printout reflects the action, and it also
		// performs any scene load a script asked for.
		Engine.Frame();
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	// The racing body of a level.
	static Collider Body() { return GameObject.Find("car").GetComponent<Collider>(); }

	/// <summary>
	/// Engine.Load calls this after removing every object not kept across loads; a scene name not
	/// matched here gets no new objects.
	/// </summary>
	static void Build(string scene)
	{
		if (scene == "First")
		{
			var configs = new GameObject("GameConfigs");
			configs.AddComponent<GameConfigs>();
			configs.AddComponent<AndroidInApps>();
		}
		else if (scene == "Loading")
			new GameObject("Loading").AddComponent<Loading>();
		else if (scene == "GunSelection")
			GunShop();
		else if (scene == "LevelSelection")
		{
			var anim = new GameObject("levelselanim").AddComponent<levelselanim>();
			anim.title = Picture("title", 0.35f, 0.8f, 400, 100);
			anim.home = Picture("home", 0.02f, 0.85f, 100, 100);
		}
		else if (scene == "LevelIntro")
		{
			var intro = new GameObject("LevelStartAnims").AddComponent<LevelStartAnims>();
			intro.Robo = new GameObject("Robo");
			intro.Vehicle = new GameObject("Vehicle");
			intro.text1 = new GameObject("text1");
			intro.text2 = new GameObject("text2");
			intro.popup = new GameObject("popup");
			intro.switchbtn = new GameObject("switchbtn");
			intro.playbtn = new GameObject("playbtn");
		}
		else if (scene.StartsWith("LEVEL"))
			Level();
	}

	/// <summary>
	/// x and y are fractions of the screen, counted from the bottom left, and width and height are
	/// pixels: the title at (0.35, 0.8), 400x100, sits at (448, 576, 400, 100) on a 1280x720
	/// screen.
	/// </summary>
	static GameObject Picture(string name, float x, float y, float width, float height)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, width, height);
		return g;
	}

	static void GunShop()
	{
		Picture("gunname", 0.05f, 0.7f, 320, 60);
		Picture("gundetails", 0.05f, 0.3f, 320, 200);
		// The three buttons gun1 to gun3 sit at x 0.4, 0.5 and 0.6 of the screen.
		for (int i = 1; i <= 3; i++)
			Picture("gun" + i, 0.3f + 0.1f * i, 0.05f, 100, 100);
		Picture("rotate", 0.4f, 0.3f, 400, 300);
		Picture("money", 0.75f, 0.88f, 200, 60);
		Picture("cost", 0.2f, 0.7f, 150, 60);
		Picture("back", 0.02f, 0.02f, 100, 100);
		var moneytext = new GameObject("Moneytext");
		moneytext.transform.position = new Vector3(0.5f, 0.5f, 0);
		moneytext.AddComponent<GUIText>().text = "NOT ENOUGH MONEY";
		new GameObject("Hideall");
		var guns = new GameObject("GUNS");
		// Six models 12 units apart on x, gunobj1 at 0 up to gunobj6 at 60, all children of GUNS,
		// so moving GUNS moves them all.
		for (int i = 1; i <= 6; i++)
		{
			var gun = new GameObject("gunobj" + i);
			gun.AddComponent<Renderer>();
			gun.transform.position = new Vector3(12 * (i - 1), 0, 0);
			gun.transform.parent = guns.transform;
		}
		var shop = new GameObject("gunselection").AddComponent<gunselection>();
		shop.prev = new GUIStyle { name = "prev" };
		shop.next = new GUIStyle { name = "next" };
		var anim = shop.gameObject.AddComponent<gunselanim>();
		anim.title = Picture("title", 0.35f, 0.85f, 400, 90);
		anim.home = Picture("home", 0.02f, 0.85f, 100, 100);
		anim.play = Picture("equip", 0.8f, 0.05f, 200, 80);
	}

	static void Level()
	{
		new GameObject("ScoreManager").AddComponent<ScoreManager>();
		new GameObject("ball").AddComponent<ballDestroy>();
		var bonus = new GameObject("bonus");
		// Starts inactive, so Find does not see it and its children stay hidden until a script
		// activates it.
		bonus.SetActive(false);
		new GameObject("activator").AddComponent<TheGreatActivator>().targets = new[] { bonus };
		new GameObject("smoke").AddComponent<DelayedDeactivation>();
		var shell = new GameObject("shell").AddComponent<Eject>();
		// With gravity off and a preset force and torque, what the script adds to them shows as
		// plain totals in the printout.
		shell.rigidbody.useGravity = false;
		shell.force = new Vector3(0, 5, 2);
		shell.torque = new Vector3(1, 0, 0);
		var camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 1, -10);
		var glow = new GameObject("glow");
		glow.AddComponent<GlowPlaneOrient>();
		var plane = new GameObject("glowplane");
		plane.AddComponent<Renderer>();
		plane.transform.parent = glow.transform;
		var bird = new GameObject("bird");
		bird.AddComponent<AudioSource>();
		bird.AddComponent<JBird>().sounds = new[] { new AudioClip { name = "chirp" }, new AudioClip { name = "tweet", length = 2 } };
		var car = new GameObject("car");
		car.AddComponent<Collider>();
		var finish = new GameObject("finish").AddComponent<JFinish>();
		// The car's Rigidbody is the one the finish is given, and the car's collider is the body
		// that hit and enter act with.
		finish.who = car.AddComponent<Rigidbody>();
		// Two ports, numbers 0 and 1, share the same finish, so passing them in order advances
		// that one counter.
		for (int i = 0; i < 2; i++)
		{
			var port = new GameObject("port" + i).AddComponent<JPort>();
			port.finish = finish;
			port.nr = i;
		}
		var spark = new GameObject("spark");
		spark.AddComponent<ParticleEmitter>();
		var wall = new GameObject("wall").AddComponent<JCollide>();
		wall.prefab = spark;
		wall.handleMe = wall.gameObject.AddComponent<Collider>();
		var crate = new GameObject("crate");
		crate.AddComponent<Rigidbody>().isKinematic = true;
		crate.AddComponent<Collider>();
		crate.AddComponent<JCollateralDamage>();
		var fullScreen = new GameObject("fullscreen").AddComponent<JSwitchFS>();
		fullScreen.toFS = new Texture2D { name = "toFS" };
		fullScreen.toWin = new Texture2D { name = "toWin" };
		var gun = new GameObject("gun");
		gun.AddComponent<gunanimation>().animat = gun.AddComponent<Animation>();
	}

	/// <summary>What the player would now see, what is saved, and the state of each active object.</summary>
	public static string Show()
	{
		var s = new StringBuilder();
		// Time is rounded to two decimals, and the screen line shows whether the game is full
		// screen or in a window.
		s.AppendLine($"scene {Application.loadedLevelName} at {Time.time:0.##} s, screen {Screen.width}x{Screen.height}{(Screen.fullScreen ? " full" : " window")}");
		s.AppendLine("saved: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		// GUI.drawn is cleared before each frame's OnGUI, so only the last frame's drawing is
		// listed.
		foreach (var d in GUI.drawn)
			s.AppendLine("  drawn " + d);
		// Objects are listed in creation order, and inactive ones, or ones under an inactive
		// parent, are left out.
		foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
		{
			s.Append($"  {g.name} {g.transform.position}");
			// Scale and facing are printed only when they differ from the default, which keeps
			// most lines short.
			if (g.transform.localScale.x != 1 || g.transform.localScale.y != 1)
				s.Append(" scale " + g.transform.localScale);
			// A w other than 1 means the rotation is not the identity.
			if (g.transform.rotation.w != 1)
				s.Append(" facing " + g.transform.forward);
			foreach (var c in g.components.Where(c => !(c is Transform)))
				s.Append(" " + Describe(c));
			s.AppendLine();
		}
		return s.ToString();
	}

	// A part's public values: numbers, flags, texts, vectors, textures and materials.
	static string Describe(Component c)
	{
		// Only public fields are read, not properties; a null field is none of the kept kinds, so
		// it is dropped.
		var values = c.GetType().GetFields()
			.Select(f => (f.Name, value: f.GetValue(c)))
			.Where(f => f.value is ValueType || f.value is string || f.value is Texture || f.value is Material)
			.Select(f => f.Name + "=" + f.value);
		// A GUITexture also shows its pixel rectangle, y counted from the bottom.
		var screen = c is GUITexture t ? " on screen " + t.GetScreenRect() : "";
		return $"{c.GetType().Name}({string.Join(", ", values)}){screen}";
	}
}
