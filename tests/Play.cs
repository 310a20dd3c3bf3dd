using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new run of the game from the example's start, with its own PlayerPrefs folder (or a given one: a restart).
public static class Play
{
	static StringWriter output = new StringWriter();

	public static string Start()
	{
		// A fresh folder means an empty PlayerPrefs, since the stub reloads whenever the path
		// changes.
		return Start(Path.Combine(Path.GetTempPath(), "fps-tests", Guid.NewGuid().ToString("N")));
	}

	public static string Start(string dataPath)
	{
		Application.persistentDataPath = dataPath;
		Engine.Reset();
		// A fixed seed makes random-driven runs repeat.
		UnityEngine.Random.InitState(7);
		MenuFps1.bStarted = false;
		GameR.gameState = GameState.MENU;
		GameR.bSound = true;
		AudioSource.played.Clear();
		output = new StringWriter();
		Console.SetOut(output);
		Runner.Start();
		return dataPath;
	}

	// the game started again over a copy of the saved PlayerPrefs file
	public static void Restart()
	{
		string copy = Path.Combine(Path.GetTempPath(), "fps-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(copy);
		// This throws FileNotFoundException unless a Flush wrote the file. Copying leaves the
		// first run's file untouched.
		File.Copy(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), Path.Combine(copy, "PlayerPrefs.json"));
		Start(copy);
	}

	public static void Do(params string[] lines)
	{
		foreach (string line in lines) Runner.Do(line);
	}

	// what was logged since the last call
	public static string Log()
	{
		string s = output.ToString();
		// Clearing makes each call return only the output since the last one.
		output.GetStringBuilder().Clear();
		return s;
	}

	public static bool Shown(string name)
	{
		// This relies on Object's implicit bool conversion, which is false when Find gives null.
		return GameObject.Find(name);
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	public static int Heard(string clip)
	{
		return AudioSource.played.FindAll(delegate (string c) { return c == clip; }).Count;
	}
}
