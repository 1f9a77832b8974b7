/*
 * Fills a three-page panel with leaderboard records and achievements read from GV, then slides
 * between the pages. Start writes texts into child TextMesh objects under Panel 0 (records), Panel
 * 1 and Panel 2 (one half of the achievements each), fading icons of unearned ones. NextPage and
 * PrevPage keep curr_page within 0 to last_page and start pan, which shifts this whole object one
 * page sideways; the inherited moving flag blocks page turns until a slide ends.
 */
using UnityEngine;
using System.Collections;

public class AchievePanelControl : PanelControl {
	

	/// <summary>
	/// Starts at 0; the pages are the children Panel 0 to Panel 2, so last_page must equal the
	/// highest panel number.
	/// </summary>
	private int curr_page;
	private int last_page = 2;

	private int num_leader;
	private string[] leader_heading;
	private string[] leader_detail;

	private int num_achieve;
	private string[] achieve_heading;
	private string[] achieve_detail;


	// Use this for initialization
	void Start () {
		// The fixed assignments below write indices 0 to 3 and 0 to 9, so GV must supply at least
		// those counts.
		num_leader = GV.num_leader;
		num_achieve = GV.num_achieve;
		leader_heading = new string[num_leader];
		leader_detail = new string[num_leader];

		achieve_heading = new string[num_achieve];
		achieve_detail = new string[num_achieve];

		leader_heading[0] = "Million Dollar Record";
		leader_heading[1] = "Billion Dollar Record";
		leader_heading[2] = "Trillion Dollar Record";
		leader_heading[3] = "Quadrillion Dollar Record";

		for(int i=0; i<num_leader; i++){
			// A stored best time of -1 marks a record not yet set.
			if(GV.best_time[i] == -1){
				leader_detail[i] = "No Record";
			} else {
				leader_detail[i] = TimeFormat.format( GV.best_time[i] );
			}
		}

		achieve_heading[0] = "First Million";
		achieve_heading[1] = "First Billion";
		achieve_heading[2] = "First Trillion";
		achieve_heading[3] = "First Quadrillion";
		achieve_heading[4] = "Millionaire Express";
		achieve_heading[5] = "Billionaire Express";
		achieve_heading[6] = "Trillionaire Express";
		achieve_heading[7] = "Quadrillionaire Express";
		achieve_heading[8] = "Miraculous Fortunes";
		achieve_heading[9] = "Midas Touch";

		achieve_detail[0] = "Make the first million";
		achieve_detail[1] = "Make the first billion";
		achieve_detail[2] = "Make the first trillion";
		achieve_detail[3] = "Make the first quadrillion";
		achieve_detail[4] = "Make a million in 80 mins";
		achieve_detail[5] = "Make a billion in 120 mins";
		achieve_detail[6] = "Make a trillion in 160 mins";
		achieve_detail[7] = "Make a quadrillion in 200 mins";
		achieve_detail[8] = "Never touch bad events";
		achieve_detail[9] = "Touch 10 good events";

		Transform panel = this.transform.Find("Panel 0");
		for(int i=0; i<num_leader; i++){
			panel.Find("Leader H"+i).GetComponent<TextMesh>().text = leader_heading[i];
			panel.Find("Leader H"+i).Find("Detail").GetComponent<TextMesh>().text = leader_detail[i];
		}
		panel = this.transform.Find("Panel 1");
		// Integer halving splits the list across two pages: with 10 entries Panel 1 shows 0 to 4
		// and Panel 2 shows 5 to 9, both under child names Achieve H0 to H4.
		for(int i=0; i<num_achieve/2; i++){
			panel.Find("Achieve H"+i).GetComponent<TextMesh>().text = achieve_heading[i];
			panel.Find("Achieve H"+i).Find("Detail").GetComponent<TextMesh>().text = achieve_detail[i];
			if(GV.achieved[i]==0){
				// Lowers the icon alpha by 0.75, e.g. from 1 to 0.25.
				panel.Find("Achieve H"+i).Find("Icon").GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.75f);
			}
		}
		panel = this.transform.Find("Panel 2");
		for(int i=0; i<num_achieve/2; i++){
			int real_index = i + num_achieve/2;
			panel.Find("Achieve H"+i).GetComponent<TextMesh>().text = achieve_heading[real_index];
			panel.Find("Achieve H"+i).Find("Detail").GetComponent<TextMesh>().text = achieve_detail[real_index];
			if(GV.achieved[real_index]==0){
				panel.Find("Achieve H"+i).Find("Icon").GetComponent<SpriteRenderer>().color -= new Color(0,0,0,0.75f);
			}
		}
	}



	public override void NextPage(){
		if(moving){ return; }
		if(curr_page == last_page){ return; }
		curr_page ++;
		StartCoroutine( pan( -1 ) );
	}


	public override void PrevPage(){
		if(moving){ return; }
		if(curr_page == 0){ return; }
		curr_page --;
		StartCoroutine( pan( 1 ) );
	}


	/// <summary>
	/// Moves by dir times 14.4 units in ten steps of 1.44, waiting at least 0.01 s each; every step
	/// lerps from the start position, so the end lands exactly on the target.
	/// </summary>
	IEnumerator pan(int dir){
		moving = true;

		Vector3 orgpos = this.transform.position;
		Vector3 newpos = orgpos + new Vector3(dir*14.4f,0,0);

		for(int i=1; i<=10; i++){
			this.transform.position = Vector3.Lerp( orgpos, newpos, i/10.0f);
			yield return new WaitForSeconds(0.01f);
		}

		moving = false;
	}
	
}
