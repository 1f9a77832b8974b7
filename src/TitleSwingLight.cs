/*
 * Swings the object about the z axis as a cosine of elapsed time, ±30 degrees at 0.2 cycles per
 * second, one full swing every 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class TitleSwingLight : MonoBehaviour {

	private float orgTime;
	private float z;

	// Use this for initialization
	void Start () {
		orgTime = Time.time;
		z = 0;
		StartCoroutine(swing());
	}
	
	private IEnumerator swing() {
	    float span = 30;
	    float prv_z = 0;
	    float freq = 0.02f*10;
		
		while (true) {
		    z = span*Mathf.Cos(2*Mathf.PI*(Time.time-orgTime)*freq);
			// Rotate is relative, so only the change since the last frame is applied. On the first
			// frame that change is about 30 degrees.
			transform.Rotate(0,0, z-prv_z);
			prv_z = z;
			yield return null;
		}
	}
}
