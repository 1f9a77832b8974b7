/*
 * Saves the run and shows "Saved" while leaving the pause panel open.
 */
using UnityEngine;

public class PausedSaveButton : MonoBehaviour {
	void OnMouseDown() {
		GV.Save ();
		transform.parent.Find ("Paused Text").GetComponent<TextMesh> ().text = "Saved";
	}
}
