/*
 * Scene-change button. The first click plays a sound, highlights and shrinks the button, then
 * loads nextScene after transitionTime. started ignores later clicks.
 */
using UnityEngine;
using System.Collections;

public class Transition : MonoBehaviour {

	public Sprite highlightSprite;
	public float transitionTime = 0.3f;
	public string nextScene = "Intro";
	
	bool started;
	
	void OnMouseDown() {
		if (started) return;
		started = true;
		StartCoroutine(transition());
	}

	private IEnumerator transition() {
		AudioManager.play("click");
		
		if (highlightSprite) {
			GetComponent<SpriteRenderer>().sprite = highlightSprite;
		}
		// The shrink is not undone, because the scene is replaced.
		transform.localScale *= .9f;

		yield return new WaitForSeconds(transitionTime);
		Application.LoadLevel(nextScene);
	}
}
