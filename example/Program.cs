// The start: loads the menu scene, runs frames and reads typed lines (see README.md), printing after each
// line the game state, the shown screens, the coins, the shown labels and what was heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Runner
{
	/// <summary>
	/// Number of AudioSource.played entries that earlier reports already showed; Report lists only
	/// the sounds after it, then moves it to the end.
	/// </summary>
	static int heard;

	/// <summary>
	/// The scenes must be registered before LoadScene looks up menu by name. The one Frame then
	/// runs every new script's Start before the first report.
	/// </summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.LoadScene("menu");
		Engine.Frame();
	}

	/// <summary>
	/// The first word picks the action: wait, key, send, shoot, or else the name of an active
	/// UIButton to click. Every action but wait ends with one Frame, in which a queued key shows in
	/// Input.GetKeyUp.
	/// </summary>
	public static void Do(string line)
	{
		string[] w = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		if (w[0] == "wait")
		{
			// Run rounds seconds into frames of Time.deltaTime, so wait 1 runs 20 frames of 0.05
			// s.
			Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
			return;
		}
		if (w[0] == "key")
			Engine.KeyUp((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
		else if (w[0] == "send" && w.Length > 2)
		{
			GameObject go = GameObject.Find(w[1]);
			if (go) go.SendMessage(w[2], w.Length > 3 ? w[3] : null);
			else Console.WriteLine("no object " + w[1]);
		}
		else if (w[0] == "shoot")
		{
			GameObject gangster = Nearest();
			if (GameR.gameState != GameState.Play) Console.WriteLine("no shot: not in a round");
			else if (gangster) gangster.SendMessage("HitRole", w.Length > 1 && w[1] == "head");
			else Console.WriteLine("no gangster to shoot");
		}
		else
		{
			UIButton button = null;
			// If several active buttons share the name, the last one found is clicked.
			foreach (UIButton b in UnityEngine.Object.FindObjectsOfType<UIButton>())
				if (b.name == w[0]) button = b;
			if (button) button.SendMessage("OnClick");
			else Console.WriteLine("no active button " + w[0]);
		}
		Engine.Frame();
	}

	// the living gangster nearest the player
	static GameObject Nearest()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		GameObject nearest = null;
		// Only a strictly shorter distance replaces the pick, so a tie keeps the gangster found
		// first.
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("Gangsters"))
			if (!nearest || Vector3.Distance(g.transform.position, player.transform.position) < Vector3.Distance(nearest.transform.position, player.transform.position))
				nearest = g;
		return nearest;
	}

	public static string Report()
	{
		List<string> screens = new List<string>(), labels = new List<string>(), roles = new List<string>();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.name.EndsWith("Panel") || t.name.EndsWith("Tab")) screens.Add(t.name);
		foreach (UILabel l in UnityEngine.Object.FindObjectsOfType<UILabel>()) labels.Add(l.name + "=" + l.text);
		foreach (UISlider s in UnityEngine.Object.FindObjectsOfType<UISlider>()) labels.Add(s.name + "=" + s.value.ToString("0.00", CultureInfo.InvariantCulture));
		foreach (RoleI r in UnityEngine.Object.FindObjectsOfType<RoleI>()) roles.Add(r.roleState + "(" + r.blood + ")");
		string report = "state: " + GameR.gameState + " | screens: " + string.Join(",", screens);
		if (PlayerRManager.player != null) report += " | coins: " + PlayerRManager.player.coins;
		report += " | labels: " + string.Join(", ", labels);
		if (GameObject.FindGameObjectWithTag("Player")) report += " | blood: " + PlayerRManager.player.blood + " | gangsters: " + string.Join(",", roles);
		List<string> sounds = new List<string>();
		// Runs of the same clip merge into one entry: [hit, hit, nice] gives hit x2,nice. n is
		// reset to 0 at a run's end so that the loop's n++ starts the next run at 1.
		for (int i = heard, n = 1; i < AudioSource.played.Count; i++, n++)
			if (i + 1 == AudioSource.played.Count || AudioSource.played[i + 1] != AudioSource.played[i])
			{
				sounds.Add(AudioSource.played[i] + (n > 1 ? " x" + n : ""));
				n = 0;
			}
		if (sounds.Count > 0) report += " | heard: " + string.Join(",", sounds);
		heard = AudioSource.played.Count;
		return report;
	}

	public static void Main(string[] args)
	{
		Start();
		Console.WriteLine(Report());
		string line;
		// Stops at the end of input or once Application.Quit has set Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Do(line);
			Console.WriteLine(Report());
		}
	}
}
