// The start: does the host's part that Unity plays for a screen of the game. It loads the scene,
// builds the screen's objects as the scene would, starts the script, runs a frame, clicks each
// object named and runs a frame, then prints the coins and the scene asked for.
//   dotnet run --project example -- store <object>...
//   dotnet run --project example -- tryagain <coins> <km> <overtakes> <minutes> <seconds> <object>...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host
{
	static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
	static MonoBehaviour page;

	public static Store OpenStore ()
	{
		List<string> names = new List<string> { "Optionsbg", "Noads", "minipack", "superpack", "boosterpack", "hugepack", "megapack", "ultrapack", "storebg", "Propack", "storeTitle", "storeTitle1", "BackBtn", "Gplus", "facebook" };
		for (int i = 1; i <= 8; i++)
			names.Add ("pack" + i + "_buy");
		Store store = Load<Store> ("store", names);
		// Added after Store on its object, so each Frame runs Store's Update, then the manager's,
		// which delivers billing answers queued that frame.
		store.gameObject.AddComponent<Prime31.GoogleIABManager> ();
		return Start (store);
	}

	public static TryagainGui_page OpenTryagain (int coins, float km, int overtakes, int minutes, int seconds)
	{
		TryagainGui_page tryagain = Load<TryagainGui_page> ("tryagain", new List<string> { "facebooks", "upragdebtn", "AchivGui", "LeadrBoardGUI", "NewPlayareabtns", "DistanceText" });
		objects["DistanceText"].AddComponent<AudioSource> ();
		// Made after Load, whose LoadLevel would forget them; their Awake sets camfollow.mee and
		// carControlls.mee.
		new GameObject ("Main Camera").AddComponent<camfollow> ().stopthiscamera = true;
		camfollow.displayMinutes = minutes;
		camfollow.displaySeconds = seconds;
		carControlls car = new GameObject ("Car").AddComponent<carControlls> ();
		car.levelScore = coins;
		car.LevelDistance = km;
		car.CloseOverTakes = overtakes;
		return Start (tryagain);
	}

	// Loads the scene with an object for each name and each of the script's public GUITexture and GUIText fields.
	static T Load<T> (string scene, List<string> names) where T : MonoBehaviour, new()
	{
		// Runs first so the previous page's objects get OnDisable and are gone from Find.
		Application.LoadLevel (scene);
		objects.Clear ();
		foreach (string name in names)
			Place (name);
		T script = new GameObject (scene).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields (BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof (GUITexture))
				field.SetValue (script, Place (field.Name).GetComponent<GUITexture> ());
			else if (field.FieldType == typeof (GUIText))
				field.SetValue (script, Place (field.Name).AddComponent<GUIText> ());
		}
		return script;
	}

	// A blank texture at a place of its own: 80 by 48 (a tenth of the 800 by 480 layout) in a cell of a five by five grid.
	static GameObject Place (string name)
	{
		GameObject o = new GameObject (name);
		// Cells follow the count: i 6 sits at 0.2, 0.2, a rect from 256, 144 at 1280 by 720. A
		// repeated name keeps the count.
		int i = objects.Count;
		o.transform.position = new Vector3 (i % 5 * .2f, i / 5 * .2f, 0);
		o.AddComponent<GUITexture> ().pixelInset = new Rect (0, 0, 80, 48);
		objects[name] = o;
		return o;
	}

	static T Start<T> (T script) where T : MonoBehaviour
	{
		page = script;
		// Sent only once all objects exist, as Unity calls Start after every Awake.
		script.gameObject.SendMessage ("Start");
		return script;
	}

	public static void Frame ()
	{
		page.gameObject.SendMessage ("Update");
	}

	public static void Click (string name)
	{
		Rect rect = objects[name].GetComponent<GUITexture> ().GetScreenRect ();
		Debug.Log ("click " + name);
		Input.mousePosition = new Vector3 (rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
		// Held for one frame only, so later Frames see no press.
		Input.mouseDown = true;
		Frame ();
		Input.mouseDown = false;
	}

	static void Main (string[] args)
	{
		int first = 1;
		if (args[0] == "store")
			OpenStore ();
		else
		{
			// InvariantCulture so the km always take a dot.
			OpenTryagain (int.Parse (args[1]), float.Parse (args[2], CultureInfo.InvariantCulture), int.Parse (args[3]), int.Parse (args[4]), int.Parse (args[5]));
			first = 6;
		}
		Frame ();
		for (int i = first; i < args.Length; i++)
			Click (args[i]);
		Console.WriteLine ("coins: " + MenuPage.TotalCoins + ", scene asked for: " + Application.loadedLevelName);
	}
}
