/*
 * Runs once when the game-over panel starts. It stores a new best time if this run was faster and
 * records the level as done. It then reports the time to the leaderboard and unlocks achievements.
 * Finally it erases the saved run, recenters the camera and plays the celebration sounds.
 */
using UnityEngine;

public class Gameover : MonoBehaviour {
	/// <summary>
	/// Per-level limits in minutes, compared against seconds after multiplying by 60.
	/// </summary>
	int[] time_thres = new int[] {80, 120, 160, 200};

	void Start () {
		// save time
		int best_time = GV.best_time[GV.level];
		int curr_time = Mathf.FloorToInt(GV.curr_time);
		// A stored best of -1 means the level has no recorded time yet.
		if (best_time == -1 || best_time > curr_time) {
			GV.best_time [GV.level] = curr_time;
			best_time = curr_time;
			EncryptedPlayerPrefs.SetInt("best_time_" + GV.level, best_time);
		}
		transform.Find("Current Time").gameObject.GetComponent<TextMesh>().text = TimeFormat.format(curr_time);
		transform.Find("Best Time").gameObject.GetComponent<TextMesh>().text = TimeFormat.format(best_time);

		// save level
		if (GV.level > GV.done_level) {
			GV.done_level = GV.level;
			EncryptedPlayerPrefs.SetInt ("done_level", GV.level);
		}

		// update leaderboard
		ChartManager.update_leaderboard (GV.level, curr_time);

		// unlock achievements
		unlock_achieve (GV.level);
		// For example, finishing level 0 in under 80*60 = 4800 s unlocks achievement 4.
		if(GV.curr_time < time_thres[GV.level]*60) {
			unlock_achieve (GV.level + 4);
		}
		if (GV.total_bad_events == 0) {
			unlock_achieve(8);
		}
		if (GV.total_good_events >= 10) {
			unlock_achieve(9);
		}

		GV.EraseSave ();
		Camera.main.transform.position = new Vector3 (0f, 0f, -10f);
		AudioManager.play ("cheer");
		AudioManager.play ("jackpot");
	}

	void unlock_achieve(int id) {
		// Unlocks happen once; the flag stops the stored value and leaderboard call from
		// repeating.
		if (GV.achieved [id] == 0) {
			GV.achieved [id] = 1;
			EncryptedPlayerPrefs.SetInt ("achieved_" + id, 1);
			ChartManager.unlock_achievement (id);
		}
	}
}
