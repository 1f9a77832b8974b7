/*
 * Saves unless the game is over, then loads the Level scene half a second later.
 */
using UnityEngine;
using System.Collections;

public class PausedExitButton : MonoBehaviour {
	void OnMouseDown() {
		if (GV.state != GV.STATE.gameover) {
			GV.Save ();
			transform.parent.Find ("Paused Text").GetComponent<TextMesh> ().text = "Saved";
		}
		// WaitForSeconds uses scaled time, so the wait would never finish while the pause panel
		// holds timeScale at 0.
		Time.timeScale = 1;
		StartCoroutine(PressedAction());
	}
	
	IEnumerator PressedAction() {
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel ("Level");
	}
}
