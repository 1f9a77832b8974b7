/*
 * Moves the light along the diagonal x = y, swinging ±20 units sinusoidally at freq cycles per
 * second. At the default of 0.1, one cycle takes 10 s.
 */
using UnityEngine;
using System.Collections;

public class SwingingLight : MonoBehaviour {
	public float freq = 0.1f;
	float x;
	float orgTime;

	// Use this for initialization
	void Start () {
		orgTime = Time.time;
		StartCoroutine (swing ());
	}

	IEnumerator swing() {
		while (true) {
			x = 20 * Mathf.Sin (2 * Mathf.PI * (Time.time-orgTime) * freq);
			transform.position = new Vector3(x, x, -5f);
			yield return null;
		}
	}
}
