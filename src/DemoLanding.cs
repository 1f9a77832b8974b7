/*
 * Sets this object's TextMesh in Start to a thank-you message asking demo players to get the full
 * version from an app store.
 */
using UnityEngine;

public class DemoLanding : MonoBehaviour {

	void Start(){
		string message = "Thank you for playing the demo of\n\n";
		message += "Billionaire Blitz\n\n";
		message += "Please download the free full version\n";
		message += "from one of these app stores:";
		this.GetComponent<TextMesh>().text = message;
	}

	// Update is called once per frame
	void Update () {
	}
}
