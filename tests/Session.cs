using System;
using System.IO;
using UnityEngine;

/// <summary>Starts the example's program and gives it typed commands, as a user would.</summary>
public sealed class Session : IDisposable {
	public readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	public bool running;

	public static string[] ToIntro = { "wait 2.1", "tap Splash", "wait 0.5" };
	public static string[] ToPlay = { "wait 2.1", "tap Splash", "wait 0.5", "tap Play", "wait 0.5", "tap Level 0", "wait 0.6" };
	public static string[] Load = { "wait 2.1", "tap Splash", "wait 0.5", "tap Load", "wait 0.6" };

	/// <summary>A saved run of level 0 as GV.Save stores it, with the tutorial off.</summary>
	public void StoreRun(float cash, float rate, float time, int good = 0, int bad = 0) {
		Store("tutorial_on", 0);
		Store("load_game", 1);
		Store("level", 0);
		Store("total_cash", cash, true);
		Store("invest_rate", rate, true);
		Store("curr_time", time, true);
		Store("total_good_events", good);
		Store("total_bad_events", bad);
	}

	/// <summary>Gives board tiles a colour, so that a chain can be dragged.</summary>
	public static void Paint(int type, params int[] columnsAndRows) {
		for (int i = 0; i < columnsAndRows.Length; i += 2) {
			PlayController.tile[columnsAndRows[i], columnsAndRows[i + 1]].GetComponent<Tile>().type = type;
		}
	}

	/// <summary>Stores a value as the game does, before the program starts.</summary>
	public void Store(string key, float value, bool asFloat = false) {
		Player.Prefs(prefs);
		if (asFloat) EncryptedPlayerPrefs.SetFloat(key, value);
		else EncryptedPlayerPrefs.SetInt(key, (int)value);
	}

	/// <summary>A new start of the program on this session's prefs file; returns what it printed.</summary>
	public string Start(params string[] commands) {
		return Capture(() => {
			Program.Start(1, prefs);
			running = true;
		}) + Do(commands);
	}

	public string Do(params string[] commands) {
		return Capture(() => {
			foreach (var command in commands) {
				if (running) running = Program.Do(command);
			}
		});
	}

	static string Capture(Action action) {
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static string Text(string path) {
		return Find(path).GetComponent<TextMesh>().text;
	}

	public static GameObject Find(string path) { return Program.Find(path); }

	public void Dispose() { File.Delete(prefs); }
}
