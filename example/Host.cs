// The start program: it does Unity's part for the game's scripts, on the UnityEngine stand-in's frame loop.
// It builds each scene from the table below when the scripts load it, then runs typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Seconds per frame; each Step adds it to Time.time.
	/// </summary>
	const float frame = 0.02f;

	// A scene's objects: "*name" is a button (Onbtnclick and a tap spot), "+name" a tap target, "name:A,B"
	// carries components A and B, and "name=field" is also put in the scripts' fields of that name.
	// Every other object goes in the scripts' public fields of its own name, as the scene's editor would.
	static readonly Dictionary<string, string> table = new Dictionary<string, string>
	{
		{ "Menu", "*playbtn *settingsbtn *storebtn *moregamesbtn *shareicon *ratingbtn" },
		{ "settingsnew", "settings:settings *homebtn *moregamesbtn soundbtn" },
		{ "Store", "*noads *unlockall *unlockall2 *restore *homebtn" },
		{ "Loading", "Loading:Loading" },
		{ "TruckSelection", "selectedBikeData:selectedBikeData SelectCar:SelectCar +bus1 +bus2 +bus3 +bus4 +bus5 *arrrowleft *arrrowright *homebtn" +
			" cars shareimg sharetxt lock3 lock4 lock5 truck3txt truck4txt truck5txt" },
		{ "LEVELSELECTION", "Levelselection:Levelselection +level1 +level2 +level3 +level4 +level5 +level6 +level7 +level8 +level9 +level10" +
			" *homebtn *moregamesbtn *unlockall levels lock2 lock3 lock4 lock5 lock6 lock7 lock8 lock9 lock10" },
		{ "LEVEL", "car:JControlledCar,Collider controls:multitouch changetexture:changetexture gear gearset:GUITexture" +
			" Gearbackground:GUITexture parking:frontcheck,Collider front:Collider" },
		{ "Levelcomplete", "Levelcomplete:Levelcomplete *homebtn *moregamesbtn *lcnextbtn=nextbtn star1 star2 star3" +
			" scoretxt:TextMesh totalscoretxt:TextMesh" },
		{ "levelfail", "levelfail:levelfail *replaybtn *homebtn" },
	};

	/// <summary>
	/// Every object Make built, by name; a later one of the same name replaces the entry, and Build
	/// drops destroyed ones.
	/// </summary>
	static Dictionary<string, GameObject> objects;

	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>Makes the kept object with GameConfigs, AndroidInApps and UnityAdsExample, then loads Menu.</summary>
	public static void Start()
	{
		// Every key but LEVEL, plus LEVEL1 to LEVEL10, which all share the LEVEL entry in Build;
		// Switch matches names ignoring case and only logs an unknown one.
		Engine.scenes = table.Keys.Where(k => k != "LEVEL").Concat(Enumerable.Range(1, 10).Select(n => "LEVEL" + n)).ToArray();
		Engine.build = Build;
		objects = new Dictionary<string, GameObject>();
		// Built before any scene; GameConfigs' Awake marks it kept, so Switch spares it.
		Make("GameConfigs:GameConfigs,AndroidInApps,UnityAdsExample");
		// LoadLevel only records the name; the Step switches, builds Menu and runs its Starts in
		// that frame.
		Application.LoadLevel("Menu");
		Engine.Step(frame);
	}

	static void Build(string scene)
	{
		Console.WriteLine("scene: " + scene);
		// Object's bool conversion is false once Switch has destroyed the object.
		objects = objects.Where(o => o.Value).ToDictionary(o => o.Key, o => o.Value);
		Make(table[table.ContainsKey(scene) ? scene : "LEVEL"]);
	}

	/// <summary>
	/// For "*lcnextbtn=nextbtn" it makes object lcnextbtn with Onbtnclick and a Collider, and files
	/// it under both names in named, so a script field nextbtn receives it.
	/// </summary>
	static void Make(string entries)
	{
		Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
		List<Component> scripts = new List<Component>();
		int spots = 0;
		foreach (string entry in entries.Split(' '))
		{
			string[] parts = entry.TrimStart('*', '+').Split(':');
			string[] names = parts[0].Split('=');
			GameObject g = new GameObject(names[0]);
			objects[names[0]] = named[names[0]] = named[names.Last()] = g;
			if (entry[0] == '*') g.AddComponent<Onbtnclick>();
			if (entry[0] == '*' || entry[0] == '+')
			{
				// Rows of four 200-square spots, 50 apart: spots 2 sits at x 600, y 600, and spots
				// 4 wraps to x 100, y 850.
				g.AddComponent<Collider>().spot = new Rect(100 + spots % 4 * 250, 600 + spots / 4 * 250, 200, 200);
				spots++;
			}
			foreach (string type in parts.Skip(1).SelectMany(p => p.Split(',')))
			{
				// Game types first, then UnityEngine ones by short name; AddComponent runs Awake
				// at once, before any field below is set.
				scripts.Add(g.AddComponent(typeof(Onbtnclick).Assembly.GetType(type) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + type)));
			}
		}
		// Wired after the whole list exists, so a script may name an object listed after it, but
		// never one from another Make call.
		foreach (Component script in scripts)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => named.ContainsKey(f.Name)))
			{
				GameObject g = named[f.Name];
				// A GameObject field gets the object, another type gets its component of that
				// type, or null.
				f.SetValue(script, f.FieldType == typeof(GameObject) ? g : g.GetComponent(f.FieldType));
			}
		}
	}

	static GameObject Find(string name)
	{
		GameObject g;
		if (!objects.TryGetValue(name, out g) || !g) throw new ArgumentException("no object named " + name);
		return g;
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Runs one command: tap, swipe, wait, load, send, trigger, show or prefs.</summary>
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Missing words throw IndexOutOfRangeException and are reported below; exceptions inside
		// script methods are logged by Engine.Call and never reach here.
		try
		{
			switch (w.Length == 0 ? "" : w[0])
			{
			case "":
				break;
			case "tap":
				Collider c = Find(w[1]).GetComponent<Collider>();
				if (!c) throw new ArgumentException(w[1] + " cannot be tapped");
				// Presses the spot's centre for one frame; the nearest active collider holding
				// that point gets OnMouseDown, so tapping an inactive object only passes a frame.
				Engine.Step(frame, new Vector2(c.spot.x + c.spot.width / 2, c.spot.y + c.spot.height / 2));
				break;
			case "swipe":
				Engine.Step(frame, null, new Touch { position = new Vector2(Number(w[1]), Number(w[2])), phase = TouchPhase.Began });
				Engine.Step(frame, null, new Touch { position = new Vector2(Number(w[3]), Number(w[4])), phase = TouchPhase.Ended });
				break;
			case "wait":
				for (float t = Number(w[1]); t > 0; t -= frame) Engine.Step(frame);
				break;
			case "load":
				Application.LoadLevel(w[1]);
				// LoadLevel only records the scene; this frame makes the switch.
				Engine.Step(frame);
				break;
			case "send":
				Find(w[1]).SendMessage(w[2]);
				Engine.Step(frame);
				break;
			case "trigger":
				// Passes the second object's Collider as the message's argument and prints
				// frontcheck.isfront before the frame runs.
				Find(w[1]).SendMessage("OnTriggerEnter", Find(w[2]).GetComponent<Collider>());
				Console.WriteLine("frontcheck.isfront = " + frontcheck.isfront);
				Engine.Step(frame);
				break;
			case "show":
				GameObject g = Find(w[1]);
				TextMesh text = g.GetComponent<TextMesh>();
				Console.WriteLine(g.name + ": active " + g.activeInHierarchy + ", position " + g.transform.localPosition +
					(text ? ", text " + text.text : "") + (g.guiTexture ? ", pixelInset " + g.guiTexture.pixelInset : ""));
				break;
			case "prefs":
				// Sorted by key, so the listing order is fixed, as the tests' EndsWith checks
				// need.
				foreach (KeyValuePair<string, object> p in PlayerPrefs.stored) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
		{
			Console.WriteLine("cannot run '" + line + "': " + e.Message);
		}
	}
}
