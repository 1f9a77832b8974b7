/*
 * A click slides the main camera back to x = 0 in five lerp steps, panRate seconds apart.
 */
using UnityEngine;
using System.Collections;

public class InvestExit : MonoBehaviour {
	Vector3 currpos;
	Vector3 newpos;

	public float panRate = 0.01f;

	// Use this for initialization
	void Start () {
		currpos = Camera.main.transform.position;
		newpos = new Vector3(0f, currpos.y, currpos.z);
	}

	void OnMouseDown() {
		// The start point is reread on click because the camera may have moved since Start. The
		// target keeps the y and z taken in Start.
		currpos = Camera.main.transform.position;
		StartCoroutine (pan ());
	}

	IEnumerator pan() {
		AudioManager.play ("slide");
		for (int i=1; i<=5; i++) {
			Camera.main.transform.position = Vector3.Lerp(currpos, newpos, (float)i/5);
			yield return new WaitForSeconds(panRate);
		}
	}
}
