// The program's start. It plays Unity's part: builds the menu and level scenes in code, runs
// frames and passes on keys, taps and collisions, one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	/// <summary>
	/// Seconds per simulated frame; Wait turns seconds into frames with it, so wait 4 runs 200
	/// frames.
	/// </summary>
	const float frame = 0.02f;
	const string help = "commands: menu, level N, wait S, key escape, tap NAME, hit T TAG D [K], show";
	// The scene's script object: taps go to it, as a 2D Toolkit button sends them.
	static GameObject script;

	/// <summary>
	/// Reads commands until input ends or Application.Quit sets quitAsked; the flag is checked
	/// before each read, so no line after the quitting one runs.
	/// </summary>
	public static void Main () {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		string line;
		while (!Application.quitAsked && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>
	/// Splitting drops empty entries, so a blank line gives null and falls to the help text.
	/// </summary>
	public static void Do (string line) {
		string[] words = line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.FirstOrDefault ()) {
			case "menu": Menu (); break;
			case "level": Level (int.Parse (words [1])); break;
			case "wait": Wait (Number (words [1])); break;
			case "key": Key ((KeyCode)Enum.Parse (typeof (KeyCode), words [1], true)); break;
			// The word is sent as a method name to the script object; a name no behaviour has does
			// nothing, and a tap before menu or level prints help.
			case "tap": script.SendMessage (words [1]); break;
			case "hit": Hit (words); break;
			case "show": Show (); break;
			default: Console.WriteLine (help); break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is NullReferenceException) {
			Console.WriteLine (help);
		}
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static void Wait (float seconds) {
		// Rounds to whole frames: wait 99.5 runs 4975 frames, and a wait under half a frame runs
		// none.
		for (int i = (int)Math.Round (seconds / frame); i > 0; i--)
			Engine.Frame (frame);
	}

	static void Key (KeyCode key) {
		Input.held.Add (key);
		Engine.Frame (frame);
		Input.held.Remove (key);
	}

	static void Menu () {
		// Clear drops the previous scene's objects and coroutines; PlayerPrefs, Time and static
		// flags stay.
		Engine.Clear ();
		new GameObject ("Logo");
		new GameObject ("Play");
		new GameObject ("Rateus");
		new GameObject ("ExitScreen").transform.localPosition = new Vector3 (-0.99f, 23.2f, 0);
		// The behaviour comes after the scene objects, so OnEnable and Start on the first frame
		// can find them.
		script = new GameObject ("Mainmenu");
		script.AddComponent<Mainmenu> ();
		Engine.Frame (frame);
	}

	static void Level (int number) {
		// Where the level selection scene puts the chosen level.
		PlayerPrefs.SetInt ("LevelNumberCURRENT", number);
		Engine.Clear ();
		GameObject player = new GameObject ("Player");
		tk2dScript controls = new GameObject ("tk2dCamera").AddComponent<tk2dScript> ();
		controls.right = Control ("right");
		controls.left = Control ("left");
		controls.race = Control ("race");
		controls.brake = Control ("brake");
		controls.steering = Control ("steering");
		new GameObject ("TimeOverScreen").transform.localPosition = new Vector3 (0, 12, 0);
		script = new GameObject ("controller");
		controller level = script.AddComponent<controller> ();
		level.PLAYER = player;
		level.timer = new GameObject ("timer").AddComponent<tk2dTextMesh> ();
		level.playscreen = new GameObject ("playscreen");
		level.play_hero = new GameObject ("play_hero");
		// Twelve inactive objects, level1 at index 0 through level12 at index 11.
		level.LEVEL_NUMBERS = Enumerable.Range (1, 12).Select (i => Inactive ("level" + i)).ToArray ();
		// Hit finds targets by number, target1 to target7; each has inactive fire and plane
		// objects.
		for (int i = 1; i <= 7; i++) {
			SplineDetect target = new GameObject ("target" + i).AddComponent<SplineDetect> ();
			target.Player = player;
			target.fire = Inactive ("fire" + i);
			target.plane = Inactive ("plane" + i);
			target.car = new GameObject ("car" + i);
			target.splinecar = new GameObject ("splinecar" + i);
			target.splinecar.AddComponent<splineMove> ();
		}
		level.pauseBtn = new GameObject ("pauseBtn");
		level.pauseBtn.AddComponent<jellyeffect> ();
		GameObject belt = new GameObject ("belt");
		// Its material holds the _MainTex offset that Show prints and the tests read.
		belt.AddComponent<Renderer> ();
		belt.AddComponent<repeattex> ().scrollSpeed = 0.5f;
		Engine.Frame (frame);
	}

	static GameObject Control (string name) {
		GameObject control = new GameObject (name);
		control.AddComponent<Image> ();
		return control;
	}

	static GameObject Inactive (string name) {
		// Find and the frame loop both skip it until it is activated.
		GameObject inactive = new GameObject (name);
		inactive.SetActive (false);
		return inactive;
	}

	// Places Player, runs a frame so that the target measures the distance, then sends the
	// collisions, as the physics would.
	static void Hit (string[] words) {
		// T picks target T, which must be active, or Find returns null and help is printed.
		GameObject target = GameObject.Find ("target" + words [1]);
		Vector3 at = target.transform.position;
		// Player goes D units along x from the target: hit 1 bullet 5 puts it 5 units right of
		// target1.
		GameObject.Find ("Player").transform.position = new Vector3 (at.x + Number (words [3]), at.y, at.z);
		Engine.Frame (frame);
		Collision other = new Collision { transform = new Transform { tag = words [2] } };
		// K collisions, 1 when omitted: hit 1 bullet 5 25 sends OnCollisionEnter 25 times with no
		// frame between them.
		for (int i = words.Length > 4 ? int.Parse (words [4]) : 1; i > 0; i--)
			target.SendMessage ("OnCollisionEnter", other);
	}

	static void Show () {
		// Lists every object of the scene, inactive ones too, in creation order, then one line of
		// global state.
		foreach (GameObject o in GameObject.all) {
			string line = string.Format ("{0} active {1} position {2} scale {3}", o.name, o.activeSelf, o.transform.localPosition, o.transform.localScale);
			if (!o.transform.eulerAngles.Equals (Vector3.zero))
				line += " rotation " + o.transform.eulerAngles;
			foreach (Component c in o.components) {
				if (c is tk2dTextMesh text)
					line += " text " + text.text;
				if (c is Image image)
					line += " alpha " + image.color.a;
				if (c is Renderer renderer)
					line += string.Concat (renderer.material.offsets.Select (p => " offset " + p.Key + " " + p.Value.x));
				if (c is splineMove mover)
					line += " moving " + mover.moving;
			}
			Console.WriteLine (line);
		}
		Console.WriteLine ("audio paused {0}, scene asked {1}, gameComplete.compl {2}, GameOver.G_over {3}, targetHit {4}",
			AudioListener.pause, Application.levelAsked, gameComplete.compl, GameOver.G_over, GameManager.Instance.targetHit);
	}
}
