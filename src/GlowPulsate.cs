/*
 * Pulses a tile's glow from the parent tile's max_scale up to 1.5 times it and back. Each
 * direction takes ten steps 0.03 s apart, and the cycle repeats while the glow is enabled.
 */
using UnityEngine;
using System.Collections;

public class GlowPulsate : MonoBehaviour {
	Vector3 org_scale;
	Vector3 new_scale;

	// Use this for initialization
	void Start () {
		org_scale = transform.parent.GetComponent<Tile> ().max_scale;
		new_scale = org_scale * 1.5f;
	}

	void OnEnable() {
		StartCoroutine (Pulsate ());
	}

	IEnumerator Pulsate() {
		while (true) {
			for (int i=1; i<=10; i++) {
				transform.localScale = Vector3.Lerp(org_scale, new_scale, (float)i/10);
				yield return new WaitForSeconds(0.03f);
			}
			for (int i=1; i<=10; i++) {
				transform.localScale = Vector3.Lerp(new_scale, org_scale, (float)i/10);
				yield return new WaitForSeconds(0.03f);
			}
		}
	}
}
