/*
 * Spawns three separate streams of special events: bad, good and wheel. Each stream is a coroutine
 * that waits its interval plus a random offset of up to five seconds either way. It then
 * instantiates the shared event prefab, launches it with type 0, 1 or 2, and restarts itself.
 */
using UnityEngine;
using System.Collections;

public class EventLauncher : MonoBehaviour {
	public GameObject specialEvent;
	public float badEventInterval = 30f;
	public float goodEventInterval = 60f;
	public float wheelEventInterval = 75f;

	void Start () {
		StartCoroutine (badEvent ());
		StartCoroutine (goodEvent ());
		StartCoroutine (wheelEvent ());
	}

	IEnumerator badEvent() {
		// With the default 30 s interval, each bad event comes 25 to 35 s after the previous one.
		yield return new WaitForSeconds (badEventInterval + Random.Range (-5f, 5f));
		GameObject newEvent = Instantiate (specialEvent) as GameObject;
		newEvent.GetComponent<SpecialEvent>().launch(0);
		StartCoroutine (badEvent ());
	}

	IEnumerator goodEvent() {
		yield return new WaitForSeconds (goodEventInterval + Random.Range (-5f, 5f));
		GameObject newEvent = Instantiate (specialEvent) as GameObject;
		newEvent.GetComponent<SpecialEvent>().launch(1);
		StartCoroutine (goodEvent ());
	}

	IEnumerator wheelEvent() {
		yield return new WaitForSeconds (wheelEventInterval + Random.Range (-5f, 5f));
		GameObject newEvent = Instantiate (specialEvent) as GameObject;
		newEvent.GetComponent<SpecialEvent>().launch(2);
		StartCoroutine (wheelEvent ());
	}
}
