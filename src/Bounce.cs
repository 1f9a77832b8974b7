/*
 * Grows the object from zero to its original scale with a damped overshoot. It steps through a
 * precomputed curve, one value every bounce_rate seconds.
 */
using UnityEngine;
using System.Collections;
 
public class Bounce : MonoBehaviour
{
	public int max_bounce = 30;
	public float bounce_rate = 0.03f;
	
	private Vector3 max_scale;
	private float[] bounce;

	// Use this for initialization
	void Start () {
		max_scale = transform.localScale;
		transform.localScale = Vector3.zero;
		
		bounce = new float[max_bounce];
		for (int i=0; i<max_bounce; i++) {
			// Damped cosine: i=0 gives 0, so the object starts invisible, and later values swing
			// around 1 with shrinking amplitude.
			bounce[i] = 1-Mathf.Exp(-0.35f*i)*Mathf.Cos(0.4f*i);
		}
		StartCoroutine(appear());
	}
	
	private IEnumerator appear() {
		for(int i=0; i<max_bounce; i++) {
			transform.localScale = max_scale*bounce[i];
			yield return new WaitForSeconds(bounce_rate);
		}
		// The last curve value is not exactly 1, so the scale is set to the stored size at the
		// end.
		transform.localScale = max_scale;
	}
}
