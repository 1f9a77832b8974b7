/*
 * Toggle button bound to an IToggleSetting. getSetting must be called before any click, because
 * click reads the setting. Each click flips the setting, shows the matching sprite and briefly
 * shrinks the button to 90%.
 */
using UnityEngine;
using System.Collections;

public class ClickSticky : MonoBehaviour {
	public Sprite onSprite;
	public Sprite offSprite;
	public float waitTime = 0.2f;
	
	private bool clicked;
	private SpriteRenderer render;
	private IToggleSetting setting;
	
	void Start () {
		render = GetComponent<SpriteRenderer>();
		clicked = false;
	}
	
	void OnMouseDown() {
		if (!clicked) {
			StartCoroutine(click());
		}
	}
	
	public void getSetting(IToggleSetting s) {
		setting = s;
		// The sprite starts out matching the setting's current state.
		if (s.isTurnedOn()) render.sprite = onSprite;
		else render.sprite = offSprite;
	}
	
	private IEnumerator click() {
		clicked = true;
		AudioManager.play("click");
		
		// The sprite is changed together with the setting, so it always shows the new state.
		if (setting.isTurnedOn()) {
			render.sprite = offSprite;
			setting.turnOff();	
		}
		else {
			render.sprite = onSprite;
			setting.turnOn();	
		}
		
		transform.localScale *= .9f;
		
		yield return new WaitForSeconds(waitTime);
		
		transform.localScale /= .9f;
		
		clicked = false;
	}
}
