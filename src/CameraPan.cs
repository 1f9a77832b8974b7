/*
 * When clicked during play, slides the main camera 14.4 units left or right in five steps of
 * panRate seconds and plays a slide sound.
 */
using UnityEngine;
using System.Collections;

public class CameraPan : MonoBehaviour {

	public enum Dir {left, right};
	public Dir dir;
	public float panRate = .01f;
	
	private Vector3 currpos;
	private Vector3 newpos;
	
	// Use this for initialization
	void Start () {
		currpos = Camera.main.transform.position;
		if (dir == Dir.left) {
			// Both ends are fixed from the camera position at Start, so a second click replays the
			// same pan instead of moving further.
			newpos = new Vector3(currpos.x-14.4f, currpos.y, currpos.z);
		}
		else {
			newpos = new Vector3(currpos.x+14.4f, currpos.y, currpos.z);
		}
	}
	
	void OnMouseDown () {
		if (GV.state == GV.STATE.play)
		StartCoroutine(pan());
	}

	private IEnumerator pan() {		
		AudioManager.play("slide");
		for (int i=1; i<=5; i++) {
			Camera.main.transform.position = Vector3.Lerp(currpos, newpos, i/5.0f);
			yield return new WaitForSeconds(panRate);
		}
	}

}
