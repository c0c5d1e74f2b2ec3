// The start: it does the Unity player's part and no more. It builds the four scenes out of the game's
// components with their inspector fields set (blank placeholders for sprites, clips and animators),
// loads scene 0 and runs frames while it reads commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Runs until standard input ends or a script sets Player.quit. A failing command prints its
	/// message, and the loop goes on with the next line.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		// The quit flag is tested before ReadLine, so once a command has called Application.Quit,
		// no further line is read.
		while (!Player.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				Do(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
		if (Player.quit)
			Console.WriteLine("[quit]");
	}

	/// <summary>A new launch: the scenes registered as the build lists them, then scene 0.</summary>
	public static void Start()
	{
		// Reset clears objects, coroutines, scenes and time but keeps PlayerPrefs, so saved
		// settings outlive a relaunch.
		Player.Reset();
		// Registration order is the build index: splash is 0, menu 1, single 2 and multi 3.
		// Application.LoadLevel resolves both numbers and names against this list.
		Player.AddScene("splash", Splash);
		Player.AddScene("menu", Menu);
		Player.AddScene("single", () => Match(false));
		Player.AddScene("multi", () => Match(true));
		// Load builds scene 0 and wakes its behaviours at once. Start and Update only run once a
		// wait runs frames.
		Player.Load(0);
	}

	public static void Do(string line)
	{
		// The line is split at the first space only, so the argument may contain spaces. A bare
		// "look" gets an empty argument.
		var words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			// The invariant culture makes "0.1" parse the same in any locale. Run rounds seconds
			// to whole 0.02 s frames, so "wait 0.1" runs 5 frames.
			case "wait": Player.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "click": Click(arg); break;
			// The collider comes from the first active object with that tag. An unknown tag makes
			// GetComponent run on null, and Main prints the resulting error.
			case "hit": Ball().SendMessage("OnTriggerEnter2D", GameObject.FindGameObjectWithTag(arg).GetComponent<Collider2D>()); break;
			case "bump": Ball().SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.FindGameObjectWithTag(arg) }); break;
			// The message goes to every behaviour on an active object.
			case "pause": Player.Send("OnApplicationPause", true); break;
			case "resume": Player.Send("OnApplicationPause", false); break;
			case "look": Look(); break;
			case "": break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	/// <summary>A button press: the public method of that name on a behaviour of the loaded scene.</summary>
	static void Click(string method)
	{
		// DeclaredOnly skips inherited methods such as SendMessage, so only a script's own public
		// methods can be clicked. When several behaviours qualify, the one created first wins.
		var target = Player.live.FirstOrDefault(b => b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
		if (target == null)
			Console.WriteLine("nothing to click: " + method);
		else
			target.SendMessage(method);
	}

	/// <summary>
	/// Find returns only active objects, so outside a match this is null and hit or bump report an
	/// error.
	/// </summary>
	static GameObject Ball() => GameObject.Find("Ball");

	static void Look()
	{
		Console.WriteLine("[look] scene " + Application.loadedLevel + " " + Player.sceneName + ", " + Time.realtimeSinceStartup.ToString("0.00") + " s, timeScale " + Time.timeScale + ", AudioListener.pause " + AudioListener.pause);
		foreach (var o in Player.objects.Where(o => o.activeSelf))
			Console.WriteLine("  " + o.name + " [" + o.tag + "]" + string.Concat(o.components.Select(Show)));
	}

	/// <summary>
	/// Each component prints what it keeps. Transform prints nothing, and any other type, such as a
	/// game script, prints its class name.
	/// </summary>
	static string Show(Component c) => c switch
	{
		Text t => " text \"" + t.text + "\"",
		Image i => " image " + (i.overrideSprite?.name ?? "-") + " " + i.color,
		Button b => b.interactable ? " button" : " button disabled",
		CanvasGroup g => " alpha " + g.alpha.ToString("0.00"),
		Animator a => " animator " + (a.state ?? "-") + string.Concat(a.bools.Select(p => " " + p.Key + "=" + p.Value)),
		AudioSource s => " volume " + s.volume + ", last played " + (s.played?.name ?? "-"),
		BoxCollider2D x => x.isTrigger ? " trigger" : " collider",
		Rigidbody2D r => " at " + r.transform.position + ", force " + r.force,
		Transform => "",
		_ => " " + c.GetType().Name,
	};

	/// <summary>
	/// A named empty asset. The tests compare these by name, for example the clip played as "goal".
	/// </summary>
	static T Blank<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

	/// <summary>
	/// The GameObject constructor adds a Transform and registers the object in Player.objects, so a
	/// scene build only has to create objects.
	/// </summary>
	static T Add<T>(string name, string tag = "Untagged") where T : Component, new() => new GameObject(name, tag).AddComponent<T>();

	static void Splash()
	{
		var ads = new GameObject("Ads", "Ads");
		ads.AddComponent<AdmofiUIManager>();
		ads.AddComponent<AdmofiAndroidManager>();
		var music = new GameObject("MainAudio", "MainAudio");
		music.AddComponent<AudioSource>();
		// The match tests read this object's volume after the menu has loaded a match, so it must
		// survive scene loads.
		music.AddComponent<DontDestroy>();
		var splash = Add<SplashScript>("Splash");
		splash.splashImage = splash.gameObject.AddComponent<Image>();
		splash.gameSplash = Blank<Sprite>("game splash");
		splash.canvasFade = splash.gameObject.AddComponent<CanvasGroup>();
	}

	static void Menu()
	{
		var menu = Add<MenuManager>("MenuManager");
		menu.settingAnim = new[] { Add<Animator>("MainPanel"), Add<Animator>("SettingPanel") };
		menu.soundImages = Add<Image>("SoundButton");
		menu.soundSprite = new[] { Blank<Sprite>("sound on"), Blank<Sprite>("sound off") };
		menu.timeButton = new[] { Add<Button>("min_3"), Add<Button>("min_5"), Add<Button>("min_7") };
		var store = Add<OpenIABTest>("Store");
		store.NoAD_Obj = new[] { new GameObject("NoADButton"), new GameObject("Thanks") };
		store.NoAD_Obj[1].SetActive(false);
	}

	/// <summary>GameManager and BasketBall for two players, GameManagerSingle and BasketBallSingle for one.</summary>
	static void Match(bool multi)
	{
		// dynamic lets one block set the same field names on either manager class. A field missing
		// on the chosen class fails at run time, not at compile time.
		dynamic game = multi ? Add<GameManager>("GameManager") : Add<GameManagerSingle>("GameManager");
		game.redAnim = Add<Animator>("RedPaddle");
		game.blueAnim = Add<Animator>("BluePaddle");
		// The tests read these texts by their object names.
		game.tt = multi ? new[] { Add<Text>("BlueScore"), Add<Text>("RedScore"), Add<Text>("Clock") } : new[] { Add<Text>("Score"), Add<Text>("Clock") };
		Image ready = Add<Image>("Ready");
		game.ready_obj = ready.gameObject;
		game.readyButtonIMage = ready;
		game.resume = Blank<Sprite>("resume");
		Text over = Add<Text>("GameOver");
		// GameOver and MenuButton start inactive. Find skips them until the scripts activate them,
		// and the single-player test relies on this.
		over.gameObject.SetActive(false);
		game.gameover = over.gameObject;
		game.winStatus = over;
		game.BG = Add<Image>("Background");
		game.menuObj = new GameObject("MenuButton");
		game.menuObj.SetActive(false);

		var body = Add<Rigidbody2D>("Ball");
		dynamic ball = multi ? body.gameObject.AddComponent<BasketBall>() : body.gameObject.AddComponent<BasketBallSingle>();
		// The single-player match has only the left hoop.
		ball.bb = multi ? new[] { Add<BoxCollider2D>("LeftHoop"), Add<BoxCollider2D>("RightHoop") } : new[] { Add<BoxCollider2D>("LeftHoop") };
		ball.game = game;
		ball.outAnim = Add<Animator>("OutSign");
		ball.audio = body.gameObject.AddComponent<AudioSource>();
		ball.clip = new[] { Blank<AudioClip>("hit"), Blank<AudioClip>("goal") };
		// Each zone's name equals its tag, so hit and bump can find it. The right-side zones exist
		// only in the two-player match.
		foreach (var tag in new[] { "leftenter", "leftexit", "redhandle", "bluehandle", "reset" }.Concat(multi ? new[] { "rightenter", "rightexit" } : new string[0]))
			Add<BoxCollider2D>(tag, tag);
	}
}
