/*
 * Continue button. It removes itself at Start when no save flag is stored. A click re-reads the
 * flag, then either loads the saved level into Play after half a second or shows the blackmask
 * popup with a warning.
 */
using UnityEngine;
using System.Collections;
 
public class LoadButton : MonoBehaviour
{
	public GameObject blackmask;
	 	
	// Use this for initialization
	void Start () {
		GV.load_game = EncryptedPlayerPrefs.GetInt("load_game",0);
		if (GV.load_game == 0) {
			Destroy(gameObject);
		}
	}
 
	void OnMouseDown() {
		GV.load_game = EncryptedPlayerPrefs.GetInt("load_game",0);
		if (GV.load_game == 1) {
			StartCoroutine(enterPlayroom());
		} else {
			GameObject popup_panel = Instantiate(blackmask) as GameObject;
			// The blackmask object must have a child named "Warning" that holds a TextMesh.
			TextMesh warning = popup_panel.transform.Find("Warning").GetComponent<TextMesh>();
			warning.text = "Save Game Not Found";
		}
	}
	
	private IEnumerator enterPlayroom() {
		yield return new WaitForSeconds(.5f);
		// Only the level number is read from the save here.
		GV.level = EncryptedPlayerPrefs.GetInt("level", 0);
		Application.LoadLevel("Play");
	}
}
