// The start: does Unity's part for the game's scenes 0 and 2 on the stand-in in stubs/. It builds
// each scene's objects in code, as its scene file would hold them, runs the frame loop and takes
// the player's actions from standard input, one a line, with one frame run after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Runs Start, then hands each input line to Do until the input ends or a script calls
	/// Application.Quit; quit is checked before each read, so the program stops right after the
	/// frame that quit.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Registers the scenes, loads scene 0 and runs its first frame.</summary>
	public static void Start()
	{
		// Only indices 0 and 2 are registered, so Application.LoadLevel with any other index logs
		// an error and the current scene stays.
		Engine.RegisterScene(0, "MainMenu", MainMenu);
		Engine.RegisterScene(2, "Objectives", Objectives);
		// Load builds scene 0 and holds Awake back until the build ends. This first frame, with no
		// input, then runs each awoken script's Start and Update once.
		Engine.Load(0);
		Engine.Frame(null);
	}

	/// <summary>
	/// Splits a line at its first space into action and argument, e.g. "wait 5.9" gives "wait" and
	/// "5.9". An empty line gives the action "" and falls through to the help text.
	/// </summary>
	public static void Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		// Runs input-free frames until Engine.time passes now plus the seconds. Because 1/32 adds
		// exactly in a float, "wait 1" runs 32 frames. A missing or non-numeric argument makes
		// float.Parse throw.
		if (words[0] == "wait")
			for (float end = Engine.time + float.Parse(argument); Engine.time < end && !Engine.quit;)
				Engine.Frame(null);
		else
			Engine.Frame(() => Act(words[0], argument));
		// "show" still runs one frame with nothing done in it, so the listing gives the state
		// after that frame.
		if (words[0] == "show")
			Show();
	}

	// The player's action, taken within a frame as Unity's input is.
	static void Act(string action, string argument)
	{
		switch (action)
		{
			case "click":
				// A name with no object, or an object with no Selectable, gives null, which the
				// implicit bool test turns false. A hidden or non-interactable control takes the
				// click silently.
				Selectable control = Find(argument)?.GetComponent<Selectable>();
				if (control)
					control.Click();
				else
					Console.WriteLine("no control here is named " + argument);
				break;
			case "key":
				// Input.pressed is cleared at the end of the frame, so GetKeyDown sees the key
				// only in this frame's Update. Any name other than Escape makes Enum.Parse throw.
				Input.pressed = Enum.Parse<KeyCode>(argument);
				break;
			case "score":
				InventrySystem.Instance.final_score(int.Parse(argument));
				break;
			case "unlock":
				// The cash passed in is read from the store file at this moment, and is 0 if it
				// was never saved.
				bool unlocked = InventrySystem.Instance.UnlockLevel(PlayerPrefs.GetInt("cash"), int.Parse(argument));
				Console.WriteLine(unlocked ? "unlock succeeded" : "unlock failed");
				break;
			case "show":
				break;
			default:
				Console.WriteLine("actions: click NAME, key Escape, wait SECONDS, score N, unlock COST, show");
				break;
		}
	}

	/// <summary>The object of that name in the loaded scene, shown or hidden.</summary>
	public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(thing => thing.name == name); }

	/// <summary>
	/// Lists every object that is active in hierarchy, in creation order, so children of a hidden
	/// panel are left out. Each line gives the state of the components that object has.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName);
		foreach (GameObject thing in Engine.objects.Where(thing => thing.activeInHierarchy))
		{
			List<string> shown = new List<string>();
			Toggle toggle = thing.GetComponent<Toggle>();
			Button button = thing.GetComponent<Button>();
			Text text = thing.GetComponent<Text>();
			AudioSource audio = thing.GetComponent<AudioSource>();
			TextMesh mesh = thing.GetComponent<TextMesh>();
			if (toggle)
				shown.Add("toggle " + (toggle.isOn ? "on" : "off"));
			if (button)
				shown.Add("button " + (button.interactable ? "enabled" : "disabled"));
			if (text)
				shown.Add("text " + text.text);
			if (audio)
				shown.Add(audio.isPlaying ? "playing" : "not playing");
			if (mesh)
				shown.Add("colour " + mesh.color);
			if (thing.renderer)
				shown.Add("texture " + thing.renderer.material.mainTexture.name);
			// Vector3 is a struct, so Equals compares x, y and z; objects still at the origin
			// print no position.
			if (!thing.transform.position.Equals(new Vector3()))
				shown.Add("position " + thing.transform.position);
			Console.WriteLine("  " + thing.name + (shown.Count > 0 ? ": " + string.Join(", ", shown) : ""));
		}
	}

	/// <summary>Scene 0, the main menu.</summary>
	public static void MainMenu()
	{
		// Objects join Engine.objects as they are made, and Load holds Awake back until the build
		// ends, so every field set below is in place before any script's Awake runs.
		MainMenuController menu = new GameObject("MainMenuController").AddComponent<MainMenuController>();
		menu.Musix = Music();
		menu.sound = new GameObject("sound").AddComponent<AudioSource>();
		// Clip length is 0.05 and a frame is 1/32 second. A click sound played in a frame still
		// reads as playing after that frame and after the next one (0.03125 in), and stops at the
		// frame after that (0.0625 in).
		menu.sound.clipLength = 0.05f;
		menu.MainMenu_Panel = new GameObject("MainMenu_Panel");
		// Only MainMenu_Panel starts visible; the settings and level panels, and every control
		// inside them, start hidden and ignore clicks.
		menu.Setting_Panel = Hidden("Setting_Panel", null);
		menu.Level_Select_Panel = Hidden("Level_Select_Panel", null);
		foreach (string name in new[] { "Play", "Rate", "More", "setting" })
			Control<Button>(name, menu.MainMenu_Panel).onClick += () => menu.MenuController(name);
		menu.Tmusic = Control<Toggle>("Tmusic", menu.Setting_Panel);
		// Click flips isOn before it fires onClick, so the listener sees the new value.
		menu.Tmusic.onClick += menu.ToggleMusic;
		menu.Sounds = Control<Toggle>("Sounds", menu.Setting_Panel);
		menu.Sounds.onClick += menu.ToggleSound;
		Control<Button>("hidepanel", menu.Setting_Panel).onClick += () => menu.MenuController("hidepanel");
		for (int level = 0; level < 6; level++)
		{
			// The buttons are named "0" to "5", so "click 3" presses the fourth level.
			Button button = Control<Button>(level.ToString(), menu.Level_Select_Panel);
			LevelController levelButton = button.gameObject.AddComponent<LevelController>();
			// The for variable is shared by all passes; without this copy every listener would
			// pass 6.
			int picked = level;
			button.onClick += () => levelButton.BtnControl(picked);
		}
		BackButton(menu.Level_Select_Panel);
		InventrySystem inventory = new GameObject("InventrySystem").AddComponent<InventrySystem>();
		inventory.score_text = Control<Text>("score_text", menu.MainMenu_Panel);
	}

	/// <summary>Scene 2, the objectives of the level picked under "Levelup".</summary>
	public static void Objectives()
	{
		// Scene 2 gets its own MainMenuController and its own Musix object, with only the music
		// source set.
		new GameObject("MainMenuController").AddComponent<MainMenuController>().Musix = Music();
		ObjectivesController objectives = new GameObject("ObjectivesController").AddComponent<ObjectivesController>();
		objectives.Red = new Texture { name = "Red" };
		objectives.Green = new Texture { name = "Green" };
		ObjectiveAnimationController flight = new GameObject("ObjectiveAnimationController").AddComponent<ObjectiveAnimationController>();
		flight.MainCamera = new GameObject("MainCamera");
		// cancel sits inside play_panel, so clicking it does nothing until play_panel is shown.
		flight.play_panel = Hidden("play_panel", null);
		Control<Button>("cancel", flight.play_panel).onClick += () =>
		{
			flight.ButtonControl("cancel");
			objectives.ShowTextMeshCube();
			objectives.ShowObjective(0);
		};
		objectives.Levels = new GameObject[6];
		for (int n = 1; n <= 6; n++)
		{
			GameObject level = objectives.Levels[n - 1] = Hidden("Level" + n, null);
			// Fill sets the public field named for the level, e.g. Level2Obj when n is 2, to the
			// markers Level2Obj1 to Level2Obj5. Five builds the array at once, so n is read during
			// this pass.
			Fill(objectives, "Level" + n + "Obj", Five(k =>
			{
				// Each marker starts hidden inside its level object, and clicking it sends the
				// camera along the path "Mission" plus k.
				Button marker = Hidden("Level" + n + "Obj" + k, level).AddComponent<Button>();
				marker.onClick += () =>
				{
					flight.makeAnimationTransition("Mission" + k);
					objectives.HideTextMeshCube();
					objectives.SelectObjective(k);
				};
				return marker.gameObject;
			}));
			Fill(objectives, "L" + n + "Objectives", Five(k => Hidden("L" + n + "Objective" + k, level)));
			// Level6 gets markers and objectives but no text meshes or cubes.
			if (n > 5)
				continue;
			TextMesh[] texts = Five(k => Hidden("Level" + n + "Mesh" + k, level).AddComponent<TextMesh>());
			GameObject[] cubes = Five(k => Hidden("Level" + n + "cube" + k, level).AddComponent<Renderer>().gameObject);
			Fill(objectives, "Level" + n + "TextMesh", texts);
			// The same meshes fill two fields, once as components and once as their objects. The
			// cubes likewise fill both the cube and the Matrial fields, so each of those fields
			// must accept a GameObject array, or SetValue throws.
			Fill(objectives, "Level" + n + "Mesh", texts.Select(text => text.gameObject).ToArray());
			Fill(objectives, "Level" + n + "cube", cubes);
			Fill(objectives, "Level" + n + "Matrial", cubes);
		}
		for (int k = 1; k <= 5; k++)
		{
			// For k 2 the route is the origin, (20, 5, 0) and (20, 5, 20). Skip(1) drops the first
			// node, so Mission2 holds the last two nodes and Mission2_revs holds (20, 5, 0) and
			// the origin. iTween puts the camera's own position before the nodes.
			Vector3[] route = { new Vector3(), new Vector3(10 * k, 5, 0), new Vector3(10 * k, 5, 20) };
			Path("Mission" + k, route.Skip(1));
			Path("Mission" + k + "_revs", route.Reverse().Skip(1));
		}
		// Scene 2's back button has no parent, so it is always visible.
		BackButton(null);
	}

	static AudioSource Music()
	{
		// Setting loop makes isPlaying hold from Play until Stop or Pause, whatever clipLength is.
		AudioSource music = new GameObject("Musix").AddComponent<AudioSource>();
		music.loop = true;
		return music;
	}

	/// <summary>
	/// The new object takes its parent's visibility; a null parent puts it at the top.
	/// </summary>
	static T Control<T>(string name, GameObject parent) where T : Component, new()
	{
		return new GameObject(name, parent).AddComponent<T>();
	}

	// What the scripts show with SetActive(true) starts hidden.
	static GameObject Hidden(string name, GameObject parent)
	{
		// Because Load holds Awake back while building, a script on an object hidden here does not
		// wake until the object is shown.
		GameObject thing = new GameObject(name, parent);
		thing.SetActive(false);
		return thing;
	}

	/// <summary>
	/// Calls make with 1 to 5, all at once because of ToArray.
	/// </summary>
	static T[] Five<T>(Func<int, T> make) { return Enumerable.Range(1, 5).Select(make).ToArray(); }

	// Fills a script's public field by its name, as the scene file does.
	static void Fill(object script, string field, object value) { script.GetType().GetField(field).SetValue(script, value); }

	/// <summary>
	/// iTweenPath.GetPath finds the nodes by this pathName.
	/// </summary>
	static void Path(string name, IEnumerable<Vector3> nodes)
	{
		iTweenPath path = new GameObject(name).AddComponent<iTweenPath>();
		path.pathName = name;
		path.nodes = nodes.ToArray();
	}

	// A back button, wired to BtnBack of a LevelController on an object that is no button.
	static void BackButton(GameObject parent)
	{
		// The LevelController sits on its own object, and the back button's listener calls its
		// BtnBack.
		LevelController back = new GameObject("LevelController").AddComponent<LevelController>();
		Control<Button>("back", parent).onClick += () => back.BtnBack("back");
	}
}
