using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does and reads what the scenes show; the scripts share statics, so
// the tests run one at a time.
static class Play
{
	public static void Start(string level = "MainMenu")
	{
		System.Console.SetError(TextWriter.Null);
		Host.Start();
		if (level != "MainMenu") Engine.Load(level);
		Host.Run(1);
	}

	// The mission with the chosen plane, after its first frame.
	public static GameObject Mission(int plane = 0)
	{
		Start();
		PlayerPrefs.SetInt("USER_PLANE", plane);
		Engine.Load("Midway");
		Host.Run(1);
		return GameObject.FindGameObjectWithTag("PlayerColider");
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	public static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

	public static string Level => Application.loadedLevelName;

	public static int Count(string name) => Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);
}
