/*
 * A level button whose level is base_level plus any page shifts. It shows a done, unlocked or
 * locked sprite by comparing its level with GV.done_level. When the level is playable, a click
 * loads it after half a second.
 */
using UnityEngine;
using System.Collections;
 
public class LevelMenuControl : MonoBehaviour
{
	public Sprite lockedSprite;
	public Sprite unlockedSprite;
	public Sprite doneSprite;
	public int base_level;
 
	private int local_level;
	private SpriteRenderer renderSprite;

	// Use this for initialization
	void Start () {
		local_level = base_level;
		renderSprite = transform.Find("State").GetComponent<SpriteRenderer>();
		updateLocalLevel(0);
	}

	public void updateLocalLevel(int level_inc) {
		local_level += level_inc;
		// Example with done_level=2: levels 0-2 are done, 3 is unlocked, and 4 and above are
		// locked.
		if (local_level <= GV.done_level) renderSprite.sprite = doneSprite;
		else if (local_level == GV.done_level + 1) renderSprite.sprite = unlockedSprite;
		else renderSprite.sprite = lockedSprite;
	}
 
	public void OnMouseDown() {
		// Only completed levels and the next one can be entered.
		if (local_level <= GV.done_level + 1) StartCoroutine(enterPlayroom());		
	}
	
	private IEnumerator enterPlayroom() {
		yield return new WaitForSeconds(.5f);
		// In the web demo, levels above demo_level open the DemoLanding scene instead.
		if (GV.appstore == GV.STORE.webdemo && local_level > GV.demo_level) Application.LoadLevel("DemoLanding");
		else {
			GV.level = local_level;
			// load_game is set to 0 here, while LoadButton sets it to 1 from the save.
			GV.load_game = 0;
			Application.LoadLevel("Play");
		}
	}
}
