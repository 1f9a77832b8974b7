using UnityEngine;
 
public class SelfDestroy : MonoBehaviour
{
	private float startTime;
	public float dieAfter = 1f;
 
	// Use this for initialization
	void Start () {
		startTime = Time.time;
	}
 
	// Update is called once per frame
	void Update () {
		// Destroyed just over dieAfter seconds after Start.
		if ((Time.time - startTime) > dieAfter) {
			Destroy(gameObject);
		}
	}
}
