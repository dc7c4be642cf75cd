// The start: plays the engine's part for the game's scripts. It builds the scenes in code, runs
// frames of the engine stand-in (stubs/UnityEngine.cs) and hands on the commands a user types.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {

	static void Main (string[] args) {
		// Any argument equal to "android" runs the game as Android, where Input reports taps as
		// touches; otherwise it runs as WindowsPlayer.
		Run(args.Contains("android") ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer, Console.In);
	}

	/// <summary>
	/// Starts from an empty scene, loads main_menu and runs one command a line until the input ends
	/// or the game quits.
	/// </summary>
	public static void Run (RuntimePlatform platform, TextReader commands) {
		// The engine's state is static and outlives a call, so each run resets it. A pause may
		// have left the time scale at 0, so it is reset too.
		Screen.width = 1920;
		Screen.height = 1080;
		Application.platform = platform;
		Engine.scene.Clear();
		Engine.prefs.Clear();
		Engine.tilt = 0;
		Engine.quit = false;
		Engine.builder = Build;
		Time.timeScale = 1;
		// LoadLevel only records the name. Flush then clears the scene and calls Build, and the
		// new scripts start on the next frame or click.
		Application.LoadLevel("main_menu");
		Engine.Flush();
		string line;
		// A quit also cuts short the remaining frames of a multi-frame command.
		while (!Engine.quit && (line = commands.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try {
				switch (words[0]) {
				case "frames":
					for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
					break;
				case "click":
					// The rest of the line is rejoined, so names with spaces, such as Main Camera,
					// can be clicked.
					Engine.Click(string.Join(" ", words.Skip(1)));
					break;
				case "tap":
					Engine.Tap(float.Parse(words[1]), float.Parse(words[2]));
					break;
				case "tilt":
					Engine.tilt = float.Parse(words[1]);
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("commands: frames N, click NAME, tap X Y, tilt X, show");
					break;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("bad command: " + line);
			}
		}
	}

	static void Show () {
		Console.WriteLine("level " + Application.loadedLevelName);
		Console.WriteLine("timeScale " + Time.timeScale);
		foreach (var o in Engine.scene.Where(o => o.activeInHierarchy)) {
			var texture = o.GetComponent<GUITexture>();
			var collider = o.GetComponent<Collider2D>();
			// Positions keep at most two decimals, with no trailing zeros: 0.9 prints as 0.9, 2.0
			// as 2, and -1.234 as -1.23.
			Console.WriteLine(o.name + " " + o.transform.position.x.ToString("0.##") + " " + o.transform.position.y.ToString("0.##")
				+ (texture != null ? " " + texture.texture.name : "") + (collider != null ? (collider.enabled ? " on" : " off") : ""));
		}
		// Frame clears the texts before OnGUI, so these are the last frame's texts; a click does
		// not redraw them.
		foreach (var text in Engine.texts) Console.WriteLine(text);
		Console.WriteLine("prefs" + string.Concat(Engine.prefs.Select(p => " " + p.Key + "=" + p.Value)));
		Console.WriteLine("score " + Score.score + " health " + Health.playerHealth + " dead " + Health.playerDead
			+ " gameover " + GameController.GameOver + " paused " + Pause.isPaused);
	}

	// The scenes, with the scripts' fields set as the editor would set them.
	static void Build (string level) {
		// Build runs inside Flush on a cleared scene. Each GameObject joins the scene when it is
		// constructed, so scene order is creation order. An unknown level name builds an empty
		// scene.
		switch (level) {
		case "main_menu":
			Add<bt_play>("bt_play");
			Add<bt_authors>("bt_authors");
			Add<bt_rate_me>("bt_rate_me");
			Add<bt_more_games>("bt_more_games");
			var exit = Add<bt_exit>("bt_exit");
			exit.bgBox = new GUIStyle();
			exit.btYes = new GUIStyle();
			exit.btNo = new GUIStyle();
			exit.icon_Yes = Texture("yes");
			exit.icon_No = Texture("no");
			var music = Icon("bt_music", "music_on").AddComponent<bt_music>();
			music.btMusicOnTexture = Texture("music_on");
			music.btMusicOffTexture = Texture("music_off");
			var sounds = Icon("bt_sounds", "sound_on").AddComponent<bt_sounds>();
			sounds.btSoundOnTexture = Texture("sound_on");
			sounds.btSoundOffTexture = Texture("sound_off");
			Add<GoogleMobileAdsDemoScript>("ads");
			break;
		case "authors":
			Add<Authors>("Authors").labelStyle = new GUIStyle();
			Add<bt_back>("bt_back");
			break;
		case "level1":
			// The half heights are 0.5 and 0.1, so the player touches platform1 once the gap is
			// under 0.6. Falling the 1.4 from rest takes 27 frames of 0.02 s, since the drop after
			// n frames is 0.001962·n·(n+1).
			var player = Box("Player", 0, 2, 1, 1);
			player.tag = "Player";
			player.AddComponent<PlayerController>().jumpClip = new AudioClip { name = "jump" };
			// Physics reads the Collider2D of each body's own object, so a body needs both
			// components.
			player.AddComponent<Rigidbody2D>();
			player.AddComponent<Collider2D>();
			// Click takes the first active object with a given name. The monster's bt_restart and
			// bt_menu come before the pausedMenu copies in scene order, but they are out of reach
			// while the monster is inactive.
			var monster = new GameObject("monster");
			Add<bt_restart>("bt_restart", monster);
			Add<bt_menu>("bt_menu", monster);
			monster.SetActive(false);
			var camera = new GameObject("Main Camera");
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<LevelCamera>().monster = monster;
			foreach (var platform in new[] { Box("platform1", 0, 0, 2, 0.2f), Box("platform2", 2, 3, 2, 0.2f) }) {
				platform.AddComponent<Collider2D>();
				platform.AddComponent<PlatformController>();
			}
			var star = new GameObject("star");
			star.AddComponent<ParticleSystem>();
			star.AddComponent<ParticleController>();
			// Removed from the scene, the star is a template that never runs or collides.
			// Instantiate copies it back in as star(Clone).
			Engine.scene.Remove(star);
			var coin = Box("coin1", 0, 3, 0.5f, 0.5f);
			coin.AddComponent<Collider2D>().isTrigger = true;
			var coinScript = coin.AddComponent<Coin>();
			coinScript.coinClip = new AudioClip { name = "coin" };
			coinScript.starParticle = star.GetComponent<ParticleSystem>();
			Add<GameController>("GameController");
			Add<Health>("Health").healthIcon = new[] { new GameObject("health1"), new GameObject("health2"), new GameObject("health3") };
			Add<Score>("Score").labelStyle = new GUIStyle();
			var bgMusic = new GameObject("BgMusic");
			bgMusic.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
			bgMusic.AddComponent<BgMusic>();
			var pause = Icon("pause", "pause");
			pause.transform.position = new Vector3(0.9f, 0.9f, 0);
			pause.transform.localScale = new Vector3(0.1f, 0.1f, 1);
			var pauseScript = pause.AddComponent<Pause>();
			pauseScript.btnPauseTexture = Texture("pause");
			pauseScript.btnPlayTexture = Texture("play");
			pauseScript.pausedMenu = new GameObject("pausedMenu");
			Add<bt_resume>("bt_resume", pauseScript.pausedMenu);
			Add<bt_restart>("bt_restart", pauseScript.pausedMenu);
			Add<bt_menu>("bt_menu", pauseScript.pausedMenu);
			break;
		}
	}

	/// <summary>
	/// Parenting moves nothing; it only ties activeInHierarchy to the parent.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new () {
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		return o.AddComponent<T>();
	}

	/// <summary>
	/// The position and scale are also the collider's box. For example, platform1 spans x from -1
	/// to 1 and y from -0.1 to 0.1.
	/// </summary>
	static GameObject Box (string name, float x, float y, float width, float height) {
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		return o;
	}

	// A GUI icon, scaled to the screen's ratio.
	static GameObject Icon (string name, string texture) {
		var o = new GameObject(name);
		o.AddComponent<GUITexture>().texture = Texture(texture);
		o.AddComponent<GUIAspectRatioScale>();
		return o;
	}

	static Texture2D Texture (string name) { return new Texture2D { name = name }; }
}
