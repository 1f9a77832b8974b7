/*
 * Global game state kept in static fields on an object that persists across scenes. Start reads
 * the preferences, the completed level, best times and achievements from EncryptedPlayerPrefs, and
 * sizes every array. Save writes the current run and sets the load flag. EraseSave only clears
 * that flag, so the stored values stay but LoadButton treats the save as absent.
 */
using UnityEngine;

public class GV : MonoBehaviour {

	public enum STORE {ios, google, amazon, webdemo};
	public enum STATE {paused, play, wheel, gameover};
	/// <summary>
	/// The webdemo store routes levels above demo_level to the demo landing scene and gives
	/// ChartManager the non-iOS IDs.
	/// </summary>
	public static STORE appstore = STORE.webdemo;
	public static STATE state = STATE.play;

	public static int load_game;					// game saved to disk
	
	public static int max_level = 3;				// max level that makes sense
	public static int done_level = -1;			// level last completed
	
	public static int sound_on;
	public static int tutorial_on;
	public static int demo_level;
	
	public static int num_achieve;
	public static int[] achieved;
	public static int num_leader;
	public static int[] best_time;
	
	// added for save
	public static int level;
	public static float total_cash;
	public static float invest_rate;
	public static float curr_time;
	
	public static int total_invest;
	public static int[] invest_grade;
	public static int total_upgrade;
	public static int[] upgrade_grade;
	
	public static int total_good_events;
	public static int total_bad_events;
	
	public static int num_tile_type;
	public static float[] tile_val;
	
	public static float turbo;
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	void Start () {
		
		tutorial_on = EncryptedPlayerPrefs.GetInt("tutorial_on", 1);
		sound_on = EncryptedPlayerPrefs.GetInt("sound_on", 1);
		// A stored value of 0 silences all audio from startup by pausing the global listener.
		if (sound_on == 0) AudioListener.pause = true;
		
		level = 0;
		load_game = 0;
		
		// These sizes match the ten achievement IDs and four leaderboard IDs in ChartManager.
		num_achieve = 10;
		achieved = new int[num_achieve];
		num_leader = 4;
		best_time = new int[num_leader];
		
		total_invest = 12;
		invest_grade = new int[total_invest];
		total_upgrade = 5;
		upgrade_grade = new int[total_upgrade];

		num_tile_type = 5;
		tile_val = new float[num_tile_type];
		
		// The default -1 means no level is completed, so only level 0 (done_level+1) is unlocked.
		done_level = EncryptedPlayerPrefs.GetInt("done_level", -1);
		for (int i=0; i<num_leader; i++) {
			// A value of -1 marks a leaderboard with no best time recorded yet.
			best_time[i] = EncryptedPlayerPrefs.GetInt("best_time_"+i, -1);
		}
		for (int i=0; i<num_achieve; i++) {
			achieved[i] = EncryptedPlayerPrefs.GetInt("achieved_"+i, 0);
		}
		
		turbo = 1000f;
	}
	
	public static void Save() {
		// The flag is written first so the load button appears on the next visit. Start must
		// already have sized invest_grade and upgrade_grade, or the loops below fail.
		load_game = 1;
		EncryptedPlayerPrefs.SetInt("load_game",load_game);
		EncryptedPlayerPrefs.SetInt("level",level);
		EncryptedPlayerPrefs.SetFloat("total_cash",total_cash);
		EncryptedPlayerPrefs.SetFloat("invest_rate",invest_rate);
		EncryptedPlayerPrefs.SetFloat("curr_time",curr_time);
		EncryptedPlayerPrefs.SetInt("total_good_events",total_good_events);
		EncryptedPlayerPrefs.SetInt("total_bad_events",total_bad_events);
		for (int i=0; i<total_invest; i++) {
			EncryptedPlayerPrefs.SetInt("invest_grade_"+i,invest_grade[i]);
		}
		for (int i=0; i<total_upgrade; i++) {
			EncryptedPlayerPrefs.SetInt("upgrade_grade_"+i,upgrade_grade[i]);
		}
	}
	
	public static void EraseSave() {
		load_game = 0;
		EncryptedPlayerPrefs.SetInt("load_game",load_game);
	}
}
