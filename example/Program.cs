// Does the engine's and the stage scene's part, not the engine: builds a stage as its scene holds
// it, runs frames of the stand-in engine (stubs/UnityEngine) by typed commands and prints the screen.
using System;
using UnityEngine;

/// <summary>
/// Plays the host and the stage scene; the statics below are what the tests read after BuildStage.
/// </summary>
public static class Program
{
	public static MainControl main;
	public static Car car;
	/// <summary>
	/// Kept from the arguments so that a stage loaded through levelload keeps the same stage type.
	/// </summary>
	static string type;

	// Arguments: level, stage type, screen size, steering layout, control type.
	public static void Main(string[] args)
	{
		// The size comes as width x height: "480x320" gives Screen.width 480 and Screen.height
		// 320.
		string[] size = (args.Length > 2 ? args[2] : "1024x768").Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		DATA.optSteerPos = args.Length > 3 ? int.Parse(args[3]) : 1;
		DATA.optControlType = args.Length > 4 ? int.Parse(args[4]) : 0;
		type = args.Length > 1 ? args[1] : "race";
		Begin(args.Length > 0 ? args[0] : "level1");
		string line;
		// Reads commands until input ends; an unknown line prints a notice and skips the redraw.
		while ((line = Console.ReadLine()) != null) {
			if (!Command(line)) {
				Console.WriteLine("unknown: " + line);
				continue;
			}
			Show();
			// The "levelload" scene's part.
			if (Engine.loading == "levelload") {
				Console.WriteLine("levelload: " + DATA.levelToLoad);
				// "menu" ends the run; any other name rebuilds that stage with the same type.
				if (DATA.levelToLoad == "menu") return;
				Begin(DATA.levelToLoad);
			}
		}
	}
	static void Begin(string level)
	{
		BuildStage(level, type);
		// A zero-length frame runs every script's Start and the first OnGUI, so the start menu is
		// up before anything is printed.
		Engine.Frame(0);
		// Read after that frame, which replaces the 100x100 inset set at build; the tests expect
		// 128 wide on a 1024x768 screen.
		foreach (string name in new[] { "up", "down", "left", "right" }) {
			GUITexture button = Find(name).guiTexture;
			Console.WriteLine(name + " button at " + button.pixelInset + (button.enabled ? "" : ", hidden"));
		}
		Show();
	}
	static void Show()
	{
		Console.WriteLine("screen: " + string.Join(" | ", Engine.drawn));
		Console.WriteLine("car at " + car.transform.position + ", engine sound " + (car.audio.isPlaying ? "on" : "off") + (AudioListener.pause ? ", sound paused" : ""));
	}

	// The stage as its scene holds it; "freeroamN" stages are free.
	public static void BuildStage(string level, string stageType)
	{
		Engine.Clear();
		bool free = level.StartsWith("freeroam");
		main = new GameObject("MainControl").AddComponent<MainControl>();
		// "level3" gives 3 from Substring(5); "freeroam2" gives 2 from Substring(8) and the free
		// type whatever stageType says; a name without a number after the prefix throws in
		// int.Parse.
		main.level = int.Parse(level.Substring(free ? 8 : 5));
		main.levelType = free ? "free" : stageType;
		main.messageBoard = new Texture { name = "messageBoard" };
		main.timeBoard = new Texture { name = "timeBoard" };
		main.boostBtn = new Texture { name = "boost" };
		main.playBtn = new Texture { name = "play" };
		main.closeBtn = new Texture { name = "close" };
		main.replayBtn = new Texture { name = "replay" };
		main.nextBtn = new Texture { name = "next" };
		main.resetBtn = new Texture { name = "reset" };
		main.msgBgStyle = new GUIStyle();
		main.msgBtnStyle = new GUIStyle();
		main.hudTime = new GUIStyle();
		main.timeBoardSt = new GUIStyle();
		main.textStyle = new GUIStyle();

		// The car starts at the origin, which Car.Start records as its first reset place;
		// AudioSource and Rigidbody are added because Car reaches them through audio and
		// rigidbody.
		GameObject carObject = new GameObject("car");
		car = carObject.AddComponent<Car>();
		carObject.AddComponent<AudioSource>();
		carObject.AddComponent<Rigidbody>();
		car.crashSpeed = 15;
		car.mainControl = main;
		main.carScript = car;
		// Reset points at z 100, 200 and 300 lie before the finish at z 400.
		for (int i = 1; i <= 3; i++)
			Trigger("rp" + i, "resetPoint", new Vector3(0, 0, 100 * i));
		Trigger("finish", "finish", new Vector3(0, 0, 400));

		SteeringButton<GUIup>("up");
		SteeringButton<GUIdown>("down");
		SteeringButton<GUIleft>("left");
		SteeringButton<GUIright>("right");
	}
	static void SteeringButton<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject button = new GameObject(name);
		button.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		button.AddComponent<T>();
	}
	static void Trigger(string name, string tag, Vector3 position)
	{
		GameObject trigger = new GameObject(name) { tag = tag };
		trigger.transform.position = position;
		trigger.AddComponent<Collider>();
	}
	static GameObject Find(string name)
	{
		// The first object with that name, or null when there is none.
		return Engine.scene.Find(go => go.name == name);
	}

	// Runs one typed command and a frame to show it; false when the line is unknown.
	public static bool Command(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Empty for a one-word line, so the parsing commands below fail and the line counts as
		// unknown.
		string arg = word.Length > 1 ? word[1] : "";
		if (word.Length == 0) return false;
		else if (word[0] == "click" && word.Length == 2) {
			Engine.Click(arg);
			Engine.Frame(0);
		}
		else if (line.Trim() == "key escape") {
			Engine.Press(KeyCode.Escape);
			Engine.Frame(0);
		}
		else if (word[0] == "wait" && float.TryParse(arg, out float seconds)) {
			// One frame per 0.02 s: "wait 1" runs 50 frames, "wait 0.03" runs 2, since the count
			// is checked against 1.5.
			for (int frame = 0; frame < seconds * 50; frame++) Engine.Frame(0.02f);
		}
		else if (line.Trim() == "blur") {
			foreach (GameObject go in Engine.scene.ToArray()) Engine.SendMessage(go, "OnApplicationPause", true);
		}
		else if (word[0] == "move" && word.Length == 4 && float.TryParse(word[1], out float x) && float.TryParse(word[2], out float y) && float.TryParse(word[3], out float z)) {
			// Only the position changes, with no trigger message, so the reset place stays as it
			// was.
			car.transform.position = new Vector3(x, y, z);
		}
		else if (word[0] == "enter" && Find(arg)?.GetComponent<Collider>() is Collider trigger) {
			car.transform.position = trigger.transform.position;
			Engine.SendMessage(car.gameObject, "OnTriggerEnter", trigger);
		}
		else if (word[0] == "hit" && float.TryParse(arg, out float speed)) {
			// With crashSpeed 15, "hit 10" leaves the car whole and "hit 20" crashes it.
			Engine.SendMessage(car.gameObject, "OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, speed) });
		}
		else return false;
		// After a click or key, the first frame uses it up and this one draws the result, also
		// running a coroutine the first one started.
		Engine.Frame(0);
		return true;
	}
}
