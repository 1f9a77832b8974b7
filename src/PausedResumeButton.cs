/*
 * Restores time and, after 0.2 s, sets the state back to play and destroys the pause panel.
 */
using UnityEngine;
using System.Collections;

public class PausedResumeButton : MonoBehaviour {
	void OnMouseDown() {
		Time.timeScale = 1;
		StartCoroutine(PressedAction());
	}
	
	IEnumerator PressedAction() {
		yield return new WaitForSeconds (0.2f);
		GV.state = GV.STATE.play;
		Destroy (transform.parent.gameObject);
	}
}
