/*
 * Runs the game headless. It reads --seed and --prefs, prepares Player, builds the code-made
 * scenes and loads Splash, then reads one command per line from standard input until input ends or
 * Do returns false. Each input command sets pointer, button or key state on Player and then
 * advances one or more fixed frames through Frame, which stops advancing once Player.quit is set.
 * Targets are found by name, by Parent/Child path, or as a board tile column,row from
 * PlayController.tile. Show turns the visible text, sprites, music state and board into plain
 * text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine's part for a running game: builds the screens (see Scenes), runs frames of 1/30 s and
/// takes the typed commands wait, tap, drag, swipe, key, show, screen and quit.
/// </summary>
public static class Program {
	const float Step = 1 / 30f;

	public static void Main(string[] args) {
		int? seed = null;
		string prefs = null;
		// Arguments are read as flag and value pairs, so unknown flags and a trailing unpaired
		// argument are skipped; int.Parse throws on a seed that is not a number.
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--seed") seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
			else if (args[i] == "--prefs") prefs = args[i + 1];
		}
		Start(seed, prefs);
		string line;
		while ((line = Console.ReadLine()) != null && Do(line)) {
		}
	}

	/// <summary>
	/// Player is reset and its prefs are set before the seed, and the seed is set before Splash is
	/// loaded. Everything built from then on draws from the seeded generator.
	/// </summary>
	public static void Start(int? seed, string prefs) {
		Player.Reset();
		Player.Prefs(prefs);
		if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
		Scenes.Register();
		Player.Load("Splash");
	}

	/// <summary>Carries out one typed command; false once the program is to end.</summary>
	public static bool Do(string line) {
		var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// The text after the first word keeps its inner spaces, so "tap Title Text" gives "Title
		// Text" as one name.
		var rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
			case "quit":
				return false;
			case "wait":
				float seconds;
				// When the time does not parse, the switch breaks and falls to the unknown-command
				// message.
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) break;
				// The time becomes a whole number of frames, for example wait 0.5 gives 0.5 /
				// (1/30) = 15 frames; a zero or negative time runs none.
				for (int i = 0; i < (int)Math.Round(seconds / Step); i++) Frame();
				// The command reports false once a frame has set quit, and that ends the loop in
				// Main.
				return !Player.quit;
			case "tap":
				var target = Find(rest);
				return target == null ? NotFound(rest) : Press(target);
			case "drag":
				return Drag(words);
			case "swipe":
				if (rest != "left" && rest != "right") break;
				// Swipe left gives side -0.3, so the button goes down at 0.8 of the width and
				// comes up at 0.2 (864 then 216 on a 1080-wide screen), with a frame after each
				// step; swipe right is the reverse.
				float side = rest == "left" ? -0.3f : 0.3f;
				Player.Point(null, new Vector3(Screen.width * (0.5f - side), Screen.height / 2f, 0));
				Player.Button(true);
				Frame();
				Player.Point(null, new Vector3(Screen.width * (0.5f + side), Screen.height / 2f, 0));
				Player.Button(false);
				Frame();
				return !Player.quit;
			case "key":
				if (rest != "escape" && rest != "backspace") break;
				Player.Key(rest == "escape" ? KeyCode.Escape : KeyCode.Backspace);
				Frame();
				return !Player.quit;
			case "show":
				Console.Write(Show());
				return true;
			case "screen":
				int width, height;
				// The command needs exactly two integers after "screen"; anything else falls to
				// the unknown-command message.
				if (words.Length != 3 || !int.TryParse(words[1], out width) || !int.TryParse(words[2], out height)) break;
				Player.ScreenSize(width, height);
				return true;
		}
		// This line is reached by every break on bad arguments and by any unknown first word.
		Console.WriteLine("unknown command: " + line.Trim());
		return true;
	}

	static void Frame() {
		// Once quit is set, further frames are skipped, so nothing runs after the game has asked
		// to end.
		if (!Player.quit) Player.Frame(Step);
	}

	static bool NotFound(string name) {
		Console.WriteLine("not on the screen: " + name);
		return true;
	}

	/// <summary>An object by name, or by a path Parent/Child, among the live active objects.</summary>
	public static GameObject Find(string name) {
		// The first part is looked up globally and each later part as a direct child, for example
		// "Cash Bar/Text". A missing step, or an inactive final object, gives null.
		var parts = name.Split('/');
		var go = GameObject.Find(parts[0]);
		for (int i = 1; go != null && i < parts.Length; i++) {
			var child = go.transform.Find(parts[i]);
			go = child == null ? null : child.gameObject;
		}
		return go != null && go.activeInHierarchy ? go : null;
	}

	/// <summary>An item C,R is the board tile in column C, row R; other items are names, which may hold spaces.</summary>
	static bool Drag(string[] words) {
		var items = new List<GameObject>();
		for (int i = 1; i < words.Length; i++) {
			var item = Tile(words[i]);
			// Words that are not a tile are joined into the shortest run that names a live object,
			// and i jumps to the end of that run. In "drag 0,0 Title Text", "Title" alone fails
			// and "Title Text" is found.
			for (int j = i; item == null && j < words.Length; j++) {
				item = Find(string.Join(" ", words, i, j - i + 1));
				if (item != null) i = j;
			}
			// When no run matches, the whole remainder is reported as not found and nothing is
			// pressed.
			if (item == null) return NotFound(string.Join(" ", words, i, words.Length - i));
			items.Add(item);
		}
		return items.Count == 0 ? NotFound("") : Press(items.ToArray());
	}

	/// <summary>Button down on the first item, one frame over each next one with it held, then up.</summary>
	static bool Press(params GameObject[] items) {
		// Each item is pointed at with the button held for one frame. The release comes on the
		// last item, then the pointer is cleared, so a tap is a down frame followed by an up
		// frame.
		for (int i = 0; i < items.Length; i++) {
			Player.Point(items[i], Vector3.zero);
			Player.Button(true);
			Frame();
		}
		Player.Button(false);
		Frame();
		Player.Point(null, Vector3.zero);
		return !Player.quit;
	}

	static GameObject Tile(string item) {
		var cr = item.Split(',');
		int c, r;
		// Anything that is not two integers separated by a comma returns null, so Drag goes on to
		// treat the word as a name.
		if (cr.Length != 2 || !int.TryParse(cr[0], out c) || !int.TryParse(cr[1], out r)) return null;
		var board = PlayController.tile;
		// The board is indexed [column, row]; an index out of range, a missing board or an
		// inactive tile gives null.
		if (board == null || c < 0 || r < 0 || c >= board.GetLength(0) || r >= board.GetLength(1)) return null;
		return board[c, r] != null && board[c, r].activeInHierarchy ? board[c, r] : null;
	}

	/// <summary>What the screen shows: each live active object in the camera's view with a text or a sprite, and the board.</summary>
	public static string Show() {
		var text = new StringBuilder();
		text.Append("scene: " + Application.loadedLevelName + "\n");
		var audio = GameObject.Find("Audio Manager (Persistent)");
		var clip = audio == null ? null : audio.GetComponent<AudioSource>().clip;
		text.Append("music: " + (clip == null ? "none" : clip.name) + (AudioListener.pause ? " paused" : "") + "\n");
		var camera = Camera.main;
		var view = camera.transform.position;
		// The half-width comes from the screen's aspect: a size of 5 on 1080 by 1920 gives 5 *
		// 1080 / 1920 = 2.8125.
		float halfHeight = camera.orthographicSize, halfWidth = halfHeight * Screen.width / Screen.height;
		text.Append("camera: " + Number(view.x) + " size " + Number(halfHeight) + "\n");
		foreach (var go in Player.Objects()) {
			var at = go.transform.position;
			// Tiles and their children are skipped here because the board is printed on its own
			// below; objects outside the camera rectangle are skipped too.
			if (OnBoard(go.transform) || Math.Abs(at.x - view.x) > halfWidth || Math.Abs(at.y - view.y) > halfHeight) continue;
			var tm = go.GetComponent<TextMesh>();
			var ren = go.GetComponent<SpriteRenderer>();
			if (tm != null) {
				text.Append(Path(go) + ": " + tm.text.Replace("\n", "\\n") + "\n");
			} else if (ren != null) {
				text.Append(Path(go) + ": [" + (ren.sprite == null ? "" : ren.sprite.name) + "]");
				// The sprite's alpha and its material's alpha are multiplied. The value is printed
				// only when it rounds below 1, so 0.996 is left out.
				float alpha = ren.color.a * ren.material.color.a;
				if (Math.Round(alpha, 2) < 1) text.Append(" a=" + Number(alpha));
				text.Append("\n");
			}
		}
		var board = PlayController.tile;
		if (Application.loadedLevelName == "Play" && board != null) {
			text.Append("board:\n");
			// Rows are printed from the highest index down, so row 0 is the last line. An empty
			// cell prints ".", and a tile prints its type, followed by ":" and its Text label when
			// that label is not empty.
			for (int r = board.GetLength(1) - 1; r >= 0; r--) {
				var row = new List<string>();
				for (int c = 0; c < board.GetLength(0); c++) {
					var tile = board[c, r] == null ? null : board[c, r].GetComponent<Tile>();
					if (tile == null) {
						row.Add(".");
						continue;
					}
					var label = tile.transform.Find("Text").GetComponent<TextMesh>().text;
					row.Add(tile.type + (label == "" ? "" : ":" + label));
				}
				text.Append(string.Join(" ", row) + "\n");
			}
		}
		return text.ToString();
	}

	/// <summary>
	/// Numbers use up to two decimals in the invariant culture: 2.8125 prints as "2.81" and 5 as
	/// "5".
	/// </summary>
	static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

	/// <summary>
	/// This walks up the parents, so a child of a tile counts as on the board.
	/// </summary>
	static bool OnBoard(Transform t) {
		for (; t != null; t = t.parent) {
			if (t.GetComponent<Tile>() != null) return true;
		}
		return false;
	}

	/// <summary>
	/// The path is built from the root down as "Parent/Child", the form Find accepts.
	/// </summary>
	static string Path(GameObject go) {
		var path = go.name;
		for (var t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
		return path;
	}
}
