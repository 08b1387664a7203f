// The start of the game: builds the scenes, loads MainMenu, and reads commands from standard input,
// one a line: tap NAME | drag NAME DY FRAMES | tilt X Y | run N | show | pos NAME.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TouchScript;
using UnityEngine;

public static class Host
{
	public static void Start(int seed = 1)
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
		UnityEngine.Random.seed = seed;
		Engine.Load("MainMenu");
	}

	public static void Run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	// A touch on the named object within one frame.
	public static void Tap(string name)
	{
		Drag(name, 0, 0);
	}

	// Press and move up by dy within one frame, hold for the frames, release within one more frame.
	public static void Drag(string name, float dy, int frames)
	{
		var target = GameObject.Find(name);
		if (target == null) {
			Console.WriteLine("no " + name + " here");
			return;
		}
		Engine.Frame(() => {
			TouchManager.Press(target);
			if (dy != 0) TouchManager.Move(dy);
			if (frames == 0) TouchManager.Release();
		});
		if (frames == 0) return;
		Run(frames);
		Engine.Frame(TouchManager.Release);
	}

	public static void Tilt(float x, float y)
	{
		Input.acceleration = new Vector3(x, y, 0);
	}

	// The level's name and every active text.
	public static string Show()
	{
		var screen = new StringBuilder("level: " + Application.loadedLevelName + "\n");
		foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<TextMesh>() != null))
			screen.Append(go.name + ": " + go.GetComponent<TextMesh>().text + "\n");
		return screen.ToString();
	}

	public static string Pos(string name)
	{
		var go = GameObject.Find(name);
		return go == null ? "no " + name + " here" : name + " position " + go.transform.position + " angles " + go.transform.eulerAngles;
	}

	public static void Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w.Length == 0 ? "" : w[0]) {
			case "": break;
			case "tap" when w.Length == 2: Tap(w[1]); break;
			case "drag" when w.Length == 4: Drag(w[1], number(2), (int)number(3)); break;
			case "tilt" when w.Length == 3: Tilt(number(1), number(2)); break;
			case "run" when w.Length == 2: Run((int)number(1)); break;
			case "show": Console.Write(Show()); break;
			case "pos" when w.Length == 2: Console.WriteLine(Pos(w[1])); break;
			default: Console.WriteLine("commands: tap NAME | drag NAME DY FRAMES | tilt X Y | run N | show | pos NAME"); break;
		}
	}

	public static void Main()
	{
		Start(Environment.TickCount);
		Run(1);
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			try { Command(line); }
			catch (FormatException) { Console.WriteLine("not a number: " + line); }
		}
	}
}
