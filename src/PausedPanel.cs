/*
 * Freezes scaled time while the pause panel exists; its buttons set timeScale back to 1.
 */
using UnityEngine;

public class PausedPanel : MonoBehaviour {
	void Start () {
		Time.timeScale = 0;
	}
	
	void Update () {
	}
}
