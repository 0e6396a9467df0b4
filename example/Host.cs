// The host's part, which Unity plays: builds the scenes, runs a turn a typed command, prints it.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// The name of the scene currently built; after each turn, Run compares it with
	/// Application.loadedLevelName to notice a LoadLevel call.
	/// </summary>
	static string scene;
	/// <summary>
	/// Load sets select only for the select scene and player only for race scenes; Run uses null to
	/// decide which report parts to print and whether hit and enter apply.
	/// </summary>
	static SelectLevel select;
	static collisionhealthdown player;
	/// <summary>
	/// Objects with these names start inactive in Make, and the report lists whichever of them are
	/// active.
	/// </summary>
	static string[] overlays = { "loading", "levelclose", "gameover", "levelcomplete" };

	static void Main()
	{
		// Starts with select so the level-select scene exists before any input, and ends when
		// input runs out.
		for (string line = "select"; line != null; line = Console.ReadLine()) Console.WriteLine(Run(line));
	}

	static GameObject Make(string name, float x = 0, float y = 0, string tag = null, Transform parent = null)
	{
		GameObject g = new GameObject(name) { tag = tag, activeSelf = !overlays.Contains(name) };
		g.transform.position = new Vector3(x, y);
		// A tag brings a BoxCollider, which Physics.Raycast and the hit and enter commands need.
		if (tag != null) g.AddComponent<BoxCollider>();
		if (parent != null) parent.children.Add(g.transform);
		return g;
	}

	static void Load(string name)
	{
		Application.loadedLevelName = scene = name;
		Engine.objects.Clear();
		select = null;
		player = null;
		if (name == "LevelSelect")
		{
			// The main camera sits at (0, 0) and HUDCamera at (100, 0), so screen point (x, y)
			// reaches (x, y) or (100 + x, y): press 3 0 lands on Level3, and release 0 2 from
			// HUDCamera lands on back.
			new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			Make("BackButton", 0, 1, "Untagged");
			Make("back", 100, 2, "backbutton");
			select = Make("SelectLevel").AddComponent<AudioSource>().gameObject.AddComponent<SelectLevel>();
			select.hudcamera = Make("HUDCamera", 100).AddComponent<Camera>();
			select.levels = Make("levels");
			// Levels have no tag and so no collider; the report counts a level as unlocked only
			// once it holds one.
			for (int i = 1; i <= 10; i++) Make("lock", parent: Make("Level" + i, i, parent: select.levels.transform).transform);
			select.loading = Make("loading");
			select.levelclose = Make("levelclose");
		}
		else if (name == "PoliceCar" || name.StartsWith("Level"))
		{
			Broadcaster broadcaster = Make("Broadcaster").AddComponent<Broadcaster>();
			broadcaster.gameover = Make("gameover");
			broadcaster.levelcomplete = Make("levelcomplete");
			// The four parts come before the arrow, so the arrow is child 4, which the report
			// reads.
			player = Make("PoliceCar").AddComponent<collisionhealthdown>();
			for (int i = 0; i < 4; i++) Make("part", parent: player.transform);
			Make("arrow", parent: player.transform).AddComponent<arrowlookat2>().gameObject.AddComponent<arrowlookat3>();
			player.point1 = Make("point1", 10).transform;
			player.finishingline = Make("finishingline", 0, 100).transform;
			Make("OldCar").AddComponent<hoMove>().enabled = false;
			Make("OldCar2").AddComponent<hoMove>().enabled = false;
			Make("TrafficCar", tag: "trafficcar").AddComponent<Rigidbody>().gameObject.AddComponent<hoMove>();
		}
	}

	public static string Run(string line)
	{
		// The padding guarantees two arguments: escape splits to escape, 0, 0, and a failed parse
		// leaves x or y at 0.
		string[] word = (line + " 0 0").Split(' ');
		float.TryParse(word[1], out float x);
		float.TryParse(word[2], out float y);
		Input.command = word[0];
		Input.mousePosition = new Vector3(x, y);
		if (player != null && (word[0] == "hit" || word[0] == "enter"))
		{
			// An unknown tag gets a new object with that tag, so any tag can be hit.
			Collider other = (Engine.objects.FirstOrDefault(g => g.tag == word[1]) ?? Make(word[1], tag: word[1])).GetComponent<Collider>();
			if (word[0] == "hit") player.OnCollisionEnter(new Collision { collider = other });
			else player.OnTriggerEnter(other);
		}
		else if (word[0] == "music") PlayerPrefs.SetInt("MusicValue", (int)x);
		else if (word[0] == "select") Load("LevelSelect");
		else if (!new[] { "press", "release", "escape", "wait" }.Contains(word[0]))
			return "commands: press X Y | release X Y | escape | music 1|0 | wait N | hit TAG | enter TAG | select";
		Engine.Turn(word[0] == "wait" ? x : 0.02f);
		// A script's LoadLevel only renames; the new scene is built here, after the turn, and its
		// scripts get Start on the next turn.
		if (Application.loadedLevelName != scene) Load(Application.loadedLevelName);
		return "scene " + scene + " | levelsUnlocked " + PlayerPrefs.GetInt("levelsUnlocked") + " | CurrentLevel " + PlayerPrefs.GetInt("CurrentLevel")
			+ " | showing:" + string.Concat(overlays.Where(o => GameObject.Find(o) != null).Select(o => " " + o))
			+ (select == null ? "" : " | unlocked:" + string.Concat(select.levels.transform.children.Where(t => t.collider != null).Select(t => " " + t.name))
				+ " | music " + (select.audio.isPlaying ? "on" : "off"))
			+ (player == null ? "" : " | bars " + GameObject.Find("Broadcaster").GetComponent<Broadcaster>().bars
				+ string.Concat(Engine.objects.SelectMany(g => g.components.OfType<hoMove>()).Select(m => " | " + m.name + (m.paused ? " paused" : m.enabled ? " moving" : " waiting")))
				+ " | arrow at " + player.transform.GetChild(4).lookingAt);
	}
}
