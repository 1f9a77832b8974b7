/*
 * Wraps Unity's Social API with static leaderboard and achievement ID tables. Start fills the
 * tables and signs the user in, so it must run before the static report methods, which index those
 * tables. The iOS store gets generated IDs and the other stores get fixed entries. The object is
 * kept across scene loads.
 */
using UnityEngine;

public class ChartManager : MonoBehaviour {
	
	private static string[] leaderID;
	private static string[] achieveID;
	private static System.Action<bool> cf;
	
	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	void Start() {

		// Four leaderboards and ten achievements, matching GV.num_leader and GV.num_achieve.
		leaderID = new string[4];
		if (GV.appstore == GV.STORE.ios) {
			for (int i=0; i<4; i++) {
				// For example, index 2 becomes "billionaire_blitz_leader_2".
				leaderID[i] = "billionaire_blitz_leader_"+i;
			}
		}
		else {
			leaderID[0] = "YOUR_LEADERBOARD_ID_0";
			leaderID[1] = "YOUR_LEADERBOARD_ID_1";
			leaderID[2] = "YOUR_LEADERBOARD_ID_2";
			leaderID[3] = "YOUR_LEADERBOARD_ID_3";
		}
		achieveID = new string[10];
		if (GV.appstore == GV.STORE.ios) {
			for (int i=0; i<10; i++) {
				achieveID[i] = "billionaire_blitz_achieve_"+i;
			}
		}
		else {
			achieveID[0] = "YOUR_ACHIEVEMENT_ID_0";
			achieveID[1] = "YOUR_ACHIEVEMENT_ID_1";
			achieveID[2] = "YOUR_ACHIEVEMENT_ID_2";
			achieveID[3] = "YOUR_ACHIEVEMENT_ID_3";
			achieveID[4] = "YOUR_ACHIEVEMENT_ID_4";
			achieveID[5] = "YOUR_ACHIEVEMENT_ID_5";
			achieveID[6] = "YOUR_ACHIEVEMENT_ID_6";
			achieveID[7] = "YOUR_ACHIEVEMENT_ID_7";
			achieveID[8] = "YOUR_ACHIEVEMENT_ID_8";
			achieveID[9] = "YOUR_ACHIEVEMENT_ID_9";
		}
		
		// authenticate user:
		Social.localUser.Authenticate ((bool success) => {
			if (success) {
				Debug.Log("Signin successful");
			}
			else {
				Debug.Log("Signin failed");
			}
		});
	}
	
	public static void unlock_achievement(int id) {
		// A progress of 100 marks the achievement complete. The id must be 0-9 or the array index
		// throws. The callback only logs the result.
		Social.ReportProgress (achieveID[id], 100.0f, (bool success) => {
			if (success) {
				Debug.Log("Achievement "+id+" unlocked successful");
			}
			else {
				Debug.Log("Failed to unlock Achievement "+id);
			}
		});
	}
	
	public static void update_leaderboard(int id, long score) {
		// The id must be 0-3 to index leaderID. The result is only logged and is not retried.
		Social.ReportScore(score, leaderID[id], (bool success) => {
			if (success) {
				Debug.Log("Posted to Leaderboard "+id+" successful");
			}
			else {
				Debug.Log("Failed to post to Leaderboard "+id);
			}
		});
	}
	
	/// <summary>
	/// Opens the platform's own achievements screen.
	/// </summary>
	public static void show_achievements() {
	    Social.ShowAchievementsUI();
	}
	
	public static void show_leaderboards() {
	    Social.ShowLeaderboardUI();
	}
}
