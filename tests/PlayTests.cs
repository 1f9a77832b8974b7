/*
 * xUnit tests that drive the game through Session. Each test starts the program on a fresh prefs
 * file and reaches the play scene, either through the menus (ToPlay) or by loading a stored run
 * (Load). It then acts through typed commands, or through Player calls for finer pointer control.
 * Results are checked against the printed scene dump and the static PlayController board, GV
 * fields and EncryptedPlayerPrefs. Paint and Over index PlayController.tile, so they only work
 * after Start has built the board.
 */
using UnityEngine;
using Xunit;

public class PlayTests {
	/// <summary>
	/// Points at one board tile, holds the button down and advances one 1/30 s frame, so the game
	/// handles the pointer being over that tile while pressed.
	/// </summary>
	static void Over(int column, int row) {
		Player.Point(PlayController.tile[column, row], Vector3.zero);
		Player.Button(true);
		Player.Frame(1 / 30f);
	}

	/// <summary>
	/// Counts whitespace-separated entries in a board dump; a full board prints 8 lines of 8
	/// entries, giving 64.
	/// </summary>
	static int Count(string board) {
		return board.Split(new[] { ' ', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Length;
	}

	[Fact]
	public void BoardChainsSameColouredTilesAndPaysOnRelease() {
		using (var s = new Session()) {
			s.Store("tutorial_on", 0);
			s.Start(Session.ToPlay);
			var shown = s.Do("show");
			// 7 is the length of "board:\n", so the substring starts at the first board row.
			var board = shown.Substring(shown.IndexOf("board:\n") + 7);
			Assert.Equal(8, board.Trim().Split('\n').Length);
			Assert.Equal(64, Count(board));
			// Arguments after the type are column,row pairs, so this colours (0,0), (0,1) and
			// (0,2) with type 3.
			Session.Paint(3, 0, 0, 0, 1, 0, 2);
			shown = s.Do("drag 0,0 0,1 0,2", "show");
			// The three-tile chain pays $3000, shown both in the blast text and in the cash bar.
			Assert.Contains("Text Blast(Clone): $3000", shown);
			Assert.Contains("Cash Bar/Text: $3000\n", shown);
			Assert.Contains("Cash Bar/Percent: 0%", shown);
			Assert.Contains("Rate Bar/Text: 0c/sec", shown);
			// Only the seconds digit may vary, so play time must still be under ten seconds.
			Assert.Matches(@"Time Bar/Text: 00:00:0\d\n", shown);
			// After 4 seconds the cleared tiles have been replaced, the board counts 64 again, and
			// no falling Tile clones remain.
			shown = s.Do("wait 4", "show");
			Assert.Equal(64, Count(shown.Substring(shown.IndexOf("board:\n") + 7)));
			Assert.DoesNotContain("Tile(Clone)", shown);
		}
	}

	[Fact]
	public void ChainGrowsOnlyToSameColouredNeighboursOnEvenAndOddColumnsAndDraggingBackCutsIt() {
		using (var s = new Session()) {
			s.Store("tutorial_on", 0);
			s.Start(Session.ToPlay);
			// Every tile gets type 1 and only (0,5) gets type 2, so the chain can be stopped by
			// colour at exactly one place.
			for (int c = 0; c < 8; c++) {
				for (int r = 0; r < 8; r++) Session.Paint(1, c, r);
			}
			Session.Paint(2, 0, 5);
			s.Do("wait 1");
			// From (2,3), tile (1,4) does not join but (1,3) does. From (1,3), tile (0,2) does not
			// join but (0,4) does. (0,5) is refused for its colour.
			Over(2, 3);
			Over(1, 4);
			Assert.Single(PlayController.linked);
			Over(1, 3);
			Over(0, 2);
			Assert.Equal(2, PlayController.linked.Count);
			Over(0, 4);
			Over(0, 5);
			Assert.Equal(3, PlayController.linked.Count);
			var tile = PlayController.tile[0, 4];
			// A linked tile shrinks to 80% of its max_scale and shows its Glow child.
			Assert.Equal(0.8f * tile.GetComponent<Tile>().max_scale.x, tile.transform.localScale.x, 4);
			Assert.True(tile.transform.Find("Glow").gameObject.activeSelf);
			// Going back over the first tile cuts the chain to that one tile and restores the cut
			// tile's scale and glow.
			Over(2, 3);
			Assert.Single(PlayController.linked);
			Assert.False(tile.transform.Find("Glow").gameObject.activeSelf);
			Assert.Equal(tile.GetComponent<Tile>().max_scale.x, tile.transform.localScale.x, 4);
			// Releasing a chain of one pays nothing and empties the chain.
			Player.Button(false);
			s.Do("wait 0.1");
			Assert.Empty(PlayController.linked);
			Assert.Equal(0f, GV.total_cash);
		}
	}

	[Fact]
	public void ChainOfTwoPaysNothingAndLongerChainsPayValueTimesLengthTimesMultiplier() {
		using (var s = new Session()) {
			s.Store("tutorial_on", 0);
			s.Start(Session.ToPlay);
			// A chain of only two tiles, of type 4.
			Session.Paint(4, 0, 0, 0, 1);
			var first = PlayController.tile[0, 0];
			Assert.Contains("Text Blast(Clone): 0c", s.Do("drag 0,0 0,1", "show"));
			Assert.Equal(0f, GV.total_cash);
			// The two tiles are still cleared and replaced even though the chain paid nothing.
			Assert.NotSame(first, PlayController.tile[0, 0]);
			s.Do("wait 1");
			Session.Paint(2, 2, 0, 2, 1, 2, 2, 2, 3, 2, 4);
			s.Do("drag 2,0 2,1 2,2 2,3 2,4");
			// Five type 2 tiles: 1000 × 5 × 10^(0.03279 × 2) ≈ 5000 × 1.163, about 5815, checked
			// to zero decimals.
			Assert.Equal(1000f * 5 * (float)System.Math.Pow(10, 0.03279 * 2), GV.total_cash, 0);
		}
	}

	[Fact]
	public void ColumnsDropAndRefillSoTheBoardIsFullAgain() {
		using (var s = new Session()) {
			s.Store("tutorial_on", 0);
			s.Start(Session.ToPlay);
			// Clears (5,1) to (5,3), so the tile at (5,6) must fall three rows into (5,3).
			Session.Paint(0, 5, 1, 5, 2, 5, 3);
			var above = PlayController.tile[5, 6];
			s.Do("drag 5,1 5,2 5,3", "wait 2");
			Assert.Same(above, PlayController.tile[5, 3]);
			Assert.Equal(PlayController.map_y[5, 3], above.transform.position.y, 4);
			// After refilling, every tile's idx_j equals its row and it sits at map_y for its
			// cell.
			for (int c = 0; c < 8; c++) {
				for (int r = 0; r < 8; r++) {
					var tile = PlayController.tile[c, r].GetComponent<Tile>();
					Assert.Equal(r, tile.idx_j);
					Assert.Equal(PlayController.map_y[c, r], tile.transform.position.y, 4);
				}
			}
		}
	}

	[Fact]
	public void GameOverShowsTimesStoresRecordsPostsTheScoreErasesTheSaveAndExitsToLevel() {
		using (var s = new Session()) {
			// 600 seconds prints as 00:10:00; within 0.2 s of loading, this run reaches the
			// game-over panel.
			s.StoreRun(999000f, 100000f, 600f);
			s.Start(Session.Load);
			var shown = s.Do("wait 0.2", "show");
			Assert.Contains("Gameover Panel(Clone)/Current Time: 00:10:00", shown);
			Assert.Contains("Gameover Panel(Clone)/Best Time: 00:10:00", shown);
			// Game over records the best time, done_level and achievement 0, and clears load_game
			// so the run cannot be loaded again.
			Assert.Equal(600, EncryptedPlayerPrefs.GetInt("best_time_0", -1));
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("done_level", -1));
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("achieved_0", 0));
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("load_game", 1));
			// The dump's first line is "scene: <name>"; Substring(7) drops "scene: ".
			Assert.Equal("Level", s.Do("tap Gameover Panel(Clone)/Exit", "wait 0.6", "show").Split('\n')[0].Substring(7));
			Assert.Contains("YOUR_LEADERBOARD_ID_0 600", s.Do("key escape", "tap Leaderboards"));
			Assert.Contains("YOUR_ACHIEVEMENT_ID_4 100%", s.Do("tap Achievements"));
		}
	}

	[Fact]
	public void BestTimeIsKeptOnlyWhenFasterAndAchievementsFollowTheirThresholds() {
		using (var s = new Session()) {
			// The stored best of 500 s is faster than 600 s, so it is kept and shows as 00:08:20.
			s.Store("best_time_0", 500);
			// 10 good and 0 bad events with a 600 s time unlock achievements 0, 4, 8 and 9.
			s.StoreRun(999000f, 100000f, 600f, 10, 0);
			s.Start(Session.Load);
			s.Do("wait 0.2");
			Assert.Equal(500, EncryptedPlayerPrefs.GetInt("best_time_0", -1));
			Assert.Equal("00:08:20", Session.Text("Gameover Panel(Clone)/Best Time"));
			foreach (var id in new[] { 0, 4, 8, 9 }) Assert.Equal(1, EncryptedPlayerPrefs.GetInt("achieved_" + id, 0));
		}
		using (var s = new Session()) {
			s.Store("best_time_0", 6000);
			// A 4800 s time replaces the slower 6000 s best, but 9 good events, 1 bad event and
			// this time leave achievements 4, 8 and 9 unset.
			s.StoreRun(999000f, 100000f, 4800f, 9, 1);
			s.Start(Session.Load);
			s.Do("wait 0.2");
			Assert.Equal(4800, EncryptedPlayerPrefs.GetInt("best_time_0", -1));
			foreach (var id in new[] { 4, 8, 9 }) Assert.Equal(0, EncryptedPlayerPrefs.GetInt("achieved_" + id, 0));
		}
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeRestartSaveAndExit() {
		using (var s = new Session()) {
			s.StoreRun(5000f, 10f, 60f);
			s.Start(Session.Load);
			// While paused, timeScale is 0, so a one-second wait leaves the clock at 00:01:00.
			var shown = s.Do("key escape", "wait 1", "show");
			Assert.Contains("Pause Panel(Clone)/Paused Text: Paused", shown);
			Assert.Contains("Time Bar/Text: 00:01:00", shown);
			Assert.Equal(0f, Time.timeScale);
			shown = s.Do("tap Pause Panel(Clone)/Save", "wait 1", "show");
			Assert.Contains("Pause Panel(Clone)/Paused Text: Saved", shown);
			Assert.Contains("Time Bar/Text: 00:01:00", shown);
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("load_game", 0));
			// After resuming, 1.5 s of waiting moves the clock by one whole second.
			shown = s.Do("tap Pause Panel(Clone)/Resume", "wait 1.5", "show");
			Assert.DoesNotContain("Pause Panel", shown);
			Assert.Contains("Time Bar/Text: 00:01:01", shown);
			shown = s.Do("tap Pause", "wait 0.1", "tap Pause Panel(Clone)/Restart", "wait 0.5", "show");
			Assert.Contains("Cash Bar/Text: $0\n", shown);
			Assert.Contains("Time Bar/Text: 00:00:00", shown);
			// Set by hand so that Exit can be seen writing the current cash to prefs.
			GV.total_cash = 4000f;
			shown = s.Do("key escape", "wait 0.1", "tap Pause Panel(Clone)/Exit", "wait 0.6", "show");
			Assert.StartsWith("scene: Level", shown);
			Assert.Equal(4000f, EncryptedPlayerPrefs.GetFloat("total_cash", 0f));
		}
	}

	[Fact]
	public void PauseIsRefusedWhileTheTutorialIsOn() {
		using (var s = new Session()) {
			// No tutorial_on is stored here, so the tutorial is on; the escape key and the Pause
			// button are both ignored.
			s.Start(Session.ToPlay);
			var shown = s.Do("key escape", "tap Pause", "wait 0.5", "show");
			Assert.DoesNotContain("Pause Panel", shown);
			Assert.Equal(GV.STATE.play, GV.state);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void SavedRunIsLoadedInTheNextStartAndAnErasedSaveShowsTheWarning() {
		using (var s = new Session()) {
			s.Store("tutorial_on", 0);
			// On a fresh prefs file, no Load marker is shown.
			Assert.DoesNotContain("Load: [load]", s.Start(Session.ToIntro) + s.Do("show"));
			GV.total_cash = 0;
			s.Do("tap Play", "wait 0.5", "tap Level 0", "wait 0.6");
			GV.total_cash = 7000f;
			GV.invest_rate = 20f;
			GV.total_good_events = 2;
			GV.total_bad_events = 1;
			// Three seconds of play are saved, so the loaded clock reads 00:00:03.
			s.Do("wait 3", "key escape", "wait 0.1", "tap Pause Panel(Clone)/Save", "tap Pause Panel(Clone)/Exit", "wait 0.6");

			Assert.Contains("Load: [load]", s.Start(Session.ToIntro) + s.Do("show"));
			var shown = s.Do("tap Load", "wait 0.6", "show");
			Assert.Contains("scene: Play", shown);
			Assert.Contains("Cash Bar/Text: $7", shown);
			Assert.Contains("Rate Bar/Text: $20/sec", shown);
			Assert.Contains("Time Bar/Text: 00:00:03", shown);
			Assert.Equal(2, GV.total_good_events);
			Assert.Equal(1, GV.total_bad_events);

			s.Start(Session.ToIntro);
			// With load_game cleared, Load shows a warning mask; a tap made right away does not
			// close it, but one after 0.5 s does.
			EncryptedPlayerPrefs.SetInt("load_game", 0);
			Assert.Contains("Black Mask(Clone)/Warning: Save Game Not Found", s.Do("tap Load", "wait 0.1", "show"));
			s.Do("tap Black Mask(Clone)");
			Assert.Contains("Black Mask(Clone)", s.Do("show"));
			s.Do("wait 0.5", "tap Black Mask(Clone)");
			Assert.DoesNotContain("Black Mask", s.Do("show"));
		}
	}

	[Fact]
	public void TutorialShowsThreePagesThatLeaveOnATapThenTurnsItselfOff() {
		using (var s = new Session()) {
			s.Start(Session.ToPlay);
			// "a=0." appears while a page fades in; a bare "]\n" means it is fully shown.
			Assert.Contains("Tutorial(Clone): [tutorial 0] a=0.", s.Do("show"));
			Assert.Contains("Tutorial(Clone): [tutorial 0]\n", s.Do("wait 2", "show"));
			Assert.Contains("Tutorial(Clone): [tutorial 0] a=0.", s.Do("tap Tutorial(Clone)", "wait 0.1", "show"));
			Assert.Contains("Tutorial(Clone): [tutorial 1]\n", s.Do("wait 6", "show"));
			Assert.Contains("Tutorial(Clone): [tutorial 2]\n", s.Do("tap Tutorial(Clone)", "wait 1.5", "show"));
			// tutorial_on stays 1 in prefs until the last page is dismissed.
			Assert.Equal(1, EncryptedPlayerPrefs.GetInt("tutorial_on", 1));
			Assert.DoesNotContain("Tutorial", s.Do("tap Tutorial(Clone)", "wait 1", "show"));
			Assert.Equal(0, GV.tutorial_on);
			Assert.Equal(0, EncryptedPlayerPrefs.GetInt("tutorial_on", 1));
		}
	}
}
