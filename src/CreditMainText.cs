/*
 * Writes the credit section headings, spaced by blank lines, to this object's TextMesh once in
 * Start.
 */
using UnityEngine;

public class CreditMainText : MonoBehaviour {
	
	TextMesh tm;

	// Use this for initialization
	void Start () {
		tm = this.GetComponent<TextMesh>();

		string str = "Design By";
		str += "\n\n\nArt Direction";
		str += "\n\n\nSound and Music";
		str += "\n\n\n\n\nMore About Us";

		tm.text = str;
	}
}
