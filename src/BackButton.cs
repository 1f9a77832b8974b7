/*
 * Pressing Backspace or Escape loads the scene named in nextScene, or quits the application when
 * that name is empty.
 */
using UnityEngine;
 
public class BackButton : MonoBehaviour
{
	public string nextScene = string.Empty;
	
	void Update () {
	    if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape)) {
      		if (nextScene != string.Empty) {
      			Application.LoadLevel(nextScene);
      		} else {
      			Application.Quit();
      		}
	    }
	}
}
