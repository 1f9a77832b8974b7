/*
 * Runs the board and the run's money. Start lays out an 8x8 hexagonal grid of tiles in static
 * arrays, sets the cash target and chain multipliers, and loads or resets the totals. Each frame
 * it advances the clock and adds investment income, ending the game once cash passes the target.
 * On mouse release, tiles collected in the static linked list are cashed in and removed. Each
 * column is then compacted downward and refilled with new tiles at the top.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayController : MonoBehaviour {
	public GameObject tile_prefab;
	public GameObject text_blast;
	public GameObject gameoverPanel;
	public GameObject tutorial;
	public static int num_rows = 8;
	public static int num_cols = 8;

	[HideInInspector]
	public static float t_size;
	[HideInInspector]
	public static float[] map_x;
	[HideInInspector]
	public static float[,] map_y;
	[HideInInspector]
	public static GameObject[,] tile;
	
	[HideInInspector]
	public static List<GameObject> linked;
	[HideInInspector]
	public static float tgt_cash;

	TextMesh cash_bar;
	TextMesh cash_bar_p;
	TextMesh time_bar;
	TextMesh rate_bar;
	float t_x_org;
	float t_y_org;
	float[] multiplier;
	float total_width = 10.8f;

	// Use this for initialization
	void Start () {
		AudioManager.music ("play");

		cash_bar = GameObject.Find ("Cash Bar").transform.Find("Text").gameObject.GetComponent<TextMesh>();
		cash_bar_p = GameObject.Find ("Cash Bar").transform.Find("Percent").gameObject.GetComponent<TextMesh>();
		time_bar = GameObject.Find ("Time Bar").transform.Find("Text").gameObject.GetComponent<TextMesh>();
		rate_bar = GameObject.Find ("Rate Bar").transform.Find("Text").gameObject.GetComponent<TextMesh>();

		// calc tile size
		t_size = total_width/(0.25f+0.75f*num_cols);
		t_x_org = -total_width*0.5f+t_size*0.5f;
		t_y_org = -total_width*0.475f;
		// calc tile position
		map_x = new float[num_cols];
		map_y = new float[num_cols, num_rows];
		for(int i=0; i<num_cols; i++) {
			map_x[i] = t_x_org + i*0.75f*t_size;
			for(int j=0; j<num_rows; j++) {
				// Rows are sqrt(3)/2 of a tile apart, and odd columns are shifted up by half a
				// row.
				map_y[i, j] = t_y_org + 0.8660254f*t_size*(j+0.5f*(i%2));
			}
		}

		// init tiles
		tile = new GameObject[num_cols, num_rows];
		for (int i=0; i<num_cols; i++) {
			for(int j=0; j<num_rows; j++) {
				tile[i,j] = Instantiate(tile_prefab) as GameObject;
				tile[i,j].GetComponent<Tile>().GetIndex(i,j);
			}
		}

    	linked = new List<GameObject>();

		// The target grows a thousandfold per level: 1e6 on level 0 and 1e9 on level 1.
		tgt_cash = Mathf.Pow(10, 6 + 3*GV.level);

		multiplier = new float[65];
		for (int i=3; i<=64; i++) {
			// A chain of 3 gets a multiplier of 1, rising tenfold about every 30.5 tiles to about
			// 100 at 64, the whole board. Indices 0 to 2 stay 0 and are never used.
			multiplier[i] = Mathf.Pow(10, 0.03279f*(i-3));
		}

		if (GV.load_game == 1) {
			GV.total_cash = EncryptedPlayerPrefs.GetFloat ("total_cash", 0f);
			GV.invest_rate = EncryptedPlayerPrefs.GetFloat ("invest_rate", 0f);
			GV.total_good_events = EncryptedPlayerPrefs.GetInt ("total_good_events", 0);
			GV.total_bad_events = EncryptedPlayerPrefs.GetInt ("total_bad_events", 0);
			GV.curr_time = EncryptedPlayerPrefs.GetFloat("curr_time", 14400f);
		} else {
			GV.total_cash = 0f;
			GV.invest_rate = 0f;
			GV.total_good_events = 0;
			GV.total_bad_events = 0;
			GV.curr_time = 0f;
		}

		GV.state = GV.STATE.play;

		if (GV.tutorial_on == 1) {
			Instantiate(tutorial);
		}
    }

	/// <summary>
	/// The clock only runs in play state, so the displayed time stops while paused or on the wheel.
	/// </summary>
	string timeString() {
		if (GV.state == GV.STATE.play) {
			GV.curr_time += Time.deltaTime;
		}
		return TimeFormat.format (Mathf.FloorToInt(GV.curr_time));
	}

	/// <summary>
	/// Cash never goes below zero. The method returns true when it ends the game, so the caller can
	/// stop that frame.
	/// </summary>
	public bool addFund(float new_fund) {
		GV.total_cash += new_fund;
		if (GV.total_cash < 0f) {
			GV.total_cash = 0f;
		}
		cash_bar.text = "$" + (long)GV.total_cash;
		// The percentage is truncated, so for example 999,999 of 1,000,000 shows 99%.
		cash_bar_p.text = (int)(100f*GV.total_cash/tgt_cash) + "%";

		if (GV.total_cash > tgt_cash) {
			GV.state = GV.STATE.gameover;
			Instantiate(gameoverPanel);
			return true;
		}
		return false;
	}


	// Update is called once per frame
	void Update () {
		if (GV.state == GV.STATE.gameover) {
			return;
		}

		time_bar.text = timeString ();
		rate_bar.text = MoneyFormat.format (GV.invest_rate) + "/sec";
		if(GV.state == GV.STATE.play && addFund(GV.invest_rate * Time.deltaTime)) {
			return;
		}

		if (Input.GetMouseButtonUp (0)) {
			// A two-tile chain is still cleared but pays 0; payment needs three or more tiles. For
			// example, 5 tiles pay tile_val*5*10^0.0656, about 5.82 times the tile value.
			if (linked.Count >= 2) {		// add fund
				int type = linked[0].GetComponent<Tile>().type;
				float new_fund = 0f;
				if(linked.Count >= 3) {
					new_fund = GV.tile_val[type] * linked.Count * multiplier[linked.Count];
				}
				addFund(new_fund);
				AudioManager.play("cash");

				GameObject newBlast = Instantiate (text_blast) as GameObject;
				newBlast.GetComponent<TextMesh> ().text = MoneyFormat.format (new_fund);
				// vanish
				foreach (GameObject each in linked) {
					Tile this_tile = each.GetComponent<Tile>();
					// Nulling the slots marks the gaps that the drop pass scans for.
					tile[this_tile.idx_i, this_tile.idx_j] = null;
					StartCoroutine(this_tile.Vanish());
				}
				linked.Clear();

				// drop and fill
				for (int i=0; i<num_cols; i++) {
					// Finds the lowest empty slot in the column; a column without one is skipped.
					int j=0;
					for (; j<num_rows; j++) {
						if(tile[i,j]==null) {
							break;
						}
					}
					if(j == num_rows) {
						continue;
					}
					// drop
					for (int k=j+1; k<num_rows; k++) {
						if(tile[i,k]!=null) {
							Tile this_tile = tile[i,k].GetComponent<Tile>();
							this_tile.idx_j = j;
							tile[i, j] = tile[i, k];
							tile[i, k] = null;
							StartCoroutine(this_tile.Drop());
							j++;
						}
					}
					// fill
					j = num_rows-1;
					while(j >= 0 && tile[i, j]==null) {
						tile[i,j] = Instantiate(tile_prefab) as GameObject;
						tile[i,j].GetComponent<Tile>().GetIndex(i,j);
						j--;
					}
				}
			} else {				// reset link
				// Releasing with fewer than two linked tiles restores them and hides their glow.
				resetLink();
			}
		}
	}

	void resetLink() {
		foreach (GameObject each in linked) {
			each.GetComponent<Tile> ().Restore();
			each.transform.Find("Glow").gameObject.SetActive(false);
		}
		linked.Clear();
	}

	void OnDestroy() {
		// Switches back to the main music only if the persistent audio object can still be found.
		if (GameObject.Find ("Audio Manager (Persistent)") != null) {
			AudioManager.music ("main");
		}
	}
}
