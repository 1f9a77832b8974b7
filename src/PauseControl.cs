/*
 * Pauses play on a click or a Backspace/Escape press, but only with the tutorial off and the state
 * at play. It then recenters the camera and spawns the pause panel.
 */
using UnityEngine;

public class PauseControl : MonoBehaviour {
	public GameObject pausePanel;
	
	void OnMouseDown() {
		initPause ();
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Backspace) || Input.GetKeyDown (KeyCode.Escape)) {
			initPause ();
		}
	}

	void initPause() {
		if (GV.tutorial_on == 0 && GV.state == GV.STATE.play) {
			GV.state = GV.STATE.paused;
			Camera.main.transform.position = new Vector3(0f, 0f, -10f);
			Instantiate (pausePanel);
		}
	}
}
