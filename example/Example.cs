// The start: does Unity's part as host. It holds what the prefabs and the two scenes would hold (art is a
// blank object), takes the player's input a line at a time, runs a frame after each and prints the screen.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example {
	public static void Main() => Run(Console.In);

	public static void Run(TextReader input) {
		Host.quit = false;
		RegisterPrefabs();
		Host.RegisterScene(0, BuildMenuScene);
		Host.RegisterScene(1, BuildLevelScene);
		Host.LoadScene(0);
		Host.Frame();
		PrintScreen();
		for(string line; !Host.quit && (line = input.ReadLine()) != null;) {
			if(!Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
				Console.WriteLine("Unknown input: " + line);
			Host.Frame();
			PrintScreen();
		}
	}

	static bool Play(string[] words) {
		GameObject a = words.Length > 1 ? GameObject.Find(words[1]) : null;
		GameObject b = words.Length > 2 ? GameObject.Find(words[2]) : null;
		float number = 0;
		if(words.Length == 0 || words.Length > 1 && !a && !(words[0] == "key" || words[0] == "wait") || words.Length > 3 && !float.TryParse(words[3], out number))
			return false;
		switch(words[0] + words.Length) {
		case "click2":
			if(a.GetComponent<Button>())
				a.GetComponent<Button>().onClick.Invoke();
			else
				a.SendMessage("OnClick");
			return true;
		case "key2":
			if(!Enum.TryParse(words[1], out KeyCode key))
				return false;
			Host.KeyUp(key);
			return true;
		case "wait2":
			if(!float.TryParse(words[1], out number))
				return false;
			for(int i = 1; i < number * 30; i++)
				Host.Frame();
			return true;
		case "enter3":
			if(!b)
				return false;
			a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>() ?? b.transform.GetChild(0).GetComponent<Collider>());
			return true;
		case "hit4":
			if(!b)
				return false;
			a.SendMessage("OnCollisionEnter", new Collision { gameObject = b, relativeVelocity = new Vector3(0, 0, number) });
			return true;
		case "roll3":
			if(!float.TryParse(words[2], out number))
				return false;
			a.transform.localEulerAngles = new Vector3(a.transform.localEulerAngles.x, a.transform.localEulerAngles.y, number);
			return true;
		case "send3":
			a.SendMessage(words[2]);
			return true;
		}
		return false;
	}

	static void PrintScreen() {
		foreach(GameObject root in Host.Roots)
			Print(root, string.Empty);
		Console.WriteLine("--");
	}

	static void Print(GameObject g, string indent) {
		if(!g.activeSelf)
			return;
		Vector3 p = g.transform.localPosition;
		Console.WriteLine(indent + g.name + (g.GetComponent<UILabel>() ? " \"" + g.GetComponent<UILabel>().text + "\"" : string.Empty)
			+ (g.GetComponent<UISprite>() ? " [" + g.GetComponent<UISprite>().spriteName + "]" : string.Empty) + (p.magnitude > 0 ? " " + p : string.Empty));
		for(int i = 0; i < g.transform.childCount; i++)
			Print(g.transform.GetChild(i).gameObject, indent + "  ");
	}

	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		var g = new GameObject(name) { tag = tag };
		g.transform.parent = parent ? parent.transform : null;
		return g;
	}

	static T Make<T>(string name, GameObject parent = null, string tag = "Untagged") where T : Component, new() => Make(name, parent, tag).AddComponent<T>();

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void RegisterPrefabs() {
		Host.RegisterPrefab("AdsManager", Make("AdsManager", null, "AdsManager"));

		GameObject menu = Make("MainMenu", null, "MainMenu");
		foreach(string name in new[] { "PlayButton", "RateUsButton", "MoreAppsButton", "PrivacyButton" })
			Make<MainMenuListener>(name, menu);
		Make<UILabel>("HighScoreLabel", menu);
		GameObject music = Make<MainMenuListener>("MusicButton", menu).gameObject;
		music.AddComponent<UIButton>();
		Make<UISprite>("MusicIcon", music).spriteName = "musicon";
		Host.RegisterPrefab("Menu/MainMenu", menu);

		GameObject quit = Make("QuitMenu", null, "QuitMenu");
		foreach(string name in new[] { "Quit", "Cancel" })
			Make<Button>(name, quit).gameObject.AddComponent<QuitButtonListener>();
		Host.RegisterPrefab("Menu/QuitMenu", quit);

		GameObject selection = Make("VahicleSelection", null, "LevelSelection");
		GameObject panel = Make<UIPanel>("Panel", selection).gameObject;
		panel.AddComponent<UIScrollView>().canMoveHorizontally = true;
		GameObject[] levels = new GameObject[20];
		for(int i = 0; i < 20; i++) {
			levels[i] = Make<LevelSelectionListener>(string.Empty + (i + 1), panel).gameObject;
			levels[i].transform.localPosition = new Vector3(i * 200, 0, 0);
			foreach(string part in new[] { "Lock", "Frame", "Car", "Number", "Star1", "Star2", "Star3", "CurrentLevel" })
				Make(part, levels[i]).SetActive(levels[i].transform.childCount <= 4);
		}
		Make<LevelManager>("LevelManager", selection).lockArray = levels;
		Make<LevelSelectionListener>("BackButton", selection);
		Make<LevelSelectionListener>("NextButton", selection);
		Host.RegisterPrefab("Menu/VahicleSelection", selection);

		Loading loading = Make<Loading>("Loading");
		loading.loadingIconCircle = Make("Icon", loading.gameObject).transform;
		(loading.loadingBar = Make<UISprite>("Bar", loading.gameObject)).spriteName = "loadingbar";
		loading.loadingProgress = Make<UILabel>("Percent", loading.gameObject);
		Host.RegisterPrefab("Menu/Loading", loading.gameObject);

		RatingManager clear = Make<RatingManager>("LevelClearMenu");
		clear.stars = Enumerable.Range(1, 3).Select(i => Make("Star" + i, clear.gameObject)).ToArray();
		foreach(GameObject star in clear.stars)
			star.SetActive(false);
		Host.RegisterPrefab("Menu/LevelClearMenu", clear.gameObject);

		RatingManager fail = Make<RatingManager>("LevelFailMenu");
		fail.score = Make<UILabel>("Score", fail.gameObject);
		fail.bestScore = Make<UILabel>("BestScore", fail.gameObject);
		Host.RegisterPrefab("Menu/LevelFailMenu", fail.gameObject);

		Host.RegisterPrefab("ScorePlus", Make("ScorePlus"));
	}

	static void BuildMenuScene() {
		Make<StartGame>("StartGame");
		MenuManager manager = Make<MenuCarMove>("MenuCar").gameObject.AddComponent<MenuManager>();
		Transform[] roads = new Transform[5];
		for(int i = 0; i < 5; i++) {
			roads[i] = Make("Road0" + (i + 1)).transform;
			roads[i].position = new Vector3(0, 0, -3024 * i);
			Make<Collider>("Trigger", roads[i].gameObject);
		}
		manager.road01 = roads[0];
		manager.road02 = roads[1];
		manager.road03 = roads[2];
		manager.road04 = roads[3];
		manager.road05 = roads[4];
		manager.trafficPatch = Enumerable.Range(1, 14).Select(i => Host.Remove(Make("Traffic" + i))).ToArray();
		UnityEngine.Object.Instantiate(Resources.Load("Menu/MainMenu"));
	}

	static void BuildLevelScene() {
		GameObject car = Make<Rigidbody>("Car").gameObject;
		car.AddComponent<Collider>();
		car.AddComponent<AudioSource>().clip = Clip("engine");
		MyCarControl control = car.AddComponent<MyCarControl>();
		(control.checkpointsound = car.AddComponent<AudioSource>()).clip = Clip("checkpoint");
		(control.crashsound = car.AddComponent<AudioSource>()).clip = Clip("crash");
		SoundManager sound = car.AddComponent<SoundManager>();
		sound.collision = Clip("collision");
		sound.winningSound = Clip("winning");
		sound.failSound = Clip("fail");
		sound.engineStart = Clip("enginestart");
		for(int i = 1; i <= 2; i++)
			Make<Collider>("Pickup" + i, null, "ScorePlus").transform.position = new Vector3(0, 0, 50 * i);
		Make("Hurdle", null, "Hurdles").transform.position = new Vector3(0, 0, 150);
		Make("Wall", null, "SideCollider").transform.position = new Vector3(5, 0, 0);
		GameObject seatBelt = Make<SeatBelt>("SeatBelt").gameObject;
		seatBelt.AddComponent<UIImageButton>();
		Make<UISprite>("SeatBeltIcon", seatBelt).spriteName = "seatbelt";
		Make("Warning", null, "Warning");
		Make<Collider>("Parking", null, "Parking").transform.position = new Vector3(0, 0, 200);
	}
}
