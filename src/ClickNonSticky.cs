/*
 * Momentary button feedback. A click plays a sound, shows the highlight sprite and shrinks the
 * button to 90% for waitTime, then restores both.
 */
using UnityEngine;
using System.Collections;

public class ClickNonSticky : MonoBehaviour {

	public Sprite highlightSprite;
	public float waitTime = 0.2f;
	
	private Sprite usualSprite;
	private bool clicked;
	
	// Use this for initialization
	void Start () {
		// The original sprite is captured here so it can be put back after the highlight.
		usualSprite = GetComponent<SpriteRenderer>().sprite;
		clicked = false;
	}
	
	void OnMouseDown() {
		// Presses during the wait are ignored, so the 0.9 scale cannot stack and restoring by
		// dividing by 0.9 returns the exact size.
		if (!clicked) {
			StartCoroutine(click());
		}
	}
	
	private IEnumerator click() {
		clicked = true;
		AudioManager.play("click");
		
		if (highlightSprite) {
			GetComponent<SpriteRenderer>().sprite = highlightSprite;
		}
		transform.localScale *= .9f;
		
		yield return new WaitForSeconds(waitTime);
		
		GetComponent<SpriteRenderer>().sprite = usualSprite;
		transform.localScale /= .9f;
		
		clicked = false;
	}
}
