/*
 * Paged level menu. Each page move shifts every button tagged "level menu" by the number of
 * buttons. The shift waits rate*10, the length of the panel's slide-out, so the new levels appear
 * while the panel comes back.
 */
using UnityEngine;
using System.Collections;
 
public class LevelPanelControl : PanelControl
{
	private GameObject[] level_menu; 
	
	private int last_page;
	private int curr_page;

	// Use this for initialization
	void Start () {
		level_menu = GameObject.FindGameObjectsWithTag("level menu");
		// Integer division: max_level 3 with 4 buttons gives last_page 0, so paging forward is
		// blocked. With 2 buttons it gives 1.
		last_page = GV.max_level/level_menu.Length;
	}
	
	public override void NextPage() {
		if (moving) return;
		// The page bounds are checked before curr_page changes, so the count never leaves
		// 0..last_page.
		if (curr_page == last_page) return;
		curr_page += 1;
		StartCoroutine(UpdateLevelMenus(level_menu.Length));
		base.NextPage();
	}
	
	public override void PrevPage() {
		if (moving) return;
		if (curr_page == 0) return;
		curr_page -= 1;
		StartCoroutine(UpdateLevelMenus(-level_menu.Length));
		base.PrevPage();
	}
	
	private IEnumerator UpdateLevelMenus(int inc) {
		yield return new WaitForSeconds(rate*10f);
		for (int i=0; i<level_menu.Length; i++) {
			level_menu[i].GetComponent<LevelMenuControl>().updateLocalLevel(inc);
		}
	}

}
