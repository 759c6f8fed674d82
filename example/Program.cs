// The host's part that the engine plays for the game: it builds the three scenes in code, with
// just the objects and wiring that the scripts look up, and runs frames on typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	// Game time that one frame of "wait" takes.
	const float frame = 0.25f;
	/// <summary>
	/// Set by Application.quitting, which the stub raises from Application.Quit; the loop tests it
	/// before reading, so the host stops after the command that quit.
	/// </summary>
	static bool quit;

	public static void Main ()
	{
		Application.quitting += () => quit = true;
		Begin ("Splash");
		string line;
		while (!quit && (line = Console.ReadLine ()) != null)
		{
			try
			{
				Command (line);
			}
			catch (Exception e)
			{
				// Game methods run through MethodInfo.Invoke, which wraps what they throw in a
				// TargetInvocationException, so the inner message is shown when there is one; a
				// bad command, such as one with too few words, is reported and the loop goes on.
				Console.WriteLine ("cannot: " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>
	/// LoadScene only records the name: the scene is built at the end of Frame(0), after that
	/// frame's Update pass over the old objects, so the new scripts get Awake and Start there but
	/// no Update until the next frame. Each call adds the builders again, which overwrites them by
	/// name.
	/// </summary>
	public static void Begin (string scene)
	{
		SceneManager.Add ("Splash", Splash);
		SceneManager.Add ("Menu", Menu);
		SceneManager.Add ("GamePlay", GamePlayScene);
		SceneManager.LoadScene (scene);
		Engine.Frame (0);
	}

	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ())
		{
		case "press":
			// A UI button: the public method of the scene's script, with its argument.
			object script = MonoBehaviour.FindObjectOfType (typeof (GamePlay).Assembly.GetType (words [1]));
			MethodInfo method = script.GetType ().GetMethod (words [2]);
			method.Invoke (script, method.GetParameters ().Select ((p, i) => Convert.ChangeType (words [3 + i], p.ParameterType)).ToArray ());
			Engine.Frame (0);
			break;
		case "key":
			// Frame clears Input.down after its Update pass, so GetKeyDown is true in exactly one
			// Update.
			Input.Press (Enum.Parse<KeyCode> (words [1]));
			Engine.Frame (0);
			break;
		case "drive":
			Drive (words [1]);
			break;
		case "wait":
			// The limit is parsed on each pass, and steps of 0.25 add exactly in float, so "wait
			// 2.75" runs 11 frames (time 0 through 2.5) and "wait 0.1" runs one.
			for (float time = 0; time < float.Parse (words [1]); time += frame)
			{
				Engine.Frame (frame);
			}
			break;
		default:
			Console.WriteLine ("commands: press <Script> <method> [argument], key Escape, drive <object>, wait <seconds>");
			break;
		}
	}

	// The player's car drives into the trigger of a shown object.
	static void Drive (string name)
	{
		GameObject spot = GameObject.Find (name);
		if (spot == null)
		{
			Console.WriteLine (name + " is not there");
			return;
		}
		// Every script on Player with a one-parameter OnTriggerEnter, here LevelComplete and
		// TruckScript, gets the spot's Collider; an object not made through Spot would pass null.
		GameObject.Find ("Player").SendMessage ("OnTriggerEnter", spot.GetComponent<Collider> ());
		Engine.Frame (0);
		Transform followed = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<RCCCarCamera> ().playerCar;
		IEnumerable<GameObject> controlled = MonoBehaviour.FindObjectOfType<GameManger> ().car.Where (c => c.GetComponent<RCCCarControllerV2> ().canControl);
		Console.WriteLine ("camera follows " + (followed == null ? "no car" : followed.gameObject.name) + ", control: " + string.Join (" ", controlled.Select (c => c.name)));
	}

	static GameObject Hidden (string name, Transform parent = null)
	{
		GameObject gameObject = new GameObject (name, parent);
		// During a scene build Engine.loading is set, so this prints nothing and wakes nothing;
		// the object's scripts get Awake when something later shows it.
		gameObject.SetActive (false);
		return gameObject;
	}

	static GameObject Spot (GameObject spot, string tag)
	{
		spot.tag = tag;
		spot.AddComponent<Collider> ();
		return spot;
	}

	static void Splash ()
	{
		new GameObject ("Splash").AddComponent<Splash_Script> ();
	}

	static void Menu ()
	{
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		menu.MenuPenal = new GameObject ("MenuPenal");
		menu.LevelSelection1 = Hidden ("LevelSelection");
		Levelselection selection = menu.LevelSelection1.AddComponent<Levelselection> ();
		selection.LevelsToUnlock = new List<GameObject> ();
		// LevelsToUnlock index i - 1 holds the button of level i, each starting not interactable.
		for (int i = 1; i <= 20; i++)
		{
			GameObject button = new GameObject ("Level" + i, menu.LevelSelection1.transform);
			button.AddComponent<Button> ().interactable = false;
			selection.LevelsToUnlock.Add (button);
		}
		menu.ExitPenal = Hidden ("ExitPenal");
		menu.Loading = Hidden ("Loading");
		menu.musicOn = new GameObject ("musicOn");
		menu.musicOff = Hidden ("musicOff");
		menu._removeAdds = new GameObject ("removeAdds");
		menu._unlockLevels = new GameObject ("unlockLevels");
	}

	static void GamePlayScene ()
	{
		LevelToEnable levels = new GameObject ("Levels").AddComponent<LevelToEnable> ();
		levels.LevelStart = new GameObject ("LevelStart");
		levels.LevelEnd = new GameObject ("LevelEnd");
		// Children are added in order, so GetChild(n) gives Start(n + 1) and End(n + 1).
		for (int i = 1; i <= 20; i++)
		{
			Hidden ("Start" + i, levels.LevelStart.transform);
			Hidden ("End" + i, levels.LevelEnd.transform);
		}
		GameManger manager = new GameObject ("GameManger").AddComponent<GameManger> ();
		// Cars car0 to car41; level data and tests name them by this index.
		manager.car = new GameObject [42];
		for (int i = 0; i < manager.car.Length; i++)
		{
			manager.car [i] = new GameObject ("car" + i);
			manager.car [i].AddComponent<RCCCarControllerV2> ();
		}
		new GameObject ("Camera") { tag = "MainCamera" }.AddComponent<RCCCarCamera> ();
		GamePlay gamePlay = new GameObject ("GamePlay").AddComponent<GamePlay> ();
		gamePlay.CompletePanel = Hidden ("CompletePanel", gamePlay.transform);

		LevelComplete complete = new GameObject ("Player").AddComponent<LevelComplete> ();
		complete.script = gamePlay.gameObject;
		// The scene file's part: the private [SerializeField] field.
		typeof (LevelComplete).GetField ("gamemanager", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (complete, manager);
		Spot (new GameObject ("CarParkingPoint"), "CarParkingPoint");
		// Built hidden, so Drive reports them as not there until a script shows them;
		// CarParkingPoint and EndPoint start shown.
		complete.parking2 = Spot (Hidden ("parking2"), "CarParkingPoint2");
		complete.parking3 = Spot (Hidden ("parking3"), "CarParkingPoint3");
		complete.Ramp = Hidden ("Ramp");
		complete.gameObject.AddComponent<TruckScript> ().script = gamePlay.gameObject;
		Spot (new GameObject ("EndPoint"), "EndPoint");
	}
}
