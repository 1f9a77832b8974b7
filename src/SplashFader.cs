/*
 * Splash screen that accepts one click after waitTime. The click fades the logo's alpha out in 10
 * steps, starts the main music and then loads next_scene.
 */
using UnityEngine;
using System.Collections;

public class SplashFader : MonoBehaviour {

    public string next_scene;
    public float waitTime = 2.0f;
    public float fadeTime = 0.03f;

    private bool can_click;

    // Use this for initialization
    void Start () {
        StartCoroutine(wait());
    }

	private IEnumerator wait() {
		yield return new WaitForSeconds(waitTime);
		can_click = true;
	}
	
	private IEnumerator fade() {
	    // fade out splash logo
		for (int i=0; i<10; i++) {
		    // Ten steps of 0.1 take a fully opaque alpha down to zero.
		    renderer.material.color -= new Color(0f,0f,0f,0.1f);
			yield return new WaitForSeconds(fadeTime);
		}
		AudioManager.music("main");
		Application.LoadLevel(next_scene);
	}
	
	void OnMouseDown () {
		if (can_click) {
		    // The flag is cleared before fading, so further clicks cannot start a second fade.
		    can_click = false;
		    StartCoroutine(fade());
	    }
	}
}
