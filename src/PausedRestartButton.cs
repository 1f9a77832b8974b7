/*
 * Restores time, then after 0.2 s starts a fresh run (load_game 0) by loading the Play scene.
 */
using UnityEngine;
using System.Collections;

public class PausedRestartButton : MonoBehaviour {
	void OnMouseDown() {
		Time.timeScale = 1;
		StartCoroutine(PressedAction());
	}
	
	IEnumerator PressedAction() {
		yield return new WaitForSeconds (0.2f);
		GV.load_game = 0;
		GV.state = GV.STATE.play;
		Application.LoadLevel ("Play");
	}
}
